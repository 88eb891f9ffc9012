/*
 * Saves a bitmap as PNG, BMP or 8-bit GIF according to a numeric code, and loads an image file as
 * a 32bpp ARGB copy.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Nordevan
{
	public static class SOLDENIA_FileIO_Image
	{
		// ---------------------------------------------------------------------

		// Save an image file...

		public static bool SaveImage(Bitmap bmp, string fileName, int format, SOLDENIA_ColourPaletteARGB gifPalette)
		{
			if (bmp == null || fileName == null) { return false; }
			if (fileName == "") { return false; }

			// Codes 1, 2 and 3 select PNG, BMP and GIF, and any other code returns false.
			// Exceptions thrown by Save are not caught here.
			if (format < 1 || format > 3) { return false; }

			Bitmap gifBmp;

			switch (format)
			{
				case 1:
					bmp.Save(fileName, ImageFormat.Png);
					break;

				case 2:
					bmp.Save(fileName, ImageFormat.Bmp);
					break;

				case 3:
					// GIF output first converts to 8bpp with the given palette. If the conversion
					// returns null, no file is written.
					if ((gifBmp = SOLDENIA_BitmapTools.BitmapTo8bpp(bmp, gifPalette)) != null)
					{
						gifBmp.Save(fileName, ImageFormat.Gif);
						gifBmp.Dispose();
					}

					break;
			}

			return true;
		}

		// -------------------------------------------------------------

		public static Bitmap LoadImage(string fileName)
		{
			Bitmap bmp;

			try { bmp = new Bitmap(fileName); }
			catch { return null; }

            if (bmp != null)
            {
                // The image is copied into 32bpp ARGB and the loaded original is disposed, so the
                // caller always gets that one pixel format.
                var clone1 = bmp.Clone(new Rectangle(0, 0, bmp.Width, bmp.Height), PixelFormat.Format32bppArgb);
                bmp.Dispose();

                if (clone1 != null) { return clone1; }
			}

			return null;
		}
	}
}
