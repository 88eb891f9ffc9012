/*
 * Holds a Width by Height grid of byte values plus an attribute byte, and answers colour questions
 * about the grid: how many distinct colours appear (judged by the low four bits), whether a given
 * colour appears, and whether the pixels come in identical horizontal pairs.
 */
namespace CharPad
{
    public class CP_Hybrid
    {
        public int Width;
        public int Height;
        public byte[,] Data;

        public byte Attrib;

        public CP_Hybrid(int width, int height)
        {
            // Sizes below 1 are raised to 1, so a new instance always has at least one cell.
            if (width < 1) { width = 1; }
            if (height < 1) { height = 1; }

            Data = new byte[height, width];
            int x, y;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    Data[y, x] = 0;
                }
            }

            Width = width;
            Height = height;
            Attrib = 0;
        }

        public int CountColours()
        {
            int col;
            int counter;
            int x, y;
            int[] collector = new int[16];

            if (Data == null) { return 0; }

            for (col = 0; col < 16; col++)
            {
                collector[col] = 0;
            }

            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Only the low nibble counts, so 0x13 and 0x03 both count as colour 3; the
                    // values 0,3,3,0x13 give a result of 2.
                    collector[Data[y, x] & 0xf]++;
                }
            }

            counter = 0;

            for (col = 0; col < 16; col++)
            {
                if (collector[col] != 0)
                {
                    counter++;
                }
            }

            return counter;
        }

        public bool ContainsColour(int c)
        {
            if (Data == null) { return false; }
            if (c < 0 || c > 15) { return false; }

            int x, y;

            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Compares the whole stored byte with c, without the low-nibble mask that
                    // CountColours uses.
                    if (Data[y, x] == c)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IsWidePixel()
        {
            if (Data == null) { return false; }
            // An odd width cannot be split into pairs. A row 5,5,2,2 passes and a row 5,5,2,3
            // fails.
            if (Width % 2 != 0) { return false; }

            int x, y;

            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x += 2)
                {
                    if (Data[y, x] != Data[y, x + 1]) { return false; }
                }
            }

            return true;
        }
    }
}
