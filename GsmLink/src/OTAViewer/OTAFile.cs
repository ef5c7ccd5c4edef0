/*
 * Holds a 72x28 monochrome picture as 28 rows of 9 bytes, one bit per pixel with the leftmost
 * pixel in the most significant bit. It converts that grid to a Bitmap, and builds a 252-byte
 * row-major buffer either from a 1-bit Image or from a raw file. ToBitmap reads pixels through the
 * indexer, and FromBitmap writes them through it on a fresh instance.
 */
using System;
using System.Drawing;
using System.IO;

namespace OTAViewer
{
	public class OTAFile
	{
        public OTAFile()
        {
        }
        
        /// <summary>
        /// Indexed as [column byte, row]: 72 / 8 = 9 bytes per row, and 9 * 28 = 252 = DATASIZE.
        /// </summary>
        private byte[,] m_Bitmap = new byte[9,28];
		
        public const int WIDTH = 72;
		public const int HEIGHT = 28;
		private const int DATASIZE = 252;
		
		public bool this[int x, int y]
		{
			get
			{
				// Example: x = 10 uses byte 1 of row y with mask 2^(7 - 2) = 32, and a clear bit
				// returns true, which ToBitmap paints white.
				byte b = m_Bitmap[x / 8, y];
				byte i = (byte)(7 - x % 8);
				byte u = (byte)Math.Pow(2, i);
				return ((b & u) == 0);
			}
			set
			{
				// FromBitmap passes true for a black pixel, which sets the bit, so the getter
				// then reads it back as not white.
				byte u = (byte)Math.Pow(2, 7 - x % 8);
				if (value)
					m_Bitmap[x / 8, y] |= u;
				else
					m_Bitmap[x / 8, y] &= (byte)~u;
			}
		}

		public Bitmap ToBitmap( )
		{
			Bitmap bmp = new Bitmap(WIDTH, HEIGHT);
			for (int x = 0; x < WIDTH; x++)
			{
				for (int y = 0; y < HEIGHT; y++)
				{
					if(this[x, y])
						bmp.SetPixel(x, y, Color.White);
					else
						bmp.SetPixel(x, y, Color.Black);
				}
			}
			return bmp;
		}

		private byte[] Data( )
		{
			byte[] buf = new byte[DATASIZE];
			int index = 0;
			for (int y = 0; y < HEIGHT; y ++)
			{
				for (int x = 0; x < 9; x ++)
				{
					buf[index ++] = m_Bitmap[x, y];
				}
			}
			return buf;
		}

		public byte[] FromBitmap(Image img)
		{
            if (img.Width != WIDTH || img.Height != HEIGHT || img.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
			{
                throw new Exception(String.Format("A {0}x{1} Pixel Black-and-White image Required.", WIDTH, HEIGHT));
			}
            Bitmap bmp = new Bitmap(img);
            OTAFile ota = new OTAFile();
            
			for (int x = 0; x < WIDTH; x ++)
			{
				for (int y = 0; y < HEIGHT; y ++)
				{
					// Any pixel that is not pure opaque white counts as black.
					ota[x, y] = bmp.GetPixel(x, y) != Color.FromArgb(0xff, 0xff, 0xff);
				}
			}
			
			byte[] data = new byte[DATASIZE];
			int index = 0; 
			for (int y = 0; y < HEIGHT; y++)
			{
				for (int x = 0; x < 9; x ++)
				{
					data[index ++] = ota.m_Bitmap[x, y];
				}
			}

			return data;
		}

		public byte[] FromFile(string file)
		{
			OTAFile ota = new OTAFile();
			byte[] data = new byte[DATASIZE];
			byte[] data2 = new byte[DATASIZE];

			Stream oStream = File.OpenRead(file);

			oStream.Position = 0;
			Console.WriteLine(oStream.Length.ToString());
			oStream.Read(data, 0, DATASIZE);
			oStream.Close();
			
			for (int b = 0; b < DATASIZE; b ++)
			{
				// Byte b fills column byte b % 9 of row b / 9, so b = 20 goes to byte 2 of row 2.
				int x = b % 9;
				int y = b / 9;
                ota.m_Bitmap[x, y] = data[b];
			}
			
			int index = 0; 
			for (int y = 0; y < HEIGHT; y++)
			{
				for (int x = 0; x < 9; x ++)
				{
					data2[index ++] = ota.m_Bitmap[x, y];
				}
			}
			
			return data2;
		}
	}
}
