/*
 * Manages a resizable list of equally sized tiles whose cells hold 32-bit indexes into a character
 * set, with clipboard-style range editing, duplicate removal, index correction and raw binary
 * import and export. Count, Width, Height and Area describe every tile, so resizing rebuilds Items
 * with new tiles and copies old content across; range methods take inclusive a..b bounds and
 * return false on any index outside the list. Structural edits are layered: InsertBlanks combines
 * Copy, Reset, Resize and PasteOver, Delete and Cut shift content then shrink, and the paste
 * methods grow the list first. The DataCorrect methods renumber cell values after entries of the
 * referenced set are removed, inserted or cropped.
 */
using System;
using System.Windows.Forms;

namespace CharPad
{
    // Each tile contains an x by y array of integers to reference to the various
    // character images within the defined character set for the character set.
    // It also contains a PETSCII colour for the character set.
    //
    public class CP_TileArray
    {
        /// <summary>
        /// Upper limit on tile count enforced by the constructor, Resize and InsertBlanks, and
        /// through Resize by the paste methods.
        /// </summary>
        public const int MaxCount = 65536;

        private const int DefaultSpaceItem = 0;

        /// <summary>
        /// Each tile is created with this array's Width and Height, and every edit below leaves all
        /// elements non-null.
        /// </summary>
        public CP_Tile[] Items;

        /// <summary>
        /// Never below 1: the constructor clamps it, Resize rejects smaller values, and the Delete
        /// methods refuse to remove the last tile or the whole list.
        /// </summary>
        private int Count;      // Quantity of tiles

        private int Width;      // Width of each tile
        private int Height;     // Height of each tile
        /// <summary>
        /// Cached Height × Width used by SequentializeData, AreDecompressed and LoadBinary; the
        /// constructor and the width/height Resize keep it current.
        /// </summary>
        private int Area;       // Height * Width

        /// <summary>
        /// Three tile indexes kept within 0..Count-1 by ClipSelectors; SelectNext and
        /// SelectPrevious move all three together, while Crop sets Cs and Ca to 0 and Cb to the
        /// last tile.
        /// </summary>
        public int Cs, Ca, Cb;
        private int SpaceItem;

        public CP_TileArray(int quantity, int width, int height)
        {
            // Out-of-range arguments are clamped rather than rejected: (0, 12, 3) yields one 10×3
            // tile.
            Count = (quantity < 1) ? 1 : ((quantity > MaxCount) ? MaxCount : quantity);
            Width = (width < 1) ? 1 : ((width > 10) ? 10 : width);
            Height = (height < 1) ? 1 : ((height > 10) ? 10 : height);
            Area = Height * Width;
            Items = new CP_Tile[Count];
            int i;
            for (i = 0; i < Count; i++)
                Items[i] = new CP_Tile(Width, Height);
            // The three indexes start at 1 only when a second tile exists, so they are valid
            // indexes in both cases.
            if (Count > 1)
            {
                Cs = Ca = Cb = 1;
            }
            else
            {
                Cs = Ca = Cb = 0;
            }
            SpaceItem = DefaultSpaceItem;
        }

        public int GetCount()
        {
            return Count;
        }
        public int GetWidth()
        {
            return Width;
        }
        public int GetHeight()
        {
            return Height;
        }

        /// <summary>
        /// Changes the tile count, keeping the first min(old, new) tiles. An unchanged, below-1 or
        /// above-MaxCount quantity returns false and leaves the list as it was.
        /// </summary>
        public bool Resize(int quantity)
        {
            if (Items == null) return false;
            if (quantity == Count) return false;

            int i;

            if (quantity < 1 || quantity > MaxCount)
                return false;

            CP_Tile[] itemsNew = new CP_Tile[quantity];
            for (i = 0; i < quantity; i++)
                itemsNew[i] = new CP_Tile(Width, Height);

            // Content is carried over by copy-and-paste into the new tiles rather than by reusing
            // the old objects.
            for (i = 0; i < Count && i < quantity; i++)
            {
                CP_Tile temp = Items[i].Copy();
                itemsNew[i].PasteOver(temp);
            }
            Items = itemsNew;
            Count = quantity;
            // Shrinking can leave Cs, Ca, Cb or SpaceItem past the end, so they are clamped.
            ClipSelectors();
            return true;
        }

