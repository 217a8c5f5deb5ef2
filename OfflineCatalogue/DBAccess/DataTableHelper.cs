/*
 * Writes a DataTable, or a set of rows, to the console as tab-separated text, one line per row;
 * only the table form prints a header of column names underlined with dashes.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace OfflineCatalogue.DBAccess
{
    public static class DataTableHelper
    {
        public static void PrintTable(DataTable table)
        {
            StringBuilder line = new StringBuilder();
            
            for( int col = 0 ; col < table.Columns.Count ; col++ )
            {
                line.Append((col > 0 ? "\t" : "") + table.Columns[col].ColumnName);
            }
            Console.WriteLine(line.ToString());
            // One dash per character of the header line, each tab counted as one, so the rule can
            // look shorter than the header on screen.
            for (int dash = 0; dash < line.Length; dash++)
            {
                Console.Write("-");
            }
            Console.WriteLine();
            foreach (DataRow row in table.Rows)
            {
                line = new StringBuilder();
                for (int col = 0; col < row.ItemArray.Length; col++)
                {
                    // A DBNull cell prints as an empty string.
                    line.Append((col > 0 ? "\t" : "") + row.ItemArray[col].ToString());
                }
                Console.WriteLine(line.ToString());
            }
        }

        /// <summary>
        /// Prints no header, and an empty array prints nothing.
        /// </summary>
        public static void PrintTable(DataRow[] rows)
        {
            StringBuilder line = new StringBuilder();

            foreach (DataRow row in rows)
            {
                line = new StringBuilder();
                for (int col = 0; col < row.ItemArray.Length; col++)
                {
                    line.Append((col > 0 ? "\t" : "") + row.ItemArray[col].ToString());
                }
                Console.WriteLine(line.ToString());
            }
        }
    }
}
