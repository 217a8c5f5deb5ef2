/*
 * Tests the real main window against the fixture's sample catalogue. Each test drives the window
 * through events raised by reflection and checks the grid rows, label texts, colours and pictures
 * that result. The tests cover the start screen, the database language, browsing the hierarchy,
 * product details, quick search and extended search. They also cover switching pages, sending to
 * RalneRen, opening documents and links, the wait screen during a locked query, and the console
 * output of DataTableHelper.PrintTable. Each test starts and disposes its own MainForm, but the
 * data directory and the loaded catalogue are shared, so the language test restores 1033 in its
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using OfflineCatalogue.Controls;
using OfflineCatalogue.DBAccess;
using Xunit;
using static OfflineCatalogue.Tests.CatalogueFixture;

namespace OfflineCatalogue.Tests
{
    [Collection("Catalogue")]
    public class CatalogueTests
    {
        private readonly CatalogueFixture m_Catalogue;

        public CatalogueTests(CatalogueFixture catalogue)
        {
            m_Catalogue = catalogue;
        }

        /// <summary>
        /// Looking up product controls only within this page keeps Find's Single from also meeting
        /// the extended search page's own textBoxDescription.
        /// </summary>
        private static Control Page(MainForm form)
        {
            return Find<PageCatalogueSearch>(form, "pageCatalogueSearch");
        }

        private static string[] Texts(Control parent)
        {
            // Takes only the direct Label children, in the order of the Controls collection.
            return parent.Controls.OfType<Label>().Select(label => label.Text).ToArray();
        }

        /// <summary>
        /// Opens a group row of the catalogue grid by a double-click.
        /// </summary>
        private static void DoubleClick(ExtendedGrid grid, int row)
        {
            // The cell is made current first, as a real double-click would do, before the
            // double-click event is raised.
            grid.ActivateCell(row, 0);
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, row));
        }

        private static string Capture(Action action)
        {
            // Console.Out is swapped for a buffer and restored in finally even if the action
            // throws, so later tests still write to the real console.
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return output.ToString();
        }

        [Fact]
        public void StartShowsTheCatalogueSearchWithTheFirstGroupsContents()
        {
            using (MainForm form = Start())
            {
                Label catalogueSearch = Find<Label>(form, "labelCatalogueSearch");
                Assert.Equal("LUMINAIRE SELECTION", catalogueSearch.Text);
                Assert.Equal(ColorTranslator.FromHtml("#43A4C7"), catalogueSearch.ForeColor);
                Assert.Equal(ColorTranslator.FromHtml("#F2F2F2"), Find<ExtendedGrid>(form, "dgvHierarchy").BackgroundColor);

                Preselector preselector = Find<Preselector>(form, "preselector");
                Assert.Equal(new[] { "Indoor", "Outdoor" }, Texts(preselector));
                Assert.Equal("Indoor", preselector.SelectedItem.Text);
                Assert.Equal(new[] { "Downlights", "Linear luminaires" }, Rows(Find<ExtendedGrid>(form, "dgvHierarchy")));
                Assert.True(Find<PageCatalogueSearch>(form, "pageCatalogueSearch").Visible);
                Assert.False(Find<PageExtendedSearch>(form, "pageExtendedSearch").Visible);
            }
        }

        [Fact]
        public void TextsComeInTheDatabaseLanguage()
        {
            // 1031 is the LCID for German; the finally block reloads English so the tests after
            // this one are unaffected.
            m_Catalogue.Load(1031);
            try
            {
                using (MainForm form = Start())
                {
                    Assert.Equal("LEUCHTENAUSWAHL", Find<Label>(form, "labelCatalogueSearch").Text);
                    Assert.Equal("Artikelnummer", Find<TextBox>(form, "textBoxQuicksearch").Text);
                    // The description text also comes from the database in the loaded language.
                    Assert.Equal("Einbau-Downlight mit einem LED-Modul, 1100 lm, weißes Gehäuse.", TheCatalogue.QuickSearchTable.Select("ArticleNo = 'DL-100'")[0]["Description"]);
                }
            }
            finally
            {
                m_Catalogue.Load(1033);
            }
        }

        [Fact]
        public void BrowseOpensGroupsAndTheShortcutLinksGoUp()
        {
            using (MainForm form = Start())
            {
                ExtendedGrid grid = Find<ExtendedGrid>(form, "dgvHierarchy");
                HierarchyShortcutLink links = Find<HierarchyShortcutLink>(form, "hierarchyShortcutLink");
                Label back = Find<Label>(form, "labelBack");
                Assert.False(IsActive(back));

                DoubleClick(grid, 0);
                // An opened group keeps its own row as a header, with its products below it
                // indented by three spaces.
                Assert.Equal(new[] { "Downlights", "   DL-100", "   DL-200" }, Rows(grid));
                // A frozen header row stays in place while the products scroll.
                Assert.True(grid.Rows[0].Frozen);
                Assert.Equal(new[] { "Indoor", "> Downlights" }, Texts(links));
                Assert.True(IsActive(back));

                Click(back);
                Assert.Equal(new[] { "Downlights", "Linear luminaires" }, Rows(grid));
                // Back returns to the top level, which leaves only the preselection link.
                Assert.Equal(1, links.ItemCount);
                Assert.False(IsActive(back));

                Click(Find<Preselector>(form, "preselector").Controls.OfType<Label>().Single(label => label.Text == "Outdoor"));
                Assert.Equal(new[] { "Wall luminaires", "Bollards" }, Rows(grid));
                grid.ActivateCell(1, 0);
                // Return on row 1 (Bollards) opens the group just as a double-click does.
                Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { "Bollards", "   BL-80" }, Rows(grid));
                Assert.Equal(new[] { "Outdoor", "> Bollards" }, Texts(links));

                // The first link is the preselection level, so clicking it goes all the way up.
                Click(links.Controls.OfType<Label>().First());
                Assert.Equal(new[] { "Wall luminaires", "Bollards" }, Rows(grid));
                Assert.Equal(new[] { "Outdoor" }, Texts(links));
            }
        }

        [Fact]
        public void AProductShowsItsPicturesAndDescriptionAndOnlyWhatItHasToOpen()
        {
            using (MainForm form = Start())
            {
                ExtendedGrid grid = Find<ExtendedGrid>(form, "dgvHierarchy");
                PictureBox product = Find<PictureBox>(Page(form), "pictureBoxProduct");
                PictureBox ldc = Find<PictureBox>(Page(form), "pictureBoxLdc");
                Label link = Find<Label>(Page(form), "labelProductLink");
                Label dataSheet = Find<Label>(Page(form), "labelDataSheet");
                Label mounting = Find<Label>(Page(form), "labelMountingInformation");
                Label send = Find<Label>(Page(form), "labelSend");
                DoubleClick(grid, 0);

                grid.ActivateCell(1, 0);
                Assert.NotNull(product.Image);
                Assert.Equal(new Size(122, 122), ldc.Image.Size);
                Assert.Equal("Recessed downlight with one LED module, 1100 lm, white housing.", Find<TextBox>(Page(form), "textBoxDescription").Text);
                Assert.True(IsActive(link) && IsActive(dataSheet) && IsActive(mounting) && IsActive(send));

                // The pictures of the row left are let go.
                Image left = product.Image;
                grid.ActivateCell(2, 0);
                // The image shown before was disposed when the row changed, and reading a property
                // of a disposed Image throws ArgumentException.
                Assert.Throws<ArgumentException>(() => left.Width);
                Assert.True(IsActive(link) && IsActive(dataSheet) && IsActive(send));
                // DL-200 has no mounting information, so only that label turns inactive.
                Assert.False(IsActive(mounting));

                // A group has a picture of its own, but nothing to open or send.
                grid.ActivateCell(0, 0);
                Assert.NotNull(product.Image);
                Assert.Null(ldc.Image);
                Assert.False(IsActive(link) || IsActive(dataSheet) || IsActive(mounting) || IsActive(send));

                Click(Find<Preselector>(form, "preselector").Controls.OfType<Label>().Single(label => label.Text == "Outdoor"));
                DoubleClick(grid, 0);
                grid.ActivateCell(1, 0);
                // Trim strips the three-space indentation of product rows.
                Assert.Equal("WL-30", ((string)grid.CurrentRow.Cells[0].Value).Trim());
                // WL-30 has a light distribution picture but no product picture, so of the four
                // labels only Send is active.
                Assert.Null(product.Image);
                Assert.NotNull(ldc.Image);
                Assert.False(IsActive(link) || IsActive(dataSheet) || IsActive(mounting));
                Assert.True(IsActive(send));
            }
        }

        [Fact]
        public void QuickSearchFindsArticleNumbersThatBeginWithTheText()
        {
            using (MainForm form = Start())
            {
                ExtendedGrid grid = Find<ExtendedGrid>(form, "dgvHierarchy");
                TextBox text = Find<TextBox>(form, "textBoxQuicksearch");
                Button search = Find<Button>(form, "buttonPerformQuickSearch");
                Label noProducts = Find<Label>(form, "labelNoEntriesFound");

                // An empty search gives back the group list of the current preselection.
                Click(search);
                text.Text = "";
                Click(search);
                Assert.Equal(new[] { "Downlights", "Linear luminaires" }, Rows(grid));

                // Surrounding spaces are ignored and case does not matter; the prefix "LN-1500"
                // matches both LN-1500 and LN-1500-2.
                text.Text = " ln-1500 ";
                // Releasing Return in the text box starts the search just as the button does.
                Raise(text, "OnKeyUp", new KeyEventArgs(Keys.Return));
                Assert.Equal(new[] { "LN-1500", "LN-1500-2" }, Rows(grid));
                Assert.False(noProducts.Visible);

                grid.ActivateCell(1, 0);
                Assert.Equal("Surface-mounted linear luminaire for two T5 lamps.", Find<TextBox>(Page(form), "textBoxDescription").Text);

                // Each text holds a character that has a meaning in a DataTable filter (*, %, [ ]
                // or a quote); each must match literally, so no article number is found and no
                // error is raised.
                foreach (string literal in new[] { "LN-*", "LN-1500-%", "[L]N", "L'N" })
                {
                    text.Text = literal;
                    Click(search);
                    Assert.Empty(Rows(grid));
                    Assert.True(noProducts.Visible);
                    Assert.Equal("No products found.", noProducts.Text);
                }
            }
        }

        [Fact]
        public void ExtendedSearchCriteriaNarrowEachOther()
        {
            using (MainForm form = Start())
            {
                Click(Find<Label>(form, "labelExtendedSearch"));
                Assert.True(Find<PageExtendedSearch>(form, "pageExtendedSearch").Visible);
                Assert.False(Find<PageCatalogueSearch>(form, "pageCatalogueSearch").Visible);

                ExtendedGrid found = Find<ExtendedGrid>(form, "dgvFoundProducts");
                SearchContainer container = Find<SearchContainer>(form, "searchContainer");
                // Helpers for the criteria: the SearchControl with a given FieldName, its single
                // ComboBox, and the display texts of that box's entries.
                Func<string, SearchControl> criterion = field => container.Controls.OfType<SearchControl>().Single(control => control.FieldName == field);
                Func<string, ComboBox> box = field => criterion(field).Controls.OfType<ComboBox>().Single();
                Func<string, string[]> entries = field => box(field).Items.Cast<ComboBoxItem>().Select(item => item.DisplayMember).ToArray();
                Label noProducts = Find<Label>(form, "labelNoProductsFound");

                // A product with two mounting types is found once.
                string[] all = { "BL-80", "DL-100", "DL-200", "LN-1500", "LN-1500-2", "WL-30" };
                Assert.Equal(all, Rows(found));
                // Two HierarchyProduct objects with the same id count as equal with the same hash,
                // so the set keeps one of them.
                Assert.Single(new HashSet<HierarchyProduct> { new HierarchyProduct(2), new HierarchyProduct(2) });
                // "*" comes first in each list and means no restriction.
                Assert.Equal(new[] { "*", "1", "2", "3" }, entries("NrLamps"));
                Assert.Equal(new[] { "*", "Aura", "Linea", "Terra" }, entries("Family"));

                // Index 1 is "Aura", the first entry after "*".
                box("Family").SelectedIndex = 1;
                Assert.Equal(new[] { "DL-100", "DL-200" }, Rows(found));
                // The other lists shrink to the values that the remaining products have.
                Assert.Equal(new[] { "*", "1", "2" }, entries("NrLamps"));
                Assert.Equal(new[] { "*", "LED" }, entries("LampName"));
                Assert.Equal(new[] { "*", "Recessed", "Surface" }, entries("MountingType"));

                // In the narrowed list {"*", "1", "2"}, index 2 is "2", which leaves only DL-200,
                // while the Family choice stays Aura.
                box("NrLamps").SelectedIndex = 2;
                Assert.Equal(new[] { "DL-200" }, Rows(found));
                Assert.Equal("Aura", ((ComboBoxItem)box("Family").SelectedItem).DisplayMember);
                box("MountingType").SelectedIndex = 2;
                Assert.Equal(new[] { "DL-200" }, Rows(found));
                Assert.Equal("Recessed downlight with two LED modules, 2200 lm, wide beam.", Find<TextBox>(found.Parent, "textBoxDescription").Text);

                // A value that no product has, set directly and then searched explicitly, empties
                // the list and shows the no-products label.
                criterion("MountingType").SelectedItem = new ComboBoxItem("Wall", "Wall");
                container.PerformSearch();
                Assert.Empty(Rows(found));
                Assert.True(noProducts.Visible);

                // Reset brings every product back and sets each box back to "*".
                Click(Find<Label>(form, "labelResetSearch"));
                Assert.Equal(all, Rows(found));
                Assert.False(noProducts.Visible);
                Assert.Equal("*", box("Family").Text);
            }
        }

        [Fact]
        public void BackToTheCatalogueSearchShowsTheChosenProductInItsPlace()
        {
            using (MainForm form = Start())
            {
                Click(Find<Label>(form, "labelExtendedSearch"));
                // The extended search starts on BL-80, the first product in its list.
                Assert.Equal("BL-80", Find<PageExtendedSearch>(form, "pageExtendedSearch").CurrentProduct.Text);

                // Going back selects the product's preselection, opens its group and makes the
                // product's row, row 1 under the header, current.
                Click(Find<Label>(form, "labelCatalogueSearch"));
                ExtendedGrid grid = Find<ExtendedGrid>(form, "dgvHierarchy");
                Assert.True(grid.Visible);
                Assert.Equal("Outdoor", Find<Preselector>(form, "preselector").SelectedItem.Text);
                Assert.Equal(new[] { "Outdoor", "> Bollards" }, Texts(Find<HierarchyShortcutLink>(form, "hierarchyShortcutLink")));
                Assert.Equal(new[] { "Bollards", "   BL-80" }, Rows(grid));
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                Assert.Equal("Bollard, 80 cm high, with three LED modules.", Find<TextBox>(grid.Parent, "textBoxDescription").Text);
            }
        }

        [Fact]
        public void SendHandsTheLightDistributionToRalneRenAfterStartingIt()
        {
            // The fake RalneRen.exe is put on PATH before the window starts.
            string programs = FakePrograms("RalneRen.exe");
            using (MainForm form = Start())
            {
                ExtendedGrid grid = Find<ExtendedGrid>(form, "dgvHierarchy");
                DoubleClick(grid, 0);
                // After Downlights is opened the rows are the header, DL-100 and DL-200.
                // Double-clicking DL-100, pressing Return on DL-200 and clicking Send on DL-200
                // each send one file, while Send on the group row sends nothing, which gives the
                // three lines expected below.
                string sent = Capture(() =>
                {
                    DoubleClick(grid, 1);
                    grid.ActivateCell(2, 0);
                    Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Return));
                    Click(Find<Label>(Page(form), "labelSend"));
                    grid.ActivateCell(0, 0);
                    Click(Find<Label>(Page(form), "labelSend"));
                });

                string ldc = Path.Combine(m_Catalogue.Data, "Ldc");
                Assert.Equal(new[] { "DL-100.ldt", "DL-200.ldt", "DL-200.ldt" }.Select(file => "RalneRen received the luminaire file " + Path.Combine(ldc, file)),
                    sent.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                // The fake program runs in its own process, so its log may appear after the clicks
                // return.
                WaitForFile(Path.Combine(programs, "RalneRen.exe.log"));
                Assert.True(File.Exists(Path.Combine(programs, "RalneRen.exe.log")));
            }
        }

        [Fact]
        public void LinksDocumentsAndTheManufacturersAddressOpen()
        {
            // Documents and addresses are handed to xdg-open, whose fake logs one line for each
            // call.
            string opened = Path.Combine(FakePrograms("xdg-open"), "xdg-open.log");
            using (MainForm form = Start())
            {
                ExtendedGrid grid = Find<ExtendedGrid>(form, "dgvHierarchy");
                DoubleClick(grid, 0);
                grid.ActivateCell(1, 0);
                Click(Find<Label>(Page(form), "labelDataSheet"));
                Click(Find<Label>(Page(form), "labelMountingInformation"));
                Click(Find<Label>(Page(form), "labelProductLink"));
                PictureBox banner = Find<PictureBox>(form, "pictureBoxHeader");
                // Two banner clicks at different x positions; with five clicks in all and four
                // lines expected, only one of the two banner clicks opens something.
                Raise(banner, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0));
                Raise(banner, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 700, 50, 0));

                string[] expected =
                {
                    Path.Combine(m_Catalogue.Data, "Documents/DL-100-datasheet.txt"),
                    Path.Combine(m_Catalogue.Data, "Documents/DL-mounting.txt"),
                    "https://www.zenlevex.example/en",
                    "https://www.zenlevex.example/en/dl-100"
                };
                // Four logged lines ending in '\n' split into five parts, so the loop stops once
                // all four opens have been written.
                for (int i = 0; i < 100 && WaitForFile(opened).Split('\n').Length < 5; i++)
                {
                    Thread.Sleep(50);
                }
                // Each open is a separate process, and they can log in any order, so both sides
                // are sorted before comparing.
                Assert.Equal(expected.OrderBy(line => line), File.ReadAllLines(opened).OrderBy(line => line));
            }
        }

        [Fact]
        public void TheWaitScreenShowsWhileALongQueryRuns()
        {
            bool shown = false;
            using (SqliteConnection locker = new SqliteConnection("Data Source=" + Path.Combine(m_Catalogue.Data, "Catalogue.db")))
            {
                locker.Open();
                SqliteCommand command = locker.CreateCommand();
                // A second connection holds an exclusive lock, so the program's product query has
                // to wait until the lock is released.
                command.CommandText = "BEGIN EXCLUSIVE";
                command.ExecuteNonQuery();

                // The query waits for the lock, which is let go once the wait screen is seen.
                Thread watcher = new Thread(() =>
                {
                    // Polls for up to 250 × 20 ms, that is 5 s, for a visible wait screen, then
                    // rolls back in any case so the query can finish and the test cannot hang.
                    for (int i = 0; i < 250 && !shown; i++)
                    {
                        Thread.Sleep(20);
                        shown = Application.OpenForms.OfType<QueryWaitScreen>().Any(screen => screen.Visible);
                    }
                    command.CommandText = "ROLLBACK";
                    command.ExecuteNonQuery();
                });
                watcher.Start();
                // This runs on the test thread and blocks until the watcher releases the lock.
                DataTable products = TheCatalogue.ProductData.GetHierarchyProducts(4);
                watcher.Join();

                Assert.True(shown);
                Assert.Equal(2, products.Rows.Count);
                // The wait screen is closed once the query has returned.
                Assert.Empty(Application.OpenForms.OfType<QueryWaitScreen>());
            }
        }

        [Fact]
        public void PrintTableWritesATableOrRowsToTheConsole()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ArticleNo");
            table.Columns.Add("Watt", typeof(int));
            table.Rows.Add("DL-100", 10);
            table.Rows.Add("WL-30", DBNull.Value);

            string n = Environment.NewLine;
            // The header line is followed by a line of 14 dashes, the same length as
            // "ArticleNo\tWatt" with the tab counted as one character; a DBNull value prints as
            // nothing after its tab.
            Assert.Equal("ArticleNo\tWatt" + n + "--------------" + n + "DL-100\t10" + n + "WL-30\t" + n, Capture(() => DataTableHelper.PrintTable(table)));
            // The DataRow[] overload prints only the given rows, with no header and no dash line.
            Assert.Equal("WL-30\t" + n, Capture(() => DataTableHelper.PrintTable(table.Select("Watt IS NULL"))));
        }
    }
}
