using System.Windows.Forms;

namespace OfflineCatalogue
{
    /// <summary>
    /// Grid of hierarchy items and products whose current cell can be set from code.
    /// </summary>
    public class ExtendedGrid : DataGridView
    {
        /// <summary>
        /// Makes the cell current, which raises CellEnter.
        /// </summary>
        public void ActivateCell(int row, int column)
        {
            CurrentCell = Rows[row].Cells[column];
        }
    }
}
