using System.Drawing;
using Dial.Ralneren.UnifiedLuminaireData;

namespace Dial.Photometry
{
    /// <summary>
    /// The light distribution of a photometric file, drawn by RalneRen's luminaire data component.
    /// </summary>
    public class Photometry
    {
        private string m_FileName = "";

        public Photometry(string fileName)
        {
            m_FileName = fileName;
        }

        /// <summary>
        /// A square picture, size pixels wide and high.
        /// </summary>
        public Bitmap GetPictureAsBitmap(PictureFormat pictureFormat, int size)
        {
            return new LuminaireData(m_FileName).GetPicture(pictureFormat, size, size);
        }
    }
}
