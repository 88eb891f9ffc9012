using System; // Int32, UInt32
using System.IO; // FileStream
using System.Collections.Generic; // Stack

using Nordevan;


namespace CharPad
{

    /// <summary>
    /// Rectangular map of tile numbers stored as Data[y, x], with a selection rectangle and a
    /// cursor.
    /// </summary>
    public class CP_Map
    {
        /// <summary>
        /// Sizes are clamped or rejected against these bounds in the constructor and in Resize.
        /// </summary>
        public const int MaxWidth = 8192;
        public const int MaxHeight = 8192;

        /// <summary>
        /// Value used for blank cells when clearing, cutting, resizing and scrolling without wrap.
        /// </summary>
        public const int SpaceValueDef = 0;

        // Internal data structures
        private int Width; // Width (0 = empty)
        /// <summary>
        /// Always 1..MaxWidth or 1..MaxHeight after construction, and always kept in step with
        /// Data's dimensions.
        /// </summary>
        private int Height; // Height (0 = empty)
        public UInt32[,] Data; // Data cells

        // Selector points and sizes
        public SOLDENIA_Point SelRectPa;  // Point A
        /// <summary>
        /// A and B are the two selection ends in any order; Ptl, Pbr and the sizes are derived from
        /// them by ClipSelectors.
        /// </summary>
        public SOLDENIA_Point SelRectPb; // Point B
        /// <summary>
        /// Cursor used by the Cursor* methods; after ResetSelectors it is the same object as point
        /// A.
        /// </summary>
        public SOLDENIA_Point SelRectPc; // Point C (cursor position)
        public SOLDENIA_Point SelRectPtl;  // Top-left corner of selection (computed)
        public SOLDENIA_Point SelRectPbr;  // Bottom-right corner of selection (computed)
        public Int32 SelRectWidth;  // Width of selection area (computed)
        public Int32 SelRectHeight;  // Height of selection area (computed)

        // Operational
        public UInt32 SpaceValue; // Space value

        // Constructor with width and height
        public CP_Map(Int32 width, Int32 height)
        {

            // Clip entries properly
            Width = width < 1 ? 1 : width > MaxWidth ? MaxWidth : width;
            // Out-of-range sizes are clamped rather than rejected, for example 0 gives 1 and 9000
            // gives 8192.
            Height = height < 1 ? 1 : height > MaxHeight ? MaxHeight : height;

            // Allocate data array
            Data = new UInt32[Height, Width];

            // Selector points and sizes
            SelRectPa = new SOLDENIA_Point(0, 0);
            SelRectPb = new SOLDENIA_Point(0, 0);
            SelRectPtl = new SOLDENIA_Point(0, 0);
            SelRectPbr = new SOLDENIA_Point(0, 0);
            // Must run after the points are allocated; it also sets point C as the same object as
            // point A.
            ResetSelectors();

            // Default space and colour values
            SpaceValue = SpaceValueDef;

            // Clear array
            Clear();

        }


        // Get stuff

        public Int32 GetWidth()
        {
            return Width;
        }


        public Int32 GetHeight()
        {
            return Height;
        }


        // Resize map array
        public bool Resize(Int32 width, Int32 height)
        {
            Int32 x, y;

            // Validate widths and heights
            if (Data == null) { return false; }
            if (width < 1 || width > MaxWidth) { return false; }
            if (height < 1 || height > MaxHeight) { return false; }
            // Returns false when the size is unchanged, so callers such as InsertBlankRow treat a
            // same-size request as failure.
            if (width == Width && height == Height) { return false; }

            // Allocate new map
            UInt32[,] m = new UInt32[height, width];

            // Set new map to space value
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    // New cells beyond the old bounds read as SpaceValue.
                    m[y, x] = SpaceValue;
                }
            }

            // Copy current map to new map
            for (y = 0; y < height && y < Height; y++)
            {
                // Only the overlap of the old and new sizes is kept; shrinking drops the right
                // columns and bottom rows.
                for (x = 0; x < width && x < Width; x++)
                {
                    m[y, x] = Data[y, x];
                }
            }

            // Apply new values to the CP_Map
            Data = m;
            Width = width;
            // Width and Height must be set before ClipSelectors, which clips against them.
            Height = height;