        /// <summary>
        /// Changes every tile's dimensions, each accepted only within 1..10. Cells in the
        /// overlapping top-left region are kept, new cells take whatever a new CP_Tile holds, and
        /// cells cut off are lost.
        /// </summary>
        public bool Resize(int width, int height)
        {
            if (Items == null) return false;
            if (width < 1 || width > 10) return false;
            if (height < 1 || height > 10) return false;

            int i, j, k;
            int areaNew = height * width;
            CP_Tile[] itemsNew = new CP_Tile[Count];
            for (i = 0; i < Count; i++)
                itemsNew[i] = new CP_Tile(width, height);

            for (i = 0; i < Count; i++)
            {
                for (k = 0; k < height && k < Height; k++)
                {
                    for (j = 0; j < width && j < Width; j++)
                    {
                        itemsNew[i].Data[k, j] = Items[i].Data[k, j];
                    }
                }
            }

            // Colour, Name and Tag are carried over separately because only cell data was copied
            // above.
            for (i = 0; i < Count; i++)
            {
                itemsNew[i].SetColour(Items[i].GetColour());
                itemsNew[i].Name = String.Copy(Items[i].Name);
                itemsNew[i].Tag = Items[i].Tag;
            }
            Items = itemsNew;

            Width = width;
            Height = height;
            Area = areaNew;
            return true;
        }

