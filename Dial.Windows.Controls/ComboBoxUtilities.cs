/*
 * Sizes a combo box's drop-down list, either to a given width or to fit its widest item text in
 * the box's font.
 */
using System.Windows.Forms;

namespace Dial.Windows.Controls
{
    public static class ComboBoxUtilities
    {
        public static void SetDropDownWidth(System.Windows.Forms.ComboBox comboBox, int width)
        {
            comboBox.DropDownWidth = width;
        }

        public static void SetDropDownWidth(ComboBox comboBox)
        {
            int width = 0;

            foreach (object item in comboBox.Items)
            {
                System.Drawing.SizeF size = TextRenderer.MeasureText(comboBox.GetItemText(item), comboBox.Font);
                if (size.Width > width)
                {
                    width = (int)size.Width;
                }
            }

            // With a 100-pixel box, widest text 85 (at least 80) gives 105 including the 20-pixel
            // margin, while 70 or an empty list keeps 100.
            if (width >= (comboBox.Width - 20))
            {
                comboBox.DropDownWidth = width + 20;
            }
            else
            {
                comboBox.DropDownWidth = comboBox.Width;
            }
        }
    }
}
