using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace DeviceManager.UI.modules
{
	/// <summary>
	/// Draws a message's text as a picture-message image: 72 x 28 pixels, black on white,
	/// then made monochrome (1 bit per pixel), the form GsmDevice.IsValidBitmap accepts.
	/// </summary>
	public class CreatePic
	{
		private const int PicWidth = 72;
		private const int PicHeight = 28;

		private string imageText = "";

		/// <summary>
		/// The monochrome image made by createbitmap; saving it writes a BMP file.
		/// </summary>
		public Bitmap bwimage;

		public string ImageText
		{
			get
			{
				return imageText;
			}
			set
			{
				imageText = value;
			}
		}

		/// <summary>
		/// Draws ImageText in black on a white 72 x 28 picture, wrapped to its width.
		/// </summary>
		public Bitmap CreateImage()
		{
			Bitmap bitmap = new Bitmap(PicWidth, PicHeight, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font font = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Regular, GraphicsUnit.Pixel))
			{
				g.Clear(Color.White);
				g.DrawString(imageText, font, Brushes.Black, new RectangleF(0, 0, PicWidth, PicHeight));
			}
			return bitmap;
		}

		/// <summary>
		/// Turns the picture into a 1-bit image (dark pixels black, the rest white), keeps it in
		/// bwimage and returns it.
		/// </summary>
		public Bitmap createbitmap(Bitmap source)
		{
			Bitmap mono = new Bitmap(PicWidth, PicHeight, PixelFormat.Format1bppIndexed);
			BitmapData data = mono.LockBits(new Rectangle(0, 0, PicWidth, PicHeight), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
			byte[] bits = new byte[data.Stride * PicHeight];
			for (int y = 0; y < PicHeight; y++)
			{
				for (int x = 0; x < PicWidth; x++)
				{
					bool white = x >= source.Width || y >= source.Height || source.GetPixel(x, y).GetBrightness() >= 0.5f;
					if (white)
						bits[y * data.Stride + x / 8] |= (byte)(0x80 >> (x % 8));
				}
			}
			Marshal.Copy(bits, 0, data.Scan0, bits.Length);
			mono.UnlockBits(data);
			// Index 0 black, index 1 white.
			ColorPalette palette = mono.Palette;
			palette.Entries[0] = Color.Black;
			palette.Entries[1] = Color.White;
			mono.Palette = palette;

			// Passing it through a BMP stream makes Save(path) write a BMP file.
			MemoryStream stream = new MemoryStream();
			mono.Save(stream, ImageFormat.Bmp);
			mono.Dispose();
			stream.Position = 0;
			bwimage = new Bitmap(stream);
			return bwimage;
		}
	}
}
