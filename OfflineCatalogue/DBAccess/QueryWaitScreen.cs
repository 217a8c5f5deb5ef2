using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfflineCatalogue.DBAccess
{
    /// <summary>
    /// Wait screen, shown if queries take some time
    /// </summary>
    public partial class QueryWaitScreen : Form
    {
        /// <summary>
        /// class constructor
        /// </summary>
        public QueryWaitScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// after load, set colors
        /// </summary>
        /// <param name="sender">the object where the event handler is attached to</param>
        /// <param name="e">the event data</param>
        private void QueryWaitScreen_Load(object sender, EventArgs e)
        {
            // Applied on Load, just before the window first appears, so the catalogue's colours
            // and label font replace the designer defaults.
            this.BackColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;
            this.labelWait.ForeColor = TheCatalogue.CatalogueColors.FontHierarchy;
            this.labelWait.Font = TheCatalogue.CatalogueFonts.Label;
        }
    }
}
