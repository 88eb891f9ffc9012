/*
 * Holds one 8×8 character bitmap as eight row bytes plus a 4-bit colour and a 4-bit material, and
 * edits it in place. Each row byte stores pixels from the most significant bit rightwards, read
 * either as eight one-bit hires pixels or, when a method is given mcMode, as four two-bit
 * multicolour pixels valued 0–3; the caller decides which reading applies. Pixel access, fill,
 * scroll, flip, reflect and rotate all work directly on Data, and the methods that touch Data
 * check it for null first, which happens when the hybrid constructor gets a source that is not
 * 8×8. Copy and PasteOver move both bitmap and attributes between instances.
 */
namespace CharPad
{
    public class CP_CharImage
    {
        /// <summary>
        /// Colour assigned by Reset, and therefore by the parameterless constructor.
        /// </summary>
        public const byte DefaultColour = 3;
        public const byte DefaultMaterial = 0;

        /// <summary>
        /// One byte per row, row 0 at the top, bit 7 the leftmost pixel. Left null by the hybrid
        /// constructor when the source size is wrong, which is why the editing methods test it.
        /// </summary>
        public byte[] Data; // 8 bytes only
        /// <summary>
        /// Kept to the low four bits by every setter; bit 3 is what IsMulticolour reads.
        /// </summary>
        private byte Colour;
        private byte Material;

        // Constructor
        public CP_CharImage()
        {
            // The array must exist before Reset, which returns early on a null Data.
            Data = new byte[8];
            Reset();
        }

        // Copy constructor
        public CP_CharImage(CP_Hybrid hybrid)
        {
            // A source that is not exactly 8×8 leaves Data null and both attributes at zero, so
            // later calls on this image return false, null or 255.
            if (hybrid.Width != 8 || hybrid.Height != 8)
            {
                Data = null;
                return;
            }

            Data = new byte[8];

            int x, y;
            // Bit 7 of the hybrid attribute selects multicolour packing; bits 0–3 become the
            // colour further down.
            if ((hybrid.Attrib & 0x80) != 0)
            {
                for (y = 0; y < 8; y++)
                {
                    // Only the even columns are read, each as a 2-bit value: x = 0, 2, 4, 6 shift
                    // by 6, 4, 2, 0, so value 3 in column 2 lands in bits 5–4 (0x30).
                    for (x = 0; x < 8; x += 2)
                        Data[y] |= (byte)((hybrid.Data[y, x] & 0x03) << (6 - (x & 0x06)));
                }
            }
            else
            {
                for (y = 0; y < 8; y++)
                {
                    // Each column contributes only its lowest bit, column 0 going to bit 7; a
                    // value of 1 in column 5 sets 0x04.
                    for (x = 0; x < 8; x++)
                        Data[y] |= (byte)((hybrid.Data[y, x] & 0x01) << (7 - (x & 0x07)));
                }
            }
            Colour = (byte)(hybrid.Attrib & 0x0f);
            Material = 0;
        }

        public void SetColour(byte value)
        {
            Colour = (byte)(value & 0x0f);
        }
        public byte GetColour()
        {
            return (byte)(Colour & 0x0f);
        }
        public void SetMaterial(byte value)
        {
            Material = (byte)(value & 0x0f);
        }
        public byte GetMaterial()
        {
            return (byte)(Material & 0x0f);
        }
        /// <summary>
        /// Splits one attribute byte into low nibble colour and high nibble material: 0x2B gives
        /// colour 11 and material 2, and GetAttributeByte rebuilds the same byte.
        /// </summary>
        public void SetAttributeByte(byte value)
        {
            Colour = (byte)(value & 0x0f);
            Material = (byte)((value & 0xf0) >> 4);
        }
        public byte GetAttributeByte()
        {
            return (byte)((Material << 4) + (Colour & 0x0f));
        }

        /// <summary>
        /// Blanks the bitmap and restores the default colour and material, unlike Clear, which
        /// keeps the attributes.
        /// </summary>
        public bool Reset()
        {
            if (Data == null) return false;

            for (int b = 0; b < 8; b++)
                Data[b] = 0;

            Colour = CP_CharImage.DefaultColour;
            Material = CP_CharImage.DefaultMaterial;
            return true;
        }

        public bool Clear()
        {
            if (Data == null) return false;

            for (int b = 0; b < 8; b++)
                Data[b] = 0;

            return true;
        }

        // Copy method
        public CP_CharImage Copy()
        {
            // Returns null rather than an empty image when this one has no bitmap; otherwise the
            // result has its own new 8-byte array, so later edits to either image don't affect the
            // other.
            if (Data == null) return null;

            int i;
            CP_CharImage image = new CP_CharImage();
            for (i = 0; i < 8; i++)
                image.Data[i] = Data[i];
            
            image.Colour = Colour;
            image.Material = Material;
            return image;
        }

