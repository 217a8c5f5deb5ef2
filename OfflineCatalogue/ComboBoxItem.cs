/*
 * Pairs a value string with a display string for list controls and orders items by their display
 * text, either as text or, when the numeric flag is set, as parsed numbers. Equality and hashing
 * use both strings, while ordering uses only the display text, so two items can compare as 0 and
 * still not be equal.
 */
using System;

namespace OfflineCatalogue
{
    public class ComboBoxItem : IComparable
    {
        private string m_ValueMember = "";
        public string ValueMember
        {
            get { return m_ValueMember; }
            set { m_ValueMember = value; }
        }

        private string m_DisplayMember = "";
        public string DisplayMember
        {
            get { return m_DisplayMember; }
            set { m_DisplayMember = value; }
        }

        /// <summary>
        /// When true, CompareTo parses both display strings as doubles; only the flag of the item
        /// CompareTo is called on is read, not the other item's.
        /// </summary>
        private bool m_NumericDisplay = false;
        public bool NumericDisplay
        {
            get { return m_NumericDisplay; }
            set { m_NumericDisplay = value; }
        }

        public ComboBoxItem(string valueMember, string displayMember)
        {
            m_ValueMember = valueMember;
            m_DisplayMember = displayMember;
        }

        #region IComparable Members

        /// <summary>
        /// Two items are equal only when both display and value text match; null or a
        /// non-ComboBoxItem is not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj is ComboBoxItem)
            {
                ComboBoxItem item = (ComboBoxItem)obj;
                if (item.DisplayMember == this.DisplayMember && item.ValueMember == this.ValueMember)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Comes from the display and value text, as Equals does, so equal items hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (m_DisplayMember + m_ValueMember).GetHashCode();
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
                throw new System.ArgumentNullException();

            if (obj is ComboBoxItem)
            {
                ComboBoxItem item = (ComboBoxItem)obj;
                // Text mode uses culture-sensitive string comparison, so "10" sorts before "9".
                if (!m_NumericDisplay)
                    return this.DisplayMember.CompareTo(item.DisplayMember);
                else
                {
                    // Double.Parse reads with the current culture and throws a FormatException if
                    // either display text is not a number; "9" and "10" give 9 < 10, so the result
                    // is negative.
                    double l = Double.Parse(this.DisplayMember);
                    double r = Double.Parse(item.DisplayMember);
                    return l.CompareTo(r);
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }

        #endregion
    }
}
