/*
 * Holds a list of up to 256 ARGB colour objects in Items, with Count giving how many are in use.
 * Both constructors clamp the size to 1..256 and fill every slot. Later operations loop over Count
 * entries and hand the per-colour work to SOLDENIA_ColourARGB. The brightness and contrast methods
 * can then pin entries 0 and 1 to opaque black and white. Conversions build HSL or YUV palettes of
 * the same length. FindClosestColour picks the nearest entry by straight-line RGB distance.
 */
using System;

namespace Nordevan
{
    /// <summary>
    /// Represents a palette of ARGB colours.
    /// </summary>
    public class SOLDENIA_ColourPaletteARGB
    {
        // VARIABLES *************************************************************************
        private int Count;                                              // Number of elements
        /// <summary>
        /// After the size constructor this holds 1 to 256 entries. The array constructor leaves it
        /// null when given a null array, and the methods that test it then return false, null or
        /// 255.
        /// </summary>
        public SOLDENIA_ColourARGB[] Items;                                 // Colour array
        /// <summary>
        /// The size constructor sets this to "Untitled". The array constructor stores the name it
        /// is given, which may be null.
        /// </summary>
        public string Name;                                             // Palette name

        // C/DTOR ****************************************************************************
        /// <summary>
        /// Creates an empty colour palette.
        /// </summary>
        public SOLDENIA_ColourPaletteARGB(int quantity)
        {
            // Clamp and allocate items
            quantity = (quantity < 1) ? 1 : (quantity > 256) ? 256 : quantity;

            // The size is clamped first, so 0 gives one entry and 300 gives 256.
            if ((Items = new SOLDENIA_ColourARGB[quantity]) != null)
            {
                // Create items
                for (int i = 0; i < quantity; i++)
                {
                    // Every slot gets its own default colour, so no entry is left null for the
                    // loops below.
                    Items[i] = new SOLDENIA_ColourARGB();
                }

                Count = quantity;
                Name = "Untitled";
            }
            else
            {
                Count = 0;
            }
        }

        /// <summary>
        /// Creates a palette from the specified array of ARGB colours.
        /// </summary>
        public SOLDENIA_ColourPaletteARGB(uint[] coloursARGB, string name)
        {
            // A null array skips allocation, so Items stays null and Count stays zero, but the
            // name is still stored.
            if (coloursARGB != null)
            {
                int quantity, onc2;
                // An empty array clamps up to one entry, and an array longer than 256 keeps only
                // its first 256 values.
                quantity = coloursARGB.Length;
                // Clamp and allocate items

                quantity = (quantity < 1) ? 1 : (quantity > 256) ? 256 : quantity;

                if ((Items = new SOLDENIA_ColourARGB[quantity]) != null)
                {
                    // Copy palette values
                    for (onc2 = 0; onc2 < quantity; onc2++)
                    {
                        // The default colour is used only when the source is shorter than the
                        // clamped size. That happens only for an empty source, which still yields
                        // one default entry.
                        Items[onc2] = (onc2 < coloursARGB.Length) ? new SOLDENIA_ColourARGB(coloursARGB[onc2]) : new SOLDENIA_ColourARGB();
                    }
                    Count = quantity;
                }
                else
                {
                    Count = 0;
                }
            }
            Name = name;
        }

