using Nordevan;
using Nordevan.Chars;
using System;

namespace Nordevan
{
    // Colour palette class, used by image tools only.
    public class SOLDENIA_ColourPaletteYUV
    {
        /// <summary>
        /// Number of allocated entries, kept in step with Items.Length and used as the conversion
        /// bound.
        /// </summary>
        private int Count;
        public SOLDENIA_ColourYUV[] Items;

        // Constructor to correctly allocate memory and
        // initialize values.
        public SOLDENIA_ColourPaletteYUV(int quantity)
        {
            // Validate the number of colours.
            quantity = quantity < 1 ? 1 : quantity > 256 ? 256 : quantity;

            if ((Items = new SOLDENIA_ColourYUV[quantity]) != null)
            {
                for (int i = 0; i < quantity; i++)
                {
                    Items[i] = new SOLDENIA_ColourYUV
                    (
                        (byte)0x0,
                        (sbyte)0x0,
                        (sbyte)0x0
                    );
                }
                Count = quantity;
            }
            else
            {
                Count = 0;
            }
        }

        // Make a new ARGB colour palette fron the values
        // stored here.
        // (Utility function.)
        public SOLDENIA_ColourPaletteARGB ToColourPaletteARGB()
        {
            // Quit if the palette has not been correctly
            // allocated.
            if (Items == null)
            {
                return null;
            }

            // Allocate memory for a new ARGB palette.
            SOLDENIA_ColourPaletteARGB newPalette =
                new SOLDENIA_ColourPaletteARGB
            (
                Count
            );

            // Convert all colours from YUV form to ARGB form.
            if (newPalette != null)
            {
                for (int i = 0; i < Count; i++)
                {
                    // Each entry is converted to a new ARGB value, so the two palettes share no
                    // colour objects.
                    newPalette.Items[i] = Items[i].ToColourARGB();
                }
            }
            // return converted colour palette.
            return newPalette;
        }
    }
}
