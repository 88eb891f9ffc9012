using System; // Byte

using Nordevan;

namespace CharPad
{
    public class CP_HybridArray
    {
        /// <summary>
        /// Upper bound on the number of cells either constructor allocates; the image constructor
        /// gives up entirely above it rather than clipping.
        /// </summary>
        public const int MaxCount = 500000;

        // Attribute and pixel values of converted cells
        private const Byte CI_MULTICOLOUR = 141;
        /// <summary>
        /// Added to a colour index (0..7 directly, or a palette match) to form the cell attribute
        /// of a multicolour cell.
        /// </summary>
        private const Byte CI_MULTICOLOUR_ATTRIB = 136;
        /// <summary>
        /// Attribute a hi-res cell keeps if it has no foreground pixel at all; any foreground pixel
        /// overwrites it.
        /// </summary>
        private const Byte CI_HR2_ENFORCED = 5;
        /// <summary>
        /// Two-bit pixel values written into multicolour cells, 0..3, in place of the original
        /// colour indices.
        /// </summary>
        private const Byte CI_MULTICOLOUR_BACKGROUND = 0;
        private const Byte CI_MULTICOLOUR_ONE = 1;
        private const Byte CI_MULTICOLOUR_TWO = 2;
        private const Byte CI_MULTICOLOUR_COLOUR = 3;
        /// <summary>
        /// One-bit pixel values written into hi-res cells in place of the original colour indices.
        /// </summary>
        private const Byte CI_HR2_BACKGROUND = 0;
        private const Byte CI_HR2_FOREGROUND = 1;

        /// <summary>
        /// Items and Count stay null and 0 when the image constructor rejects its input, so callers
        /// must check GetCount before using Items.
        /// </summary>
        public CP_Hybrid[] Items; // Hybrid array
        private int Count; // Quantity (private access gives read-only public access)
        /// <summary>
        /// Size in cells of the source image grid, 0 when built from a quantity.
        /// </summary>
        public int MapWidth;
        public int MapHeight;


        // Construct from quantity and size
        public CP_HybridArray(int quantity, int width, int height)
        {
            // Clip parameters
            if (quantity < 1) { quantity = 1; }
            // Quantity is clamped to 1..MaxCount and width and height to at least 1, so this
            // constructor always yields a usable array.
            if (quantity > MaxCount) { quantity = MaxCount; }
            if (width < 1) { width = 1; }
            if (height < 1) { height = 1; }

            Items = new CP_Hybrid[quantity]; // Alloc items
            for (int i = 0; i < quantity; i++) { Items[i] = new CP_Hybrid(width, height); } // Init items
            Count = quantity; // Quantity of array

            // Only the image constructor sets a map size; zero here marks the array as not being a
            // cell grid.
            MapWidth = MapHeight = 0; // Reset map size because this constructor does not need it
        }


        // Construct from Image4BPP
        public CP_HybridArray(CP_Image4BPP img, int cellWidth, int cellHeight)
        {

            // Validate parameters
            if (img == null) { return; }
            // Each early return leaves Items null, Count 0 and the map size 0.
            if (cellWidth < 1 || cellHeight < 1) { return; }

            // Clip parameters
            int iw = img.Width / cellWidth;
            // Integer division drops partial cells at the right and bottom; a 100 x 60 image with
            // 8 x 8 cells gives 12 x 7 = 84 cells.
            int ih = img.Height / cellHeight;
            int im = iw * ih; // Maximum of patterns
            if (im == 0) { return; }
            // No partial array is built when there would be too many cells.
            if (im > MaxCount) { return; }

            MapWidth = iw;
            MapHeight = ih;
            Count = im;

            // Allocate items
            Items = new CP_Hybrid[Count];

            // Initialize pattern array
            int p = 0;
            // Cells are numbered row by row, so item p sits at map (p % MapWidth, p / MapWidth).
            for (int map_y = 0; map_y < MapHeight; ++map_y)
            {
                for (int map_x = 0; map_x < MapWidth; ++map_x)
                {

                    // Initialize a pattern
                    Items[p] = new CP_Hybrid(cellWidth, cellHeight);

                    // Fill pattern with data from Image4BPP
                    for (int y = 0; y < cellHeight; ++y)
                    {
                        // The pixel offset uses cellWidth and cellHeight, so cells map onto the
                        // image grid as counted above.
                        for (int x = 0; x < cellWidth; ++x)
                        {
                            Items[p].Data[y, x] = img.Data[map_y * cellHeight + y, map_x * cellWidth + x];
                        }
                    }

                    ++p;
                }
            }
        }


        public int GetCount()
        {
            return Count;
        }


        /// <summary>
        /// True if any cell holds more than two colours, which is only possible in multicolour.
        /// </summary>
        public bool ContainsMulticolour()
        {
            for (int i = 0; i < Count; ++i)
            {
                if (Items[i].CountColours() > 2) { return true; }
            }
            return false;
        }


        /// <summary>
        /// True if any cell is narrow-pixelled with exactly two colours, meaning it needs hi-res in
        /// a multicolour map.
        /// </summary>
        public bool ContainsHR2()
        {
            for (int i = 0; i < Count; ++i)
            {
                if (!Items[i].IsWidePixel() &&
                    Items[i].CountColours() == 2) { return true; }
            }
            return false;
        }


