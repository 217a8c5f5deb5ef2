using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfflineCatalogue
{
    /// <summary>
    /// The main window: the header above the catalogue search and the extended search page.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The catalogue search page sizes itself when it loads, so the form is laid out after that.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            pageCatalogueSearch.CreateControl();
            pageExtendedSearch.Size = pageCatalogueSearch.Size;
            header.AlignControls(pageCatalogueSearch.PreselectorTextLeft);
            ClientSize = new Size(Math.Max(header.Width, pageCatalogueSearch.Width), header.Height + pageCatalogueSearch.Height);
        }

        private void header_SectionChanged(object sender, EventArgs e)
        {
            if (header.Section == "ExtendedSearch")
            {
                pageCatalogueSearch.Hide();
                // Aligned once it is shown, since its controls are made when it loads.
                pageExtendedSearch.Show();
                pageExtendedSearch.AlignControls(pageCatalogueSearch.MaxTop);
                pageExtendedSearch.ActivatePage();
            }
            else
            {
                pageExtendedSearch.Hide();
                pageCatalogueSearch.Show();
                // The product chosen in the extended search is shown in its place in the hierarchy.
                if (pageExtendedSearch.CurrentProduct != null)
                {
                    pageCatalogueSearch.SetHierarchyForProduct(pageExtendedSearch.CurrentProduct);
                }
            }
        }
    }
}
