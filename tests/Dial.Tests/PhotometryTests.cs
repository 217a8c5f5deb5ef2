/*
 * Checks that Dial.Photometry.Photometry reads an EULUMDAT file and draws its light distribution
 * as a square bitmap of the size asked for. WriteEulumdat writes a minimal file to a directory:
 * header lines, ten values of 0.5, a single C-plane angle of 0, gamma angles in steps of 30
 * degrees, then one intensity per angle. Two files with different intensity curves are drawn in
 * different picture formats. Both must come out 122 by 122, and they must differ in more than 100
 * pixels.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Dial.Ralneren.UnifiedLuminaireData;
using Xunit;

namespace Dial.Tests
{
    public class PhotometryTests
    {
        /// <summary>
        /// An EULUMDAT file with one C plane, one lamp set and intensities over gamma 0 to 90.
        /// </summary>
        internal static string WriteEulumdat(string directory, string name, params int[] intensities)
        {
            // The number of intensities is written into the header, so it matches the number of
            // gamma angles that follow.
            string[] header = { "Dial", "1", "1", "1", "0", intensities.Length.ToString(), "30", "report", name, "1", name + ".ldt", "2026",
                "100", "100", "50", "90", "90", "50", "50", "50", "50", "100", "80", "1", "0", "1",
                "1", "T5", "3000", "830", "85", "28" };
            string[] angles = Enumerable.Range(0, intensities.Length).Select(i => (i * 30).ToString()).ToArray();
            string file = Path.Combine(directory, name + ".ldt");
            File.WriteAllLines(file, header.Concat(Enumerable.Repeat("0.5", 10)).Concat(new[] { "0" }).Concat(angles).Concat(intensities.Select(i => i.ToString())));
            return file;
        }

        [Fact]
        public void DrawsTheLightDistributionOfAPhotometricFileInTheSizeAsked()
        {
            string directory = Path.GetTempPath();
            // A GUID in each name keeps files of separate runs in the shared temp directory apart.
            Bitmap narrow = new Dial.Photometry.Photometry(WriteEulumdat(directory, "Narrow" + Guid.NewGuid().ToString("N"), 500, 300, 50, 0)).GetPictureAsBitmap(PictureFormat.Isolux, 122);
            Bitmap wide = new Dial.Photometry.Photometry(WriteEulumdat(directory, "Wide" + Guid.NewGuid().ToString("N"), 200, 200, 200, 10)).GetPictureAsBitmap(PictureFormat.VerticalDimetric, 122);

            Assert.Equal(new Size(122, 122), narrow.Size);
            Assert.Equal(new Size(122, 122), wide.Size);
            int differing = 0;
            for (int x = 0; x < 122; x++)
                for (int y = 0; y < 122; y++)
                    if (narrow.GetPixel(x, y) != wide.GetPixel(x, y)) differing++;
            Assert.True(differing > 100);
        }
    }
}
