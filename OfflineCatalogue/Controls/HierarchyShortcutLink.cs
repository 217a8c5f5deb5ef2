using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OfflineCatalogue.Controls
{
    /// <summary>
    /// The shortcut links above the grid: the hierarchy items browsed down to the current one, one
    /// label each, from the preselector's level on.
    /// </summary>
    public class HierarchyShortcutLink : UserControl
    {
        public delegate void ItemClickHandler(object sender, EventArgs e);

        public delegate void ItemsChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised when an item becomes the top level item by a click or by LevelUp.
        /// </summary>
        public event ItemClickHandler ItemClick;

        public event ItemsChangedEventHandler ItemCountChanged;

        private List<HierarchyItem> m_Items = new List<HierarchyItem>();

        public int ItemCount
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// The last item, or null when there is none.
        /// </summary>
        public HierarchyItem GetTopLevelItem()
        {
            return m_Items.Count > 0 ? m_Items[m_Items.Count - 1] : null;
        }

        /// <summary>
        /// Drops the items of the same or a deeper level, then appends the item.
        /// </summary>
        public void AddItem(HierarchyItem item)
        {
            int count = m_Items.Count;
            m_Items.RemoveAll(shown => shown.Level >= item.Level);
            m_Items.Add(item);
            ShowItems(count);
        }

        /// <summary>
        /// Drops the last item; the one before it becomes the top level item.
        /// </summary>
        public void LevelUp()
        {
            if (m_Items.Count > 1)
            {
                DropItemsAfter(m_Items.Count - 2);
            }
        }

        private void DropItemsAfter(int index)
        {
            int count = m_Items.Count;
            m_Items.RemoveRange(index + 1, m_Items.Count - index - 1);
            ShowItems(count);
            if (ItemClick != null)
            {
                ItemClick(this, EventArgs.Empty);
            }
        }

        private void label_Click(object sender, EventArgs e)
        {
            DropItemsAfter(m_Items.IndexOf((HierarchyItem)((Label)sender).Tag));
        }

        /// <summary>
        /// One label an item, left to right, each but the first behind a "> ".
        /// </summary>
        private void ShowItems(int previousCount)
        {
            Controls.Clear();
            int left = 0;
            foreach (HierarchyItem item in m_Items)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Text = (left > 0 ? "> " : "") + item.Text;
                label.Tag = item;
                label.Left = left;
                label.Cursor = Cursors.Hand;
                label.Click += new EventHandler(label_Click);
                Controls.Add(label);
                left = label.Right + 5;
            }

            if (m_Items.Count != previousCount && ItemCountChanged != null)
            {
                ItemCountChanged(this, EventArgs.Empty);
            }
        }
    }
}
