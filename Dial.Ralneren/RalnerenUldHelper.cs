/*
 * Converts COM pictures to System.Drawing images, packs dates into integers, and converts RGB
 * bytes to and from OLE colour integers. Picture conversion goes through a private AxHost
 * subclass, because AxHost exposes its picture converter only to derived types.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using stdole;

namespace Dial.Ralneren
{
    public static class RalnerenUldHelper
    {
        private class ImageOLEConverter : AxHost
        {
            public static readonly ImageOLEConverter Instance = new ImageOLEConverter();

            private ImageOLEConverter() : base(Guid.Empty.ToString())
            { }

            public Image GetPictureFromIPicture(IPicture picture)
            {
                return AxHost.GetPictureFromIPicture(picture);
            }
        }

        public static Image GetPictureFromIPicture(IPicture picture)
        {
            return ImageOLEConverter.Instance.GetPictureFromIPicture(picture);
        }

        private static int CreateTimeStamp(DateTime dateTime)
        {
            // Each decimal digit of the date lands in its own hex nibble, so day 25, month 12 and
            // year 1999 give 0x19991225.
            return (int)((dateTime.Day % 10) + ((dateTime.Day / 10) * 16) + ((dateTime.Month % 10) * Math.Pow(16, 2)) +
                         ((dateTime.Month / 10) * Math.Pow(16, 3)) + ((dateTime.Year % 10) * Math.Pow(16, 4)) +
                         ((dateTime.Year % 100 / 10) * Math.Pow(16, 5)) +
                         ((dateTime.Year % 1000 / 100) * Math.Pow(16, 6)) + ((dateTime.Year / 1000) * Math.Pow(16, 7)));
        }

        public static int GetTimeStamp()
        {
            return CreateTimeStamp(DateTime.Now);
        }

        public static int GetTimeStamp(DateTime dateTime)
        {
            return CreateTimeStamp(dateTime.Date);
        }

        public static int GetOleColour(byte red, byte green, byte blue)
        {
            // Blue is written first, so red ends up in the low byte: red 255, green 16, blue 0
            // gives "0010ff", which is 0x0010FF.
            string binaryValHex = string.Format("{0:x2}", blue) + string.Format("{0:x2}", green) + string.Format("{0:x2}", red);
            return Convert.ToInt32(binaryValHex, 16);
        }

        public static byte[] GetRgbColour(int oleColour)
        {
            var clr = ColorTranslator.FromOle(oleColour);
            // For plain RGB values this reverses GetOleColour by reading red from the low byte.
            return new byte[] { clr.R, clr.G, clr.B };
        }
    }
}
