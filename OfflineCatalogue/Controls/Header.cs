/*
 * Shows the catalogue banner image with two labels below it that act as a toggle between the
 * catalogue search and the extended search. The Load handler applies colours, fonts and translated
 * texts, and wires a click only to the inactive label. Clicking that label swaps the styles, moves
 * the click handler to the other label, stores the new section name and raises SectionChanged.
 * AlignControls positions the labels, the Paint handler draws a bottom border line, and a click
 * area on the banner opens a translated link.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace OfflineCatalogue.Controls{
    /// <summary>
    /// This header displays the header of the catalogue application and a label for 
    /// switching to the extended search of the application.
    /// </summary>
    public partial class Header : UserControl {
        #region Properties

        /// <summary>
        /// Returns the actually active section.
        /// </summary>
        public string Section {
            get { return m_Section; }
        }

        /// <summary>
        /// Stays empty until the first label click, because Load shows catalogue search as active
        /// without setting this field.
        /// </summary>
        private string m_Section = "";

        #endregion

        #region ' ***   Eventhandling   *** '

        public Header() {
            InitializeComponent();
        }

        /// <summary>
        /// Aligns the controls of the user control.
        /// </summary>
        /// <param name="leftPosition">Left Position for the first label</param>
        public void AlignControls(int leftPosition) {
            int separatorSpace = 5;

            this.labelCatalogueSearch.Left = leftPosition;
            // Centres the labels vertically in the strip below the picture box; with the designer
            // sizes (picture bottom 124, control bottom 172, label height 13) this gives 124 +
            // (172 - 124 - 13) / 2 = 124 + 17 = 141.
            int position = this.pictureBoxHeader.Bottom + (this.Bottom - this.pictureBoxHeader.Bottom - this.labelCatalogueSearch.Height)/2;
            this.labelCatalogueSearch.Top = position;
            this.labelSeparator.Top = this.labelCatalogueSearch.Top;
            // The separator and the extended-search label follow each other left to right with a
            // gap of separatorSpace pixels.
            this.labelSeparator.Left = this.labelCatalogueSearch.Right + separatorSpace;
            this.labelExtendedSearch.Top = this.labelCatalogueSearch.Top;
            this.labelExtendedSearch.Left = this.labelSeparator.Right + separatorSpace;
        }

        private void Header_Load(object sender, EventArgs e) {
            this.BackColor = TheCatalogue.CatalogueColors.BackgroundHeader;
            this.labelCatalogueSearch.Font = TheCatalogue.CatalogueFonts.Header;
            this.labelCatalogueSearch.ForeColor = TheCatalogue.CatalogueColors.FontActive;
            this.labelExtendedSearch.Font = TheCatalogue.CatalogueFonts.Header;
            this.labelExtendedSearch.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
            this.labelExtendedSearch.Cursor = Cursors.Hand;
            this.labelExtendedSearch.Click += LabelClicked;
            this.labelSeparator.Font = TheCatalogue.CatalogueFonts.Header;
            this.labelSeparator.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
            // set labels
            this.labelCatalogueSearch.Text = TheCatalogue.Translations.LabelCatalogueSearch;
            this.labelExtendedSearch.Text = TheCatalogue.Translations.LabelExtendedSearch;
            // Add click area
            Rectangle link = new Rectangle(630, 15, 240, 100);
            // Covers the banner rectangle from x 630 to 870 and y 15 to 115, so only clicks in
            // that region open the link.
            ClickArea clickArea = new ClickArea(pictureBoxHeader, link);
            clickArea.Click += clickArea_Click;
        }

        void clickArea_Click(object sender, EventArgs e)
        {
            TheCatalogue.ExecuteLink(TheCatalogue.Translations.UrlZenlevex);
        }

        /// <summary>
        /// Only the inactive label carries this handler, so clicking the active section does
        /// nothing. Every branch moves the handler to the other label, and any sender other than
        /// labelCatalogueSearch counts as the extended search.
        /// </summary>
        private void LabelClicked(object sender, System.EventArgs e) {
            if (sender == this.labelCatalogueSearch) {
                m_Section = "CatalogueSearch";
                this.labelCatalogueSearch.ForeColor = TheCatalogue.CatalogueColors.FontActive;
                this.labelCatalogueSearch.Cursor = Cursors.Arrow;
                this.labelCatalogueSearch.Click -= LabelClicked;
                this.labelExtendedSearch.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
                this.labelExtendedSearch.Cursor = Cursors.Hand;
                this.labelExtendedSearch.Click += LabelClicked;
            } else {
                m_Section = "ExtendedSearch";
                this.labelExtendedSearch.ForeColor = TheCatalogue.CatalogueColors.FontActive;
                this.labelExtendedSearch.Cursor = Cursors.Arrow;
                this.labelExtendedSearch.Click -= LabelClicked;
                this.labelCatalogueSearch.ForeColor = TheCatalogue.CatalogueColors.FontHeaderInActive;
                this.labelCatalogueSearch.Cursor = Cursors.Hand;
                this.labelCatalogueSearch.Click += LabelClicked;
            }
            OnSectionChanged(new System.EventArgs());
        }

        /// <summary>
        /// This event is raised when the section to display is changed.
        /// </summary>
        public event SectionChangedHandler SectionChanged;

        public delegate void SectionChangedHandler(object sender, EventArgs e);


        /// <summary>
        /// Copies the event into a local before the null check so the test and the call use the
        /// same delegate.
        /// </summary>
        void OnSectionChanged(EventArgs e)
        {
            var sectionChanged = SectionChanged;
            if (sectionChanged != null)
            {
                sectionChanged(this, new System.EventArgs());
            }
        }


        private void Header_Paint(object sender, PaintEventArgs e) {
            using (Pen p = new Pen(TheCatalogue.CatalogueColors.Border, 1)) {
                // Draws a one-pixel border line along the bottom edge of the control, using the
                // border colour.
                e.Graphics.DrawLine(p, 0, this.Bottom - 1, this.Right, this.Bottom - 1);
            }
        }

        #endregion
    }
}