        // Call this after a load operation to ensure the correct enumeration of the character 
        // set is achieved.
        public bool SequentializeData()
        {
            if (Items == null) return false;

            int i, j, k;
            for (i = 0; i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        // Numbers cells consecutively across the whole list in row-major order:
                        // with 2×2 tiles (Area 4), tile 1, row 1, column 0 gets 4 + 2 + 0 = 6.
                        // AreDecompressed tests for exactly this layout.
                        Items[i].Data[k, j] = (UInt32)((i * Area) + (k * Width) + j);
                    }
                }
            }
            return true;
        }
        
        public void ClipSelectors()
        {
			// Clamps into 0..Count-1; Count is at least 1, so the range is never empty.
			Cs = (Cs < 0) ? 0 : ((Cs > Count - 1) ? Count - 1 : Cs);
			Ca = (Ca < 0) ? 0 : ((Ca > Count - 1) ? Count - 1 : Ca);
			Cb = (Cb < 0) ? 0 : ((Cb > Count - 1) ? Count - 1 : Cb);

            SpaceItem = (SpaceItem < 0) ? 0 : ((SpaceItem > Count - 1) ? Count - 1 : SpaceItem);
        }

        public int GetSpaceItem()
        {
            return SpaceItem;
        }
        public bool SetSpaceItem(int v)
        {
            // Must name an existing tile; out-of-range values are refused rather than clamped.
            if (v < 0 || v >= Count) return false;
            
            SpaceItem = v;
            return true;
        }

        public bool SelectNext()
        {
            // Only Cs is checked; Ca and Cb are overwritten with the same new value whatever they
            // held.
            if (Cs == Count - 1) return false;

            Cs = Ca = Cb = Cs + 1;
            return true;
        }

        public bool SelectPrevious()
        {
            if (Cs == 0) return false;

            Cs = Ca = Cb = Cs - 1;
            return true;
        }
        public int CountColours()
        {
            if (Items == null) return 0;

            int i, n;
            // One flag per 4-bit colour, so the result counts distinct colours in use, not tiles.
            bool[] coloursUsed = new bool[16];
            for (i = 0; i < 16; i++)
                coloursUsed[i] = false;

            for (i = 0; i < Count; i++)
            {
                byte colour = Items[i].GetColour();
                coloursUsed[colour] = true;
            }
            i = 0;
            n = 0;
            for (i = 0; i < 16; i++)
            {
                if (coloursUsed[i])
                    n++;
            }
            return n;
        }

        /// <summary>
        /// Opens quantity blank tiles at index n, pushing tiles n..end up. n must be an existing
        /// index, so this cannot append after the last tile.
        /// </summary>
        public bool InsertBlanks(int n, int quantity)
        {
            if (Items == null) return false;

            if (n < 0 || n > Count - 1) return false;
            if (quantity < 1) return false;
            if (Count + quantity > MaxCount) return false;

            // Make a copy of all characters at n to Count - 1
            // Resize array to account for new
            // Paste old array back at n + quantity
            CP_TileArray temp = Copy(n, Count - 1);
            // Resetting the moved range before growing leaves the gap n..n+quantity-1 blank: with
            // Count 5, n 2 and quantity 3, tiles 2–4 are copied and reset, the list grows to 8,
            // and the copies land at 5–7.
            Reset(n, Count - 1);
            Resize(Count + quantity);
            if (temp != null)
                PasteOver(temp, n + quantity);
                        
            return true;
        }

        public bool Delete(int n)
        {
            if (Items == null) return false;
            // The only remaining tile is never deleted, so Count stays at least 1.
            if (Count == 1) return false;
            if (n < 0 || n > Count - 1) return false;

            int i;
            // Each later tile's content is copied one slot down, then Resize drops the
            // now-repeated last slot.
            for (i = n; i < Count - 1; i++)
            {
                CP_Tile temp = Items[i + 1].Copy();
                Items[i].PasteOver(temp);
            }
            Resize(Count - 1);
            return true;
        }

        public bool Delete(int a, int b)
        {
            if (Items == null) return false;
            if (Count == 1) return false;
            if (a > b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int d;
            // d is the inclusive range size, and removing every tile is refused. With Count 6, a 1
            // and b 2, d is 2, tiles 3–5 move to 1–3, and the list shrinks to 4.
            d = (b - a) + 1;
            if (d == Count) return false;

            int i;
            for (i = b + 1; i < Count; i++)
            {
                CP_Tile temp = Items[i].Copy();
                Items[i - d].PasteOver(temp);
            }
            Resize(Count - d);
            return true;
        }

        /// <summary>
        /// Reset, ResetName, ResetTag and the name-case methods below share the same validated
        /// inclusive a..b range and call the matching CP_Tile method on each tile in it.
        /// </summary>
        public bool Reset(int a, int b)
        {
            if (Items == null) return false;
            if (a > b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            for (i = a; i <= b; i++)
                Items[i].Reset();
            return true;
        }

        public bool ResetName(int a, int b)
        {
            if (Items == null) return false;
            if (a > b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            for (i = a; i <= b; i++)
                Items[i].ResetName();
            return true;
            
        }
        public bool ResetTag(int a, int b)
        {
            if (Items == null) return false;
            if (a > b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            for (i = a; i <= b; i++)
                Items[i].ResetTag();
            return true;

        }
        public bool NameToLowerCase(int a, int b)
        {
            if (Items == null) return false;
            if (a > b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            for (i = a; i <= b; i++)
                Items[i].NameToLowerCase();
            return true;
        }
        public bool NameToUpperCase(int a, int b)
        {
            if (Items == null) return false;
            if (a > b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            for (i = a; i <= b; i++)
                Items[i].NameToUpperCase();
            return true;
        }
        public bool NameToTitleCase(int a, int b)
        {
            if (Items == null) return false;
            if (a > b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            for (i = a; i <= b; i++)
                Items[i].NameToTitleCase();
            return true;
        }

        /// <summary>
        /// Clears every tile without range checks; Clear(a, b) below does the same for a validated
        /// range.
        /// </summary>
        public void Clear()
        {
            int i;
            for (i = 0; i < Count; i++)
                Items[i].Clear();
        }

        public bool Clear(int a, int b)
        {
            if (Items == null) return false;
            if (a > b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            for (i = a; i <= b; i++)
                Items[i].Clear();
            return true;
        }

        /// <summary>
        /// Returns a copy of tile n, then removes the tile from the list through Delete.
        /// </summary>
        public CP_Tile Cut(int n)
        {
            if (Items == null) return null;
            if (n < 0 || n > Count - 1) return null;

            CP_Tile tempItem = Items[n].Copy();
            Delete(n);
            return tempItem;
        }

        public CP_TileArray Cut(int a, int b)
        {
            if (Items == null) return null;
            if (a > b) return null;
            if (a < 0 || a > Count - 1) return null;
            if (b < 0 || b > Count - 1) return null;

            // The range is copied before Delete(a, b) shifts tiles down, so the returned array
            // holds the removed content.
            CP_TileArray tempArray = Copy(a, b);
            Delete(a, b);
            return tempArray;
        }

        /// <summary>
        /// Builds a separate array of the same tile size holding copies of tiles a..b; its
        /// selectors are whatever the constructor sets for d tiles.
        /// </summary>
        public CP_TileArray Copy(int a, int b)
        {
            if (Items == null) return null;
            if (a > b) return null;
            if (a < 0 || a > Count - 1) return null;
            if (b < 0 || b > Count - 1) return null;

            int d = (b - a) + 1;
            int i;
            CP_TileArray temp = new CP_TileArray(d, Width, Height);
            for (i = 0; i < d; i++)
            {
                CP_Tile temp2 = Items[a + i].Copy();
                temp.Items[i].PasteOver(temp2);
            }
            return temp;
        }

        public CP_TileArray Copy()
        {
            if (Items == null) return null;

            // Whole-list copy; Count is at least 1, so 0..Count-1 is always a valid range.
            CP_TileArray temp = Copy(0, Count - 1);
            return temp;
        }

        public bool PasteInsert(CP_Tile tile, int n)
        {
            // Pastes a single tile into the set using InsertBlanks to push
            // aside characters to make the required gap.
            if (Items == null) return false;
            if (tile == null) return false;

            // InsertBlanks validates n and the size limit, so a bad index or a full list leaves
            // the array unchanged.
            if (InsertBlanks(n, 1))
            {
                Items[n].PasteOver(tile);
                return true;
            }
            else
                return false;
        }

        public bool PasteInsert(CP_TileArray tiles, int n)
        {
            if (Items == null) return false;
            if (tiles == null) return false;
            if (tiles.Items == null) return false;

            // Opens exactly tiles.Count blank slots at n, then overwrites them.
            if (InsertBlanks(n, tiles.Count))
            {
                PasteOver(tiles, n);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Overwrites tiles from index n onward with copies from tiles, growing the list when the
        /// source runs past the end. Tile sizes must match.
        /// </summary>
        public bool PasteOver(CP_TileArray tiles, int n)
        {
            if (Items == null) return false;
            if (tiles == null) return false;
            if (tiles.Items == null) return false;

            if (n < 0 || n > Count - 1) return false;
            if (tiles.Width != Width || tiles.Height != Height) return false;

            // Resize character set if the paste will hang off end of the array
            if (n + tiles.Count > Count) 
                Resize(n + tiles.Count);

            // Copy over from the point
            int i;
            // n + i < Count stops the copy at the end if Resize refused to grow past MaxCount;
            // with Count 10, n 8 and four source tiles, the list grows to 12 and slots 8–11 are
            // filled.
            for (i = 0; i < tiles.Count && (n + i < Count); i++)
            {
                // n is the cursor, not the index
                CP_Tile temp = tiles.Items[i].Copy();
                Items[n + i].PasteOver(temp);
            }
            return true;
        }
        public bool PasteAppend(CP_TileArray tiles)
        {
            if (Items == null) return false;
            if (tiles == null) return false;
            if (tiles.Items == null) return false;
            if (tiles.Width != Width || tiles.Height != Height) return false;

            // The old count is kept because Resize updates Count; appended tiles start there.
            int oldCount = Count;
            if (!Resize(Count + tiles.Count))
                return false;            

            // Copy over from the end of the old array
            int i;
            for (i = 0; i < tiles.Count; i++)
            {                
                CP_Tile temp = tiles.Items[i].Copy();
                Items[oldCount + i].PasteOver(temp);
            }
            return true;
        }

        public bool Crop(int a, int b)
        {
            if (Items == null) return false;

            CP_TileArray temp = Copy(a, b);
            if (temp == null)
                return false;

            // The copy's tiles replace the whole list, and the selectors and SpaceItem are reset
            // since tile indexes shift after a crop.
            Items = temp.Items;
            Count = temp.Count;
            Cs = Ca = 0;
            Cb = Count - 1;
            SpaceItem = DefaultSpaceItem;
            return true;
        }

        public bool Swap(int a, int b)
        {
            if (Items == null) return false;
            if (a == b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            // Swaps the tile objects themselves, not their content.
            CP_Tile temp = Items[a];
            Items[a] = Items[b];
            Items[b] = temp;
            return true;
        }

        public bool ReverseOrder(int a, int b)
        {
            if (Items == null) return false;
            if (a >= b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            // Half the inclusive range length, rounded down: a 2 and b 6 swap 2 with 6 and 3 with
            // 5, leaving 4 in place.
            int n = ((b - a) + 1) / 2;
            for (i = 0; i < n; i++)
                Swap(a + i, b - i);

            return true;
        }

        /// <summary>
        /// True when any cell of any tile equals v.
        /// </summary>
        public bool Contains(UInt32 v)
        {
            if (Items == null) return false;
                                    
            int i, j, k;
		    for (i = 0; i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        if (Items[i].Data[k, j] == v) return true;
                    }
                }
		    }
            return false;
        }

        /// <summary>
        /// Counts every cell across all tiles that equals n.
        /// </summary>
        public int GetElementCount(UInt32 n)
        {
            int i, j, k;
            int ln = 0;

            if (Items == null) return 0;

            for (i = 0; i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        if (Items[i].Data[k, j] == n) ln++;
                    }
                }
            }
            return ln;
        }
        public bool AreDecompressed()
        {
            if (Items == null) return false;

            int i, j, k;
            for (i = 0; i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        // Compared as 64-bit values so the unsigned cell and the int index compare
                        // numerically.
                        if ((Int64)Items[i].Data[k, j] != (i * Area) + (k * Width) + j)
                            return false;
                    }
                }
            }
            return true;
        }

        public bool CycleRangeBackward(int a, int b)
        {
            if (Items == null) return false;
            if (a >= b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            // Rotates references left by one, moving the first tile to b: tiles X, Y, Z at a..b
            // become Y, Z, X.
            CP_Tile temp = Items[a];
            for (i = a; i < b; i++)
                Items[i] = Items[i + 1];
            Items[b] = temp;
            return true;
        }

        public bool CycleRangeForward(int a, int b)
        {
            if (Items == null) return false;
            if (a >= b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i;
            // The opposite rotation: the tile at b moves to a and the rest shift up, so X, Y, Z
            // become Z, X, Y.
            CP_Tile temp = Items[b];
            for (i = b; i > a; i--)
                Items[i] = Items[i - 1];
            Items[a] = temp;
            return true;
        }

        // Checks whether two tiles hold the same data.
        public bool AreDuplicates(int a, int b, bool careColour)
        {
            if (Items == null) return false;
            // Comparing a tile with itself returns false.
            if (a == b) return false;
            if (a < 0 || a > Count - 1) return false;
            if (b < 0 || b > Count - 1) return false;

            int i, j;
            for (j = 0; j < Height; j++)
            {
                for (i = 0; i < Width; i++)
                {
                    // Any differing cell ends the check early; colour is compared only once all
                    // cells match.
                    if (Items[a].Data[j, i] != Items[b].Data[j, i]) return false;
                }   
            }

            // Check the colours too?
            if (careColour && Items[a].GetColour() != Items[b].GetColour()) return false;

            return true;
        }

        /// <summary>
        /// Keeps the first occurrence of each distinct tile and drops later copies, preserving
        /// order: A, B, A, C, B becomes A, B, C. Returns true whenever it runs, even if nothing was
        /// removed, and leaves cell values unchanged.
        /// </summary>
        public bool RemoveDuplicates(bool careColour)
        {
            if (Items == null) return false;
            if (Count < 2) return false;

            int i, j;
            int ln, ln2;
            bool[] duplicated = new bool[Count];
            for (i = 0; i < Count; i++)
                duplicated[i] = false;

            ln = 0;
            for (i = 0; i < Count; i++)
            {
                // Tiles already marked as copies are skipped as search roots, and the
                // !duplicated[j] test keeps each removed tile counted once in ln.
                if (!duplicated[i])
                {
                    // Find the first instance of each item
                    for (j = i + 1; j < Count; j++)
                    {
                        if (!duplicated[j] && AreDuplicates(i, j, careColour))
                        {
                            duplicated[j] = true;
                            ln++;
                        }
                    }
                }
            }

            // Eliminate any non-first instances of a character
            ln2 = Count - ln;

            // Make contiguous clone
            CP_Tile[] itemsNew = new CP_Tile[ln2];
            // Surviving tile objects are moved by reference into a compact array of Count - ln
            // slots.
            j = 0;
            for (i = 0; i < Count; i++)
            {
                if (duplicated[i] == false)
                    itemsNew[j++] = Items[i];
            }
            Count = ln2;
            Items = itemsNew;

            // Indexes may now exceed the shorter list, so they are clamped.
            ClipSelectors();

            return true;
        }

        // Data correction primitives
        public bool DataCorrectMax(int max)
        {
            int i, j, k;
            int n = 0;

            if (Items == null) return false;

            for (i = 0; i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        // Any cell above max becomes 0, and the result is true only if at least
                        // one cell changed; a negative max zeroes every cell.
                        if ((Int64)Items[i].Data[k, j] > max)
                        {
                            Items[i].Data[k, j] = 0;
                            n++;
                        }
                    }
                }
            }

            if (n > 0) return true;
            else return false;
        }

        public bool DataCorrectDeletion(int a, int b)
        {
            if (Items == null) return false;

            // Values inside a..b become 0 and values above b drop by d: with a 10 and b 12 (d 3),
            // 11 becomes 0, 15 becomes 12, and 9 stays.
            int d = (b - a) + 1;

            int i, j, k;
            for (i = 0; i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        if ((Int64)Items[i].Data[k, j] >= a && (Int64)Items[i].Data[k, j] <= b)
                            Items[i].Data[k, j] = 0;
                        else if ((Int64)Items[i].Data[k, j] > b)
                            Items[i].Data[k, j] -= (UInt32)d;
                    }
                }
            }
            return true;
        }
        public bool DataCorrectInsertion(int p, int q)
        {
            if (Items == null) return false;

            int i, j, k;
            for (i = 0; i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        // Values at or above p move up by q: with p 5 and q 2, 4 stays and 5
                        // becomes 7.
                        if ((Int64)Items[i].Data[k, j] >= p)
                            Items[i].Data[k, j] += (UInt32)q;
                    }
                }
            }
            return true;
        }

        public bool DataCorrectCrop(int a, int b)
        {
            if (Items == null) return false;

            int i, j, k;
            for (i = 0; i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        // Only values in a..b survive, renumbered from 0: with a 4 and b 9, 4
                        // becomes 0, 9 becomes 5, and 12 becomes 0.
                        if ((Int64)Items[i].Data[k, j] < a || (Int64)Items[i].Data[k, j] > b)
                            Items[i].Data[k, j] = 0;
                        else
                            Items[i].Data[k, j] -= (UInt32)a;
                    }
                }
            }
            return true;
        }
        public bool SaveBinary(String path)
        {
            if (Items == null || path == null) return false;

            int i, j, k;
            System.IO.FileStream ostream;

            try
            {
                // File.Create replaces any existing file; failure to open it returns false.
                ostream = System.IO.File.Create(path);
            }
            catch
            {
                return false;
            }
            ostream.Seek(0, System.IO.SeekOrigin.Begin);
            for (i = 0; i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        // One byte per cell, tile by tile in row-major order, so the file holds
                        // Count × Area bytes and keeps only the low 8 bits of each index.
                        ostream.WriteByte((byte)Items[i].Data[k, j]);
                    }
                }
            }
            ostream.Close();
            return true;
        }

        public bool SaveBinaryAttribs(String path)
        {
            if (Items == null || path == null) return false;

            int i;
            System.IO.FileStream ostream;

            try
            {
                ostream = System.IO.File.Create(path);
            }
            catch
            {
                return false;
            }
            ostream.Seek(0, System.IO.SeekOrigin.Begin);
            // One colour byte per tile, in tile order.
            for (i = 0; i < Count; i++)
                ostream.WriteByte(Items[i].GetColour());

            ostream.Close();
            return true;
        }

        public bool LoadBinary(String path)
        {
            if (Items == null || path == null) return false;

            int i, j, k;
            int v;

            System.IO.FileStream istream;
            try
            {
                istream = System.IO.File.OpenRead(path);
            }
            catch
            {
                return false;
            }
            istream.Seek(0, System.IO.SeekOrigin.Begin);
            // An empty file is rejected; otherwise the result is true however many tiles were
            // read.
            if (istream.Length == 0)
            {
                istream.Close();
                return false;
            }

            i = 0;
            // Only whole tiles are read: with Area 4, a 10-byte file fills tiles 0 and 1 and
            // ignores the last 2 bytes. Tiles past what the file or Count allow keep their data.
            for (i = 0; i < (int)istream.Length / Area && i < Count; i++)
            {
                for (k = 0; k < Height; k++)
                {
                    for (j = 0; j < Width; j++)
                    {
                        v = istream.ReadByte();
                        Items[i].Data[k, j] = (UInt32)v;
                    }
                }                
            }
            
            istream.Close();
            return true;
        }

        public bool LoadAttributes(String path)
        {
            if (Items == null || path == null) return false;

            int i;
            int v;

            System.IO.FileStream istream;
            try
            {
                istream = System.IO.File.OpenRead(path);
            }
            catch
            {
                return false;
            }
            istream.Seek(0, System.IO.SeekOrigin.Begin);
            if (istream.Length == 0)
            {
                istream.Close();
                return false;
            }

            i = 0;
            // Reads one byte per tile until the file or the list runs out, passing each to
            // SetColour; tiles left over keep their colour.
            while ((v = istream.ReadByte()) != -1 && i < Count)
                Items[i++].SetColour((byte)v);

            istream.Close();
            return true;
        }
    }
}
