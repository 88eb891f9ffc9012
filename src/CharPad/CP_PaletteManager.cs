/*
 * Builds and holds 16-entry ARGB palettes derived from one source table, and finds the palette
 * entry nearest a given colour. MakePalettes takes a 16-colour source and fills five public arrays
 * from it: a straight copy, a brightened copy, a greyscale copy, and a darkened version of that
 * greyscale. Each derived array is newly allocated, so later edits to the source table do not
 * reach them. FindClosestVicColour is static and works on whatever 16-entry palette it is given,
 * separate from the instance state.
 */
using System;

namespace CharPad
{
    public class CP_PaletteManager
    {
        const int BRIGHTEN_Q = 0x28;      // use this to control amount of brightening for chroma bright
        const int DARKEN_Q = 0x28;      // use this to control amount of darkening for grey bright

        /// <summary>
        /// Fixed 16-colour source tables in 0xAARRGGBB form, every entry with alpha 0xFF; any of
        /// them can be passed to MakePalettes.
        /// </summary>
        static public uint[] pal_peptobright = { 0xFF000000, 0xffFFFFFF, 0xff924A40, 0xff84C5CC, 0xff9351B6, 0xff72B14B, 0xff483AAA, 0xffD5DF7C, 0xff99692D, 0xff675200, 0xffC18178, 0xff606060, 0xff8A8A8A, 0xffB3EC91, 0xff867ADE, 0xffB3B3B3 };
        static public uint[] pal_pepto = { 0xFF000000, 0xffFFFFFF, 0xff68372B, 0xff70A4B2, 0xff6F3D86, 0xff588D43, 0xff352879, 0xffB8C76F, 0xff6F4F25, 0xff433900, 0xff9A6759, 0xff444444, 0xff6C6C6C, 0xff9AD284, 0xff6C5EB5, 0xff959595 };
        static public uint[] pal_colodore = { 0xff000000, 0xffffffff, 0xff813338, 0xff75cec8, 0xff8e3c97, 0xff56ac4d, 0xff2e2c9b, 0xffedf171, 0xff8e5029, 0xff553800, 0xffc46c71, 0xff4a4a4a, 0xff7b7b7b, 0xffa9ff9f, 0xff706deb, 0xffb2b2b2 };
        static public uint[] pal_jam = { 0xff000000, 0xffffffff, 0xff7d202c, 0xff4fb3a5, 0xff84258c, 0xff339840, 0xff2a1b9d, 0xffbfd04a, 0xff7f410d, 0xff4c2e00, 0xffb44f5c, 0xff3c3c3c, 0xff646464, 0xff7ce587, 0xff6351db, 0xff939393 };

        public uint[] PaletteChroma;
        public uint[] PaletteChromaBright;

        public uint[] PaletteMat;
        public uint[] PaletteMatBright;

        public uint[] PaletteGrey;

        public CP_PaletteManager()
        {
            // The instance starts from pal_peptobright, so every palette field is filled before
            // any caller reads it.
            MakePalettes(pal_peptobright);
        }

        /// <summary>
        /// Returns false and leaves all five arrays as they were when the source is not exactly 16
        /// entries long; otherwise replaces all five and returns true.
        /// </summary>
        public bool MakePalettes(uint[] palette)
        {
            if (palette.Length != 16)
                return false;

            PaletteChroma = GetPalette(palette);
            PaletteChromaBright = GetPaletteBrighter(palette, BRIGHTEN_Q, false);

            // PaletteMatBright must be built before PaletteMat, because PaletteMat is made by
            // darkening those grey values by DARKEN_Q.
            PaletteMatBright = GetPaletteGrey(palette);
            PaletteMat = GetPaletteDarker(PaletteMatBright, DARKEN_Q, false);

            PaletteGrey = GetPaletteGrey(palette);

            return true;
        }

        /// <summary>
        /// Returns a new array with the 16 entries copied one by one, or null for any other length.
        /// </summary>
        public uint[] GetPalette(uint[] palette)
        {
            if (palette.Length != 16)
                return null;

            int i;
            uint[] ret = new uint[16];

            for (i = 0; i < 16; i++)
            {
                ret[i] = palette[i];
            }

            return ret;
        }

        public uint[] GetPaletteGrey(uint[] palette)
        {
            if (palette.Length != 16)
                return null;

            uint i;

            uint[] pal = new uint[16];
            uint r, g, b, c;

            for (i = 0; i < 16; i++)
            {
                r = (palette[i] & 0x00FF0000) >> 16;
                g = (palette[i] & 0x0000FF00) >> 8;
                b = (palette[i] & 0x000000FF);

                // Weighted luma at 30/59/11 percent, truncated by integer division; the weights
                // sum to 100, so c never exceeds 255. Example: 0xff924A40 gives (146*30 + 74*59 +
                // 64*11)/100 = 9450/100 = 94, so the entry becomes 0xFF5E5E5E, with alpha forced
                // opaque.
                c = (r * 30 + g * 59 + b * 11) / 100;

                pal[i] = 0xff000000 + (c << 16) + (c << 8) + (c);
            }

            return pal;
        }

