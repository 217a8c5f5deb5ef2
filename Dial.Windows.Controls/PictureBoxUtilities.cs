/*
 * Sets a picture box's image to the result of ScaleImage on the given image with the box's current
 * width and height.
 */
using System.Windows.Forms;
using System.Drawing;
using Dial.Graphics;

namespace Dial.Windows.Controls
{
    public static class PictureBoxUtilities
    {
        public static void AssignPicture(PictureBox pictureBox, Image image)
        {
            pictureBox.Image = Graphics.Imaging.Imaging.ScaleImage(image, pictureBox.Width, pictureBox.Height);
        }
    }
}
