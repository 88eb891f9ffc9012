/*
 * Renders a project's character set, tiles and map into 32-bit ARGB bitmaps, and draws dotted grid
 * lines onto an existing image. Each Draw method follows the same path: lock a new bitmap, build
 * the picture in a managed int array holding one ARGB value per pixel in row-major order, copy
 * that array to Scan0, then unlock. In the tile and region methods, each cell's colour is chosen
 * by the project's colouring method. That colour is written into proj.Colours[3] so that pixel
 * values looked up through proj.Colours pick it up, and the saved value is put back before the
 * method returns. Palettes come from the colour manager passed to the constructor. Material vision
 * can also stamp a small three-by-five pattern from MatDigits over each cell.
 */
using System.Drawing;

namespace CharPad
{
    /// <summary>
    /// Holds the palette source and the colours used for grid lines, unused cells and the material
    /// overlay. The Draw methods return new bitmaps, or null when the project or a collection they
    /// need is missing, or when the size or index is out of range.
    /// </summary>
    public class CP_Renderer
    {

        /// <summary>
        /// Column and row offset of the 3-wide, 5-tall material overlay inside an 8x8 cell.
        /// DrawTile uses the column constant; the other methods write the same placement as the
        /// literal 2 for the column and row + 1 for the row.
        /// </summary>
        private const int DIGIT_OFST_X = 2;
        private const int DIGIT_OFST_Y = 1;

        /// <summary>
        /// Sixteen overlay patterns of five rows each, indexed by a character's material group.
        /// Only the low three bits of a row are read: mask 4 is the left column, 2 the middle and 1
        /// the right, so a row value of 5 lights the two outer columns. Group 0 is never drawn,
        /// because every caller checks that group is above 0 first.
        /// </summary>
        private static byte[][] MatDigits =
        {

            new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00 },
            new byte[] { 0x02, 0x06, 0x02, 0x02, 0x07 },
            new byte[] { 0x07, 0x01, 0x07, 0x04, 0x07 },
            new byte[] { 0x07, 0x01, 0x07, 0x01, 0x07 },

            new byte[] { 0x05, 0x05, 0x07, 0x01, 0x01 },
            new byte[] { 0x07, 0x04, 0x07, 0x01, 0x07 },
            new byte[] { 0x07, 0x04, 0x07, 0x05, 0x07 },
            new byte[] { 0x07, 0x01, 0x01, 0x01, 0x01 },

            new byte[] { 0x07, 0x05, 0x07, 0x05, 0x07 },
            new byte[] { 0x07, 0x05, 0x07, 0x01, 0x01 },
            new byte[] { 0x07, 0x05, 0x07, 0x05, 0x05 },
            new byte[] { 0x06, 0x05, 0x06, 0x05, 0x06 },