            // Correct the selection rectangle, need to be after new map values
            ClipSelectors();

            return true;
        }


        // Sets each cell to its running index from x = 0, y = 0
        // Helps to visualize crop operations etc.
        public bool SequentializeData()
        {
            Int32 x, y;

            if (Data == null) { return false; }
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Cell values run 0..Width*Height-1 row by row; a 3-wide map gives 0,1,2 /
                    // 3,4,5.
                    Data[y, x] = (UInt32)(y * Width + x);
                }
            }
            return true;
        }


        // Sets A and B to {0,0} and C to {0,0}
        public void ResetSelectors()
        {
            SelRectPa.X = SelRectPa.Y = 0;
            SelRectPb.X = SelRectPb.Y = 0;
            SelRectPtl.X = SelRectPtl.Y = 0;
            SelRectPbr.X = SelRectPbr.Y = 0;
            SelRectWidth = SelRectHeight = 1;
            // This assigns a reference, so A and C are the same object and moving the cursor also
            // moves A.
            SelRectPc = SelRectPa;
        }


        // Clips A and B to the confines of the array and calculates selection size
        public void ClipSelectors()
        {
            // Clip point A
            SelRectPa.X = SelRectPa.X < 0 ? 0 : SelRectPa.X > Width - 1 ? (Width - 1) : SelRectPa.X;
            // Each coordinate is clamped to 0..size-1.
            SelRectPa.Y = SelRectPa.Y < 0 ? 0 : SelRectPa.Y > Height - 1 ? (Height - 1) : SelRectPa.Y;

            // Clip point B
            SelRectPb.X = SelRectPb.X < 0 ? 0 : SelRectPb.X > Width - 1 ? (Width - 1) : SelRectPb.X;
            SelRectPb.Y = SelRectPb.Y < 0 ? 0 : SelRectPb.Y > Height - 1 ? (Height - 1) : SelRectPb.Y;

            // Set correct top-left and bottom-right corners of selection rectangle
            if (SelRectPa.X > SelRectPb.X)
            {
                SelRectPtl.X = SelRectPb.X;
                SelRectPbr.X = SelRectPa.X;
            }
            else
            {
                SelRectPtl.X = SelRectPa.X;
                SelRectPbr.X = SelRectPb.X;
            }
            if (SelRectPa.Y > SelRectPb.Y)
            {
                SelRectPtl.Y = SelRectPb.Y;
                SelRectPbr.Y = SelRectPa.Y;
            }
            else
            {
                SelRectPtl.Y = SelRectPa.Y;
                SelRectPbr.Y = SelRectPb.Y;
            }

            // Set sizes
            SelRectWidth = SelRectPbr.X - SelRectPtl.X + 1;
            // Width and height are inclusive: corners (2,1) and (4,3) give a 3 x 3 selection.
            SelRectHeight = SelRectPbr.Y - SelRectPtl.Y + 1;
        }


        // Sanity checks the array and replaces values higher than 'max' with zero
        // Returns true if at least one correction was made
        public bool DataCorrectMax(UInt32 max)
        {
            Int32 x, y;
            Int32 R = 0;
            if (Data == null) { return false; }
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Out-of-range values are set to 0, not to SpaceValue.
                    if (Data[y, x] > max) { Data[y, x] = 0; R++; }
                }
            }
            if (R > 0) { return true; }
            return false;
        }


        public bool InsertBlankRow(Int32 y)
        {
            if (Data == null) { return false; }
            // y may equal Height to append a row at the bottom.
            if (y < 0 || y > Height) { return false; }
            if (Resize(Width, Height + 1))
            {
                // After the resize, the new blank row is at the bottom; scrolling the band from y
                // down by one without wrap moves it up to y.
                ScrollDown(0, y, Width, Height - y, true);
                return true;
            }
            return false;
        }


        public bool InsertBlankColumn(Int32 x)
        {
            if (Data == null) { return false; }
            if (x < 0 || x > Width) { return false; }
            if (Resize(Width + 1, Height))
            {
                ScrollRight(x, 0, Width - x, Height, true);
                return true;
            }
            return false;
        }


        public bool DeleteRow(Int32 y)
        {
            if (Data == null) { return false; }
            // The map never shrinks below one row or column.
            if (Height == 1) { return false; }
            if (y < 0 || y >= Height) { return false; }
            // Rows from y downward move up one, then the now duplicated last row is cut off by the
            // resize.
            if (ScrollUp(0, y, Width, Height - y, false))
            {
                Resize(Width, Height - 1);
                return true;
            }
            return false;
        }


        public bool DeleteColumn(Int32 x)
        {
            if (Data == null) { return false; }
            if (Width == 1) { return false; }
            if (x < 0 || x >= Width) { return false; }
            if (ScrollLeft(x, 0, Width - x, Height, false))
            {
                Resize(Width - 1, Height);
                return true;
            }
            return false;
        }


        // Checks if the array contains a value higher than given
        public bool ContainsGreaterThan(UInt32 v)
        {
            Int32 x, y;
            if (Data == null) { return false; }
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    if (Data[y, x] > v) { return true; }
                }
            }
            return false;
        }


        // Sanity checks the array and corrects data in the deletion interval
        // Returns true when the parameter array has been corrected
        public bool DataCorrectDeletion(Int32 a, Int32 b)
        {
            // Matches a deletion of tile numbers a..b: references inside the range become 0 and
            // higher ones shift down. With a=3 and b=5, 4 becomes 0 and 9 becomes 6.
            Int32 delsize, x, y;

            // Validate parameters
            if (Data == null) { return false; }

            // Correct array values
            delsize = b - a + 1;
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    if (Data[y, x] >= a && Data[y, x] <= b) { Data[y, x] = 0; }
                    else if (Data[y, x] > b) { Data[y, x] -= (UInt32)delsize; }
                }
            }
            return true;
        }


        // Sanity checks the array and corrects data in the insertion indent
        // Returns true when the parameter array has been corrected
        public bool DataCorrectInsertion(Int32 p, Int32 q)
        {
            Int32 x, y;

            // Validate parameters
            if (Data == null) { return false; }

            // Correct array values
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Matches inserting q tile numbers at p: every reference at or above p moves
                    // up by q.
                    if (Data[y, x] >= p) { Data[y, x] += (UInt32)q; }
                }
            }
            return true;
        }


        // Sanity checks the 'array' and corrects data in it
        // Returns true when the parameter 'array' has been corrected
        public bool DataCorrectCrop(Int32 a, Int32 b)
        {
            Int32 x, y;

            // Validate parameters
            if (Data == null) { return false; }

            // Correct array values
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Keeps only references in a..b and renumbers them from 0; all others become
                    // 0.
                    if (Data[y, x] < a || Data[y, x] > b) { Data[y, x] = 0; }
                    else { Data[y, x] -= (UInt32)a; }
                }
            }
            return true;
        }


        // Checks if 'array' contains 'val'
        // Returns true if the cell indice is found, false otherwise
        public bool Contains(UInt32 v)
        {
            Int32 x, y;

            // Validate parameters
            if (Data == null) { return false; }

            // Search array values
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    if (Data[y, x] == v) { return true; }
                }
            }
            return false;
        }


        // Get number of occurences for given cell index number 'n'
        public Int32 GetContentsCount(Int32 n)
        {
            Int32 count, x, y;

            // Validate parameters
            if (Data == null) { return 0; }

            count = 0;
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // A negative n never matches, because it is compared against unsigned cell
                    // values.
                    if (Data[y, x] == n) { count++; }
                }
            }

            return count;
        }


        // Checks if the array is clear
        // Returns true if this array is clear
        public bool IsClear()
        {
            Int32 x, y;

            // Validate parameters
            if (Data == null) { return false; }

            // Check array is clear
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Clear means every cell equals SpaceValue, not zero.
                    if (Data[y, x] != SpaceValue) { return false; }
                }
            }
            return true;
        }


        // Gets cell value
        // Returns the value of the cell in the coordinates
        public Int32 GetCell(Int32 x, Int32 y)
        {

            // Validate parameters
            if (Data == null) { return -1; }
            if (x < 0 || x > Width - 1) { return -1; }
            // Returns -1 outside the map, which also ends FloodFill recursion at the edges.
            if (y < 0 || y > Height - 1) { return -1; }

            // Get cell
            return (Int32)Data[y, x];
        }


        // Sets cell value
        // v is the cell value
        public bool SetCell(Int32 x, Int32 y, UInt32 v)
        {

            // Validate parameters
            if (Data == null) { return false; }
            if (x < 0 || x > Width - 1) { return false; }
            if (y < 0 || y > Height - 1) { return false; }

            // Set cell
            if (Data[y, x] != v)
            {
                Data[y, x] = v;
                return true;
            }
            // The return value reports whether the cell actually changed, not whether the
            // coordinates were valid.
            return false;
        }


        // Sets A and B to C
        public void CursorSelectionPointsUnite()
        {
            // Forget selection rectangle
            SelRectPa.X = SelRectPb.X = SelRectPc.X;
            // A and B collapse onto the cursor, giving a 1 x 1 selection once ClipSelectors runs.
            SelRectPa.Y = SelRectPb.Y = SelRectPc.Y;
        }


        // Sets cell value and steps cursor forward
        public bool CursorSetCell(UInt32 v)
        {
            // Validate parameters
            if (Data == null) { return false; }

            // Set cell
            SetCell(SelRectPc.X, SelRectPc.Y, v);

            // Forget selection rectangle
            CursorSelectionPointsUnite();

            // Returns true even when the cursor is off the map and nothing was written.
            return true;
        }


        // Step forward
        public bool CursorStepForward()
        {
            // X moves first
            if (SelRectPc.X < Width - 1)
            {
                SelRectPc.X++;
                CursorSelectionPointsUnite();
                return true;
            }

            // Then Y
            if (SelRectPc.Y < Height - 1)
            {
                SelRectPc.Y++;
                SelRectPc.X = 0;
                CursorSelectionPointsUnite();
                return true;
            }

            // False at the bottom-right cell; the cursor does not wrap back to the top.
            return false;
        }


        // Step backward
        public bool CursorStepBackward()
        {
            // X moves first
            if (SelRectPc.X > 0)
            {
                SelRectPc.X--;
                CursorSelectionPointsUnite();
                return true;
            }

            // Then Y
            if (SelRectPc.Y > 0)
            {
                SelRectPc.Y--;
                SelRectPc.X = Width - 1;

                // Find trailing space value end of cell array
                while (GetCell(SelRectPc.X, SelRectPc.Y) == SpaceValue && SelRectPc.X > 0) { SelRectPc.X--; }
                // The cursor lands after the last non-space cell of the row above, or at column 0
                // if the row is blank. A full row leaves it on the last column.
                if (GetCell(SelRectPc.X, SelRectPc.Y) != SpaceValue && SelRectPc.X != Width - 1) { SelRectPc.X++; }

                CursorSelectionPointsUnite();
                return true;
            }

            return false;
        }


        // Step up
        public bool CursorStepUp()
        {
            if (SelRectPc.Y > 0)
            {
                SelRectPc.Y--;
                CursorSelectionPointsUnite();
                return true;
            }

            return false;
        }


        // Step down
        public bool CursorStepDown()
        {
            if (SelRectPc.Y < Height - 1)
            {
                SelRectPc.Y++;
                CursorSelectionPointsUnite();
                return true;
            }
            return false;
        }


        // Does roughly what Return key would do
        public void CursorCRLF()
        {
            // InsertBlankRow fails at MaxHeight, and then nothing changes.
            if (InsertBlankRow(SelRectPc.Y + 1)) // If no room left vertically, don't do it
            {
                // Paste the cut stuff to the end of line
                CP_Map m = Cut(SelRectPc.X, SelRectPc.Y, Width - SelRectPc.X, 1);

                // Move cursor
                SelRectPc.Y++;
                SelRectPc.X = 0;
                CursorSelectionPointsUnite(); // Forget selection rectangle

                // The cut carries the rest of the line, from the cursor to the right edge, to the
                // start of the new row.
                Paste(m, SelRectPc.X, SelRectPc.Y);

            }
        }


        // Step to begin of row
        public void CursorHome()
        {
            SelRectPc.X = 0;
            CursorSelectionPointsUnite(); // Forget selection rectangle
        }


        // Step to end of row
        public void CursorEnd()
        {
            SelRectPc.X = Width - 1;
            CursorSelectionPointsUnite(); // Forget selection rectangle
        }


        // Flood fill
        // Check cell value at given helper coordinate of same array
        // Work through the CHAINED cells until exhausted to fill them
        public bool FloodFill(Int32 x, Int32 y, UInt32 target, UInt32 v)
        {
            Int32 a;

            // Validate parameters
            if (Data == null) { return false; }
            // Filling with the target value would never change a cell and would loop without
            // end.
            if (target == v) { return false; }

            // Check the target
            a = GetCell(x, y);
            if (a != target) { return false; }

            // Fill the cell and its chained cells using an explicit stack of coordinates
            SetCell(x, y, v);
            Stack<Int32> s = new Stack<Int32>();
            s.Push(x); s.Push(y);
            while (s.Count > 0)
            {
                Int32 cy = s.Pop();
                Int32 cx = s.Pop();
                if (GetCell(cx - 1, cy) == target) { SetCell(cx - 1, cy, v); s.Push(cx - 1); s.Push(cy); }
                if (GetCell(cx + 1, cy) == target) { SetCell(cx + 1, cy, v); s.Push(cx + 1); s.Push(cy); }
                if (GetCell(cx, cy - 1) == target) { SetCell(cx, cy - 1, v); s.Push(cx); s.Push(cy - 1); }
                if (GetCell(cx, cy + 1) == target) { SetCell(cx, cy + 1, v); s.Push(cx); s.Push(cy + 1); }
            }
            return true;
        }


        // Fill selection rectangle
        // v is the fill value
        public bool FillSelectionRect(UInt32 v)
        {
            Int32 x, y;

            // Validate parameters
            if (Data == null) { return false; }

            // Clip selection again so that all params make sense
            ClipSelectors();

            // Inscribe values to cells within the rectangle
            for (y = SelRectPtl.Y; y < SelRectPbr.Y + 1; y++)
            {
                for (x = SelRectPtl.X; x < SelRectPbr.X + 1; x++)
                {
                    Data[y, x] = v;
                }
            }
            return true;
        }


        // Fill selection rectangle by incremental values from start to end
        public bool FillSelectionRectIncremental(UInt32 start, UInt32 end)
        {
            Int32 x, y;
            UInt32 v;

            // Validate parameters
            if (Data == null) { return false; }
            if (start > end) { return false; }

            // Clip selection again so that all params make sense
            ClipSelectors();

            // Inscribe values to cells within the rectangle
            v = start;
            for (y = SelRectPtl.Y; y < SelRectPbr.Y + 1; y++)
            {
                for (x = SelRectPtl.X; x < SelRectPbr.X + 1; x++)
                {
                    Data[y, x] = v;
                    v++;
                    // Values run from start to end and then restart at start. For start=5,
                    // end=6 the sequence is 5,6,5,6,...
                    if (v > end) { v = start; }
                }
            }
            return true;
        }


        // Crop the contents of array by the selection rectangle
        public bool CropSelectionRect()
        {
            Int32 w, h;

            // Validate parameters
            if (Data == null) { return false; }

            // Calculate cropping size
            w = SelRectPbr.X - SelRectPtl.X + 1;
            // Uses Ptl and Pbr as they stand, without clipping first; Copy rejects a rectangle
            // that falls outside the map.
            h = SelRectPbr.Y - SelRectPtl.Y + 1;

            // Copy a subsection and replace the parameter cell array with the copy
            CP_Map m = Copy(SelRectPtl.X, SelRectPtl.Y, w, h);
            if (m != null)
            {
                Data = m.Data;
                Width = m.Width;
                Height = m.Height;

                // Selector points and sizes
                SelRectPa.X = SelRectPa.Y = 0;
                SelRectPb.X = SelRectPb.Y = 0;
                SelRectPtl.X = SelRectPtl.Y = 0;
                // SelRectWidth and SelRectHeight are not reset here.
                SelRectPbr.X = SelRectPbr.Y = 0;

                return true;
            }

            return false;
        }


        // Cut a rectangle from cell array
        // This is NOT Resize!
        public CP_Map Cut(Int32 x, Int32 y, Int32 width, Int32 height)
        {
            Int32 i, j;
            CP_Map map;

            // Validate parameters
            if (Data == null) { return null; }
            if (x < 0 || x > Width - 1) { return null; }
            if (y < 0 || y > Height - 1) { return null; }
            if (width < 1 || height < 1) { return null; }
            if (x + width - 1 > Width - 1) { return null; }
            // The whole rectangle must lie inside the map, and a partial cut is rejected.
            if (y + height - 1 > Height - 1) { return null; }

            // Allocate cut area
            map = new CP_Map(width, height);

            // Cut cells and set them to zero
            for (j = 0; j < height; j++)
            {
                for (i = 0; i < width; i++)
                {
                    map.Data[j, i] = Data[y + j, x + i];
                    // The vacated cells become SpaceValue, while the returned map uses its own
                    // default SpaceValue.
                    Data[y + j, x + i] = SpaceValue;
                }
            }
            return map;
        }


        // Copy cells from 'array' to a new array
        // Returns CP_Map *
        public CP_Map Copy()
        {
            CP_Map cp_map = null;
            if (Data != null)
            {
                cp_map = Copy(0, 0, Width, Height);
            }
            return cp_map;
        }


        // Copy cells from 'array' to a new array
        // Returns CP_Map *
        public CP_Map Copy(Int32 x, Int32 y, Int32 width, Int32 height)
        {
            Int32 i, j;

            // Validate parameters
            if (Data == null) { return null; }
            if (x < 0 || x > Width - 1) { return null; }
            if (y < 0 || y > Height - 1) { return null; }
            if (width < 1 || height < 1) { return null; }
            if (x + width - 1 > Width - 1) { return null; }
            if (y + height - 1 > Height - 1) { return null; }

            // Allocate copy area
            CP_Map copy = new CP_Map(width, height);

            // Copy cells
            for (j = 0; j < height; j++)
            {
                for (i = 0; i < width; i++)
                {
                    copy.Data[j, i] = Data[y + j, x + i];
                }
            }

            // The copy inherits SpaceValue so that scrolling it without wrap clears with the same
            // value.
            copy.SpaceValue = SpaceValue;

            return copy;
        }


        // Insert the cell array 'mapArea' partially/completely to the given cell position
        // Returns false on invalid parameters
        public bool Paste(CP_Map mapArea, Int32 x, Int32 y)
        {
            Int32 i, j;

            // Validate parameters
            if (Data == null) { return false; }
            if (mapArea == null) { return false; }
            if (mapArea.Data == null) { return false; }
            if (x < 0 || x > Width - 1) { return false; }
            // Only the origin must be inside the map; the pasted area is clipped at the right and
            // bottom edges.
            if (y < 0 || y > Height - 1) { return false; }

            // Write paste area to map array
            for (j = 0; j < mapArea.Height && y + j < Height; j++)
            {
                for (i = 0; i < mapArea.Width && x + i < Width; i++)
                {
                    Data[y + j, x + i] = mapArea.Data[j, i];
                }
            }
            return true;
        }


        // Clears the array
        public bool Clear()
        {
            Int32 x, y;

            // Validate parameters
            if (Data == null) { return false; }

            // Clear array
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    Data[y, x] = SpaceValue;
                }
            }
            return true;
        }


        // Clears an area
        public bool Clear(Int32 x, Int32 y, Int32 width, Int32 height)
        {
            Int32 i, j;

            // Validate parameters
            if (Data == null) { return false; }
            if (x < 0 || x > Width - 1) { return false; }
            if (y < 0 || y > Height - 1) { return false; }
            // The area may overrun the right and bottom edges and is clipped there.
            if (width < 1 || height < 1) { return false; }

            // Clear area
            for (j = 0; j < height && y + j < Height; j++)
            {
                for (i = 0; i < width && x + i < Width; i++)
                {
                    Data[y + j, x + i] = SpaceValue;
                }
            }
            return true;
        }


        // Scroll up; the first row becomes the last when wrapping, otherwise it is cleared
        public bool ScrollUp(bool wrap)
        {
            UInt32 v;

            for (Int32 x = 0; x < Width; ++x)
            {
                v = Data[0, x];
                for (Int32 y = 0; y < Height - 1; ++y) { Data[y, x] = Data[y + 1, x]; }
                // Wrapping moves the top row to the bottom; otherwise the bottom row becomes
                // SpaceValue.
                if (wrap) { Data[Height - 1, x] = v; } else { Data[Height - 1, x] = SpaceValue; }
            }
            return true;
        }


        // Scroll up an area
        public bool ScrollUp(Int32 x, Int32 y, Int32 width, Int32 height, bool wrap)
        {
            // Copy a subsection and scroll it
            CP_Map area = Copy(x, y, width, height);
            if (area == null) { return false; }

            area.ScrollUp(wrap);
            // The area version works on a copy and pastes it back, so cells outside the rectangle
            // are untouched.
            Paste(area, x, y);

            return true;
        }


        // Scroll down; the last row becomes the first when wrapping, otherwise it is cleared
        public bool ScrollDown(bool wrap)
        {
            UInt32 v;

            for (Int32 x = 0; x < Width; ++x)
            {
                v = Data[Height - 1, x];
                // The loop runs bottom up so each row is read before it is overwritten.
                for (Int32 y = Height - 1; y > 0; --y) { Data[y, x] = Data[y - 1, x]; }
                if (wrap) { Data[0, x] = v; } else { Data[0, x] = SpaceValue; }
            }
            return true;
        }


        // Scroll down an area
        public bool ScrollDown(Int32 x, Int32 y, Int32 width, Int32 height, bool wrap)
        {
            // Copy a subsection and scroll it
            CP_Map area = Copy(x, y, width, height);
            if (area == null) { return false; }

            area.ScrollDown(wrap);
            Paste(area, x, y);

            return true;
        }


        // Scroll left; the first column becomes the last when wrapping, otherwise it is cleared
        public bool ScrollLeft(bool wrap)
        {
            UInt32 v;

            for (Int32 y = 0; y < Height; ++y)
            {
                v = Data[y, 0];
                for (Int32 x = 0; x < Width - 1; ++x) { Data[y, x] = Data[y, x + 1]; }
                if (wrap) { Data[y, Width - 1] = v; } else { Data[y, Width - 1] = SpaceValue; }
            }
            return true;
        }


        // Scroll left an area
        public bool ScrollLeft(Int32 x, Int32 y, Int32 width, Int32 height, bool wrap)
        {
            // Copy a subsection and scroll it
            CP_Map area = Copy(x, y, width, height);
            if (area == null) { return false; }

            area.ScrollLeft(wrap);
            Paste(area, x, y);

            return true;
        }


        // Scroll right; the last column becomes the first when wrapping, otherwise it is cleared
        public bool ScrollRight(bool wrap)
        {
            UInt32 v;

            for (Int32 y = 0; y < Height; ++y)
            {
                v = Data[y, Width - 1];
                // The loop runs right to left so each cell is read before it is overwritten.
                for (Int32 x = Width - 1; x > 0; x--) { Data[y, x] = Data[y, x - 1]; }
                if (wrap) { Data[y, 0] = v; } else { Data[y, 0] = SpaceValue; }
            }
            return true;
        }


        // Scroll right an area
        public bool ScrollRight(Int32 x, Int32 y, Int32 width, Int32 height, bool wrap)
        {
            // Copy a subsection and scroll it
            CP_Map area = Copy(x, y, width, height);
            if (area == null) { return false; }

            area.ScrollRight(wrap);
            Paste(area, x, y);

            return true;
        }


        // Flip left-right
        public bool FlipLR()
        {
            Int32 x, y;
            UInt32[,] arr;

            // Validate parameters
            if (Data == null) { return false; }

            // Alloc a new array
            arr = new UInt32[Height, Width];

            // Flip it
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // A new array is needed because writing in place would overwrite cells not yet
                    // read.
                    arr[y, Width - 1 - x] = Data[y, x];
                }
            }

            // Swap pointers
            Data = arr;

            return true;
        }


        // Flip left-right an area
        public bool FlipLR(Int32 x, Int32 y, Int32 width, Int32 height)
        {
            CP_Map area = Copy(x, y, width, height);
            if (area == null) { return false; }

            area.FlipLR();
            Paste(area, x, y);

            return true;
        }


        // Flip top-bottom
        public bool FlipTB()
        {
            Int32 x, y;
            UInt32[,] arr;

            // Validate parameters
            if (Data == null) { return false; }

            // Alloc a new array
            arr = new UInt32[Height, Width];

            // Flip it
            for (x = 0; x < Width; x++)
            {
                for (y = 0; y < Height; y++)
                {
                    arr[Height - 1 - y, x] = Data[y, x];
                }
            }

            // Swap pointers
            Data = arr;

            return true;
        }


        // Flip top-bottom an area
        public bool FlipTB(Int32 x, Int32 y, Int32 width, Int32 height)
        {
            CP_Map area = Copy(x, y, width, height);
            if (area == null) { return false; }

            area.FlipTB();
            Paste(area, x, y);

            return true;
        }


        // Reflect left-right
        public bool ReflectLR()
        {
            Int32 x, y;

            // Validate parameters
            if (Data == null) { return false; }

            // Reflect it
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width / 2; x++)
                {
                    // Replace the reflection side with the original side
                    Data[y, Width - 1 - x] = Data[y, x];
                }
            }
            return true;
        }


        // Reflect left-right an area
        public bool ReflectLR(Int32 x, Int32 y, Int32 width, Int32 height)
        {
            CP_Map area = Copy(x, y, width, height);
            if (area == null) { return false; }

            area.ReflectLR();
            Paste(area, x, y);

            return true;
        }


        // Reflect top-bottom
        public bool ReflectTB()
        {
            Int32 x, y;

            // Validate parameters
            if (Data == null) { return false; }

            // Reflect it
            for (y = 0; y < Height / 2; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Replace the reflection side with the original side
                    Data[Height - 1 - y, x] = Data[y, x];
                }
            }
            return true;
        }


        // Reflect top-bottom an area
        public bool ReflectTB(Int32 x, Int32 y, Int32 width, Int32 height)
        {
            CP_Map area = Copy(x, y, width, height);
            if (area == null) { return false; }

            area.ReflectTB();
            Paste(area, x, y);

            return true;
        }


        // Rotate 90
        // antiClockwise true = anti-clockwise, false = clockwise
        public bool Rotate90(bool antiClockwise)
        {
            Int32 x, y, t;
            UInt32[,] arr;

            // Validate parameters
            if (Data == null) { return false; }

            // Rotate
            arr = new UInt32[Width, Height];
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    if (antiClockwise)
                    {
                        arr[Width - 1 - x, y] = Data[y, x];
                    }
                    else
                    {
                        // Clockwise: old (x, y) goes to new row x, column Height-1-y.
                        arr[x, Height - 1 - y] = Data[y, x];
                    }
                }
            }

            // Swap array sizes
            t = Width;
            Width = Height;
            // Width and Height are swapped to match the new array before it replaces Data.
            Height = t;

            // Swap pointers
            Data = arr;

            return true;
        }


        // Save a binary snapshot from 'array' to the file 'path'
        // Structure is one byte per cell, row by row
        public bool SaveBinary(String path)
        {
            Int32 x, y;
            FileStream stream;

            // Validate parameters
            if (path == null || Data == null) { return false; }

            // Open file
            try
            {
                stream = File.Create(path);
            }
            catch
            {
                return false;
            }

            stream.Seek(0, SeekOrigin.Begin);
            for (y = 0; y < Height; y++)
            {
                for (x = 0; x < Width; x++)
                {
                    // Only the low byte of each cell is written, so tile numbers above 255 do not
                    // round-trip.
                    stream.WriteByte((Byte)Data[y, x]);
                }
            }

            // The stream is not disposed if a write throws.
            stream.Close();
            return true;
        }


        // Load a binary snapshot to 'array' from the file 'path'
        // Structure is one byte per cell, row by row
        public bool LoadBinary(String path)
        {
            Int32 x, y, d, n, i;
            FileStream stream;

            // Validate parameters
            if (path == null || Data == null) { return false; }

            // Open file
            try
            {
                stream = File.OpenRead(path);
            }
            catch
            {
                return false;
            }

            // Determine file structure
            stream.Seek(0, SeekOrigin.Begin);
            if (stream.Length == 0)
            {
                stream.Close();
                return false;
            }

            n = Height * Width;
            i = 0;
            // Reading stops at the shorter of the file or the map; a short file leaves the
            // remaining cells unchanged, and extra bytes are ignored.
            while ((d = stream.ReadByte()) != -1 && i < n)
            {
                y = i / Width;
                x = i % Width;
                Data[y, x] = (Byte)d;
                ++i;
            }

            // Close file
            stream.Close();

            return true;
        }


    }
}
