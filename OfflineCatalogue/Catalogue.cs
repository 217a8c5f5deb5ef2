using System.Drawing;

namespace OfflineCatalogue
{
    /// <summary>
    /// The catalogue's pictures. The art is not part of the code: both are blank placeholders of
    /// the size the controls show them in.
    /// </summary>
    internal static class Catalogue
    {
        /// <summary>
        /// The header's banner.
        /// </summary>
        internal static Image Top
        {
            get { return new Bitmap(880, 124); }
        }

        /// <summary>
        /// Shown where a picture file is missing.
        /// </summary>
        internal static Image NoPicture
        {
            get { return new Bitmap(200, 200); }
        }
    }
}