            new byte[] { 0x03, 0x04, 0x04, 0x04, 0x03 },
            new byte[] { 0x06, 0x05, 0x05, 0x05, 0x06 },
            new byte[] { 0x07, 0x04, 0x06, 0x04, 0x07 },
            new byte[] { 0x07, 0x04, 0x06, 0x04, 0x04 }
        };


/// <summary>
/// Palette source; each Draw method reads one of its normal, normal-bright, material or
/// material-bright palettes and looks up colours by index.
/// </summary>
public Nordevan.SOLDENIA_ColourManagerARGB Coma;

/// <summary>
/// ARGB values are stored as uint and cast to int when written into the pixel array; the cast keeps
/// the bit pattern, so a value with alpha 0xFF becomes a negative int without changing the colour.
/// This one fills positions past the end of the character, tile or map data.
/// </summary>
public uint COLR_GRID1 = 0xFF353535;
public uint COLR_GRID2 = 0xFF00FFFF;
/// <summary>
/// Colour of the material overlay pixels drawn over a cell when material vision is on.
/// </summary>
public uint COLR_DIGIT = 0xFF00FF00;

/// <summary>
/// Stores the colour manager whose palettes every Draw method reads.
/// </summary>
public CP_Renderer(Nordevan.SOLDENIA_ColourManagerARGB colourManager)
{
    Coma = colourManager;
}

/// <summary>
/// Draws dotted grid lines of the given colour onto img in place, and returns false only when img
/// is null. Lines sit on the last pixel row and column of each cell. With a height of 16 and
/// cellHeight 8, y is 7 and then the loop stops at 15, because it needs y &lt; Height - 1, so the
/// bottom edge of the image gets no line.
/// </summary>
public bool GridImage(Bitmap img, int cellWidth, int cellHeight, uint argb)
{
    if (img == null) { return false; }

    int x, y;
    int pxni;
    System.Drawing.Imaging.BitmapData bdimg;
    int pxTotal;
    int[] px;

    // Locks the whole image as 32bpp ARGB so that each pixel is one int. At four bytes per pixel a
    // row spans exactly Width ints, which is why Width * Height ints can be copied straight from
    // Scan0.
    bdimg = img.LockBits(
    new System.Drawing.Rectangle(0, 0, img.Width, img.Height),
    System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

    pxTotal = img.Width * img.Height;
    px = new int[pxTotal];

    // Reads the current pixels first, so that only the grid pixels change and the rest of the
    // picture survives the copy back.
    System.Runtime.InteropServices.Marshal.Copy(bdimg.Scan0, px, 0, pxTotal);

    // Horizontal lines.
    for (y = cellHeight - 1; y < img.Height - 1; y += cellHeight)
    {
        pxni = y * img.Width;

        // A step of 2 gives the dotted look; x starts at 0, so the dots sit on even columns.
        for (x = 0; x < img.Width; x += 2)
        {
            px[pxni + x] = (int)argb;
        }
    }

    // Vertical lines.
    for (x = cellWidth - 1; x < img.Width - 1; x += cellWidth)
    {
        // The same dotting runs down each vertical line, on even rows.
        for (y = 0; y < img.Height; y += 2)
        {
            pxni = y * img.Width;
            px[pxni + x] = (int)argb;
        }
    }

    // Writes the edited pixels back before UnlockBits, which commits them to the bitmap.
    System.Runtime.InteropServices.Marshal.Copy(px, 0, bdimg.Scan0, pxTotal);
    img.UnlockBits(bdimg);

    return true;

}

/// <summary>
/// Returns an 8x8 bitmap of character n drawn with the given colour as ink. It returns null for a
/// missing project or character list, or for an n outside 0..count-1. bright and matVision choose
/// one of the four palettes, and matVision also adds the material overlay.
/// </summary>
public Bitmap DrawChar(CP_Project proj, int n, byte colour, bool bright, bool matVision)
{

    if (proj == null) { return null; }
    if (proj.Chars == null) { return null; }
    // With an empty character list count - 1 is -1, so every n returns null.
    if (n < 0 || n > proj.Chars.GetCount() - 1) { return null; }

    int x, y;
    int pxTotal, pxni;
    int pxCol, pxTemp;
    Bitmap bmp;
    System.Drawing.Imaging.BitmapData bdBmp;
    byte bitshl, group, data, cxor;
    byte origCol;

    Nordevan.SOLDENIA_ColourPaletteARGB pal;

    if (matVision)
    {
        pal = bright ? Coma.PaletteMatBright : Coma.PaletteMat;
    }
    else
    {
        pal = bright ? Coma.PaletteNormalBright : Coma.PaletteNormal;
    }


    bmp = new Bitmap(8, 8, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

    bdBmp = bmp.LockBits(
        new Rectangle(0, 0, bmp.Width, bmp.Height),
        System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

    pxTotal = bmp.Width * bmp.Height;
    int[] px = new int[pxTotal];

    // proj.Colours holds four colour numbers indexed by pixel values 0..3. Slot 3 is set to the
    // requested colour for this drawing and restored from origCol at the end, so callers see the
    // project unchanged.
    origCol = proj.Colours[3];
    proj.Colours[3] = colour;

    // In multicolour mode, a colour above 7 selects two-bit pixels with ink colour & 7; for
    // example, 13 gives ink 5 and four double-width pixels per row. A colour of 7 or less, or
    // multicolour mode off, draws one bit per pixel.
    if (proj.MulticolourMode && colour > 7)
    {

        proj.Colours[3] = (byte)(proj.Colours[3] & 7);

        for (y = 0; y < 8; ++y)
        {
            // The bitmap is 8 pixels wide, so y << 3 is the index where row y starts.
            pxni = y << 3;
            for (x = 0; x < 8; x += 2)
            {
                data = proj.Chars.Items[n].Data[y];
                bitshl = (byte)(0xC0 >> x);
                // x steps through 0, 2, 4 and 6, reading a bit pair from the left. For row data
                // 0x9C, x = 0 masks with 0xC0 to get 0x80, which shifts by 6 to give 2; x = 2
                // masks with 0x30 to get 0x10, which shifts by 4 to give 1. The pair value picks a
                // proj.Colours slot, and the resulting colour fills two adjacent pixels.
                cxor = (byte)((data & bitshl) >> (6 - x));
                pxTemp = (int)pal.Items[proj.Colours[cxor]].GetValue();
                px[pxni + x] = pxTemp;
                px[pxni + x + 1] = pxTemp;
            }
        }

    }
    else
    {

        for (y = 0; y < 8; ++y)
        {

            pxni = y << 3;

            for (x = 0; x < 8; ++x)
            {

                data = proj.Chars.Items[n].Data[y];
                bitshl = (byte)(0x80 >> x);

                // A set bit uses slot 3, the ink set above, and a clear bit uses slot 0; bit 7 of
                // the row is the leftmost pixel.
                if ((data & bitshl) != 0)
                {
                    cxor = (byte)3;
                }
                else
                {
                    cxor = (byte)0;
                }

                // Each colour is found in two steps: the bit picks a proj.Colours slot, and that
                // slot's colour number indexes the palette.
                px[pxni + x] = (int)pal.Items[proj.Colours[cxor]].GetValue();

            }

        }
    }

    if (matVision)
    {
        // The overlay is three columns by five rows, starting at column 2, row 1 of the cell. It
        // overwrites character pixels with COLR_DIGIT, and clear mask bits leave the character
        // visible.
        group = proj.Chars.Items[n].GetMaterial();

        if (group > 0)
        {
            for (y = 0; y < 5; ++y)
            {
                // (y + 1) << 3 is the start of pixel row y + 1 in the 8-wide array, so the overlay
                // covers rows 1 to 5 and columns 2 to 4.
                pxni = (y + 1) << 3;
                for (x = 0; x < 3; ++x)
                {
                    pxCol = (x + 2);
                    data = MatDigits[group][y];
                    if ((data & (4 >> x)) > 0)
                    {
                        px[pxni + pxCol] = (int)COLR_DIGIT;
                    }
                }
            }
        }
    }

    // Slot 3 is restored only after this point; the array already holds resolved ARGB values, so
    // restoring the colour does not change the picture.
    System.Runtime.InteropServices.Marshal.Copy(px, 0, bdBmp.Scan0, pxTotal);
    bmp.UnlockBits(bdBmp);

    // Restore ink colour.
    proj.Colours[3] = origCol;

    return bmp;
}

/// <summary>
/// Draws a window of the character set laid out width characters per row and height rows tall,
/// starting yOff rows down. The character index is (y + yOff) * width + x, so with width 16 and
/// yOff 2 the top-left cell shows character 32. Cells past the last character are filled with
/// COLR_GRID1.
/// </summary>
public Bitmap DrawCharsetRegion(CP_Project proj, int width, int height, int yOff, bool brightSelection, bool matVision)
{

    if (proj == null) { return null; }
    if (proj.Chars == null) { return null; }
    // width and height count characters; zero or a negative value gives null rather than an empty
    // bitmap.
    if (width < 1 || height < 1) { return null; }

    int charCount = proj.Chars.GetCount();
    int bmpWidth = width << 3;
    // Each character is 8 pixels square, so width 16 and height 4 give a bitmap of 128 by 32.
    int bmpHeight = height << 3;
    int x, y, subX, subY, charInd;
    int pxCol, pxColx2, pxRow, pxni, pxTemp, pxTotal;
    int[] px;
    byte data, group, cxor;
    byte origCol;
    Bitmap bmp;
    System.Drawing.Imaging.BitmapData bdBmp;

    Nordevan.SOLDENIA_ColourPaletteARGB pal;
    Nordevan.SOLDENIA_ColourPaletteARGB pal0;
    Nordevan.SOLDENIA_ColourPaletteARGB pal1;

    // pal0 is the plain palette and pal1 the bright one, used to highlight the selected range.
    if (matVision)
    {
        pal0 = Coma.PaletteMat;
        pal1 = Coma.PaletteMatBright;
    }
    else
    {
        pal0 = Coma.PaletteNormal;
        pal1 = Coma.PaletteNormalBright;
    }

    pxTotal = bmpWidth * bmpHeight;
    bmp = new Bitmap(bmpWidth, bmpHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    bdBmp = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
        System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    px = new int[pxTotal];

    // Saved once before the loop, because slot 3 is overwritten for every cell and put back at the
    // end.
    origCol = proj.Colours[3];

    for (y = 0; y < height; ++y)
    {
        pxRow = y << 3;

        for (x = 0; x < width; ++x)
        {
            pxCol = x << 3;

            charInd = (y + yOff) * width + x;

            if (charInd < charCount)
            {

                pal = pal0;
                // Characters from Ca to Cb inclusive are drawn bright, but only when more than one
                // character exists.
                if (brightSelection && charCount > 1 && charInd >= proj.Chars.Ca && charInd <= proj.Chars.Cb) { pal = pal1; }

                // Get cell colour based on current colour mode setting.
                if (proj.ColourMethod == VicColouringMethod.WholeChar)
                {
                    // Slot 3 may still hold the previous cell's colour, so WholeChar puts back the
                    // saved colour before reading it.
                    proj.Colours[3] = origCol;

                    cxor = proj.Colours[3];
                }
                else if (proj.ColourMethod == VicColouringMethod.PerTile && proj.Tiles != null)
                {
                    // PerTile uses the colour of the tile at index Cs for every character shown.
                    cxor = proj.Tiles.Items[proj.Tiles.Cs].GetColour();
                }
                else if (proj.ColourMethod == VicColouringMethod.PerChar)
                {
                    cxor = proj.Chars.Items[charInd].GetColour();
                }
                else
                {
                    // This branch also covers PerTile when the project has no tile list.
                    cxor = 0; // Hide error by not leaving unassigned.
                }

                bool isMulti;
                if (proj.MulticolourMode)
                {

                    // Same rule as DrawChar: in multicolour mode, a value above 7 means two-bit
                    // pixels with ink cxor & 7; otherwise cxor itself becomes the ink for one-bit
                    // pixels.
                    if (cxor > 7)
                    {
                        isMulti = true;
                        proj.Colours[3] = (byte)(cxor & 7);
                    }
                    else
                    {
                        isMulti = false;
                        proj.Colours[3] = cxor;
                    }

                }
                else
                {
                    isMulti = false;
                    proj.Colours[3] = cxor;
                }

                if (isMulti)
                {
                    for (subY = 0; subY < 8; ++subY)
                    {
                        // pxni is the start of pixel row pxRow + subY across the whole bitmap, so
                        // each cell writes into the shared array at its own column offset pxCol.
                        pxni = (pxRow + subY) * bmpWidth;
                        for (subX = 0; subX < 4; ++subX)
                        {
                            pxColx2 = pxCol + (subX << 1);
                            // With true, GetPixel is asked for column subX in 0..3, and its result
                            // is used as a proj.Colours slot. Each looked-up colour fills two
                            // pixels, at pxCol + subX * 2 and the pixel after it.
                            cxor = proj.Chars.Items[charInd].GetPixel(subX, subY, true);
                            pxTemp = (int)pal.Items[proj.Colours[cxor]].GetValue();
                            px[pxni + pxColx2] = pxTemp;
                            px[pxni + pxColx2 + 1] = pxTemp;
                        }
                    }
                }
                else
                {
                    for (subY = 0; subY < 8; ++subY)
                    {
                        pxni = (pxRow + subY) * bmpWidth;
                        for (subX = 0; subX < 8; ++subX)
                        {
                            pxColx2 = pxCol + subX;
                            // GetPixel's result is used directly as a proj.Colours slot, so the
                            // per-cell value written into slot 3 above takes effect here.
                            cxor = proj.Chars.Items[charInd].GetPixel(subX, subY, false);
                            px[pxni + pxColx2] = (int)pal.Items[proj.Colours[cxor]].GetValue();
                        }

                    }
                }

                if (matVision)
                {
                    group = proj.Chars.Items[charInd].GetMaterial();

                    if (group > 0)
                    {
                        for (subY = 0; subY < 5; ++subY)
                        {
                            // pxRow + subY + 1 places the overlay one row below the cell's top,
                            // and subX + 2 places it two columns in, matching DrawChar.
                            pxni = (pxRow + subY + 1) * bmpWidth;
                            for (subX = 0; subX < 3; ++subX)
                            {
                                data = MatDigits[group][subY];
                                if ((data & (4 >> subX)) > 0)
                                {
                                    pxColx2 = (pxCol + subX + 2);
                                    px[pxni + pxColx2] = (int)COLR_DIGIT;
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                //---------------------------
                // Draw unused tile.

                for (subY = 0; subY < 8; ++subY)
                {
                    pxni = (pxRow + subY) * bmpWidth;
                    for (subX = 0; subX < 8; ++subX)
                    {
                        pxColx2 = (pxCol + subX);
                        px[pxni + pxColx2] = (int)COLR_GRID1;
                    }
                }
            }
        }

    }

    System.Runtime.InteropServices.Marshal.Copy(px, 0, bdBmp.Scan0, pxTotal);
    bmp.UnlockBits(bdBmp);

    // Restore ink colour.
    proj.Colours[3] = origCol;

    return bmp;

}

/// <summary>
/// Draws tile n as a grid of its character cells, each 8x8 pixels, so a tile 2 cells wide and 3
/// tall gives a 16x24 bitmap. Returns null when the project, character list or tile list is
/// missing, or when n is outside 0..count-1. Unlike the region methods, bright applies to the whole
/// tile.
/// </summary>
public Bitmap DrawTile(CP_Project proj, int n, bool bright, bool matVision)
{

    if (proj == null) { return null; }
    if (proj.Chars == null) { return null; }
    if (proj.Tiles == null) { return null; }
    if (n < 0 || n > proj.Tiles.GetCount() - 1) { return null; }

    int x, y, subX, subY;
    int charCount = proj.Chars.GetCount();
    int cellsWidth = proj.Tiles.GetWidth();
    int cellsHeight = proj.Tiles.GetHeight();
    int bmpWidth = cellsWidth * 8;
    int bmpHeight = cellsHeight * 8;
    int pxTotal, pxCol, pxColx2, pxRow, pxni, pxTemp;
    int charInd;
    byte data, group, cxor;
    byte origCol;
    Bitmap bmp;
    System.Drawing.Imaging.BitmapData bdBmp;

    Nordevan.SOLDENIA_ColourPaletteARGB pal;

    if (matVision)
    {
        pal = bright ? Coma.PaletteMatBright : Coma.PaletteMat;
    }
    else
    {
        pal = bright ? Coma.PaletteNormalBright : Coma.PaletteNormal;
    }


    pxTotal = bmpWidth * bmpHeight;
    bmp = new Bitmap(bmpWidth, bmpHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    bdBmp = bmp.LockBits(new Rectangle(0, 0, bmpWidth, bmpHeight),
        System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    int[] px = new int[pxTotal];

    origCol = proj.Colours[3];

    if (n >= 0 && n < proj.Tiles.GetCount())
    {

        for (y = 0; y < cellsHeight; ++y)
        {
            pxRow = y << 3;

            for (x = 0; x < cellsWidth; ++x)
            {
                pxCol = x << 3;

                // GetCell returns the character index stored at cell (x, y) of tile n.
                charInd = proj.Tiles.Items[n].GetCell(x, y);

                // A cell referring past the last character falls back to character 0. For example,
                // with 64 characters, a cell value of 70 draws character 0.
                if (charInd > (charCount - 1))
                {
                    charInd = 0;
                }

                // Get cell colour based on current colour mode setting.
                if (proj.ColourMethod == VicColouringMethod.WholeChar)
                {
                    // Resets slot 3 to the saved colour, because an earlier cell may have
                    // overwritten it.
                    proj.Colours[3] = origCol;

                    cxor = proj.Colours[3];
                }
                else
                {
                    cxor = 0; // Suppress error by not leaving unassigned.
                    // PerTile takes the colour of tile n for every cell, PerChar takes each
                    // character's own colour, and any other method leaves 0.
                    if (proj.ColourMethod == VicColouringMethod.PerTile)
                    {
                        cxor = proj.Tiles.Items[n].GetColour();
                    }
                    else if (proj.ColourMethod == VicColouringMethod.PerChar)
                    {
                        cxor = proj.Chars.Items[charInd].GetColour();
                    }
                }

                bool isMulti;
                if (proj.MulticolourMode)
                {
                    if (cxor > 7)
                    {
                        isMulti = true;
                        proj.Colours[3] = (byte)(cxor & 7);
                    }
                    else
                    {
                        isMulti = false;
                        proj.Colours[3] = cxor;
                    }
                }
                else
                {
                    isMulti = false;
                    proj.Colours[3] = cxor;
                }

                if (isMulti)
                {
                    for (subY = 0; subY < 8; ++subY)
                    {
                        pxni = (pxRow + subY) * bmpWidth;
                        for (subX = 0; subX < 4; ++subX)
                        {
                            pxColx2 = pxCol + (subX << 1);
                            cxor = proj.Chars.Items[charInd].GetPixel(subX, subY, true);
                            pxTemp = (int)pal.Items[proj.Colours[cxor]].GetValue();
                            px[pxni + pxColx2] = pxTemp;
                            px[pxni + pxColx2 + 1] = pxTemp;
                        }
                    }
                }
                else
                {
                    for (subY = 0; subY < 8; ++subY)
                    {
                        pxni = (pxRow + subY) * bmpWidth;
                        for (subX = 0; subX < 8; ++subX)
                        {
                            pxColx2 = pxCol + subX;
                            cxor = proj.Chars.Items[charInd].GetPixel(subX, subY, false);
                            px[pxni + pxColx2] = (int)pal.Items[proj.Colours[cxor]].GetValue();
                        }
                    }
                }

                if (matVision)
                {
                    group = proj.Chars.Items[charInd].GetMaterial();

                    if (group > 0)
                    {
                        for (subY = 0; subY < 5; ++subY)
                        {
                            pxni = (pxRow + subY + 1) * bmpWidth;
                            for (subX = 0; subX < 3; ++subX)
                            {
                                data = MatDigits[group][subY];
                                if ((data & (4 >> subX)) > 0)
                                {
                                    // DIGIT_OFST_X gives the same column offset of 2 that the
                                    // other methods write as a literal.
                                    pxColx2 = pxCol + subX + DIGIT_OFST_X;
                                    px[pxni + pxColx2] = (int)COLR_DIGIT;
                                }
                            }
                        }
                    }
                }

            }
        }
    }
    else
    {
        for (y = 0; y < bmpHeight; ++y)
        {
            pxni = y * bmpWidth;
            for (x = 0; x < bmpWidth; ++x)
            {
                px[pxni + x] = (int)COLR_GRID1;
            }
        }
    }

    System.Runtime.InteropServices.Marshal.Copy(px, 0, bdBmp.Scan0, pxTotal);
    bmp.UnlockBits(bdBmp);

    // Restore ink colour.
    proj.Colours[3] = origCol;

    return bmp;
}

/// <summary>
/// Draws a window of the tile set, width tiles across and height tiles down, starting yOff tile
/// rows in; each tile is tileWidth * 8 by tileHeight * 8 pixels. With tiles 2 cells square and
/// width 4, the bitmap is 64 pixels wide, and tile (yOff + y) * 4 + x sits at position (x, y).
/// Tiles from Ca to Cb are drawn bright when brightSelection is set and more than one tile exists.
/// Positions past the last tile become COLR_GRID1 blocks.
/// </summary>
public Bitmap DrawTilesetRegion(CP_Project proj, int width, int height, int yOff, bool brightSelection, bool matVision)
{

    if (proj == null) { return null; }
    if (proj.Tiles == null) { return null; }
    if (proj.Chars == null) { return null; }
    if (width < 1 || height < 1) { return null; }

    int charCount = proj.Chars.GetCount();
    int tileCount = proj.Tiles.GetCount();
    int tileWidth = proj.Tiles.GetWidth();
    int tileHeight = proj.Tiles.GetHeight();
    int bmpWidth = width * tileWidth * 8;
    int bmpHeight = height * tileHeight * 8;
    int x, y, cx, cy, cellX, cellY, subX, subY;
    int pxCol, pxColx2, pxRow, pxni, pxTemp, pxTotal;
    int[] px;
    int charInd, tileInd;
    byte group, data, cxor;
    byte origCol;
    Bitmap bmp;
    System.Drawing.Imaging.BitmapData bdBmp;

    pxTotal = bmpWidth * bmpHeight;
    bmp = new Bitmap(bmpWidth, bmpHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    bdBmp = bmp.LockBits(new Rectangle(0, 0, bmpWidth, bmpHeight),
        System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    px = new int[pxTotal];

    Nordevan.SOLDENIA_ColourPaletteARGB pal;
    Nordevan.SOLDENIA_ColourPaletteARGB pal0;
    Nordevan.SOLDENIA_ColourPaletteARGB pal1;

    if (matVision)
    {
        pal0 = Coma.PaletteMat;
        pal1 = Coma.PaletteMatBright;
    }
    else
    {
        pal0 = Coma.PaletteNormal;
        pal1 = Coma.PaletteNormalBright;
    }

    origCol = proj.Colours[3];

    for (y = 0; y < height; ++y)
    {
        // Precedence makes this (y * tileHeight) << 3, the pixel row of the tile's top; y = 2 with
        // tileHeight 2 gives 32.
        cellY = y * tileHeight << 3;

        for (x = 0; x < width; ++x)
        {
            cellX = x * tileWidth << 3;

            // Index of the tile shown at window position (x, y); rows are counted from yOff, so
            // scrolling changes only yOff.
            tileInd = (yOff + y) * width + x;

            if (tileInd < tileCount)
            {

                pal = pal0;
                if (brightSelection && tileCount > 1 && tileInd >= proj.Tiles.Ca && tileInd <= proj.Tiles.Cb) { pal = pal1; }

                // These loops walk the tile's character cells. pxRow and pxCol are pixel offsets
                // within the tile, and they are added to cellY and cellX when indexing px.
                for (cy = 0; cy < tileHeight; ++cy)
                {

                    pxRow = cy << 3;

                    for (cx = 0; cx < tileWidth; ++cx)
                    {
                        pxCol = cx << 3;
                        charInd = proj.Tiles.Items[tileInd].GetCell(cx, cy);

                        // Out-of-range character numbers fall back to character 0, as in DrawTile.
                        if (charInd > (charCount - 1))
                        {
                            charInd = 0;
                        }

                        // Get cell colour based on current colour mode setting.
                        if (proj.ColourMethod == VicColouringMethod.WholeChar)
                        {
                            proj.Colours[3] = origCol;

                            cxor = proj.Colours[3];
                        }
                        else if (proj.ColourMethod == VicColouringMethod.PerTile)
                        {
                            // PerTile uses the colour of the tile being drawn. This branch needs
                            // no null check on the tile list, because the method has already
                            // returned when it is null.
                            cxor = proj.Tiles.Items[tileInd].GetColour();
                        }
                        else if (proj.ColourMethod == VicColouringMethod.PerChar)
                        {
                            cxor = proj.Chars.Items[charInd].GetColour();
                        }
                        else
                        {
                            cxor = 0; // Suppress error by not leaving unassigned.
                        }

                        bool isMulti;
                        if (proj.MulticolourMode)
                        {

                            if (cxor > 7)
                            {
                                isMulti = true;
                                proj.Colours[3] = (byte)(cxor & 7);
                            }
                            else
                            {
                                isMulti = false;
                                proj.Colours[3] = cxor;
                            }

                        }
                        else
                        {
                            isMulti = false;
                            proj.Colours[3] = cxor;
                        }

                        if (isMulti)
                        {
                            for (subY = 0; subY < 8; ++subY)
                            {
                                pxni = (cellY + pxRow + subY) * bmpWidth;
                                for (subX = 0; subX < 4; ++subX)
                                {
                                    pxColx2 = cellX + pxCol + (subX << 1);
                                    cxor = proj.Chars.Items[charInd].GetPixel(subX, subY, true);
                                    pxTemp = (int)pal.Items[proj.Colours[cxor]].GetValue();
                                    px[pxni + pxColx2] = pxTemp;
                                    px[pxni + pxColx2 + 1] = pxTemp;
                                }
                            }
                        }
                        else
                        {
                            for (subY = 0; subY < 8; ++subY)
                            {
                                pxni = (cellY + pxRow + subY) * bmpWidth;
                                for (subX = 0; subX < 8; ++subX)
                                {
                                    pxColx2 = cellX + pxCol + subX;
                                    cxor = proj.Chars.Items[charInd].GetPixel(subX, subY, false);
                                    px[pxni + pxColx2] = (int)pal.Items[proj.Colours[cxor]].GetValue();
                                }

                            }
                        }

                        if (matVision)
                        {
                            group = proj.Chars.Items[charInd].GetMaterial();

                            if (group > 0)
                            {
                                for (subY = 0; subY < 5; ++subY)
                                {
                                    pxni = (cellY + pxRow + subY + 1) * bmpWidth;
                                    for (subX = 0; subX < 3; ++subX)
                                    {
                                        data = MatDigits[group][subY];
                                        if ((data & (4 >> subX)) > 0)
                                        {
                                            pxColx2 = cellX + pxCol + subX + 2;
                                            px[pxni + pxColx2] = (int)COLR_DIGIT;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //---------------------------
                // Draw unused tile.

                for (subY = 0; subY < tileHeight << 3; ++subY)
                {
                    // The filler covers the whole tile area, tileHeight * 8 rows by tileWidth * 8
                    // columns, not just one character cell.
                    pxni = (cellY + subY) * bmpWidth;
                    for (subX = 0; subX < tileWidth << 3; ++subX)
                    {
                        pxCol = cellX + subX;
                        px[pxni + pxCol] = (int)COLR_GRID1;
                    }
                }
            }
        }

    }

    System.Runtime.InteropServices.Marshal.Copy(px, 0, bdBmp.Scan0, pxTotal);
    bmp.UnlockBits(bdBmp);

    // Restore ink colour.
    proj.Colours[3] = origCol;

    return bmp;

}

/// <summary>
/// Draws widthCells by heightCells map cells, starting at map cell (cellOffX, cellOffY). With a
/// tile list, each map cell holds a tile index and expands to tileWCells by tileHCells characters.
/// Without one, the map value is a character index drawn as a single 8x8 cell. For 4 by 3 map cells
/// of 2x2 tiles, the bitmap is 64 by 48 pixels.
/// </summary>
public Bitmap DrawMapRegion(CP_Project proj, int widthCells, int heightCells, int cellOffX, int cellOffY, bool brightSelRect, bool matVision)
{

    if (proj == null) { return null; }
    if (proj.Chars == null) { return null; }
    if (proj.Map == null) { return null; }
    if (widthCells < 1 || heightCells < 1) { return null; }

    int x, y, cx, cy, cellX, cellY, subX, subY;
    int pxCol, pxColx2, pxRow, pxni, pxTemp, pxTotal;
    int[] px;
    int mapW, mapH, charCount, tileWCells, tileHCells;
    int mapInd, charInd;
    int bmpW, bmpH;
    byte group, data, cxor;
    byte origCol;
    Bitmap bmp;
    System.Drawing.Imaging.BitmapData bdBmp;

    Nordevan.SOLDENIA_ColourPaletteARGB pal;
    Nordevan.SOLDENIA_ColourPaletteARGB pal0;
    Nordevan.SOLDENIA_ColourPaletteARGB pal1;

    if (matVision)
    {
        pal0 = Coma.PaletteMat;
        pal1 = Coma.PaletteMatBright;
    }
    else
    {
        pal0 = Coma.PaletteNormal;
        pal1 = Coma.PaletteNormalBright;
    }

    charCount = proj.Chars.GetCount();
    mapW = proj.Map.GetWidth();
    mapH = proj.Map.GetHeight();


    if (proj.Tiles != null)
    {
        tileWCells = proj.Tiles.GetWidth();
        tileHCells = proj.Tiles.GetHeight();
    }
    else
    {
        // Without tiles each map cell is one character, so the tile size becomes 1x1 and the loops
        // below draw a single character per map cell.
        tileWCells = tileHCells = 1;
    }

    bmpW = widthCells * tileWCells * 8;
    bmpH = heightCells * tileHCells * 8;
    pxTotal = bmpW * bmpH;

    bmp = new Bitmap(bmpW, bmpH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    bdBmp = bmp.LockBits(new Rectangle(0, 0, bmpW, bmpH),
        System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    px = new int[pxTotal];

    origCol = proj.Colours[3];

    // Called before the loop reads SelRectPtl and SelRectPbr for the highlight test.
    proj.Map.ClipSelectors();

    for (y = 0; y < heightCells; ++y)
    {
        cellY = y * tileHCells << 3;

        for (x = 0; x < widthCells; ++x)
        {
            cellX = x * tileWCells << 3;

            // Reads the map at absolute coordinates; a return of -1 is drawn as a COLR_GRID1 block
            // the size of one tile.
            mapInd = proj.Map.GetCell(cellOffX + x, cellOffY + y);

            if (mapInd != -1)
            {

                pal = pal0;

                if (brightSelRect)
                {
                    // The highlight test is inclusive on all four sides and uses absolute map
                    // coordinates, so the selection stays on the same map cells as the view
                    // scrolls.
                    if (cellOffX + x >= proj.Map.SelRectPtl.X &&
                        cellOffX + x <= proj.Map.SelRectPbr.X &&
                        cellOffY + y >= proj.Map.SelRectPtl.Y &&
                        cellOffY + y <= proj.Map.SelRectPbr.Y)
                    {
                        pal = pal1;
                    }
                }

                for (cy = 0; cy < tileHCells; ++cy)
                {

                    pxRow = cy << 3;

                    for (cx = 0; cx < tileWCells; ++cx)
                    {
                        pxCol = cx << 3;
                        if (proj.Tiles != null)
                        {
                            // The map value is used as a tile index, and the tile's cell gives the
                            // character; without tiles, the map value is the character itself.
                            charInd = proj.Tiles.Items[mapInd].GetCell(cx, cy);
                        }
                        else
                        {
                            charInd = mapInd;
                        }

                        // Out-of-range character numbers fall back to 0, as in DrawTile.
                        if (charInd > (charCount - 1))
                        {
                            charInd = 0;
                        }

                        // Get cell colour based on current colour mode setting.
                        if (proj.ColourMethod == VicColouringMethod.WholeChar)
                        {
                            proj.Colours[3] = origCol;

                            cxor = proj.Colours[3];
                        }
                        else if (proj.ColourMethod == VicColouringMethod.PerTile && proj.Tiles != null)
                        {
                            // PerTile reads the colour of the map cell's tile; without a tile
                            // list, PerTile falls through to colour 0.
                            cxor = proj.Tiles.Items[mapInd].GetColour();
                        }
                        else if (proj.ColourMethod == VicColouringMethod.PerChar)
                        {
                            cxor = proj.Chars.Items[charInd].GetColour();
                        }
                        else
                        {
                            cxor = 0;
                        }

                        bool isMulti;
                        if (proj.MulticolourMode)
                        {
                            if (cxor > 7)
                            {
                                isMulti = true;
                                proj.Colours[3] = (byte)(cxor & 7);
                            }
                            else
                            {
                                isMulti = false;
                                proj.Colours[3] = cxor;
                            }
                        }
                        else
                        {
                            isMulti = false;
                            proj.Colours[3] = cxor;
                        }

                        if (isMulti)
                        {

                            for (subY = 0; subY < 8; ++subY)
                            {
                                // The row index adds the map cell's pixel top, the character's row
                                // inside the tile and the row inside the character.
                                pxni = (cellY + pxRow + subY) * bmpW;
                                for (subX = 0; subX < 4; ++subX)
                                {
                                    pxColx2 = cellX + pxCol + (subX << 1);
                                    cxor = proj.Chars.Items[charInd].GetPixel(subX, subY, true);
                                    pxTemp = (int)pal.Items[proj.Colours[cxor]].GetValue();
                                    px[pxni + pxColx2] = pxTemp;
                                    px[pxni + pxColx2 + 1] = pxTemp;
                                }
                            }
                        }
                        else
                        {
                            for (subY = 0; subY < 8; ++subY)
                            {
                                pxni = (cellY + pxRow + subY) * bmpW;
                                for (subX = 0; subX < 8; ++subX)
                                {
                                    pxColx2 = cellX + pxCol + subX;
                                    cxor = proj.Chars.Items[charInd].GetPixel(subX, subY, false);
                                    px[pxni + pxColx2] = (int)pal.Items[proj.Colours[cxor]].GetValue();
                                }

                            }
                        }

                        if (matVision)
                        {
                            group = proj.Chars.Items[charInd].GetMaterial();

                            if (group > 0)
                            {
                                for (subY = 0; subY < 5; ++subY)
                                {
                                    pxni = (cellY + pxRow + subY + 1) * bmpW;
                                    for (subX = 0; subX < 3; ++subX)
                                    {
                                        data = MatDigits[group][subY];
                                        if ((data & (4 >> subX)) > 0)
                                        {
                                            pxColx2 = cellX + pxCol + subX + 2;
                                            px[pxni + pxColx2] = (int)COLR_DIGIT;
                                        }
                                    }
                                }
                            }
                        } // End of if matvision.
                    } // End of continue looping through tile x

                } // End of continue looping through tile y

            }
            else
            {
                //---------------------------
                // Draw unused tile.

                for (subY = 0; subY < (tileHCells << 3); ++subY)
                {
                    // The filler spans one full tile, tileHCells * 8 rows by tileWCells * 8
                    // columns, or 8x8 pixels when there are no tiles.
                    pxni = (cellY + subY) * bmpW;
                    for (subX = 0; subX < (tileWCells << 3); ++subX)
                    {
                        pxCol = (cellX + subX);
                        px[pxni + pxCol] = (int)COLR_GRID1;
                    }
                }
            }
        }

    }

    System.Runtime.InteropServices.Marshal.Copy(px, 0, bdBmp.Scan0, pxTotal);
    bmp.UnlockBits(bdBmp);

    // Restore ink colour.
    proj.Colours[3] = origCol;

    return bmp;

}

    }

}
