/*
 * Pixel-by-pixel helpers for preparing an imported bitmap: greyscale conversion, counting distinct
 * colours, cropping to a whole number of cells, and snapping every pixel to the nearest palette
 * entry. All of them read and write through GetPixel and SetPixel, and each returns false (or 0)
 * on null input.
 */
using System.Drawing;
using System.Collections.Generic;

namespace Nordevan.Chars {
    public static class CP_ImageImportTools {

        public static bool BitmapToGreyscale(Bitmap bmp) {
            if (bmp == null) { return false; }
            for (int y = 0; y < bmp.Height; y++) {
                for (int x = 0; x < bmp.Width; x++) {
                    int LUM; // term for LUminance
                    Color C = bmp.GetPixel(x, y);
                    // Weights sum to 1.0, so LUM stays within 0–255, and the cast truncates: pure
                    // red gives 255 × 0.30 = 76.5, stored as 76.
                    LUM = (int)((C.R * 0.30) + (C.G * 0.59) + (C.B * 0.11));
                    Color newC = Color.FromArgb(C.A, LUM, LUM, LUM);
                    bmp.SetPixel(x, y, newC);
                }
            }
            return true;
        }

        public static int BitmapCountColours(Bitmap bmp) {
            if (bmp == null) { return 0; }
            HashSet<uint> HS = new HashSet<uint>();
            for (int y = 0; y < bmp.Height; y++) {
                for (int x = 0; x < bmp.Width; x++) {
                    Color C = bmp.GetPixel(x, y);
                    // ToArgb includes alpha, so pixels differing only in transparency count as
                    // separate colours.
                    HS.Add((uint)C.ToArgb());
                }
            }
            return HS.Count;
        }

        public static bool CropWholeCells(ref Bitmap bmp, int cellWidth, int cellHeight) {
            if (bmp == null) { return false; }
            cellWidth = (cellWidth < 1) ? 1 : cellWidth;
            cellHeight = (cellHeight < 1) ? 1 : cellHeight;
            // Integer division drops the partial cell: a width of 100 with 16-pixel cells gives
            // 96.
            int WIDTH = bmp.Width / cellWidth * cellWidth;
            int HEIGHT = bmp.Height / cellHeight * cellHeight;
            // The caller's reference is replaced with a new 32bpp ARGB copy, and the previous
            // bitmap is not disposed here.
            bmp = bmp.Clone(new Rectangle(0, 0, WIDTH, HEIGHT), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            return true;
        }

        public static bool GamutSnap16(Bitmap bmp, SOLDENIA_ColourPaletteARGB palette) {
            if (bmp == null || palette == null) { return false; }
            uint lastC = 826366246u;
            byte I = 0;
            for (int y = 0; y < bmp.Height; y++) {
                for (int x = 0; x < bmp.Width; x++) {
                    uint C = (uint)bmp.GetPixel(x, y).ToArgb();
                    // The palette is searched only when the colour differs from the previous
                    // pixel, so runs of one colour reuse the cached index I.
                    if (C != lastC) {
                        I = palette.FindClosestColour(C);
                        lastC = C;
                    }
                    Color newC = Color.FromArgb((int)palette.Items[I].GetCompoundValue());
                    bmp.SetPixel(x, y, newC);
                }
            }
            return true;
        }

    }

}
