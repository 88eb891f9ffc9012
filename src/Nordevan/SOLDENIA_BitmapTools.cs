namespace Nordevan
{
	using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    /// <summary>
    /// SOLDENIA_BitmapTools
    /// Static class
    /// </summary>

    public static class SOLDENIA_BitmapTools
    {
        // Convert to colour to greyscale bitmap
        // Transform all pixels using colour sensitivity formula

        public static bool BitmapToGreyscale(Bitmap bmp)
		{
            int x, y;
            long r, g, b;
            Color oldcol, newcol;

            if (bmp == null)
            {
                return false;
            }

            for (y = 0; y < bmp.Height; y ++)
            {
                for (x = 0; x < bmp.Width; x ++)
                {
                    oldcol = bmp.GetPixel(x, y);
                    r = oldcol.R;
                    g = oldcol.G;
                    b = oldcol.B;

                    // Luminance weights 0.3, 0.59 and 0.11. Example: pure red 255 gives grey 76.
                    b = r = g = (long)(r * 0.3 + g * 0.59 + b * 0.11);

                    newcol = Color.FromArgb(oldcol.A, (int) r, (int) g, (int) b);
                    bmp.SetPixel(x, y, newcol);
                }
            }

            return true;
		}

        // Count how many unique colours in bitmap

        public static int BitmapCountColours(Bitmap bmp)
		{
            HashSet<uint> colourGamut;

            if (bmp == null)
            {
                return 0;
            }
			
			colourGamut = new HashSet<uint>();

			for (int y = 0; y < bmp.Height; y ++)
			{
				for (int x = 0; x < bmp.Width; x++)
				{
					colourGamut.Add((uint)bmp.GetPixel(x, y).ToArgb());
				}
			}
			
			return colourGamut.Count;
		}

        // Crop bitmap at right and bottom to whole number of character cells to fit

        public static bool BitmapCropWholeCells(ref Bitmap bmp, int cellWidth, int cellHeight)
		{
            if (bmp == null)
            {
                return false;
            }

            cellWidth = cellWidth < 1 ? 1 : cellWidth;
            cellHeight = cellHeight < 1 ? 1 : cellHeight;

            int W = (bmp.Width / cellWidth) * cellWidth;
            int H = (bmp.Height / cellHeight) * cellHeight;
            // The cropped clone takes the place of the caller's bitmap.
            bmp = bmp.Clone(new Rectangle(0, 0, W, H), PixelFormat.Format32bppArgb);

            return true;
		}

        // Snap every pixel of a 32bpp bitmap to a colour of the palette
        // Out-of-gamut colours are made to the nearest in-gamut colour
        // Slow! Very slow

        public static bool BitmapGamutSnap16(Bitmap bmp, SOLDENIA_ColourPaletteARGB palette)
		{
            int x, y, i;
            uint paintboxIndex;

            if (bmp == null || palette == null)
            {
                return false;
            }

			if (bmp.PixelFormat != PixelFormat.Format32bppArgb)
			{
				return false;
			}

            // Starting value for the last colour seen; runs of the same colour reuse the previous
            // palette lookup.
            uint lastCol = 0x31415926;
            i = 0;

            for (y = 0; y < bmp.Height; y ++)
            {
                for (x = 0; x < bmp.Width; x ++)
                {
                    uint col = (uint) bmp.GetPixel(x, y).ToArgb();
					Color newcol;

                    if (col != lastCol)  // Speed optimisation
                    {
                        i = palette.FindClosestColour(col);
                        lastCol = col;
                    }

					// The pixel becomes the palette entry's full ARGB value, so alpha is replaced
					// too.
					paintboxIndex = palette.Items[i].GetCompoundValue();
					newcol = Color.FromArgb((int) paintboxIndex);
                    bmp.SetPixel(x, y, newcol);
                }
            }

            return true;
		}

        // Use arbitrarily colour filled 4bpp hi-res bitmap as reference to make a bound backdrop 8bpp bitmap with colours
        // Slow! Very slow

        public static Bitmap BitmapTo8bpp(Bitmap bmp, SOLDENIA_ColourPaletteARGB palette)
		{
            int l, i, X, Y;
			Bitmap retbmp;
			uint col;

			if (bmp == null || palette == null)
			{
				return null;
			}
			
			if (bmp.PixelFormat != PixelFormat.Format32bppArgb)
			{
				return null;
			}

            BitmapData lckSrc = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            X = bmp.Width;
            Y = bmp.Height;
            l = X * Y;
            // Whole-buffer copy assumes Stride equals Width*4, which holds for 32bpp with no row
            // padding.
            int[] srcColours = new int[l];

            // Copy written out pixels from lock buffer to program space
            Marshal.Copy(lckSrc.Scan0, srcColours, 0, l);

            bmp.UnlockBits(lckSrc);

			for (i = 0; i < l; i ++)
			{
				col = (uint) srcColours[i];
				srcColours[i] = palette.FindClosestColour(col);
			}

            byte[] srcColourIndices = new byte[l];

            for (i = 0; i < l; i ++)
            {
                // Only the low byte of the palette index is kept as the pixel value.
                srcColourIndices[i] = (byte) (srcColours[i] & 0xff);	/// Must be a VIC-II native colour, not ARGB
            }

            retbmp = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format8bppIndexed);
            ColorPalette monPalette = retbmp.Palette;

            // Unused entries 16..255 are set to white; only the first 16 carry palette colours.
            for (i = 0; i < 256; i ++)
			{
                monPalette.Entries[i] = Color.White;
			}

            for (i = 0; i < 16; i ++)
			{
                monPalette.Entries[i] = Color.FromArgb((int) palette.Items[i].GetCompoundValue());
			}

			retbmp.Palette = monPalette;
				
			/// Put the pixels in the bitmap

			lckSrc = retbmp.LockBits(new Rectangle(0, 0, retbmp.Width, retbmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

			// Copy written out pixels from source buffer to bitmap, one row at a time
            for (i = 0; i < Y; i ++)
            {
                // Rows are copied one at a time because 8bpp rows are padded to Stride.
                Marshal.Copy(srcColourIndices, i * X, IntPtr.Add(lckSrc.Scan0, i * lckSrc.Stride), X);
            }

			retbmp.UnlockBits (lckSrc);

            return retbmp;
		}

        // Returns a new scaled bitmap using bilinear interpolation
        // Names this thing BLIP because it basically is so

        public static Bitmap BitmapScale_BLIP_Slow(Bitmap bmpSrc, int newWidth, int newHeight)
        {
            int x, y, rf, gf, bf;
            float xr, yr, xf, yf;
            Color colPixSrc;
            Color colPixRight;
            Color colPixBelow;
            Color colPixDiagonal;
            Color colfinal;
            Bitmap bmpNew;

            if (bmpSrc == null || newWidth == 0 || newHeight == 0)
            {
                return null;
            }

            bmpNew = new Bitmap(newWidth, newHeight);
            // Ratios use Width-1 and Height-1 so that ix+1 and iy+1 stay inside the source.
            // Example: a 9-pixel row scaled to 16 gives xr 0.5.
            xr = (float)(bmpSrc.Width - 1) / (float) newWidth;
            yr = (float)(bmpSrc.Height - 1) / (float) newHeight;

            for (y = 0; y < newHeight; y++)
            {
                for (x = 0; x < newWidth; x++)
                {
                    int ix = (int)(xr * x);
                    int iy = (int)(yr * y);

                    // Fetch the four neighbour pixels

                    colPixSrc = bmpSrc.GetPixel(ix, iy);
                    colPixRight = bmpSrc.GetPixel(ix + 1, iy);
                    colPixBelow = bmpSrc.GetPixel(ix, iy + 1);
                    colPixDiagonal = bmpSrc.GetPixel(ix + 1, iy + 1);

                    // Derive bilinear weights for x and y and these are favour factors for the final pixel output

                    xf = xr * x - ix;
                    yf = yr * y - iy;
                    rf = (int)(colPixSrc.R * (1 - xf) * (1 - yf) + colPixRight.R * xf * (1 - yf) + colPixBelow.R * yf * (1 - xf) + colPixDiagonal.R * (xf * yf));
                    gf = (int)(colPixSrc.G * (1 - xf) * (1 - yf) + colPixRight.G * xf * (1 - yf) + colPixBelow.G * yf * (1 - xf) + colPixDiagonal.G * (xf * yf));
                    bf = (int)(colPixSrc.B * (1 - xf) * (1 - yf) + colPixRight.B * xf * (1 - yf) + colPixBelow.B * yf * (1 - xf) + colPixDiagonal.B * (xf * yf));

                    // We output ARGB internally but calculate the final RGB

                    colfinal = Color.FromArgb(rf, gf, bf);
                    bmpNew.SetPixel(x, y, colfinal);
               }
            }

            return bmpNew;
        }
    }
}
