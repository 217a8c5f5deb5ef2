/*
 * Builds a throwaway copy of the sample catalogue for the UI tests and supplies the helpers that
 * drive the program's windows like a user. The constructor copies stubs/SampleCatalogue into a
 * fresh temporary directory, runs three SQL scripts into Catalogue.db there, and then loads the
 * catalogue in English. The static helpers show the main window, find controls by name, call their
 * protected OnXxx handlers by reflection and read grids and labels back. FakePrograms and
 * WaitForFile stand in for outside programs and read what they were given. xUnit shares one
 * fixture across the "Catalogue" collection and test parallelization is off, so all tests use the
 * same data directory and the same statically loaded catalogue, one after another.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OfflineCatalogue.Tests
{
    /// <summary>
    /// The sample catalogue in a temporary data directory, its database made from the schema, the
    /// program's texts and the sample, loaded as the program loads it at the start.
    /// </summary>
    public class CatalogueFixture
    {
        /// <summary>
        /// Found by walking up from the test binary's directory; the scripts and the sample are
        /// resolved against it.
        /// </summary>
        public static readonly string Root = FindRoot();

        /// <summary>
        /// The GUID in "N" format (32 hex digits, no hyphens) gives each fixture instance its own
        /// directory.
        /// </summary>
        public readonly string Data = Path.Combine(Path.GetTempPath(), "catalogue" + Guid.NewGuid().ToString("N"));

        public CatalogueFixture()
        {
            string sample = Path.Combine(Root, "stubs", "SampleCatalogue");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // The path relative to the sample keeps its leading separator, so plain
                // concatenation gives, for example, sample/Ldc/DL-100.ldt → Data/Ldc/DL-100.ldt.
                string target = Data + file.Substring(sample.Length);
                // This also creates Data itself when the first file is copied.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Data, "Catalogue.db")))
            {
                connection.Open();
                // The order matters: the schema creates the tables, and the program's texts and
                // then the sample rows fill them.
                foreach (string script in new[] { "OfflineCatalogue/Data/Schema.sql", "OfflineCatalogue/Data/Resources.sql", "stubs/SampleCatalogue/Sample.sql" })
                {
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = File.ReadAllText(Path.Combine(Root, script));
                        command.ExecuteNonQuery();
                    }
                }
            }

            // 1033 is the LCID for US English, the language the tests expect unless they switch.
            Load(1033);
        }

        public void Load(int languageId)
        {
            // This reloads the static catalogue, so every window started afterwards uses this
            // language; a test that switches has to switch back.
            TheCatalogue.Load(Data, "Catalogue.db", "", languageId);
        }

        private static string FindRoot()
        {
            string directory = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(directory, "Dial.sln")))
            {
                // Trimming the trailing '/' first keeps GetDirectoryName from returning the same
                // directory for a path such as "/a/b/".
                directory = Path.GetDirectoryName(directory.TrimEnd('/'));
            }
            return directory;
        }

        /// <summary>
        /// The main window, shown, as the program starts it.
        /// </summary>
        public static MainForm Start()
        {
            MainForm form = new MainForm();
            form.Show();
            // Pumping the message queue lets the queued load and layout work run before the test
            // reads any control.
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Children are searched at every depth, and Single throws when the name matches no
            // control or more than one.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Raises a control's event as a user's click or key would, through its protected OnXxx.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            // The handler is looked up by the exact runtime type of e, so the args passed must be
            // of the handler's parameter type, such as KeyEventArgs for OnKeyDown.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }

        public static bool IsActive(Label label)
        {
            // A label counts as active only when its colour equals FontActive; any other colour
            // counts as inactive.
            return label.ForeColor == TheCatalogue.CatalogueColors.FontActive;
        }

        public static string[] Rows(DataGridView grid)
        {
            // Reads the first cell of each row as a string; a null cell stays null in the result.
            return grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value).ToArray();
        }

        /// <summary>
        /// A folder of fake programs put first on the PATH, each writing its arguments to a file.
        /// </summary>
        public static string FakePrograms(params string[] names)
        {
            string directory = Path.Combine(Path.GetTempPath(), "bin" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            foreach (string name in names)
            {
                string file = Path.Combine(directory, name);
                // Each script appends its arguments as one line to a log file beside it, for
                // example an opened URL.
                File.WriteAllText(file, "#!/bin/sh\necho \"$@\" >> \"" + file + ".log\"\n");
                // Waiting for chmod ensures the script is executable before anything can start it.
                System.Diagnostics.Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
            }
            // The fake programs are put first, with the Unix ':' separator, so they shadow real
            // ones; PATH stays changed for the rest of the test run.
            Environment.SetEnvironmentVariable("PATH", directory + ":" + Environment.GetEnvironmentVariable("PATH"));
            return directory;
        }

        public static string WaitForFile(string file)
        {
            // Polls for up to 100 × 50 ms, that is 5 s.
            for (int i = 0; i < 100 && !File.Exists(file); i++)
            {
                System.Threading.Thread.Sleep(50);
            }
            System.Threading.Thread.Sleep(100);
            // Returns "" when the file never appeared, so callers compare or split instead of
            // catching an exception.
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }
    }

    /// <summary>
    /// Binds the shared fixture to every class marked [Collection("Catalogue")].
    /// </summary>
    [CollectionDefinition("Catalogue")]
    public class CatalogueCollection : ICollectionFixture<CatalogueFixture>
    {
    }
}