        // PasteOver method
        public bool PasteOver(CP_CharImage image)
        {
            // Bytes are copied into the existing Data array instead of sharing the source's array,
            // and the source's private attributes are read directly.
            if (Data == null || image == null)
                return false;

            if (image.Data == null)
                return false;

            for (int b = 0; b < 8; b++)
                Data[b] = image.Data[b];

            Colour = image.Colour;
            Material = image.Material;
            return true;
        }

        /// <summary>
        /// Returns a pixel value 0–3, or 255 when Data is null or the coordinate is out of range;
        /// in multicolour mode x covers 0–3, otherwise 0–7.
        /// </summary>
        public byte GetPixel(int x, int y, bool mcMode)
        {
            if (Data == null) return 255;

            if (mcMode)
            {
                if (x < 0 || x > 3) return 255;
            }
            else
            {
                if (x < 0 || x > 7) return 255;
            }
            if (y < 0 || y > 7) return 255;

            byte bits, mask, value;

            bits = Data[y];
            if (mcMode)
            {
                // Multicolour pixel x sits in bits (7 - 2x) and (6 - 2x): for x = 2 the mask is
                // 0x0C and the pair is shifted right by 2.
                mask = (byte)(0xc0 >> (x << 1));
                value = (byte)((bits & mask) >> (6 - (x << 1)));
            }
            else
            {
                mask = (byte)(0x80 >> x);
                // A set hires bit is reported as 3 rather than 1, so both modes share the 0–3
                // scale and match how SetPixel treats 3 as a set bit.
                value = (byte)(((bits & mask) >> (7 - x)) * 3);
            }
            return value;
        }

        public bool SetPixel(int x, int y, byte colour, bool mcMode)
        {
            if (Data == null) return false;

            // Colours 1 and 2 exist only as multicolour pairs, so they force multicolour
            // addressing and x is then read as a pair index 0–3.
            if (colour == 1 || colour == 2) mcMode = true;
            if (mcMode)
            {
                if (x < 0 || x > 3) return false;
            }
            else
            {
                if (x < 0 || x > 7) return false;
            }
            if (y < 0 || y > 7) return false;
            // Colours above 3 are rejected; Data is unchanged on any false return.
            if (colour > 3) return false;

            byte bits = Data[y];
            if (mcMode)
            {
                // The pair is cleared first so the OR below writes the new value exactly; x = 1
                // with colour 2 clears 0x30 and then ORs in 0x20.
                Data[y] = (byte)(bits & (255 - (0xc0 >> (x << 1))));
                if (colour != 0) Data[y] |= (byte)(colour << (2 * (3 - (x & 3))));
            }
            else
            {
                // In hires only 0 or 3 can reach here: 0 clears the bit, 3 sets it.
                if (colour == 0)
                    Data[y] = (byte)(bits & (255 - (0x80 >> (x & 7))));
                else
                    Data[y] = (byte)(bits | (0x80 >> (x & 7)));
            }
            return true;
        }

        /// <summary>
        /// Recursive four-way fill from (x, y) replacing the connected region that holds
        /// targetColour. It ends because each visited pixel is recoloured before recursing and
        /// targetColour must differ from colour, so no pixel is entered twice. The return value
        /// reflects only whether the first pixel matched.
        /// </summary>
        public bool FloodFill(int x, int y, byte targetColour, byte colour, bool mcMode)
        {
            if (Data == null) return false;
            if (targetColour > 3 || colour > 3) return false;
            if (targetColour == colour) return false;

            if (!mcMode)    // Just in case it is shown in standard mode
            {                
                // As in SetPixel, colours 1 and 2 switch the whole fill to multicolour addressing.
                if (colour == 1 || colour == 2)
                    mcMode = true;
            }
            if (x < 0 || x > 7) return false;
            if (y < 0 || y > 7) return false;
            // Multicolour adds the 0–3 pair limit to the 0–7 bound; an out-of-range neighbour just
            // ends that branch.
            if (mcMode && x > 3) return false;

            byte pixel = GetPixel(x, y, mcMode);
            if (pixel != targetColour) return false;

            SetPixel(x, y, colour, mcMode);
            
            // Neighbour results are ignored; recursion depth is bounded by the 64 pixels of the
            // grid.
            FloodFill(x - 1, y, targetColour, colour, mcMode);
            FloodFill(x + 1, y, targetColour, colour, mcMode);
            FloodFill(x, y - 1, targetColour, colour, mcMode);
            FloodFill(x, y + 1, targetColour, colour, mcMode);            

            return true;
        }

