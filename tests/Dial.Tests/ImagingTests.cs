/*
 * Checks the static Imaging helpers: conversion between files, byte arrays and images, scaling,
 * brightness, drawing straight and rotated text, overlaying images, and colour-space and ULD
 * checks. Filled makes solid bitmaps. Encoded round-trips an image through bytes, so that it has a
 * RawFormat and resolution as a decoded file does. Ink counts dark pixels to find where text was
 * drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using Imaging = Dial.Graphics.Imaging.Imaging;

namespace Dial.Tests
{
    public class ImagingTests
    {
        internal static Bitmap Filled(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            // System.Drawing.Graphics is written out in full because inside namespace Dial.Tests
            // the bare name Graphics resolves to the Dial.Graphics namespace.
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }

        private static Image Encoded(Image image, ImageFormat format)
        {
            return Imaging.ByteToImage(Imaging.ImageToByte(image, format));
        }

        private static int Ink(Bitmap bitmap)
        {
            // A pixel counts as ink when its red channel is below 128; on the white backgrounds
            // used here, only the black text does that.
            int count = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).R < 128) count++;
            return count;
        }

        [Fact]
        public void ConvertsBetweenFilesBytesAndImages()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            // Round-tripping the red bitmap first gives it PNG as its RawFormat, which the file
            // written and read back keeps.
            Image png = Encoded(Filled(4, 3, Color.Red), ImageFormat.Png);
            Imaging.ImageToFile(png, file);

            Image read = Imaging.FileToImage(file);
            Assert.Equal(ImageFormat.Png, read.RawFormat);
            Assert.Equal(new Size(4, 3), read.Size);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)read).GetPixel(1, 1).ToArgb());

            byte[] bytes = Imaging.ImageToByte(read);
            // 0x89 is the first byte of the PNG signature, so without a format argument
            // ImageToByte keeps the image's own format, while the Bmp overload re-encodes it.
            Assert.Equal(0x89, bytes[0]);
            Assert.Equal(ImageFormat.Bmp, Imaging.ByteToImage(Imaging.ImageToByte(read, ImageFormat.Bmp)).RawFormat);
            File.Delete(file);
        }

        [Fact]
        public void ScalesImagesAndChangesBrightness()
        {
            Bitmap origin = Filled(40, 20, Color.FromArgb(100, 100, 100));
            // ScaleImage returns exactly the width and height asked for, both up and down,
            // whatever the source's aspect ratio; the longer overloads only add interpolation,
            // pixel-offset and smoothing modes.
            Assert.Equal(new Size(10, 30), Imaging.ScaleImage(origin, 10, 30).Size);
            Assert.Equal(new Size(5, 5), Imaging.ScaleImage(origin, 5, 5, InterpolationMode.NearestNeighbor, SmoothingMode.None).Size);
            Assert.Equal(new Size(80, 40), Imaging.ScaleImage(origin, 80, 40, InterpolationMode.Bilinear, PixelOffsetMode.Half, SmoothingMode.None).Size);

            // The result of 150 to 153 from grey 100 is consistent with adding 0.2 × 255 ≈ 51; the
            // source pixel still reads 100, so the brightened image is a separate bitmap.
            Color brighter = Imaging.ChangeImageBrightness(origin, 0.2f).GetPixel(5, 5);
            Assert.InRange(brighter.R, 150, 153);
            Assert.Equal(100, origin.GetPixel(5, 5).B);
        }

        [Fact]
        public void DrawsTextWhereItsAlignmentSays()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 12);
            // TopLeft text must leave ink in the upper-left quarter, and BottomRight text none
            // there but some in the lower-right quarter; the x, y overload starts at (150, 30),
            // leaving the upper half left of x = 150 blank, and an empty string draws nothing.
            Bitmap left = Imaging.CreateTextImage(Filled(200, 60, Color.White), "Dial", Imaging.TextAlignment.TopLeft, font, Brushes.Black);
            Bitmap right = Imaging.CreateTextImage(Filled(200, 60, Color.White), "Dial", Imaging.TextAlignment.BottomRight, font, Brushes.Black, SmoothingMode.None);
            Bitmap placed = Imaging.CreateTextImage(Filled(200, 60, Color.White), "Dial", 150f, 30f, font, Brushes.Black);

            Assert.True(Ink(left.Clone(new Rectangle(0, 0, 100, 30), left.PixelFormat)) > 0);
            Assert.Equal(0, Ink(right.Clone(new Rectangle(0, 0, 100, 30), right.PixelFormat)));
            Assert.True(Ink(right.Clone(new Rectangle(100, 30, 100, 30), right.PixelFormat)) > 0);
            Assert.Equal(0, Ink(placed.Clone(new Rectangle(0, 0, 150, 30), placed.PixelFormat)));
            Assert.Equal(0, Ink(Imaging.CreateTextImage(Filled(200, 60, Color.White), "", 0f, 0f, font, Brushes.Black, SmoothingMode.None)));
        }

        [Fact]
        public void RotatesTextAndCombinesImages()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 14);
            Bitmap straight = Filled(100, 100, Color.White);
            // The 180-degree call's return value is dropped and straight is inspected afterwards,
            // so the text is drawn onto the bitmap passed in.
            Bitmap turned = Imaging.CreateRotatedTextImage(Filled(100, 100, Color.White), "DIALDIAL", 10f, 10f, font, Brushes.Black, Imaging.TextRotation.Rotation90);
            Imaging.CreateRotatedTextImage(straight, "DIALDIAL", 10f, 10f, font, Brushes.Black, Imaging.TextRotation.Rotation180, SmoothingMode.None);
            // Turned by 90 degrees the text runs down from its start, turned by 180 it stays in
            // its place upside down.
            Assert.True(Ink(turned.Clone(new Rectangle(0, 40, 100, 60), turned.PixelFormat)) > 0);
            Assert.True(Ink(straight.Clone(new Rectangle(11, 11, 89, 89), straight.PixelFormat)) > 0);

            // Decoded images carry the resolution that CombineImages hands on.
            Bitmap back = (Bitmap)Encoded(Filled(30, 30, Color.White), ImageFormat.Png);
            // The 10 by 10 black image goes to (20, 5) and covers 20 to 29 by 5 to 14, so (25, 10)
            // is black and (5, 10) white; back itself stays white, so the combination is drawn on
            // a new bitmap.
            Bitmap combined = Imaging.CombineImages(back, Encoded(Filled(10, 10, Color.Black), ImageFormat.Png), 20, 5);
            Assert.Equal(Color.Black.ToArgb(), combined.GetPixel(25, 10).ToArgb());
            Assert.Equal(Color.White.ToArgb(), combined.GetPixel(5, 10).ToArgb());
            Assert.Equal(Color.White.ToArgb(), back.GetPixel(25, 10).ToArgb());
        }

        [Fact]
        public void ChecksColourSpacesAndUldCompliance()
        {
            Image png = Encoded(Filled(8, 8, Color.Blue), ImageFormat.Png);
            Image jpeg = Encoded(Filled(8, 8, Color.Blue), ImageFormat.Jpeg);
            // The round-tripped PNG counts as RGB only, and the format string names that colour
            // space.
            Assert.True(Imaging.IsRGB(png));
            Assert.False(Imaging.IsCMYK(png) || Imaging.IsGray(png) || Imaging.IsYCBCR(png) || Imaging.IsYCCK(png));
            Assert.Equal("RGB", Imaging.GetImageFormatString(png));

            // IsUldCompliant accepts an image or encoded bytes: the PNG fails and JPEG bytes pass,
            // while CreateCompliantImage turns the PNG into a compliant TIFF and returns the
            // compliant JPEG as the same instance.
            Assert.False(Imaging.IsUldCompliant(png));
            Assert.True(Imaging.IsUldCompliant(Imaging.ImageToByte(jpeg, ImageFormat.Jpeg)));

            Image compliant = Imaging.CreateCompliantImage(png);
            Assert.Equal(ImageFormat.Tiff, compliant.RawFormat);
            Assert.True(Imaging.IsUldCompliant(compliant));
            Assert.Same(jpeg, Imaging.CreateCompliantImage(jpeg));
        }
    }
}
