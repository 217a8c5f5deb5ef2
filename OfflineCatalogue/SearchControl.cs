/*
 * Shows one search criterion as a caption label above a drop-down list of the distinct values of
 * one column, FieldName, of the rows it is given. SetEntries fills the list, keeping the current
 * selection where it can, and a user's pick is stored in SelectedItem and announced through
 * ItemChanged. The list's change handler is attached on Load and detached during each refill, so
 * only user or explicit selections raise ItemChanged. The containing search panel reads FieldName,
 * NumericDisplay and SelectedItem to build its filter and calls SetEntries with the matching rows
 * after each search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dial.Windows.Controls;

namespace OfflineCatalogue
{
    /// <summary>
    /// An individual search control which allows the user to select a single criterion by which to narrow his search/
    /// </summary>
    public partial class SearchControl : UserControl
    {
        public delegate void ItemChangedHandler(object sender, EventArgs e);
        private ComboBoxItem m_SelectedItem = null;
        /// <summary>
        /// Decides how the containing panel compares the selected value: unquoted equality when
        /// true, a prefix match when false. It is also copied onto each list item.
        /// </summary>
        private bool m_NumericDisplay = false;
        /// <summary>
        /// Zero or less leaves the drop-down width unchanged; see SetDropdownWidth.
        /// </summary>
        private int m_DropdownWidth = 0;
        private string m_FieldName = "";

        public bool NumericDisplay
        {
            get { return m_NumericDisplay; }
            set { m_NumericDisplay = value; }
        }

        public Size ComboBoxSize
        {
            get { return comboBoxCriterion.Size; }
            set { comboBoxCriterion.Size = value; }
        }

        public Font ComboBoxFont
        {
            get { return comboBoxCriterion.Font; }
            set { comboBoxCriterion.Font = value; }
        }

        public Color ComboBoxForeColor
        {
            get { return comboBoxCriterion.ForeColor; }
            set { comboBoxCriterion.ForeColor = value; }
        }

        public Color ComboBoxBackColor
        {
            get { return comboBoxCriterion.BackColor; }
            set { comboBoxCriterion.BackColor = value; }
        }
        public Font LabelFont
        {
            get { return labelCriterion.Font; }
            set { labelCriterion.Font = value; }
        }

        public Color LabelForeColor
        {
            get { return labelCriterion.ForeColor; }
            set { labelCriterion.ForeColor = value; }
        }

        public Color LabelBackColor
        {
            get { return labelCriterion.BackColor; }
            set { labelCriterion.BackColor = value; }
        }

        /// <summary>
        /// Updated by the list's change handler; the containing panel treats null as no condition.
        /// </summary>
        public ComboBoxItem SelectedItem
        {
            get { return m_SelectedItem; }
            set { m_SelectedItem = value; }
        }

        public string FieldName
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }

        /// <summary>
        /// The control's text is the caption label, so setting Text renames the criterion shown to
        /// the user.
        /// </summary>
        public override string Text
        {
            get 
            { 
                return labelCriterion.Text;
            }
            set 
            { 
                labelCriterion.Text = value; 
            }
        }

        public int DropdownWidth
        {
            get { return m_DropdownWidth; }
            set { m_DropdownWidth = value; }
        }

        public SearchControl()
        {
            InitializeComponent();
        }

        private void SearchControl_Load(object sender, EventArgs e)
        {
            comboBoxCriterion.BackColor = TheCatalogue.CatalogueColors.BackgroundHierarchy;
            comboBoxCriterion.ForeColor = TheCatalogue.CatalogueColors.FontHierarchy;
            comboBoxCriterion.Font = TheCatalogue.CatalogueFonts.TextBox;
            labelCriterion.ForeColor = TheCatalogue.CatalogueColors.FontActive;
            labelCriterion.Font = TheCatalogue.CatalogueFonts.Label;

            // Attached here, so index changes made before the control loads raise no ItemChanged.
            // SetEntries may have attached it already, so it is detached first to be attached once.
            comboBoxCriterion.SelectedIndexChanged -= new EventHandler(comboBoxCriterion_SelectedIndexChanged);
            comboBoxCriterion.SelectedIndexChanged += new EventHandler(comboBoxCriterion_SelectedIndexChanged);
        }

        /// <summary>
        /// Records the picked item before raising ItemChanged, so handlers reading SelectedItem see
        /// the new value.
        /// </summary>
        void comboBoxCriterion_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_SelectedItem = (ComboBoxItem)comboBoxCriterion.SelectedItem;
            OnItemChanged(new EventArgs());
        }

        /// <summary>
        /// Puts the label at the top left and the list one pixel under it at full width. With a
        /// label bottom of 13 the list top is 14, and the control's height ends at the list's
        /// bottom.
        /// </summary>
        public void AlignControls()
        {
            labelCriterion.Top = 0;
            labelCriterion.Left = 0;
            comboBoxCriterion.Left = 0;
            comboBoxCriterion.Top = labelCriterion.Bottom + 1;
            comboBoxCriterion.Width = this.Width - comboBoxCriterion.Left;
            this.Height = comboBoxCriterion.Bottom;
        }

        /// <summary>
        /// The handler is detached while the list is rebound, because rebinding changes the
        /// selected index; without this, a refill made during the panel's search would raise
        /// ItemChanged and start another search.
        /// </summary>
        public void SetEntries(DataRow[] rows)
        {
            comboBoxCriterion.SelectedIndexChanged -= new EventHandler(comboBoxCriterion_SelectedIndexChanged);

            // Kept so the previous choice can be selected again in the rebuilt list; it stays
            // unselected if the new list cannot select it.
            ComboBoxItem current = SelectedItem;
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            foreach (DataRow r in rows)
            {
                string value = Convert.ToString(r[m_FieldName]);
                ComboBoxItem cbi = new ComboBoxItem(value, value);
                cbi.NumericDisplay = this.NumericDisplay;
                if (!items.Contains(cbi))
                {
                    items.Add(cbi);
                }
            }

            // "*" is not numeric, so it is put first after sorting the values; an empty row set
            // still yields this one entry.
            items.Sort();
            items.Insert(0, new ComboBoxItem("", "*"));

            // Member names are set before DataSource, so the binding uses them when the items are
            // attached.
            comboBoxCriterion.ValueMember = "ValueMember";
            comboBoxCriterion.DisplayMember = "DisplayMember";
            comboBoxCriterion.DataSource = items;

            if (current != null)
            {
                comboBoxCriterion.SelectedItem = current;
            }
            comboBoxCriterion.SelectedIndexChanged += new EventHandler(comboBoxCriterion_SelectedIndexChanged);
        }

        public void SetDropdownWidth()
        {
            // Only a positive width is passed on to ComboBoxUtilities.SetDropDownWidth.
            if (m_DropdownWidth > 0)
            {
                ComboBoxUtilities.SetDropDownWidth(comboBoxCriterion, m_DropdownWidth);
            }
        }
        public void LoadFromTable(System.Data.DataTable table, string where)
        {
            // Every row of the table is copied into an array and handed to SetEntries, so the list
            // holds the column's distinct values across the whole table.
            DataRow[] rows = new DataRow[table.Rows.Count];
            table.Rows.CopyTo(rows, 0);
            SetEntries(rows);
        }

        /// <summary>
        /// Notifier that the user changed the selection criterion
        /// </summary>
        public event ItemChangedHandler ItemChanged;

        /// <summary>
        /// Raises ItemChanged only when a handler is attached; the search panel's handler runs its
        /// search.
        /// </summary>
        private void OnItemChanged(EventArgs e)
        {
            if (ItemChanged != null)
                this.ItemChanged(this, e);
        }

        internal void SelectFirstItem()
        {
            // After SetEntries, index 0 is the inserted "*" entry placed ahead of the sorted
            // values.
            comboBoxCriterion.SelectedIndex = 0;
        }

        private void comboBoxCriterion_MouseMove(object sender, MouseEventArgs e)
        {
            // The tooltip with the full text is set only when the measured text is at least as
            // wide as the list, that is, when it may be cut off.
            if (TextRenderer.MeasureText(comboBoxCriterion.Text, comboBoxCriterion.Font).Width >= comboBoxCriterion.Width)
            {
                toolTip1.SetToolTip(comboBoxCriterion, comboBoxCriterion.Text);

            }
        }

        private void comboBoxCriterion_MouseHover(object sender, EventArgs e)
        {
            
        }
    }
}
