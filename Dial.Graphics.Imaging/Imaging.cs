using System;
using System.IO;
using Drawing=System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Dial.Graphics.Imaging
{
	public static class Imaging
	{
		public static Drawing.Image FileToImage(string fileName)
		{
			// The whole file is read into memory and the stream is closed, so the returned image
			// does not keep the file open.
			var fileInfo = new FileInfo(fileName);
			var fileStream = fileInfo.OpenRead();

			byte[] imageBytes = new byte[fileInfo.Length];
			fileStream.Read(imageBytes, 0, imageBytes.Length);
			fileStream.Close();
			fileStream.Dispose();
			
			return ByteToImage(imageBytes);
		}

		public static Drawing.Image ByteToImage(byte[] imageBytes)
		{
			MemoryStream byteStream = new MemoryStream(imageBytes);
			
			Drawing.Image image = Drawing.Image.FromStream(byteStream);
			
			// The MemoryStream is not closed here! The image data is not saved outside of the MemoryStream...
			
			return image;
		}

		public static void ImageToFile(Drawing.Image image, string fileName)
		{
			byte[] imageByte = ImageToByte(image);
			
			ImageToFile(imageByte, fileName);
		}
		
		public static void ImageToFile(byte[] bytes, string fileName)
		{
			// File.Create overwrites an existing file and truncates it.
			FileStream fileStream = System.IO.File.Create(fileName);
			
			for(int i = 0; i < bytes.Length; i++) 
			{
				fileStream.WriteByte(bytes[i]);
			}
			
			fileStream.Close();
			fileStream.Dispose();
		}

		public static byte[] ImageToByte(Drawing.Image image)
		{
			byte[] imageBytes = null;
			MemoryStream byteStream = new MemoryStream();
			
			// The image is copied to a new Bitmap, then encoded in the source's RawFormat, so the
			// bytes use the format the image was loaded in. A bitmap made in memory has no encoder
			// for its format and is encoded as PNG.
			Drawing.Bitmap tempBitmap = new Drawing.Bitmap(image);
			tempBitmap.Save(byteStream, image.RawFormat.Equals(ImageFormat.MemoryBmp) ? ImageFormat.Png : image.RawFormat);
			
			byteStream.Flush();
			imageBytes = byteStream.ToArray();
			
			byteStream.Close();
			byteStream.Dispose();
			
			tempBitmap.Dispose();
			
			return imageBytes;
		}
		
		/// <summary>
		/// Converts an Image to a byte array based on the specified ImageFormat
		/// </summary>
		/// <example>byte[] imageBytes = ImageToByte(image, ImageFormat.Png)</example>
		/// <param name="image"></param>
		/// <param name="imageFormat"></param>
		/// <returns></returns>
		public static byte[] ImageToByte(Drawing.Image image, ImageFormat imageFormat)
		{
			MemoryStream byteStream = new MemoryStream();
			// The image is encoded directly in the requested format, whatever format it was loaded
			// from.
			image.Save(byteStream, imageFormat);
			
			byteStream.Flush();
			
			return byteStream.ToArray();
		}
		
		/// <summary>
		/// Calculates the exact float number of the scale factor
		/// </summary>
		/// <param name="destinationValue">Destination Width or Height</param>
		/// <param name="originValue">Origin Width or Height</param>
		/// <returns>ScaleFactor as float</returns>
		private static float ScaleFactor(int destinationValue, int originValue)
		{
			// Float division does not throw when originValue is 0. It yields Infinity or NaN,
			// which then fails when the Bitmap is created.
			return (float)destinationValue / originValue;
		}
		
		/// <summary>
		/// Created a new Bitmap with the destination dimensions
		/// </summary>
		/// <param name="originImage"></param>
		/// <param name="destinationWidth"></param>
		/// <param name="destinationHeight"></param>
		/// <param name="interpolationMode"></param>
		/// <param name="pixelOffsetMode"></param>
		/// <param name="smoothingMode"></param>
		/// <returns>new bitmap with the new image</returns>
		private static Drawing.Bitmap CreateNewResizedImage(System.Drawing.Image originImage, int destinationWidth, int destinationHeight, InterpolationMode interpolationMode, PixelOffsetMode pixelOffsetMode, SmoothingMode smoothingMode)
		{
			// calculate the new image size
			float destinationWidthScaleFactor = ScaleFactor(destinationWidth, originImage.Width);
			float destinationHeightScaleFactor = ScaleFactor(destinationHeight, originImage.Height);

			// The scale factors cancel back to the destination size, and the (int) cast truncates.
			// For example, 1200 * (300 / 1200f) = 300.
			Drawing.Size newSizeValue = new Drawing.Size((int)(originImage.Width * destinationWidthScaleFactor), (int)(originImage.Height * destinationHeightScaleFactor));
			
			// create the new bitmap
			Drawing.Bitmap newBitmap = new Drawing.Bitmap(newSizeValue.Width, newSizeValue.Height);

			// Sets properties of the drawing surface
			Drawing.Graphics newGraphics = Drawing.Graphics.FromImage(newBitmap);
			newGraphics.InterpolationMode = interpolationMode;
			newGraphics.PixelOffsetMode = pixelOffsetMode;
			newGraphics.SmoothingMode = smoothingMode;

			// draw the resized image
			newGraphics.DrawImage(originImage, new Drawing.Rectangle(0, 0, newSizeValue.Width, newSizeValue.Height), new Drawing.Rectangle(0, 0, originImage.Width, originImage.Height), Drawing.GraphicsUnit.Pixel);

			newGraphics.Dispose();

			return newBitmap;
		}

		/// <summary>
		/// Scale the image with default Imageprocessing
		/// </summary>
		/// <param name="originImage"></param>
		/// <param name="destinationWidth"></param>
		/// <param name="destinationHeight"></param>
		public static Drawing.Bitmap ScaleImage(Drawing.Image originImage, int destinationWidth, int destinationHeight)
		{
			return CreateNewResizedImage(originImage,
			                             destinationWidth,
			                             destinationHeight,
			                             InterpolationMode.HighQualityBicubic,
			                             PixelOffsetMode.HighQuality,
			                             SmoothingMode.AntiAlias);
		}
		/// <summary>
		///  Scale the image
		/// </summary>
		/// <param name="originImage"></param>
		/// <param name="destinationWidth"></param>
		/// <param name="destinationHeight"></param>
		/// <param name="interpolationMode"></param>
		/// <param name="smoothingMode"></param>
		/// <returns></returns>
		public static Drawing.Bitmap ScaleImage(Drawing.Image originImage, int destinationWidth, int destinationHeight, InterpolationMode interpolationMode, SmoothingMode smoothingMode)
		{
			return CreateNewResizedImage(originImage,
			                             destinationWidth,
			                             destinationHeight,
			                             interpolationMode,
			                             PixelOffsetMode.HighQuality,
			                             smoothingMode);
		}
		/// <summary>
		/// Scale the image
		/// </summary>
		/// <param name="originImage"></param>
		/// <param name="destinationWidth"></param>
		/// <param name="destinationHeight"></param>
		/// <param name="interpolationMode"></param>
		/// <param name="pixelOffsetMode"></param>
		/// <param name="smoothingMode"></param>
		/// <returns></returns>
		public static Drawing.Bitmap ScaleImage(Drawing.Image originImage, int destinationWidth, int destinationHeight, InterpolationMode interpolationMode, PixelOffsetMode pixelOffsetMode, SmoothingMode smoothingMode)
		{
			return CreateNewResizedImage(originImage,
			                             destinationWidth,
			                             destinationHeight,
			                             interpolationMode,
			                             pixelOffsetMode,
			                             smoothingMode);
		}

		/// <summary>
		/// changes the image brightness 
		/// </summary>
		/// <param name="originImage"></param>
		/// <param name="brightnessLevel"></param>
		/// <returns></returns>
		public static Drawing.Bitmap ChangeImageBrightness(Drawing.Image originImage, float brightnessLevel)
		{
			// This is a 5x5 colour matrix, and row 4 is the translation row. The level is added to
			// R, G and B on a 0..1 scale, with alpha left unchanged. For example, 0.2 raises each
			// channel by about 51 of 255, and a negative level darkens. Results are clamped to the
			// valid range.
			float[][] matrixItems ={
				new float[] {1, 0, 0, 0, 0},
				new float[] {0, 1, 0, 0, 0},
				new float[] {0, 0, 1, 0, 0},
				new float[] {0, 0, 0, 1, 0},
				new float[] {0, 0, 0, 0, 1}
			};
			
			matrixItems[4][0] = brightnessLevel;
			matrixItems[4][1] = brightnessLevel;
			matrixItems[4][2] = brightnessLevel;
			
			ColorMatrix colorMatrix = new ColorMatrix(matrixItems);
			
			ImageAttributes imageAttributes = new ImageAttributes();
			imageAttributes.SetColorMatrix(colorMatrix);
			
			// The output is a new 32bpp ARGB bitmap of the same size, so originImage is left
			// untouched.
			Drawing.Bitmap imgOut = new Drawing.Bitmap(originImage.Width, originImage.Height);

			Drawing.Graphics g = Drawing.Graphics.FromImage(imgOut);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			
			g.DrawImage(originImage, new Drawing.Rectangle(0, 0, originImage.Width, originImage.Height), 0, 0, originImage.Width, originImage.Height, Drawing.GraphicsUnit.Pixel, imageAttributes);
			
			g.Dispose();
			imageAttributes.Dispose();
			
			return imgOut;
		}
		
		/// <summary>
		/// Draws the specified text onto the origin image
		/// </summary>
		/// <param name="originImage">Origin Image</param>
		/// <param name="text">text to draw in the image</param>
		/// <param name="x">x position for the drawing</param>
		/// <param name="y">y position for the drawing</param>
		/// <param name="textAlignment">alignment of the text</param>
		/// <param name="font">font to draw the text</param>
		/// <param name="brush">brush to draw the text</param>
		/// <param name="smoothingMode">SmoothingMode for the drawing</param>
		/// <returns>bitmap with the drawn text</returns>
		private static Drawing.Bitmap CreateNewTextPicture(Drawing.Image originImage, string text, float x, float y, TextAlignment textAlignment, Drawing.Font font, Drawing.Brush brush, SmoothingMode smoothingMode)
		{
			// The cast requires originImage to be a Bitmap. Otherwise it throws
			// InvalidCastException. The text is drawn onto the caller's image, and that same
			// object is returned.
			Drawing.Bitmap b = (Drawing.Bitmap)originImage;

			Drawing.Graphics g = Drawing.Graphics.FromImage(b);
			g.SmoothingMode = smoothingMode;

			Drawing.SizeF textSize = g.MeasureString(text, font);
			// These are the coordinates used if the alignment matches no case, which puts the text
			// just off the top-left corner.
			float usedPosX = -1;
			float usedPosY = -1;

			// x and y are used only for ByPosition. Other alignments compute the position from the
			// measured text. For example, an image 200 wide with text 50 wide gives x = 75 for the
			// centre cases. Text larger than the image gives negative positions and is clipped.
			switch (textAlignment) {
				case TextAlignment.ByPosition:
					usedPosX = x;
					usedPosY = y;
					break;
				case TextAlignment.TopLeft:
					usedPosX = 0;
					usedPosY = 0;
					break;
				case TextAlignment.TopCenter:
					usedPosX = (originImage.Width - textSize.Width) / 2;
					usedPosY = 0;
					break;
				case TextAlignment.TopRight:
					usedPosX = (originImage.Width - textSize.Width);
					usedPosY = 0;
					break;
				case TextAlignment.MiddleLeft:
					usedPosX = 0;
					usedPosY = (originImage.Height - textSize.Height) / 2;
					break;
				case TextAlignment.MiddleCenter:
					usedPosX = (originImage.Width - textSize.Width) / 2;
					usedPosY = (originImage.Height - textSize.Height) / 2;
					break;
				case TextAlignment.MiddleRight:
					usedPosX = (originImage.Width - textSize.Width);
					usedPosY = (originImage.Height - textSize.Height) / 2;
					break;
				case TextAlignment.BottomLeft:
					usedPosX = 0;
					usedPosY = (originImage.Height - textSize.Height);
					break;
				case TextAlignment.BottomCenter:
					usedPosX = (originImage.Width - textSize.Width) / 2;
					usedPosY = (originImage.Height - textSize.Height);
					break;
				case TextAlignment.BottomRight:
					usedPosX = (originImage.Width - textSize.Width);
					usedPosY = (originImage.Height - textSize.Height);
					break;
			}

			g.DrawString(text, font, brush, usedPosX, usedPosY);

			g.Dispose();

			return b;
		}
		
		/// <summary>
		/// Draws the specified text onto the origin image
		/// </summary>
		/// <param name="originImage">Origin Image</param>
		/// <param name="text">text to draw in the image</param>
		/// <param name="textAlignment">alignment of the text</param>
		/// <param name="font">font to draw the text</param>
		/// <param name="brush">brush to draw the text</param>
		/// <returns>bitmap with the drawn text</returns>
		public static Drawing.Bitmap CreateTextImage(Drawing.Image originImage, string text, TextAlignment textAlignment, Drawing.Font font, Drawing.Brush brush)
		{
			return CreateNewTextPicture(originImage,
			                            text,
			                            -1,
			                            -1,
			                            textAlignment,
			                            font,
			                            brush,
			                            SmoothingMode.HighQuality);
		}
		
		/// <summary>
		/// Draws the specified text onto the origin image
		/// </summary>
		/// <param name="originImage">Origin Image</param>
		/// <param name="text">text to draw in the image</param>
		/// <param name="textPosX">x position for the drawing</param>
		/// <param name="textPosY">y position for the drawing</param>
		/// <param name="font">font to draw the text</param>
		/// <param name="brush">brush to draw the text</param>
		/// <returns>bitmap with the drawn text</returns>
		public static Drawing.Bitmap CreateTextImage(Drawing.Image originImage, string text, float textPosX, float textPosY, Drawing.Font font, Drawing.Brush brush)
		{
			return CreateNewTextPicture(originImage,
			                     text,
			                     textPosX,
			                     textPosY,
			                     TextAlignment.ByPosition,
			                     font,
			                     brush,
			                     SmoothingMode.HighQuality);
		}
		
		/// <summary>
		/// Draws the specified text onto the origin image
		/// </summary>
		/// <param name="originImage">Origin Image</param>
		/// <param name="text">text to draw in the image</param>
		/// <param name="textAlignment">alignment of the text</param>
		/// <param name="font">font to draw the text</param>
		/// <param name="brush">brush to draw the text</param>
		/// <param name="smoothingMode">SmoothingMode for the drawing</param>
		/// <returns>bitmap with the drawn text</returns>
		public static Drawing.Bitmap CreateTextImage(Drawing.Image originImage, string text, TextAlignment textAlignment, Drawing.Font font, Drawing.Brush brush, SmoothingMode smoothingMode)
		{
			return CreateNewTextPicture(originImage,
			                            text,
			                            -1,
			                            -1,
			                            textAlignment,
			                            font,
			                            brush,
			                            smoothingMode);
		}
		
		/// <summary>
		/// Draws the specified text onto the origin image
		/// </summary>
		/// <param name="originImage">Origin Image</param>
		/// <param name="text">text to draw in the image</param>
		/// <param name="textPosX">x position for the drawing</param>
		/// <param name="textPosY">y position for the drawing</param>
		/// <param name="font">font to draw the text</param>
		/// <param name="brush">brush to draw the text</param>
		/// <param name="smoothingMode">SmoothingMode for the drawing</param>
		/// <returns>bitmap with the drawn text</returns>
		public static Drawing.Bitmap CreateTextImage(Drawing.Image originImage, string text, float textPosX, float textPosY, Drawing.Font font, Drawing.Brush brush, SmoothingMode smoothingMode)
		{
			return CreateNewTextPicture(originImage,
			                     text,
			                     textPosX,
			                     textPosY,
			                     TextAlignment.ByPosition,
			                     font,
			                     brush,
			                     smoothingMode);
		}
		
		/// <summary>
		/// Draws the specified rotated text onto the origin image
		/// </summary>
		/// <param name="originImage">Origin image</param>
		/// <param name="text">Select Text to draw</param>
		/// <param name="x">x position for the drawing</param>
		/// <param name="y">y position for the drawing</param>
		/// <param name="font">Font</param>
		/// <param name="brush">used Brush for the drawing</param>
		/// <param name="rotation">Select Rotation</param>
		/// <param name="smoothingMode">SmoothingMode</param>
		/// <returns>bitmap with the drawn text</returns>
		private static Drawing.Bitmap CreateNewRotatedTextImage(Drawing.Image originImage, string text, float x, float y, Drawing.Font font, Drawing.Brush brush, TextRotation rotation, SmoothingMode smoothingMode)
		{
			// As in CreateNewTextPicture, the image must be a Bitmap, and it is changed in place.
			Drawing.Bitmap b = (Drawing.Bitmap)originImage;

			Drawing.Graphics g = Drawing.Graphics.FromImage(b);
			g.SmoothingMode = smoothingMode;

			Drawing.SizeF textSize = g.MeasureString(text, font, 0, Drawing.StringFormat.GenericDefault);
			Drawing.RectangleF textArea = new Drawing.RectangleF(x, y, textSize.Width, textSize.Height);
			Drawing.PointF textCenter = new Drawing.PointF();

			float usedAngle = 0f;
			float radius = 0f;

			// The text is rotated about textCenter. For 90 degrees the pivot is half the text
			// height in from (x,y), and for 270 degrees it is half the width. For 180 degrees it
			// is the middle of the text, so the text stays in its place upside down. An unlisted
			// rotation value leaves the angle at 0.
			switch (rotation) {
				case TextRotation.Rotation90:
					usedAngle = 90f;
					radius = textArea.Height / 2;
					textCenter.X = textArea.X + radius;
					textCenter.Y = textArea.Y + radius;
					break;
				case TextRotation.Rotation180:
					usedAngle = 180f;
					textCenter.X = textArea.X + textArea.Width / 2;
					textCenter.Y = textArea.Y + textArea.Height / 2;
					break;
				case TextRotation.Rotation270:
					usedAngle = 270f;
					radius = textArea.Width / 2;
					textCenter.X = textArea.X + radius;
					textCenter.Y = textArea.Y + radius;
					break;
			}
			Drawing.Drawing2D.Matrix rotMatrix = new Drawing.Drawing2D.Matrix();
			rotMatrix.RotateAt(usedAngle, textCenter);
			Drawing.Drawing2D.Matrix origMatrix = g.Transform;
			// The rotation replaces the current transform rather than being multiplied onto it, so
			// any existing transform has no effect on this text.
			g.Transform = rotMatrix;

			g.DrawString(text, font, brush, x, y);

			g.Transform = origMatrix;
			g.Dispose();
			rotMatrix.Dispose();
			origMatrix.Dispose();

			return b;
		}
		
		/// <summary>
		/// Draws the specified rotated text onto the origin image
		/// </summary>
		/// <param name="originImage">Origin image</param>
		/// <param name="text">Select Text to draw</param>
		/// <param name="x">x position for the drawing</param>
		/// <param name="y">y position for the drawing</param>
		/// <param name="font">Font</param>
		/// <param name="brush">used Brush for the drawing</param>
		/// <param name="rotation">Select Rotation</param>
		/// <returns></returns>
		public static Drawing.Bitmap CreateRotatedTextImage(Drawing.Image originImage, string text, float x, float y, Drawing.Font font, Drawing.Brush brush, TextRotation rotation)
		{
			return CreateNewRotatedTextImage(originImage,
			                                 text,
			                                 x,
			                                 y,
			                                 font,
			                                 brush,
			                                 rotation,
			                                 SmoothingMode.HighQuality);
		}
		
		/// <summary>
		/// Draws the specified rotated text onto the origin image
		/// </summary>
		/// <param name="originImage">Origin image</param>
		/// <param name="text">Select Text to draw</param>
		/// <param name="x">x position for the drawing</param>
		/// <param name="y">y position for the drawing</param>
		/// <param name="font">Font</param>
		/// <param name="brush">used Brush for the drawing</param>
		/// <param name="rotation">Select Rotation</param>
		/// <param name="smoothingMode">SmoothingMode</param>
		public static Drawing.Bitmap CreateRotatedTextImage(Drawing.Image originImage, string text, float x, float y, Drawing.Font font, Drawing.Brush brush, TextRotation rotation, SmoothingMode smoothingMode)
		{
			return CreateNewRotatedTextImage(originImage,
			                                 text,
			                                 x,
			                                 y,
			                                 font,
			                                 brush,
			                                 rotation,
			                                 smoothingMode);
		}
		
		/// <summary>
		/// combine two Images
		/// </summary>
		/// <param name="backImage"></param>
		/// <param name="foreImage"></param>
		/// <param name="posX"></param>
		/// <param name="posY"></param>
		/// <returns></returns>
		public static Drawing.Bitmap CombineImages(Drawing.Image backImage, Drawing.Image foreImage, int posX, int posY)
		{
			// The copy keeps backImage unchanged, and the result is a new bitmap.
			Drawing.Bitmap result = new Drawing.Bitmap(backImage);

			// Giving the result the back image's DPI keeps that resolution in saved output.
			// DrawImage(image, x, y) scales foreImage by its DPI relative to this surface, so the
			// fore image appears at its physical size.
			result.SetResolution(backImage.HorizontalResolution, backImage.VerticalResolution);

			Drawing.Graphics g = Drawing.Graphics.FromImage(result);
			g.SmoothingMode = SmoothingMode.HighQuality;

			// posX and posY are in pixels from the top-left of the back image, and any part
			// outside it is clipped.
			g.DrawImage(foreImage, posX, posY);
			g.Dispose();

			return result;
		}
		
		/// <summary>
		/// Each value must stay a single ImageFlags bit, because HasEncoding and
		/// GetImageFormatString treat them as masks.
		/// </summary>
		public enum JpegEncoding
		{
			RGB=16,
			CMYK=32,
			Gray=64,
			YCBCR=128,
			YCCK=256
		}
		
		public enum TextAlignment
		{
			/// <summary>
			/// ByPosition is the only alignment that uses the x and y arguments.
			/// </summary>
			ByPosition=0,
			TopLeft=1,
			TopCenter=2,
			TopRight=3,
			MiddleLeft=4,
			MiddleCenter=5,
			MiddleRight=6,
			BottomLeft=7,
			BottomCenter=8,
			BottomRight=9
		}
		
		public enum TextRotation
		{
			Rotation90=0,
			Rotation180=1,
			Rotation270=2
		}
		
		public static bool HasEncoding(Drawing.Image image, JpegEncoding encoding)
		{
			// The enum values are the ColorSpace bits of Image.Flags (ImageFlags), so this is a
			// bitmask test. For example, Flags = 16 | 2 gives true for RGB and false for CMYK.
			return (image.Flags & (int)encoding) == (int)encoding;
		}
		
		
		public static bool IsRGB(Drawing.Image image)
		{
			return HasEncoding(image, JpegEncoding.RGB);
		}
		
		public static bool IsCMYK(Drawing.Image image)
		{
			return HasEncoding(image, JpegEncoding.CMYK);
		}

		public static bool IsGray(Drawing.Image image)
		{
			return HasEncoding(image, JpegEncoding.Gray);
		}
		
		public static bool IsYCBCR(Drawing.Image image)
		{
			return HasEncoding(image, JpegEncoding.YCBCR);
		}
		
		public static bool IsYCCK(Drawing.Image image)
		{
			return HasEncoding(image, JpegEncoding.YCCK);
		}
		
		public static string GetImageFormatString(Drawing.Image image)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			// Enum.GetValues returns the members sorted by value, so the names always appear as
			// RGB, CMYK, Gray, YCBCR, YCCK. If no bit matches, the result is an empty string.
			foreach (JpegEncoding encoding in Enum.GetValues(typeof(JpegEncoding))) 
			{
				if (HasEncoding(image, encoding)) 
				{
					if (result.Length > 0) result.Append(", ");
					result.Append(encoding.ToString());
				}
			}
			
			return result.ToString();
		}
		
		/// <summary>
		/// The image decoded here is only checked and then disposed.
		/// </summary>
		public static bool IsUldCompliant(byte[] bytes)
		{
			using (Drawing.Image image = ByteToImage(bytes))
				return IsUldCompliant(image);
		}
		
		public static bool IsUldCompliant(string fileName)
		{
			using (Drawing.Image image = FileToImage(fileName))
				return IsUldCompliant(image);
		}
		
		public static bool IsUldCompliant(Drawing.Image image)
		{
			bool isUldCompliant = true;

			// Each test runs only while the earlier ones passed, so the first failing check
			// decides the result.
			isUldCompliant = isUldCompliant && !IsCMYK(image);	// there will occur amazing colours in the generated label
			isUldCompliant = isUldCompliant && !IsYCCK(image);	// there will occur amazing colours in the generated label
			// PNG is rejected by container format alone, whatever its colour space, so even an RGB
			// PNG is converted.
			isUldCompliant = isUldCompliant && !image.RawFormat.Equals(ImageFormat.Png);
			return isUldCompliant;
		}

		public static Drawing.Image CreateCompliantImage(string fileName)
		{
			// The loaded image is disposed where a new compliant one replaces it.
			Drawing.Image image = FileToImage(fileName);
			Drawing.Image compliantImage = CreateCompliantImage(image);
			if (compliantImage != image)
				image.Dispose();
			return compliantImage;
		}

		public static Drawing.Image CreateCompliantImage(Drawing.Image image)
		{
			// A compliant image is returned as the same object, so the caller cannot tell from the
			// result alone whether a new image was created.
			if (!IsUldCompliant(image))
			{
				MemoryStream stream = new MemoryStream();
				
				// Re-encoding as TIFF is how a non-compliant image becomes compliant: a CMYK, YCCK
				// or PNG source comes back as a TIFF that IsUldCompliant accepts.
				image.Save(stream, ImageFormat.Tiff);
				// Save leaves the position at the end of the stream, and FromStream reads from the
				// current position, so the stream must be rewound first. It also stays open
				// because the returned image keeps reading from it.
				stream.Position = 0;
				
				return Drawing.Image.FromStream(stream);
			}
			
			return image;
		}

	}
}
