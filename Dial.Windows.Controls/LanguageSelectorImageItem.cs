/*
 * A language choice that also carries an image, kept alongside the display text and culture
 * inherited from LanguageSelectorTextItem. The image can be replaced later through ItemImage.
 */
using System.Globalization;
using System.Drawing;

namespace Dial.Windows.Controls
{
    public class LanguageSelectorImageItem : Dial.Windows.Controls.LanguageSelectorTextItem
    {
        private Image m_ItemImage = null;

        public LanguageSelectorImageItem(string itemText, CultureInfo itemValue, Image itemImage)
            : base(itemText, itemValue)
        {
            m_ItemImage = itemImage;
        }

        public Image ItemImage
        {
            get { return m_ItemImage; }
            set { m_ItemImage = value; }
        }
    }
}