        // CLASS METHODS *********************************************************************
        /// <summary>
        /// Creates a new copy of the palette.
        /// </summary>
        public SOLDENIA_ColourPaletteARGB Copy(int quantity)
        {
            // Clamp quantity
            quantity = (quantity < 0) ? 0 : (quantity > Count) ? Count : quantity;
            // Quantity is clamped to 0..Count, but the constructor raises 0 to 1. So with Count
            // 16, Copy(20) copies 16 entries, Copy(4) copies 4, and Copy(0) returns one default
            // colour.
            int onc;
            SOLDENIA_ColourPaletteARGB newPalette;
            // Create new Color array
            if ((newPalette = new SOLDENIA_ColourPaletteARGB(quantity)) != null)
            {
                // Copy values
                for (onc = 0; onc < quantity; onc++)
                {
                    // This replaces the default entries that the constructor just created, in
                    // index order.
                    newPalette.Items[onc] = Items[onc].Copy();
                }
            }

            return newPalette;
        }
        /// <summary>
        /// Loads compound ARGB values into each item where possible.
        /// </summary>
        public bool LoadCompoundValues(uint[] values)
        {
            if (Items != null && values != null)
            {
                int os, valueQuantity;

                // Only min(values.Length, Count) entries are loaded. Surplus values are ignored,
                // and the remaining items keep their colours.
                valueQuantity = values.Length;

                for (os = 0; os < valueQuantity && os < Count; os++)
                {
                    Items[os].LoadCompoundValue(values[os]);
                }

                // Returns true even when values is empty and nothing changed.
                return true;
            }

            return false;
        }
        /// <summary>
        /// Obtains an array of 32bit ARGB colours.
        /// </summary>
        public uint[] GetCompoundValues()
        {
            if (Items != null)
            {
                int os;
                uint[] newValues;

                // The array has exactly Count elements in item order, so LoadCompoundValues can
                // feed it back in without loss of position.
                if ((newValues = new uint[Count]) != null)
                {
                    for (os = 0; os < Count; os++)
                    {
                        newValues[os] = Items[os].GetCompoundValue();
                    }
                }
                return newValues;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Adjusts the RGB brightness with the specified coefficient - K.
        /// </summary>
        public bool AdjustBrightness(int k, bool lockbw)
        {
            if (Items != null)
            {
                for (int os = 0; os < Count; os++)
                {
                    Items[os].AdjustBrightness(k);
                }
                // The lock runs after the adjustment, so entries 0 and 1 end as opaque black and
                // white whatever k did. Palettes with fewer than two entries are left as adjusted.
                if (lockbw)
                {
                    if (Count >= 2)
                    {
                        Items[0].LoadCompoundValue(unchecked((uint)0xFF000000));
                        Items[1].LoadCompoundValue(unchecked((uint)0xFFFFFFFF));
                    }
                }
                
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adjusts the RGB brightness with the specified RGB coefficients.
        /// </summary>
        public bool AdjustBrightness(int rk, int gk, int bk, bool lockbw)
        {
            if (Items != null)
            {
                for (int os = 0; os < Count; os++)
                {
                    Items[os].AdjustBrightness(rk, gk, bk);
                }
                // This is the same rule as the single-coefficient overload, applied after the
                // per-channel adjustment.
                if (lockbw)
                {
                    if (Count >= 2)
                    {
                        Items[0].LoadCompoundValue(unchecked((uint)0xFF000000));
                        Items[1].LoadCompoundValue(unchecked((uint)0xFFFFFFFF));
                    }
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Adjusts the RGB contrast with the specified coefficient - K.
        /// This also clamps the palette.
        /// </summary>
        public bool AdjustContrast(int k, bool lockbw)
        {
            if (Items != null)
            {
                int i;
                float r, g, b, G;

                // The factor scales each channel's distance from mid-grey 128. For k = 0 it is 1
                // and nothing changes, k = 128 doubles the spread, and k = -128 gives 0, turning
                // every channel into 128.
                G = (k + 128) / 128.0f;

                for (i = 0; i < Count; i++)
                {
                    r = Items[i].R - 128;
                    g = Items[i].G - 128;
                    b = Items[i].B - 128;

                    // For example, with R = 200 and k = 64 the factor is 1.5, so (200 - 128) * 1.5
                    // + 128 = 236.
                    r *= G;
                    g *= G;
                    b *= G;

                    r += 128;
                    g += 128;
                    b += 128;

                    // Clamping comes before the byte cast so results outside 0..255 saturate
                    // instead of wrapping. For example, R = 20 with k = 128 gives -88, which
                    // becomes 0. The cast also drops fractions, so 127.5 becomes 127. Alpha is not
                    // touched.
                    Items[i].R = (r < 0) ? (byte)0 : (r > 255) ? (byte)255 : (byte)r;
                    Items[i].G = (g < 0) ? (byte)0 : (g > 255) ? (byte)255 : (byte)g;
                    Items[i].B = (b < 0) ? (byte)0 : (b > 255) ? (byte)255 : (byte)b;
                }
                if (lockbw)
                {
                    if (Count >= 2)
                    {
                        Items[0].LoadCompoundValue(unchecked((uint)0xFF000000));
                        Items[1].LoadCompoundValue(unchecked((uint)0xFFFFFFFF));
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Converts the RGB values to grey equivalents.
        /// </summary>
        public bool ToGrey()
        {
            if (Items != null)
            {
               for (int os = 0; os < Count; os++)
               {
                   // Each entry is converted in place, and how the grey level is derived depends
                   // on the colour class.
                   Items[os].ToGrey();
               }
                return true;
            }

            return false;
        }
        /// <summary>
        /// Converts the palette to an HSL palette.
        /// </summary>
        public SOLDENIA_ColourPaletteHSL ToColourPaletteHSL()
        {
            if (Items != null)
            {
                int os;
                SOLDENIA_ColourPaletteHSL newPalette;

                // The new palette is sized from Count, and each converted colour replaces the
                // entry that its constructor created.
                if ((newPalette = new SOLDENIA_ColourPaletteHSL(Count)) != null)
                {
                    for (os = 0; os < Count; os++)
                    {
                        newPalette.Items[os] = Items[os].ToColourHSL();
                    }
                }

                return newPalette;
            }
            return null;
        }
        /// <summary>
        /// Converts the palette to a YUV palette.
        /// </summary>
        public SOLDENIA_ColourPaletteYUV ToColourPaletteYUV()
        {
            if (Items != null)
            {
                int os;
                SOLDENIA_ColourPaletteYUV newPalette;

                // This mirrors the HSL conversion, filling slot i with the YUV form of entry i.
                if ((newPalette = new SOLDENIA_ColourPaletteYUV(Count)) != null)
                {
                    for (os = 0; os < Count; os++)
                    {
                        newPalette.Items[os] = Items[os].ToColourYUV();
                    }
                }

                return newPalette;
            }
            return null;
        }
        /// <summary>
        /// Finds the closest colour in the palette to the specified colour.
        /// </summary>
        public byte FindClosestColour(uint colourRGB)
        {
            if (Items == null)
            {
                // With no items there is nothing to search, so 255 is returned.
                return 255;
            }

            uint paletteR, paletteG, paletteB;
            uint tcolourR, tcolourG, tcolourB;
            uint diffR, diffG, diffB;
            uint difference, distance;
            uint j;
            byte closest;

            // Only the low 24 bits are read, so any alpha byte in the argument is ignored.
            tcolourR = (colourRGB & 0x00FF0000) >> 16;
            tcolourG = (colourRGB & 0x0000FF00) >> 8;
            tcolourB = (colourRGB & 0x000000FF);

            // The start value 765 is above the largest possible distance, about 441 for sqrt(3 *
            // 255 * 255). So the first entry always replaces it and the result is always a real
            // index.
            difference = 255 + 255 + 255;
            closest = 0;

            for (j = 0; j < Count; j++)
            {
                paletteR = Items[j].R;
                paletteG = Items[j].G;
                paletteB = Items[j].B;

                diffR = (tcolourR > paletteR) ? (tcolourR - paletteR) : (paletteR - tcolourR);
                diffG = (tcolourG > paletteG) ? (tcolourG - paletteG) : (paletteG - tcolourG);
                diffB = (tcolourB > paletteB) ? (tcolourB - paletteB) : (paletteB - tcolourB);

                // The distance is truncated to a whole number. For a target (255, 0, 0) and an
                // entry (250, 0, 0) it is 5. Because of truncation, entries whose true distances
                // differ by less than one can compare equal.
                distance = (uint)Math.Sqrt((diffR * diffR) + (diffG * diffG) + (diffB * diffB));

                // The strict less-than keeps the earliest entry when distances tie.
                if (distance < difference)
                {
                    difference = distance;
                    // Count is at most 256, so j never exceeds 255 and the byte cast cannot wrap.
                    closest = (byte)j;
                }
            }
            return closest;
        }
    }
}