        // Transformation methods
        public bool ScrollUp()
        {
            if (Data == null) return false;

            int i;
            // Rows rotate upward with wrap-around: the saved top row ends up in row 7.
            byte temp = Data[0];
            for (i = 0; i < 7; i++)
                Data[i] = Data[i + 1];

            Data[7] = temp;
            return true;
        }

        public bool ScrollDown()
        {
            if (Data == null) return false;

            int i;
            byte temp = Data[7];
            // Copies from the bottom up so each row is read before it is overwritten; the saved
            // row 7 wraps to row 0.
            for (i = 0; i < 7; i++)
                Data[7 - i] = Data[7 - i - 1];

            Data[0] = temp;
            return true;
        }

        public bool ScrollLeft(bool mcMode)
        {
            if (Data == null) return false;

            int i;
            byte n;
            if (mcMode)
            {
                for (i = 0; i < 8; i++)
                {
                    // The leftmost pair (bits 7–6) is saved and re-inserted at bits 1–0, rotating
                    // the row by one multicolour pixel: 0xC1 becomes 0x07.
                    n = (byte)((Data[i] & 0xc0) >> 6);
                    Data[i] <<= 2;
                    Data[i] |= n;
                }
            }
            else
            {
                for (i = 0; i < 8; i++)
                {
                    n = (byte)((Data[i] & 0x80) >> 7);
                    Data[i] <<= 1;
                    Data[i] |= n;
                }
            }
            return true;
        }

        public bool ScrollRight(bool mcMode)
        {
            if (Data == null) return false;

            int i;
            byte n;
            if (mcMode)
            {
                for (i = 0; i < 8; i++)
                {
                    // Mirror of ScrollLeft: the rightmost pair moves to bits 7–6, so 0x07 becomes
                    // 0xC1.
                    n = (byte)((Data[i] & 0x03) << 6);
                    Data[i] >>= 2;
                    Data[i] |= n;
                }
            }
            else
            {
                for (i = 0; i < 8; i++)
                {
                    n = (byte)((Data[i] & 0x01) << 7);
                    Data[i] >>= 1;
                    Data[i] |= n;
                }
            }
            return true;
        }

        public bool FlipLR(bool mcMode)
        {
            int x, y;
            byte n, m;
            byte[] temp = new byte[8];

            if (Data == null) return false;

            // Works from a snapshot so the source bits stay intact while each row is rebuilt in n.
            for (y = 0; y < 8; y++)
                temp[y] = Data[y];

            if (mcMode)
            {
                for (y = 0; y < 8; y++)
                {
                    n = 0;
                    for (x = 0; x < 8; x += 2)
                    {
                        // The pair at shift x (x = 0 is the rightmost) is rewritten at shift 6 - x
                        // with its value kept, so pairs reverse order without their two bits
                        // swapping: 0x1B (00 01 10 11) becomes 0xE4 (11 10 01 00).
                        m = (byte)(temp[y] & (3 << x));
                        if (m >> x == 1) n += (byte)(0x40 >> x);
                        if (m >> x == 2) n += (byte)(0x80 >> x);
                        if (m >> x == 3) n += (byte)(0xc0 >> x);
                    }
                    Data[y] = n;
                }
            }
            else
            {
                for (y = 0; y < 8; y++)
                {
                    n = 0;
                    for (x = 0; x < 8; x++)
                    {
                        m = (byte)(temp[y] & (1 << x));
                        // Bit x counted from the right moves to bit x counted from the left,
                        // reversing the row.
                        if (m != 0) n += (byte)(0x80 >> x);
                    }
                    Data[y] = n;
                }
            }
            return true;
        }

        public bool FlipTB()
        {
            int y;
            byte[] temp = new byte[8];
            
            if (Data == null) return false;
            
            // Row y goes to 7 - y in a temporary array, which is then copied back, turning the
            // image upside down.
            for (y = 0; y < 8; y++)
                temp[7 - y] = Data[y];            
            
            for (y = 0; y < 8; y++)
                Data[y] = temp[y];
            
            return true;
        }

        /// <summary>
        /// Keeps the left half of every row and mirrors it into the right half, so the old right
        /// half is lost.
        /// </summary>
        public bool ReflectLR(bool mcMode)
        {
            if (Data == null) return false;

            int y;
            byte n;

            if (mcMode)
            {
                for (y = 0; y < 8; y++)
                {
                    n = (byte)(Data[y] & 0xF0);
                    // Pair 0 (bits 7–6) is copied to pair 3 and pair 1 to pair 2: 0x9C keeps 0x90
                    // and becomes 0x96.
                    n += (byte)((n & 0xC0) >> 6);
                    n += (byte)((n & 0x30) >> 2);

                    Data[y] = n;
                }
            }
            else
            {
                for (y = 0; y < 8; y++)
                {
                    n = (byte)(Data[y] & 0xF0);                    
                    // Bits 7, 6, 5, 4 are copied to bits 0, 1, 2, 3 in turn; each mask sees only
                    // the high nibble, so earlier additions don't disturb later ones.
                    n += (byte)((n & 0x80) >> 7);
                    n += (byte)((n & 0x40) >> 5);
                    n += (byte)((n & 0x20) >> 3);
                    n += (byte)((n & 0x10) >> 1);

                    Data[y] = n;
                }
            }
            return true;
        }

