using System;
using System.Drawing;
using System.Windows.Forms;

namespace OfflineCatalogue
{
    /// <summary>
    /// A rectangle of a control that raises Click when the control is clicked inside it.
    /// </summary>
    public class ClickArea
    {
        private Rectangle m_Area;

        public event EventHandler Click;

        public ClickArea(Control control, Rectangle area)
        {
            m_Area = area;
            control.MouseClick += new MouseEventHandler(control_MouseClick);
        }

        private void control_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_Area.Contains(e.Location) && Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }
}
