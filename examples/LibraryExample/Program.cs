extern alias OleDatabases;

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dial.Ralneren;
using Dial.Windows.Controls;
using Dial.WindowsProcessing;
using OleDatabases::Dial.Data.OleDatabases;
using Imaging = Dial.Graphics.Imaging.Imaging;
using OleDbType = OleDatabases::System.Data.OleDb.OleDbType;

namespace LibraryExample
{
    /// <summary>
    /// Uses each of the five libraries once.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Dial: is another copy of this program running?
            Console.WriteLine("Another copy running: " + Processing.IsProcessRunning());

            // Dial.Data.OleDatabases: a query with a parameter on a database file (here an empty one)
            string database = Path.GetTempFileName();
            OleDatabaseAccess access = new OleDatabaseAccess(database, "");
            access.OpenDBConnection();
            OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> parameters = new OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter>();
            parameters.Add(new OleDatabaseCommandParameter("Answer:", OleDbType.Integer, 21));
            Console.WriteLine("Scalar query: " + access.ExecuteScalarDBQuery("SELECT [Answer:] * 2", parameters, false));
            access.CloseDBConnection();
            File.Delete(database);

            // Dial.Graphics.Imaging: scale a picture
            Console.WriteLine("Scaled picture: " + Imaging.ScaleImage(new Bitmap(400, 200), 100, 50).Size);

            // Dial.Windows.Controls: the position of a control inside its parents
            Panel panel = new Panel { Location = new Point(10, 20) };
            Button button = new Button { Location = new Point(3, 4) };
            panel.Controls.Add(button);
            Console.WriteLine("Button position: " + ControlUtilities.GetAbsolutePosition(button));

            // Dial.Ralneren: RalneRen's OLE colour and whether RalneRen runs
            Console.WriteLine("OLE colour of orange: " + RalnerenUldHelper.GetOleColour(255, 128, 0));
            Console.WriteLine("RalneRen running: " + RalneRenProgram.IsRunning());
        }
    }
}