        public bool ReflectTB()
        {
            if (Data == null) return false;
            
            int i;
            // Rows 0–3 overwrite rows 7–4, making the bottom half a mirror of the top; the old
            // bottom rows are lost.
            for (i = 0; i < 4; i++)
                Data[7 - i] = Data[i];
            
            return true;
        }

        /// <summary>
        /// Rotates the 8×8 bit grid a quarter turn, treating each bit as a pixel whatever the mode.
        /// </summary>
        public bool Rotate90(bool antiClockwise)
        {
            int x, y;
            byte[] temp = new byte[8];

            if (Data == null) return false;

            for (y = 0; y < 8; y++)
                temp[y] = 0;

            for (y = 0; y < 8; y++)
                for (x = 0; x < 8; x++)
                    if (antiClockwise)
                    {
                        // Anticlockwise, pixel (x, y) goes to row 7 - x, column y, so the
                        // top-right pixel ends at the top-left; clockwise it goes to row x, column
                        // 7 - y (bit 1 << y), so the top-left ends at the top-right.
                        if ((Data[y] & (0x80 >> x)) != 0)
                            temp[7 - x] += (byte)(0x80 >> y);
                    }
                    else
                        if ((Data[y] & (0x80 >> x)) != 0)
                            temp[x] += (byte)(1 << y);

            for (y = 0; y < 8; y++)
                Data[y] = temp[y];            
           
            return true;
        }

        public bool Negative()
        {   // Doesn't care about mcMode or colour

            // XOR with 0xFF inverts every bit; read as multicolour this maps each pair v to 3 - v,
            // swapping 0 with 3 and 1 with 2.
            if (Data == null) return false;

            int i;
            for (i = 0; i < 8; i++)
                Data[i] ^= 0xff;
            
            return true;
        }

        /// <summary>
        /// Exchanges two 2-bit pixel values across the bitmap; a value above 3 never matches a
        /// pair, and only null Data or c1 == c2 give false.
        /// </summary>
        public bool SwapMulticolours(byte c1, byte c2)
        {
            int i, j;
            
            if (Data == null) return false;
            if (c1 == c2) return false;

            for (i = 0; i < 8; i++)
            {
                byte b = Data[i];
                for (j = 0; j < 4; j++)
                {
                    // j = 0 addresses the rightmost pair and k clears it. The else-if lets each
                    // pair swap at most once, so swapping 1 and 2 turns 0x64 into 0x98.
                    byte m = (byte)(3 << (j * 2));
                    byte k = (byte)(m ^ 0xff);
                    if (((b & m) >> (j * 2)) == c1)
                    {
                        b &= k;
                        b += (byte)(c2 << (j * 2));
                        Data[i] = b;
                    }
                    else if (((b & m) >> (j * 2)) == c2)
                    {
                        b &= k;
                        b += (byte)(c1 << (j * 2));
                        Data[i] = b;
                    }
                }
            }
            return true;
        }

        public bool IsMulticolour()
        {
            // Bit 3 of the colour nibble serves as the multicolour flag, so colours 8–15 report
            // true.
            return ((Colour & 0x08) != 0);
        }

        public bool IsClear()
        {
            // A null bitmap counts as not clear.
            if (Data == null) return false;

            int i;
            for (i = 0; i < 8; i++)
                if (Data[i] != 0) return false;

            return true;
        }

        /// <summary>
        /// Multicolour: true when any pair holds 3, the value GetPixel also reports for a set hires
        /// pixel. Hires: true when any bit is set.
        /// </summary>
        public bool UsingNativeColour(bool mcMode)
        {
            if (Data == null) return false;

            if (mcMode)
            {
                int x, y;
                byte bits;
                for (y = 0; y < 8; y++)
                {
                    for (x = 0; x < 8; x += 2)
                    {
                        // Masks 0x03, 0x0C, 0x30 and 0xC0 in turn; a pair equal to its whole mask
                        // has value 3.
                        bits = (byte)(Data[y] & (3 << x));
                        if (bits == (3 << x))
                        {
                            return true;
                        }
                    }
                }
            }
            else if (!this.IsClear())
                return true;

            return false;
        }
    }
}
