using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace OfflineCatalogue.Controls{

    /// <summary>
    /// This user control displays a preselection box where one item can be chosen.
    /// </summary>
    public partial class Preselector : UserControl {
        #region Properties

        /// <summary>
        /// Returns the selected hierarchy item.
        /// </summary>
        public HierarchyItem SelectedItem {
            get { return m_SelectedItem; }
        }

        private HierarchyItem m_SelectedItem;

        /// <summary>
        /// Returns the left padding value of the control.
        /// </summary>
        public int TextLeft {
            get { return this.Padding.Left; }
        }

        #endregion

        #region Fields

        private int m_VerticalSpace = 1;

        /// <summary>
        /// The hierarchy items in this control
        /// </summary>
        private List<HierarchyItem> m_Items = new List<HierarchyItem>();

        /// <summary>
        /// The height of one item in the list.
        /// </summary>
        private int m_ItemHeight = 25;

        /// <summary>
        /// The outer hierarchy level.
        /// </summary>
        private int m_TopLevel = 2;

        /// <summary>
        /// Returns the top level number for which the preselector should list items
        /// </summary>
        public int TopLevel {
            get { return m_TopLevel; }
        }

        #endregion


        #region ' ***   EventHandling   *** '

        public Preselector() {
            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT avoids flicker when the labels
            // and the separator lines are redrawn.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        private void Preselector_Load(object sender, EventArgs e) {
            this.BackColor = TheCatalogue.CatalogueColors.BackgroundMain;

            // In the designer no product data is read. The back colour is still set so the control
            // looks right there.
            if (this.DesignMode) {
                return;
            }

            GetEntries();
        }

        private void GetEntries() {
            System.Data.DataTable table = TheCatalogue.ProductData.GetHierarchyLevel(this.m_TopLevel);
            m_Items = new List<HierarchyItem>();

            Label firstItem = null;
            int top = 0;
            foreach (System.Data.DataRow row in table.Rows) {
                int id = System.Convert.ToInt32(row["HierarchyID"]);
                int level = System.Convert.ToInt32(row["Level"]);
                string text = System.Convert.ToString(row["Text"]);

                HierarchyItem item = new HierarchyItem(id, level, text, null, "", "", "");
                this.m_Items.Add(item);
                //Create a label for this item
                Label l = new Label();
                l.BackColor = Color.Transparent;
                l.Font = TheCatalogue.CatalogueFonts.Label;
                l.ForeColor = TheCatalogue.CatalogueColors.FontActive;
                l.Height = this.m_ItemHeight;
                // The width is taken once at load time and does not follow later resizing.
                l.Width = this.ClientRectangle.Width;
                l.Left = 0;
                l.Top = top;
                l.TextAlign = ContentAlignment.MiddleLeft;
                l.Padding = new Padding(5, 0, 0, 0);
                l.Cursor = Cursors.Hand;
                l.Click += ItemClicked;
                l.Text = item.Text;
                l.Tag = item;

                this.Controls.Add(l);
                if (firstItem == null) {
                    firstItem = l;
                }
                // Rows are 25 pixels high with a 1-pixel gap, so the tops are 0, 26, 52 and so on.
                // OnPaint draws each separator at a label's Bottom (25, 51 and so on), which falls
                // in that gap.
                top += this.m_ItemHeight + this.m_VerticalSpace;
            }

            if (firstItem != null) {
                // Selects the first group and raises ItemClick during Load. With an empty table
                // nothing is selected and SelectedItem stays null.
                this.ItemClicked(firstItem, new System.EventArgs());
            }
        }

        /// <summary>
        /// This sub sets the actual item of the preselector.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="suppressEvent">Indicates whether the ItemClick event
        ///                             should be suppressed (true) or triggered (false)</param>
        public void SetItem(HierarchyItem item, bool suppressEvent) {
            // The event is raised before the highlighting is updated, so handlers see the new
            // SelectedItem while the old row is still highlighted. The item must not be null once
            // labels exist, since SetBackgrounds reads its Id.
            this.m_SelectedItem = item;
            if (suppressEvent) {
                SetBackgrounds();
            } else {
                this.OnItemClick(new System.EventArgs());
                SetBackgrounds();
            }
        }


        private void ItemClicked(object sender, System.EventArgs e) {
            Control lab = (Control) sender;
            if (lab.Tag !=null && lab.Tag is HierarchyItem) {
                this.m_SelectedItem = (HierarchyItem) lab.Tag;
                this.OnItemClick(new System.EventArgs());
                this.SetBackgrounds();
            }
        }

        private void SetBackgrounds() {
            foreach (Control c in this.Controls) {
                if (c is Label & c.Tag !=null && c.Tag is HierarchyItem) {
                    HierarchyItem item = (HierarchyItem)c.Tag;
                    // Matched by Id, not by reference, so an item built elsewhere with the same Id
                    // still highlights its row.
                    c.BackColor = item.Id == this.m_SelectedItem.Id ? TheCatalogue.CatalogueColors.Selector : TheCatalogue.CatalogueColors.BackgroundMain;
                }
            }
        }


        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            using (Pen p = new Pen(TheCatalogue.CatalogueColors.Border, 1)) {
                foreach (Control ctrl in this.Controls) {
                    e.Graphics.DrawLine(p, ctrl.Left, ctrl.Bottom, ctrl.Right, ctrl.Bottom);
                }
            }
        }

        public event ItemClickHandler ItemClick;

        public delegate void ItemClickHandler(object sender, EventArgs e);

        protected virtual void OnItemClick(EventArgs e)
        {
            var itemClick = ItemClick;
            if (itemClick != null)
            {
                itemClick(this, e);
            }
        }


        /// <summary>
        /// This sub sets the first item in the list and raises the ItemClick event.
        /// </summary>
        internal void SelectFirstItem() {
            // Does nothing when the level has no entries.
            if (this.m_Items.Count > 0) {
                this.SetItem(this.m_Items[0], false);
            }
        }

        #endregion
    }
}