        /// <summary>
        /// Same test as ContainsHR2, but counts the matching cells.
        /// </summary>
        public int CountHR2()
        {
            int hr_count = 0;
            for (int i = 0; i < Count; ++i)
            {
                if (!Items[i].IsWidePixel() &&
                    Items[i].CountColours() == 2) { ++hr_count; }
            }
            return hr_count;
        }


        /// <summary>
        /// Counts wide-pixel cells that use all four colours.
        /// </summary>
        public int CountMC4()
        {
            int mc_count = 0;
            for (int i = 0; i < Count; ++i)
            {
                if (Items[i].IsWidePixel() &&
                    Items[i].CountColours() == 4) { ++mc_count; }
            }
            return mc_count;
        }


        /// <summary>
        /// Rewrites every cell in place: pixels become 2-bit or 1-bit values and Attrib gets the
        /// cell colour. ci_bgr, ci_mc1 and ci_mc2 are source colour indices matched against pixel
        /// data.
        /// </summary>
        public void ToFourColour(bool mcMode, Byte ci_bgr, Byte ci_mc1, Byte ci_mc2,
            SOLDENIA_ColourPaletteARGB palette)
        {
            int i, x, y;
            bool setNoAttrib;
            Byte pix;

            if (mcMode) // Multicolour mode
            {

                // Convert individual items in the array
                for (i = 0; i < Count; i++)
                {

                    // Check whether this is a HR2 item to be converted in MC mode
                    if (Items[i].CountColours() > 2 || Items[i].IsWidePixel()) { setNoAttrib = true; }
                    else { setNoAttrib = false; }

                    // Next set attribute per item
                    if (setNoAttrib)
                    {
                        // Default attribute for multicolour cells with no pixel outside the three
                        // shared colours; it is replaced once such a pixel is found.
                        Items[i].Attrib = CI_MULTICOLOUR;

                        for (y = 0; y < Items[i].Height; ++y)
                        {
                            for (x = 0; x < Items[i].Width; ++x)
                            {
                                // Scan cell data and set colour indices to new target cell
                                if (Items[i].Data[y, x] == ci_bgr)
                                {
                                    pix = CI_MULTICOLOUR_BACKGROUND;
                                }
                                else if (Items[i].Data[y, x] == ci_mc1)
                                {
                                    pix = CI_MULTICOLOUR_ONE;
                                }
                                else if (Items[i].Data[y, x] == ci_mc2)
                                {
                                    pix = CI_MULTICOLOUR_TWO;
                                }
                                else
                                {
                                    // Any pixel that matches none of the three shared colours
                                    // becomes the per-cell colour; if a cell has several such
                                    // colours, the last one scanned decides the attribute.
                                    pix = CI_MULTICOLOUR_COLOUR;

                                    // Colour CI_MULTICOLOUR_COLOUR pixel was found
                                    // Determine cell colour (attrib)

                                    if (Items[i].Data[y, x] < 8)
                                    {
                                        // Indices 0..7 are used directly; higher ones are mapped
                                        // to the closest palette entry through FindClosestColour.
                                        Items[i].Attrib = (Byte)(CI_MULTICOLOUR_ATTRIB + Items[i].Data[y, x]);
                                    }
                                    else
                                    {
                                        Items[i].Attrib = (Byte)((int)CI_MULTICOLOUR_ATTRIB + palette.FindClosestColour(
                                            palette.Items[(int)Items[i].Data[y, x]].GetValue(), true));
                                    }
                                }

                                Items[i].Data[y, x] = pix;
                            }
                        }
                    }
                    else
                    {
                        // Two-colour narrow-pixel cells stay hi-res even in multicolour mode.
                        Items[i].Attrib = CI_HR2_ENFORCED;

                        for (y = 0; y < Items[i].Height; ++y)
                        {
                            for (x = 0; x < Items[i].Width; ++x)
                            {
                                // Scan cell data and set colour indices to new target cell
                                if (Items[i].Data[y, x] == ci_bgr)
                                {
                                    pix = CI_HR2_BACKGROUND;
                                }
                                else
                                {
                                    pix = CI_HR2_FOREGROUND;
                                    // Only the low three bits are kept, so the foreground
                                    // attribute stays within 0..7; the last foreground pixel
                                    // scanned wins.
                                    Items[i].Attrib = (Byte)(Items[i].Data[y, x] & 7);
                                }

                                // Apply new pixel colour to the map
                                Items[i].Data[y, x] = pix;
                            }
                        }
                    }
                }

            }
            else // (not) Multicolour mode
            {
                // Convert individual items in the array
                for (i = 0; i < Count; i++)
                {

                    // Next set attribute per item
                    Items[i].Attrib = CI_HR2_ENFORCED;

                    for (y = 0; y < Items[i].Height; ++y)
                    {
                        for (x = 0; x < Items[i].Width; ++x)
                        {
                            // Scan cell data and set colour indices to new target cell
                            if (Items[i].Data[y, x] == ci_bgr)
                            {
                                pix = CI_HR2_BACKGROUND;
                            }
                            else
                            {
                                pix = CI_HR2_FOREGROUND;
                                // Unlike the multicolour branch, the full index is stored here
                                // without masking.
                                Items[i].Attrib = Items[i].Data[y, x];
                            }

                            // Apply new pixel colour to the map
                            Items[i].Data[y, x] = pix;
                        }
                    }

                }

            }

        }


    }
}
