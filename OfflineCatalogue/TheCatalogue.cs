using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Dial.Ralneren;
using Dial.Ralneren.LuminaireDataTools;
using Dial.WindowsProcessing;
using OfflineCatalogue.DBAccess;

namespace OfflineCatalogue
{
    /// <summary>
    /// The catalogue's data, colours, texts, fonts and measurements, set once by Load at the start.
    /// </summary>
    public static class TheCatalogue
    {
        /// <summary>
        /// Read from the Colors table, a ColorName per property.
        /// </summary>
        public static class CatalogueColors
        {
            public static Color Border { get; private set; }
            public static Color BackgroundHeader { get; private set; }
            public static Color BackgroundHierarchy { get; private set; }
            public static Color BackgroundMain { get; private set; }
            public static Color FontActive { get; private set; }
            public static Color FontHeaderInActive { get; private set; }
            public static Color FontHierarchy { get; private set; }
            public static Color FontLabel { get; private set; }
            public static Color FontNoProductsFound { get; private set; }
            public static Color SelectionBackColour { get; private set; }
            public static Color Selector { get; private set; }
        }

        public static class CatalogueFonts
        {
            public static readonly Font Label = new Font(FontFamily.GenericSansSerif, 8.25f);
            public static readonly Font TextBox = new Font(FontFamily.GenericSansSerif, 8.25f);
            public static readonly Font Header = new Font(FontFamily.GenericSansSerif, 9.75f, FontStyle.Bold);
            public static readonly Font Grid = new Font(FontFamily.GenericSansSerif, 8.25f);
        }

        /// <summary>
        /// Read from the Texts table in the database language, an Identifier per property.
        /// </summary>
        public static class Translations
        {
            public static string LabelBack { get; private set; }
            public static string LabelCatalogueSearch { get; private set; }
            public static string LabelDataSheet { get; private set; }
            public static string LabelExtendedSearch { get; private set; }
            public static string LabelMountingInstructions { get; private set; }
            public static string LabelNoProductsFound { get; private set; }
            public static string LabelProductLink { get; private set; }
            public static string LabelQuickSearch { get; private set; }
            public static string LabelResetSearch { get; private set; }
            public static string LabelSend { get; private set; }
            public static string LabelVersion { get; private set; }
            public static string SearchFamily { get; private set; }
            public static string SearchLamp { get; private set; }
            public static string SearchLampCount { get; private set; }
            public static string SearchMountingType { get; private set; }
            public static string UrlZenlevex { get; private set; }
        }

        public static class Measurements
        {
            public const int BorderSpace = 37;
            public const int HorizontalSpace = 6;
            public const int VerticalSpace = 20;
            public const int LabelSpace = 5;
            public const int ComboBoxWidth = 300;
        }

        public static class Directories
        {
            public static string Data { get; internal set; }
            public static string Ldc { get; internal set; }
            public static string Picture { get; internal set; }
            public static string PictureHierarchy { get; internal set; }
        }

        public static ProductDataAccess ProductData { get; private set; }

        public static int DatabaseLanguageId { get; private set; }

        public static DataTable QuickSearchTable { get; private set; }

        public static DataTable ExtendedSearchTable { get; private set; }

        /// <summary>
        /// Opens the database in the data directory (relative to the program's folder, or
        /// absolute) and reads colours, texts and the search tables.
        /// </summary>
        public static void Load(string dataDirectory, string databaseFile, string password, int languageId)
        {
            // Path.Combine returns the second path unchanged when it is rooted, so an absolute
            // data directory replaces the program's folder.
            Directories.Data = CombinePaths(AppDomain.CurrentDomain.BaseDirectory, dataDirectory);
            Directories.Ldc = CombinePaths(Directories.Data, "Ldc");
            Directories.Picture = CombinePaths(Directories.Data, "Pictures");
            Directories.PictureHierarchy = CombinePaths(Directories.Data, "PicturesHierarchy");
            // The language is stored before anything is read. The translations below are read with
            // the same id.
            DatabaseLanguageId = languageId;

            string database = CombinePaths(Directories.Data, databaseFile);
            // This reader is disposed once colours and texts are read. ProductData below stays
            // open because SendToRalneren queries it after Load has returned.
            using (ResourceDataAccess resources = new ResourceDataAccess(database, password))
            {
                foreach (DataRow row in resources.GetColors().Rows)
                {
                    // GetProperty matches the name exactly, case included. A ColorName with no
                    // such property gives null, and SetValue then throws, so Load stops there. A
                    // colour with no row stays Color.Empty. ColorVal is HTML notation, for example
                    // "#FF0000" for red.
                    typeof(CatalogueColors).GetProperty(row["ColorName"].ToString()).SetValue(null, ColorTranslator.FromHtml(row["ColorVal"].ToString()));
                }
                foreach (DataRow row in resources.GetGuiTranslations(languageId).Rows)
                {
                    // The same rules apply as for the colours: an unknown Identifier throws, and a
                    // text with no row stays null. If an Identifier appears twice, the later row
                    // wins.
                    typeof(Translations).GetProperty(row["Identifier"].ToString()).SetValue(null, row["Text"].ToString());
                }
            }

            // All four data properties stay null until Load gets this far. If Load throws earlier,
            // they stay null.
            ProductData = new ProductDataAccess(database, password);
            QuickSearchTable = ProductData.GetQuickSearchTable();
            ExtendedSearchTable = ProductData.GetExtendedSearchTable();
        }

        public static string CombinePaths(string directory, string fileName)
        {
            return Path.Combine(directory, fileName);
        }

        /// <summary>
        /// Opens a link or a file with the program the system has for it. Mono cannot hand a
        /// document or an address to the desktop itself, so on Unix xdg-open is started with it.
        /// </summary>
        public static void ExecuteLink(string link)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The quotes keep a link or path that contains spaces together as one argument to
                // xdg-open.
                Processing.StartProcess("xdg-open", ProcessWindowStyle.Normal, "\"" + link + "\"", false);
            }
            else
            {
                // On other platforms the link itself is started, and the system picks the program
                // that opens it.
                Processing.StartProcess(link, ProcessWindowStyle.Normal);
            }
        }

        /// <summary>
        /// Starts RalneRen where it isn't running and hands it the product's photometric files.
        /// </summary>
        public static void SendToRalneren(int articleId)
        {
            // This must come before the loop so that RalneRen is there to receive the files.
            RalneRenProgram.IsRunning(true);
            // Each photometric file of the article is imported on its own. With no rows, nothing
            // is sent.
            foreach (DataRow row in ProductData.GetProductLdcFile(articleId).Rows)
            {
                ((IPlugInHelper)new PlugInHelperClass()).ImportLuminaireFile(CombinePaths(Directories.Ldc, row["LdcFileName"].ToString()));
            }
        }
    }
}