        public uint[] GetPaletteBrighter(uint[] palette, int amount, bool lockbw)
        {
            if (palette.Length != 16)
                return null;

            int i;
            int r, g, b;
            uint[] pal = new uint[16];

            for (i = 0; i < 16; i++)
            {
                r = (int)(palette[i] & 0x00FF0000) >> 16;
                g = (int)(palette[i] & 0x0000FF00) >> 8;
                b = (int)(palette[i] & 0x000000FF);

                // Every channel rises by the same amount and is clamped at 255. Example with 0x28
                // (40): a channel of 240 reaches 280 and is clamped to 255, while 100 becomes 140.
                r = r + amount;
                g = g + amount;
                b = b + amount;

                if (r > 255) r = 255;
                if (g > 255) g = 255;
                if (b > 255) b = 255;

                pal[i] = (uint)(0xff000000 + (r << 16) + (g << 8) + b); 
            }

            // With lockbw, entries 0 and 1 are forced to opaque black and white, whatever the
            // adjustment produced.
            if (lockbw)
            {
                pal[0] = 0xff000000;
                pal[1] = 0xffffffff;
            }

            return pal;
        }

        public uint[] GetPaletteDarker(uint[] palette, int amount, bool lockbw)
        {
            int i;
            int r, g, b;
            uint[] pal = new uint[16];

            for (i = 0; i < 16; i++)
            {
                r = (int)(palette[i] & 0x00FF0000) >> 16;
                g = (int)(palette[i] & 0x0000FF00) >> 8;
                b = (int)(palette[i] & 0x000000FF);

                // Channels drop by amount and clamp at 0; with 0x28, a channel of 30 goes to -10
                // and then to 0.
                r = r - amount;
                g = g - amount;
                b = b - amount;

                if (r < 0) r = 0;
                if (g < 0) g = 0;
                if (b < 0) b = 0;

                pal[i] = (uint)(0xff000000 + (r << 16) + (g << 8) + b);
            }

            // Same black and white override as in GetPaletteBrighter.
            if (lockbw)
            {
                pal[0] = 0xff000000;
                pal[1] = 0xffffffff;
            }

            return pal;
        }


        /// <summary>
        /// Returns the index of the entry nearest colrARGB by Euclidean RGB distance, ignoring
        /// alpha. Returns 255 when the palette is null or not 16 long. With justEight, only indexes
        /// 0 to 7 are searched.
        /// </summary>
        public static byte FindClosestVicColour(uint colrARGB, uint[] palette, bool justEight)
        {
            if (palette == null)
                return 255;

            if (palette.Length != 16)
                return 255;

            uint b, g, r, cb, cg, cr, distanceNow;
            uint stopIndex = 16;

            if (justEight)
                stopIndex = 8;

            b = colrARGB & 0x000000FF;
            g = (colrARGB & 0x0000FF00) >> 8;
            r = (colrARGB & 0x00FF0000) >> 16;

            // The start value 765 exceeds the largest possible distance, about 441 between
            // opposite corners of the RGB cube, so the first entry checked always becomes the
            // initial match.
            uint distanceClosest = 3 * 255;
            byte indexClosest = 0;

            for (uint i = 0; i < stopIndex; i++)
            {
                cb = palette[i] & 0x000000FF;
                cg = (palette[i] & 0x0000FF00) >> 8;
                cr = (palette[i] & 0x00FF0000) >> 16;

                uint deltasBR, deltasGR, deltasRR;

                if (b > cb) deltasBR = b - cb; else deltasBR = cb - b;
                if (g > cg) deltasGR = g - cg; else deltasGR = cg - g;
                if (r > cr) deltasRR = r - cr; else deltasRR = cr - r;

                // The distance is truncated to a whole number, and the strict less-than keeps the
                // lower index on ties. Example: 0xFF808080 is about 221.7 from black and is stored
                // as 221.
                distanceNow = (uint)Math.Sqrt((deltasBR * deltasBR) + (deltasGR * deltasGR) + (deltasRR * deltasRR));
                if (distanceNow < distanceClosest)
                {
                    distanceClosest = distanceNow;
                    indexClosest = (byte)i;
                }
            }

            return indexClosest;
        }
    }
}
