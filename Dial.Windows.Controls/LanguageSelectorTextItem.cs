/*
 * Pairs display text with a CultureInfo for a language selection list.
 */
using System.Globalization;

namespace Dial.Windows.Controls
{
    public class LanguageSelectorTextItem
    {
        private CultureInfo m_ItemValue = null;
        private string m_ItemText = "";

        public LanguageSelectorTextItem(string itemText, CultureInfo itemValue)
        {
            m_ItemText = itemText;
            m_ItemValue = itemValue;
        }

        /// <summary>
        /// List controls that fall back to ToString, such as a ComboBox without DisplayMember, show
        /// ItemText while ItemValue holds the culture.
        /// </summary>
        public override string ToString()
        {
 	        return m_ItemText;
        }

        public string ItemText
        {
            get { return m_ItemText; }
            set { m_ItemText = value; }
        }

        public CultureInfo ItemValue
        {
            get { return m_ItemValue; }
            set { m_ItemValue = value; }
        }
    }
}
