/*
 * Shared drawing helpers for controls: one paints a border around a control on its parent's
 * surface, and the other sums locations up the parent chain.
 */
using System.Windows.Forms;

namespace OfflineCatalogue {
	/// <summary>
	///  Gemeinsame Grafik Methoden
	/// </summary>
	public static class Graphix {
		/// <summary>
		/// Rahmenlinie(n) anmalen
		/// (benötigt, da die Seite semi-transparent ist)
		/// </summary>
		public static void DrawBorder(Control c) {
			System.Drawing.Rectangle rc = new System.Drawing.Rectangle(c.Location, c.Size);
			{
				// Grows the rectangle by one pixel on every side; for example, a control at
				// (10,20) sized 100x30 gets a border at (9,19) sized 102x32.
				System.Drawing.Point pt = c.Location;
				pt.X = pt.X - 1;
				pt.Y = c.Location.Y - 1;
				rc.Size = new System.Drawing.Size(rc.Size.Width + 2, rc.Size.Height + 2);
				rc.Location = pt;
			}
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(c.Parent.Handle)) {
				ControlPaint.DrawBorder(g, rc, TheCatalogue.CatalogueColors.Border, ButtonBorderStyle.Solid);
			}
		}
		public static System.Drawing.Point GetControlLocationInScreen(Control c) {
			System.Drawing.Point pt = c.Location;
			if (c.Parent != null) {
				pt = GetControlLocationInScreen(c.Parent);
				pt.X += c.Location.X;
				pt.Y += c.Location.Y;
			}
			return pt;
		}
	}
}
