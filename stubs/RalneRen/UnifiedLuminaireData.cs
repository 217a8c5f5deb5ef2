// Stand-in for RalneRen's luminaire data component (Dial.Ralneren.UnifiedLuminaireData), the
// renderer of the host program RalneRen, which is not on this machine. It reads a photometric
// file in the EULUMDAT format (.ldt) and draws a plain picture of it: the luminaire's name, the
// format asked for and the intensity curve of the first C plane.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Dial.Ralneren.UnifiedLuminaireData
{
    public enum PictureFormat
    {
        Isolux,
        VerticalDimetric
    }

    public class LuminaireData
    {
        private readonly string m_Name;
        private readonly double[] m_Gamma;
        private readonly double[] m_Intensity;

        /// <summary>
        /// EULUMDAT: line 4 is the number of C planes, line 6 the number of gamma angles, line 9
        /// the luminaire name and line 26 the number of lamp sets (six lines each); ten direct
        /// ratios, the C angles, the gamma angles and the intensities of each plane follow.
        /// </summary>
        public LuminaireData(string fileName)
        {
            string[] lines = File.ReadAllLines(fileName);
            int planes = int.Parse(lines[3].Trim());
            int angles = int.Parse(lines[5].Trim());
            int gammaStart = 26 + 6 * int.Parse(lines[25].Trim()) + 10 + planes;

            m_Name = lines[8].Trim();
            m_Gamma = Numbers(lines, gammaStart, angles);
            m_Intensity = Numbers(lines, gammaStart + angles, angles);
        }

        private static double[] Numbers(string[] lines, int start, int count)
        {
            return lines.Skip(start).Take(count).Select(line => double.Parse(line.Trim().Replace(',', '.'), CultureInfo.InvariantCulture)).ToArray();
        }

        public Bitmap GetPicture(PictureFormat pictureFormat, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 7))
            {
                g.Clear(Color.White);
                g.DrawString(m_Name, font, Brushes.Black, 1, 1);
                g.DrawString(pictureFormat.ToString(), font, Brushes.Gray, 1, height - font.Height - 1);

                // The curve hangs from the centre, gamma 0 pointing down, mirrored to both sides.
                double max = Math.Max(m_Intensity.Max(), 1);
                float radius = Math.Min(width, height) / 2f - 2;
                PointF centre = new PointF(width / 2f, height / 2f);
                for (int side = -1; side <= 1; side += 2)
                {
                    PointF[] points = m_Gamma.Select((gamma, i) => new PointF(
                        centre.X + side * (float)(Math.Sin(gamma * Math.PI / 180) * m_Intensity[i] / max * radius),
                        centre.Y + (float)(Math.Cos(gamma * Math.PI / 180) * m_Intensity[i] / max * radius))).ToArray();
                    if (points.Length > 1)
                    {
                        g.DrawLines(Pens.Red, points);
                    }
                }
            }

            return bitmap;
        }
    }
}
