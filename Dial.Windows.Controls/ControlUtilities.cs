/*
 * Adds a control's Location to that of each ancestor up the Parent chain, recursively.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dial.Windows.Controls
{
    public static class ControlUtilities
    {
        public static Point GetAbsolutePosition(System.Windows.Forms.Control control)
        {
            Point point = control.Location;

            if (control.Parent != null)
            {
                // E.g. (10,5) in a panel at (20,30) on a form at (100,200) yields (130,235).
                point = GetAbsolutePosition(control.Parent);
                point.X = point.X + control.Location.X;
                point.Y = point.Y + control.Location.Y;
            }

            return point;
        }
    }
}
