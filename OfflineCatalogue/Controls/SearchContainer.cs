/*
 * Stacks a set of SearchControl criteria vertically and turns their current selections into one
 * filter over TheCatalogue.ExtendedSearchTable. Criteria are registered with Add and laid out by
 * AlignControls, which also hooks each one's ItemChanged to SelectionChanged, so a selection
 * change runs PerformSearch. PerformSearch builds the filter, gathers the matching products into
 * FoundProducts, feeds the matching rows back to every criterion so their lists narrow, and then
 * raises SearchPerformed. ResetSearchCriteria reloads each criterion from the whole table before
 * running one final search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace OfflineCatalogue.Controls
{
    /// <summary>
    /// Container for multiple seach criteria on the left side of the window
    /// </summary>
    public partial class SearchContainer : UserControl
    {
        public delegate void SearchPerformedHandler(object sender, EventArgs e);

        /// <summary>
        /// Returns the same list instance that PerformSearch clears and refills, so a held
        /// reference sees each new result.
        /// </summary>
        public List<HierarchyProduct> FoundProducts
        {
            get { return m_FoundProducts; }
        }

        /// <summary>
        /// Criteria in registration order; AlignControls rebuilds the child controls from this
        /// list, so its order is the on-screen order.
        /// </summary>
        private List<SearchControl> m_SearchControls = new List<SearchControl>();
        private List<HierarchyProduct> m_FoundProducts = new List<HierarchyProduct>();

        public SearchContainer()
        {
            InitializeComponent();
        }

        private void SearchContainer_Load(object sender, EventArgs e)
        {

        }

        private void SelectionChanged(object sender, EventArgs e)
        {
            PerformSearch();
        }

        public void Add(SearchControl c)
        {
            Add(c, false);
        }

        /// <summary>
        /// With noRefresh true the layout is left alone, letting several criteria be added before a
        /// single AlignControls call.
        /// </summary>
        public void Add(SearchControl c, bool noRefresh)
        {
            m_SearchControls.Add(c);
            if (!noRefresh)
            {
                AlignControls();
            }
        }

        /// <summary>
        /// Each criterion is placed 5 pixels from the left and 10 below the previous one's bottom,
        /// spanning the width minus 10. For example, if the first criterion is 34 high after its
        /// own alignment, it sits at (5,10) with Bottom 44, and the next starts at 54.
        /// </summary>
        public void AlignControls()
        {
            SuspendLayout();

            int border = 10;
            int hSpace = 5;
            int top = 0;
            // Children are removed and re-added from m_SearchControls, so the display always
            // follows the list order.
            this.Controls.Clear();

            foreach (SearchControl c in m_SearchControls)
            {
                this.Controls.Add(c);
                c.Location = new Point(hSpace, top + border);
                c.Width = this.Width - 2 * hSpace;
                c.AlignControls();
                c.ItemChanged += new SearchControl.ItemChangedHandler(SelectionChanged);
                // Bottom is read after the criterion's own AlignControls has set its height.
                top = c.Bottom;
            }
            // Leaves a 10-pixel margin below the last criterion; with no criteria the height
            // becomes 10.
            this.Height = top + border;

            ResumeLayout();
        }

        public void PerformSearch()
        {
            // Skips the search while hosted in the designer, so the designer never runs the
            // catalogue query.
            if (DesignMode)
            {
                return;
            }

            string where = "";
            foreach (Control c in this.Controls)
            {
                if (c is SearchControl)
                {
                    SearchControl sc = (SearchControl)c;
                    // A criterion with no selection, no field name or an empty ValueMember adds no
                    // condition and so does not narrow the search.
                    if ((sc.SelectedItem != null) && (sc.FieldName != "") && (sc.SelectedItem.ValueMember != ""))
                    {
                        // Numeric fields compare unquoted for equality; text fields match by
                        // prefix, with single quotes doubled so the value cannot close the
                        // literal.
                        if (sc.NumericDisplay)
                            where = where + (where == "" ? "" : " AND ") + sc.FieldName + " = " + sc.SelectedItem.ValueMember;
                        else
                            where = where + (where == "" ? "" : " AND ") + sc.FieldName + " LIKE '" + sc.SelectedItem.ValueMember.Replace("'","''") + "*'";
                    }
                }
            }

            // With no conditions the filter string stays empty and Select returns every row. Two
            // criteria, text field Colour set to Red and numeric field Watt set to 60, give
            // "Colour LIKE 'Red*' AND Watt = 60".
            DataRow[] rows = TheCatalogue.ExtendedSearchTable.Select(where);
            m_FoundProducts.Clear();
            foreach (DataRow r in rows)
            {
                int articleId = Convert.ToInt32(r["ArticleID"]);
                string articleNo = Convert.ToString(r["ArticleNo"]);
                string articleName = Convert.ToString(r["ArticleName"]);
                HierarchyProduct hp = new HierarchyProduct(articleId, articleNo, articleName, null, "", "", "", "");
                // The table has a row per mounting type and lamp, so a product is listed once.
                if (!m_FoundProducts.Contains(hp))
                {
                    m_FoundProducts.Add(hp);
                }
            }
            

            // For the number of found items on this search control
            foreach (Control c in this.Controls)
            {
                if (c is SearchControl)
                {
                    SearchControl sc = (SearchControl)c;
                    // Each criterion rebuilds its list from the matching rows, so it offers only
                    // values still present in the result.
                    sc.SetEntries(rows);
                }
            }
            OnSearchPerformed(new EventArgs());
        }

        public void ResetSearchCriteria()
        {
            // ItemChanged is detached while each criterion is reloaded and set to its first item,
            // so the reset does not start a search per criterion; one PerformSearch follows the
            // loop.
            foreach(Control c in this.Controls)
            {
                if(c is SearchControl)
                {
                    SearchControl sc = (SearchControl)c;
                    sc.ItemChanged -= new SearchControl.ItemChangedHandler(SelectionChanged);
                    sc.LoadFromTable(TheCatalogue.ExtendedSearchTable, "");
                    sc.SelectFirstItem();
                    sc.ItemChanged += new SearchControl.ItemChangedHandler(SelectionChanged);
                }
            }
            PerformSearch();
        }

        public event SearchPerformedHandler SearchPerformed;

        private void OnSearchPerformed(EventArgs e)
        {
            if (SearchPerformed != null)
                this.SearchPerformed(this, e);
        }
    }
}
