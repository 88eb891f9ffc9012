using System;
using System.IO;
using System.Drawing.Imaging;

namespace Nordevan
{
	/// <summary>
	/// This is a generic 2D map class containing a X amount of 32bit values in a 2D grid.
	/// Additional functions and variables deal with performing common editing functions such as scrolling, rotating, flipping, filling etc.
	/// </summary>
	public class SOLDENIA_Map
	{
		public const int DefaultSpaceValue = 0;

		// Internal variables
		protected int Width;
		protected int Height;
		/// <summary>
		/// Indexed as Data[row, column], that is Data[y, x]; a 3 wide by 2 high map is new
		/// uint[2,3].
		/// </summary>
		public uint[,] Data;
		public SOLDENIA_Point SelPointA;
		public SOLDENIA_Point SelPointB;
		/// <summary>
		/// The value treated as empty: used by Clear, by the non-wrapping scrolls, by Resize for
		/// new cells and by IsClear and CursorRetreat.
		/// </summary>
		protected uint spaceValue;

		// Properties:
		public uint SpaceValue {
			get { return spaceValue;}
			set { spaceValue = value; }
		}
		
		/// <summary>
		/// Makes a small, but totally valid SOLDENIA_Map object.
		/// </summary>
		public SOLDENIA_Map()
		{
			Width = 1;
			Height = 1;
			
			// Width and Height must always match the array's dimensions, since every loop bounds
			// itself by these fields, not by Data.GetLength.
			Data = new uint[Height,Width]; // Pay careful attention to the order of the height and width, the row vector comes first.

			SelPointA = new SOLDENIA_Point(0,0);
			SelPointB = new SOLDENIA_Point(0,0);

			// Reset runs last because Clear fills through Fill, which checks its rectangle against
			// Width and Height, so those must be set first.
			Reset();
		}
		
		/// <summary>
		/// Make a SOLDENIA_Map object of particular size. Each dimension cannot be less than 1.
		/// </summary>
		public SOLDENIA_Map(int mapWidth, int mapHeight)
		{
			// Clamp the dimensions to be at least 1x1 pixels. A zero size map would be unusable and probably lead to crashes.
			mapWidth = (mapWidth < 1)?1:mapWidth;
			mapHeight = (mapHeight < 1)?1:mapHeight;
						
			// Width and Height are assigned after this line but before Reset, which reads them.
			Data = new uint[mapHeight,mapWidth]; // Pay careful attention to the order of the height and width, the row vector comes first.
			
			Width = mapWidth;
			Height = mapHeight;

			SelPointA = new SOLDENIA_Point(0,0);
			SelPointB = new SOLDENIA_Point(0,0);

			Reset();
		}
		
		/// <summary>
		/// Returns the width of the object. This is equivalent to the size of Xrows.
		/// </summary>
		public int GetWidth()
		{
			return Width;
		}
		
		/// <summary>
		/// Returns the height of the object. This is equivalent to the size of the Yrows.
		/// </summary>
		public int GetHeight()
		{
			return Height;
		}
		
		/// <summary>
		/// Returns the total size (number of values) of the map (i.e. the size of the Data array).
		/// </summary>
		/// <returns></returns>
		public int GetArea()
		{
			return Height*Width;
		}

		/// <summary>
		/// Returns the map to its initial default state.
		/// </summary>
		public void Reset()
		{
			spaceValue = DefaultSpaceValue;
			Clear();			
			ResetSelectors();
		}
		
		/// <summary>
		/// Resizes the image map. Performs clipping if the new size is smaller. Resizes the Data array.
		/// </summary>
		public bool Resize(int mapWidth, int mapHeight)
		{
			if(Data == null){ return false; }
			if(mapWidth < 1 || mapHeight < 1){ return false; }
			// Returns false for an unchanged size, so callers such as InsertBlankRow treat a no-op
			// as failure.
			if(mapWidth == Width && mapHeight == Height){ return false; }
			
			int nx;
			int ny;
			
			// Cells beyond the old area are filled with spaceValue first; the second pass then
			// copies only the overlap, so shrinking clips from the right and bottom.
			uint[,] tempData = new uint[mapHeight,mapWidth];
			
			for(ny = 0; ny < mapHeight; ny++)
				for(nx = 0; nx < mapWidth; nx++)
					tempData[ny,nx] = spaceValue;
			
			for(ny = 0; ny < mapHeight && ny < Height; ny++)
				for(nx = 0; nx < mapWidth && nx < Width; nx++)
					tempData[ny,nx] = Data[ny,nx];
			
			Width = mapWidth;
			Height = mapHeight;
			Data = tempData;
			
			// The selection points may now lie outside a smaller map.
			ClipSelectors();
			
			return true;
		}
		
		/// <summary>
		/// Sequentializes the values of the data. Make each one unique. Sequentialized by row.
		/// </summary>
		public bool SequentializeData()
		{			
			if(Data == null){ return false; }
			int nx;
			int ny;
			
			for(ny = 0; ny < Height; ny++)
				for(nx = 0; nx < Width; nx++)
					Data[ny,nx] = (uint)(ny*Width + nx);
			
			return true;
		}
		
		/// <summary>
		/// Resizes the map, and blanks a new row in at the specified position. If the y value is equal to the bottom row, it is added on at the bottom.
		/// </summary>
		public bool InsertBlankRow(int y)
		{
			if(Data == null){ return false; }
			// y may equal Height, which appends the row at the bottom.
			if(y < 0 || y > Height){ return false; }
			
			if(Resize(Width, Height+1) == true)
			{
				// Height here is already the new height, so the rectangle covers rows y to the
				// last; a non-wrapping scroll pushes them down and leaves spaceValue in row y.
				// Appending at the bottom just scrolls the blank new row itself.
				ScrollDown(new SOLDENIA_Rect(0, y, Width, Height-y), true);
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Resizes the map, and blanks a new column in at the specified position. If the x value is equal to the left most column, it is added to the left.
		/// </summary>
		public bool InsertBlankColumn(int x)
		{
			if(Data == null){ return false; }
			if(x < 0 || x > Width){ return false; }
			
			if(Resize(Width + 1, Height) == true)
			{
				// Width here is already the new width; column x ends up holding spaceValue.
				ScrollRight(new SOLDENIA_Rect(x, 0, Width-x, Height), true);
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Do not use this to remove the last row. It will do nothing if you try that (will return false).
		/// </summary>
		public bool DeleteRow(int y)
		{
			if(Data == null){ return false; }
			// A map is never reduced below one row.
			if(Height == 1){ return false; }
			if(y < 0 || y >= Height){ return false; }
			
			// The deleted row is first scrolled out of the bottom of the rectangle; the resize
			// then drops the last row, which now holds spaceValue.
			if(ScrollUp(new SOLDENIA_Rect(0, y, Width, Height-y), false) == true)
			{
				Resize(Width, Height-1);
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Do not use this to remove the last column. It will do nothing if you try that (will return false).
		/// </summary>
		public bool DeleteColumn(int x)
		{
			if(Data == null){ return false; }
			if(Width == 1){ return false; }
			if(x < 0 || x >= Width){ return false; }
			
			if(ScrollLeft(new SOLDENIA_Rect(x, 0, Width-x, Height), false) == true)
			{
				Resize(Width-1, Height);
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Returns true if the Data 2D array contains any element with a value greater than the provided one.
		/// </summary>
		public bool ContainsGreaterThan(uint v)
		{
			if(Data == null){ return false; }
			
			int nx;
			int ny;
			
			for(ny = 0; ny < Height; ny++)
				for(nx = 0; nx < Width; nx++)
					if(Data[ny,nx] > v)
						return true;
			
			return false;
		}
		
		/// <summary>
		/// Returns true if the Data 2D array contains any element with the provided value.
		/// </summary>
		public bool Contains(uint v)
		{
			if(Data == null){ return false; }
			
			int nx;
			int ny;
			
			for(ny = 0; ny < Height; ny++)
				for(nx = 0; nx < Width; nx++)
					if(Data[ny,nx] == v)
						return true;
			
			return false;
		}
		
		/// <summary>
		/// Returns the number of elements in the Data array that hold the specified value.
		/// </summary>
		public int GetElementCount(uint n)
		{
			int nx;
			int ny;
			
			int ret = 0;
			
			if(Data == null) { return 0; }
			
			for(ny=0; ny < Height; ny++)
				for(nx=0; nx < Width; nx++)
					if(Data[ny,nx] == n)
						ret++;
				
			return ret;
		}
		
		/// <summary>
		/// Returns true if the Data array is composed entirely of spaceValues.
		/// </summary>
		public bool IsClear()
		{
			if(Data == null){ return false; }
			
			int nx;
			int ny;
			
			for(ny = 0; ny < Height; ny++)
				for(nx = 0; nx < Width; nx++)
					if(Data[ny,nx] != spaceValue)
						return false;
			
			return true;
		}
		
		/// <summary>
		/// Gets the cell value at a particular position. If anything is wrong, nothing will be done to the cell (it will retain its contents) and this will return -1.
		/// </summary>
		public int GetCell(int x, int y)
		{
			if(Data == null){ return -1; }
			if(x < 0 || x > Width-1){ return -1; }
			if(y < 0 || y > Height-1){ return -1; }			
			// Values above int.MaxValue come back negative, so callers cannot tell them from the
			// -1 failure value.
			return (int)Data[y,x];
		}
		
		/// <summary>
		/// Sets the cell value at a particular position. If anything is wrong, nothing will be done to the cell (retains its contents) and this will return false.
		/// </summary>
		public bool SetCell(int x, int y, uint v)
		{
			if(Data == null){ return false; }
			if(x < 0 || x > Width-1){ return false; }
			if(y < 0 || y > Height-1){ return false; }
			
			if(Data[y,x] != v)
			{
				Data[y,x] = v;
				// Returns true only when the value actually changed; writing an equal value
				// returns false.
				return true;
			}
			
			return false;
		}
		
		// http://msdn2.microsoft.com/en-us/library/5rkefly2.aspx
		public bool FloodFill(int x, int y, uint target, uint v)
		{
			if(Data == null){ return false; }
			// Stops here when target equals v, since a filled cell would still match target and
			// the recursion would never end.
			if(target == v){ return false; }
			
			// First check current point.
			int c = GetCell(x, y);
			// Out-of-range coordinates give -1 and stop this branch.
			if(c != target) {return false;}
			
			System.Collections.Generic.Stack<SOLDENIA_Point> pending = new System.Collections.Generic.Stack<SOLDENIA_Point>();
			pending.Push(new SOLDENIA_Point(x, y));
			
			while(pending.Count > 0)
			{
				SOLDENIA_Point pt = pending.Pop();
				if(GetCell(pt.X, pt.Y) != target) {continue;}
				
				// Set current point.
				SetCell(pt.X, pt.Y, v);
				
				// Follow on from 4 directions. Only if target matches when popped.
				pending.Push(new SOLDENIA_Point(pt.X-1, pt.Y));
				// Pending cells are kept on a heap stack, so the filled region's size does not
				// limit the call depth.
				pending.Push(new SOLDENIA_Point(pt.X+1, pt.Y));
				pending.Push(new SOLDENIA_Point(pt.X, pt.Y-1));
				pending.Push(new SOLDENIA_Point(pt.X, pt.Y+1));
			}
			
			return true;
		}
		
		/// <summary>
		/// Fills an area of the Data array with the specified value. Does not wrap.
		/// </summary>
		public bool Fill(SOLDENIA_Rect r, uint v)
		{
			if(Data == null){ return false; }
			// Only the origin has to be inside the map; width and height may run past the edges,
			// and the loops clip them.
			if(r.X < 0 || r.X > Width-1){ return false; }
			if(r.Y < 0 || r.Y > Height-1){ return false; }
			if(r.Width < 1 || r.Height < 1){ return false; }

			int nx;
			int ny;

			for(ny = r.Y; ny < r.Y+r.Height && ny < Height; ny++)
				for(nx = r.X; nx < r.X+r.Width && nx < Width; nx++)
					Data[ny,nx] = v;
			
			return true;
		}
		
		/// <summary>
		/// Fills an area of the Data array with an incrementing series of values between start and end. Clips if there is not enough space in the area. Will wrap when it reaches end, and continue with start.
		/// </summary>
		public bool FillInc(SOLDENIA_Rect r, uint start, uint end)
		{
			if(Data == null){ return false; }
			if(r.X < 0 || r.X > Width-1){ return false; }
			if(r.Y < 0 || r.Y > Height-1){ return false; }
			if(r.Width < 1 || r.Height < 1){ return false; }
			if(start > end){ return false; }
			
			int nx;
			int ny;
			
			uint c = start;
			for(ny = r.Y; ny < r.Y+r.Height && ny < Height; ny++)
			{
				for(nx = r.X; nx < r.X+r.Width && nx < Width; nx++)
				{
					Data[ny,nx] = c++;
					// Wraps after end, so start 3 and end 5 fill 3,4,5,3,4,...
					if(c > end){c = start;}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Fills an area of the Data array with a random series of values from the range between and including min and max.
		/// </summary>
		public bool FillRandom(SOLDENIA_Rect r, uint min, uint max)
		{
			if(Data == null){ return false; }
			if(r.X < 0 || r.X > Width-1){ return false; }
			if(r.Y < 0 || r.Y > Height-1){ return false; }
			if(r.Width < 1 || r.Height < 1){ return false; }


			Random rng = new Random();
			int nx;
			int ny;
			
			for(ny = r.Y; ny < r.Y+r.Height && ny < Height; ny++)
			{
				for(nx = r.X; nx < r.X+r.Width && nx < Width; nx++)
				{
					// The upper bound is exclusive in Random.Next, hence max+1 to include max.
					Data[ny,nx] = (uint)rng.Next((int)min, (int)max+1);
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Replaces the SOLDENIA_Map with a new one cropped to the rectangle provided.
		/// </summary>
		public bool Crop(SOLDENIA_Rect r)
		{			
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				// The cropped map's Data array is taken over directly rather than copied.
				Data = tempmap.Data;
				Width = tempmap.Width;
				Height = tempmap.Height;
				ClipSelectors();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Cuts a rectangular region of the SOLDENIA_Map and returns it as a new SOLDENIA_Map object.
		/// </summary>
		public SOLDENIA_Map Cut(SOLDENIA_Rect r)
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				Clear(r);
				return tempmap;
			}
			return null;
		}
		
		/// <summary>
		/// Copies the entire map, returns a new map which holds a copy of the data.
		/// </summary>
		public SOLDENIA_Map Copy()
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(new SOLDENIA_Rect(0, 0, Width, Height))) != null)
			{
				return tempmap;
			}
			return null;
		}
		
		/// <summary>
		/// Copies a rectangular region to a new SOLDENIA_Map and returns it.
		/// </summary>
		public SOLDENIA_Map Copy(SOLDENIA_Rect r)
		{
			if(Data == null){ return null; }
			if(r.X < 0 || r.X > Width-1){ return null; }
			if(r.Y < 0 || r.Y > Height-1){ return null; }
			if(r.Width < 1 || r.Height < 1){ return null; }
			// Unlike Fill, Copy rejects rectangles that extend past the map rather than clipping
			// them.
			if(r.X + r.Width > Width){ return null; }
			if(r.Y + r.Height > Height){ return null; }
			int nx;
			int ny;
			
			SOLDENIA_Map tempmap = new SOLDENIA_Map(r.Width, r.Height);
			
			for(ny = 0; ny < r.Height; ny++)
				for(nx = 0; nx < r.Width; nx++)
					tempmap.Data[ny,nx] = Data[r.Y+ny,r.X+nx];

			// The copy keeps this map's empty value so that scrolling inside it pads with the same
			// value.
			tempmap.spaceValue = spaceValue;
					
			return tempmap;
		}
		
		/// <summary>
		/// Inserts a copied rectangular region to this SOLDENIA_Map object at the specified position.
		/// Will clip to screen boundaries. Returns false if it doesn't work because of invalid data.
		/// </summary>
		public bool Paste(SOLDENIA_Map mapRegion, int x, int y)
		{
			if(Data == null){ return false; }
			if(mapRegion == null){ return false; }
			if(mapRegion.Data == null){ return false; }
			if(x < 0 || x > Width-1){ return false; }
			if(y < 0 || y > Height-1){ return false; }

			int nx;
			int ny;

			// The region may overhang the right or bottom edge; those cells are skipped.
			for(ny = 0; ny < mapRegion.Height && y+ny < Height; ny++)
				for(nx = 0; nx < mapRegion.Width && x+nx < Width; nx++)
					Data[y+ny,x+nx] = mapRegion.Data[ny,nx];
					
			return true;
		}
		
		/// <summary>
		/// Overwrites the Data with spaceValue.
		/// </summary>
		public bool Clear()
		{
			if(Fill(new SOLDENIA_Rect(0, 0, Width, Height), spaceValue) == true)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Overwrites the specified area of the Data with spaceValue.
		/// </summary>
		public bool Clear(SOLDENIA_Rect r)
		{
			if(Fill(r, spaceValue) == true)
			{
				return true;
			}
			return false;
		}
		
		public bool ScrollUp(bool wrap)
		{
			if(Data == null){ return false; }
			
			int nx;
			int ny;
			
			// This initial value is always overwritten in the loop below.
			uint temp = Data[0,0];
			
			for(nx = 0; nx < Width; nx++)
			{
				// Each column's first cell is saved before the shift overwrites it, so a wrapping
				// scroll can move it to the bottom.
				temp = Data[0,nx];
				for(ny = 0; ny < Height-1; ny++)
				{
					Data[ny,nx] = Data[ny+1,nx];
				}
				if(wrap == true)
				{
					Data[Height-1,nx] = temp;
				}
				else
				{
					Data[Height-1,nx] = spaceValue;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Note that the part of the Data (not an entire row or column!) encompassed in the given rectangle will be scrolled.
		/// </summary>
		public bool ScrollUp(SOLDENIA_Rect r, bool wrap)
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				// The whole scroll works on a copy, so only cells inside r move and the rest of
				// the map is left unchanged.
				tempmap.ScrollUp(wrap);
				Paste(tempmap, r.X, r.Y);
				return true;
			}
			return false;
		}
		
		public bool ScrollDown(bool wrap)
		{
			if(Data == null){ return false; }
			
			int nx;
			int ny;
			
			uint temp = Data[0,0];

			for(nx = 0; nx < Width; nx++)
			{
				// The bottom cell is saved before the downward shift, which runs from the bottom
				// row up so each cell is read before it is overwritten.
				temp = Data[Height-1,nx];
				for(ny = Height-1; ny > 0; ny--)
				{
					Data[ny,nx] = Data[ny-1,nx];
				}
				if(wrap == true)
				{
					Data[0,nx] = temp;
				}
				else
				{
					Data[0,nx] = spaceValue;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Note that the part of the Data (not an entire row or column!) encompassed in the given rectangle will be scrolled.
		/// </summary>
		public bool ScrollDown(SOLDENIA_Rect r, bool wrap)
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				tempmap.ScrollDown(wrap);
				Paste(tempmap, r.X, r.Y);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Scrolls the Data in a direction.
		/// </summary>
		public bool ScrollLeft(bool wrap)
		{
			if(Data == null){ return false; }
			
			int nx;
			int ny;
			
			uint temp = Data[0,0];

			for(ny = 0; ny < Height; ny++)
			{
				temp = Data[ny,0];
				for(nx = 0; nx < Width-1; nx++)
				{
					Data[ny,nx] = Data[ny,nx+1];
				}
				if(wrap == true)
				{
					Data[ny,Width-1] = temp;
				}
				else
				{
					Data[ny,Width-1] = spaceValue;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Note that the part of the Data (not an entire row or column!) encompassed in the given rectangle will be scrolled.
		/// </summary>
		public bool ScrollLeft(SOLDENIA_Rect r, bool wrap)
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				tempmap.ScrollLeft(wrap);
				Paste(tempmap, r.X, r.Y);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Scrolls the Data in a direction.
		/// </summary>
		public bool ScrollRight(bool wrap)
		{
			if(Data == null){ return false; }
			
			int nx;
			int ny;

			uint temp = Data[0,0];
			
			for(ny = 0; ny < Height; ny++)
			{
				temp = Data[ny,Width-1];
				// Runs from right to left so each cell is read before it is overwritten.
				for(nx = Width-1; nx > 0; nx--)
				{
					Data[ny,nx] = Data[ny,nx-1];
				}
				if(wrap == true)
				{
					Data[ny,0] = temp;
				}
				else
				{
					Data[ny,0] = spaceValue;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Note that the part of the Data (not an entire row or column!) encompassed in the given rectangle will be scrolled.
		/// </summary>
		public bool ScrollRight(SOLDENIA_Rect r, bool wrap)
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				tempmap.ScrollRight(wrap);
				Paste(tempmap, r.X, r.Y);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Flips the Data horizontally by swapping values in the left and right of the image.
		/// </summary>
		public bool FlipLR()
		{
			if(Data == null){ return false; }

			int nx;
			int ny;
			
			// A fresh array is written so no source cell is overwritten before it is read.
			uint[,] tempData = new uint[Height,Width];

			// Flip the data left to right.
			for(ny = 0; ny < Height; ny++)
			{
				for(nx = 0; nx < Width; nx++)
				{
					tempData[ny,(Width-1)-nx] = Data[ny,nx];
				}
			}
			
			Data = tempData;	
			
			return true;
		}
		
		/// <summary>
		/// Note that the part of the Data (not an entire row or column!) encompassed in the given rectangle will be flipped.
		/// </summary>
		public bool FlipLR(SOLDENIA_Rect r)
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				tempmap.FlipLR();
				Paste(tempmap, r.X, r.Y);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Flips the Data vertically by swapping rows around.
		/// </summary>
		public bool FlipTB()
		{
			if(Data == null){ return false; }
			int nx;
			int ny;
			
			uint[,] tempData = new uint[Height,Width];
			
			// Flip the data top to bottom.
			for(nx = 0; nx < Width; nx++)
			{
				for(ny = 0; ny < Height; ny++)
				{
					tempData[(Height-1)-ny,nx] = Data[ny,nx];
				}
			}
			
			Data = tempData;
			
			return true;
		}
		
		/// <summary>
		/// Note that the part of the Data (not an entire row or column!) encompassed in the given rectangle will be flipped.
		/// </summary>
		public bool FlipTB(SOLDENIA_Rect r)
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				tempmap.FlipTB();
				Paste(tempmap, r.X, r.Y);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reflects the Data across the vertical axis (left looks at right).
		/// </summary>
		public bool ReflectLR()
		{
			if(Data == null){ return false; }
			
			int nx;
			int ny;

			for(ny = 0; ny < Height; ny++)
			{
				// Copies the left half over the right half; for an odd width the middle column
				// stays unchanged. Width 5 copies columns 0 and 1 onto 4 and 3.
				for(nx = 0; nx < Width/2; nx++)
				{
					Data[ny,(Width-1)-nx] = Data[ny,nx];
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Note that the part of the Data (not an entire row or column!) encompassed in the given rectangle will be reflected.
		/// </summary>
		public bool ReflectLR(SOLDENIA_Rect r)
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				tempmap.ReflectLR();
				Paste(tempmap, r.X, r.Y);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Reflects the Data across the horizontal axis (top looks at bottom).
		/// </summary>
		public bool ReflectTB()
		{
			if(Data == null){ return false; }
			
			int nx;
			int ny;
			
			// Copies the top half over the bottom half; for an odd height the middle row stays
			// unchanged.
			for(ny = 0; ny < Height/2; ny++)
			{
				for(nx = 0; nx < Width; nx++)
				{
					Data[(Height-1)-ny,nx] = Data[ny,nx];
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Note that the part of the Data (not an entire row or column!) encompassed in the given rectangle will be reflected.
		/// </summary>
		public bool ReflectTB(SOLDENIA_Rect r)
		{
			SOLDENIA_Map tempmap;
			if((tempmap = Copy(r)) != null)
			{
				tempmap.ReflectTB();
				Paste(tempmap, r.X, r.Y);
				return true;
			}			
			return false;
		}
		
		/// <summary>
		/// Rotates the image data by 90 degrees clockwise or anticlockwise.
		/// </summary>
		public bool Rotate90(bool antiClockwise)
		{
			if(Data == null){ return false; }

			int nx;
			int ny;
			int n;
			// Dimensions are swapped: the new array has the old Width as its row count.
			uint[,] tempData = new uint[Width,Height];
			
			for(ny = 0; ny < Height; ny++)
			{
				for(nx = 0; nx < Width; nx++)
				{
					if(antiClockwise == true)
					{
						// Anticlockwise: old (x,y) goes to new row Width-1-x, column y. In a 3
						// wide map old (0,0) lands in the bottom-left, row 2 column 0.
						tempData[(Width-1)-nx,ny] = Data[ny,nx];
					}
					else
					{
						tempData[nx, (Height-1)-ny] = Data[ny,nx];
					}
				}
			}
			
			n = Width;
			// Width and Height are swapped to match tempData; skipping this would break every
			// later bounds check.
			Width = Height;
			Height = n;
			
			Data = tempData;
			
			return true;
		}

		/// <summary>
		/// Resets the selection points to the origin (0,0).
		/// </summary>
		public void ResetSelectors()
		{
			SelPointA.X = 0;
			SelPointA.Y = 0;
			SelPointB.X = 0;
			SelPointB.Y = 0;
		}
		
		/// <summary>
		/// Clips the selection points to the map boundaries.
		/// </summary>
		public void ClipSelectors()
		{
			// Nested conditionals clamp each coordinate into 0..size-1.
			SelPointA.X = (SelPointA.X < 0)?0:(SelPointA.X > Width-1)?Width-1:SelPointA.X;
			SelPointA.Y = (SelPointA.Y < 0)?0:(SelPointA.Y > Height-1)?Height-1:SelPointA.Y;
			SelPointB.X = (SelPointB.X < 0)?0:(SelPointB.X > Width-1)?Width-1:SelPointB.X;
			SelPointB.Y = (SelPointB.Y < 0)?0:(SelPointB.Y > Height-1)?Height-1:SelPointB.Y;			
		}
		
		/// <summary>
		/// Combines the selection points, making them point to the same position.
		/// </summary>
		public void SelectionPointsUnite()
		{
			SelPointB.X = SelPointA.X;
			SelPointB.Y = SelPointA.Y;
		}
		
		/// <summary>
		/// Prints an (ASCII) string directly to the defined cursor position. Provide a table describing what ASCII value represents which tile value.
		/// </summary>
		public bool CursorPrintString(string str, byte[] convTable)
		{
			if(str == null) {return false;}
			if(str.Length == 0){return false;}
			if(convTable == null){return false;}
			
			int count;
			char[] data = str.ToCharArray();
			
			// When the string does not fit in the rest of the line, a new line is opened first; a
			// string longer than the whole width still wraps through CursorAdvance.
			if(SelPointA.X+str.Length > Width)
			{
				CursorCRLF();
			}
			
			for(count = 0; count < str.Length; count++)
			{
				// Only the low 7 bits of each char index the table, so it needs at least 128
				// entries.
				CursorPrintCell(convTable[data[count] & 0x7F]);
			}
			
			return true;
		}
		
		/// <summary>
		/// Prints a value (tile) directly to the defined cursor selection point, advancing the cursor.
		/// </summary>
		public void CursorPrintCell(uint v)
		{
			CursorSetCell(v);
			CursorAdvance();
		}
		
		/// <summary>
		/// Sets the tile at the cursor position.
		/// </summary>
		public bool CursorSetCell(uint v)
		{
			if(Data == null){ return false; }
			
			SetCell(SelPointA.X, SelPointA.Y, v);
			// Printing collapses any selection down to the cursor point.
			SelectionPointsUnite();
			
			return true;
		}
		
		/// <summary>
		/// Advances the cursor to the next position. Wraps around to the next line. Returns false if the cursor is already at the end position (of the map).
		/// </summary>
		public bool CursorAdvance()
		{
			if(SelPointA.X < Width-1)
			{
				SelPointA.X++;
				SelectionPointsUnite();
				return true;
			}
			else if(SelPointA.Y < Height-1)
			{
				SelPointA.Y++;
				SelPointA.X = 0;
				SelectionPointsUnite();
				return true;
			}
			// At the last cell the cursor stays put, so further printing keeps overwriting that
			// cell.
			return false;
		}
		
		/// <summary>
		/// Retreats the cursor to the previous position. Wraps around to the previous line. Wraps around to the first empty space on the previous line if the cursor is at the start of the line, and the cursor isn't on the top line. Returns false if the cursor is already in the origin position (of the map).
		/// </summary>
		public bool CursorRetreat()
		{
			if(SelPointA.X > 0)
			{
				SelPointA.X--;
				SelectionPointsUnite();
				return true;
			}
			else if(SelPointA.Y > 0)
			{
				SelPointA.Y--;
				SelPointA.X = Width-1;
				// Steps left over trailing spaceValue cells in the previous line.
				while(GetCell(SelPointA.X, SelPointA.Y) == spaceValue && SelPointA.X > 0)
				{
					SelPointA.X--;
				}
				// Moves one cell right of the last non-space cell so the cursor lands just after
				// the text; a line made only of spaces leaves it at column 0.
				if(GetCell(SelPointA.X, SelPointA.Y) != spaceValue && SelPointA.X != (Width-1))
				{
					SelPointA.X++;
				}
				SelectionPointsUnite();
				return true;
			}

			return false;		
		}
		
		/// <summary>
		/// Goes up one line. Does not change the cursor X value.
		/// </summary>
		public bool CursorPreviousLine()
		{
			if(SelPointA.Y > 0)
			{
				SelPointA.Y--;
				SelectionPointsUnite();
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Goes down one line. Does not change the cursor X value.
		/// </summary>
		public bool CursorNextLine()
		{
			if(SelPointA.Y < Height-1)
			{
				SelPointA.Y++;
				SelectionPointsUnite();
				return true;
			}
			
			return false;			
		}
		
		/// <summary>
		/// Moves the cell cursor (selection point A) to the beginning of the next line, and stays on the current line.
		/// </summary>
		public void CursorCRLF()
		{
			// Inserts a blank row below the cursor line.
			if(InsertBlankRow(SelPointA.Y+1) == true) // Add the row onto the map. Can't do much more.
			{
				// Cuts from the cursor to the end of the line; Cut fills the cut area with
				// spaceValue.
				SOLDENIA_Map tempMap = Cut(new SOLDENIA_Rect(SelPointA.X, SelPointA.Y, Width-SelPointA.X, 1)); // First cut off the remaining columns of text.
				
				SelPointA.Y++; // Move the cell cursor to the new row.
				SelPointA.X = 0;
				SelectionPointsUnite();
				
				// The cut text starts at column 0 of the new row.
				Paste(tempMap, SelPointA.X, SelPointA.Y); // Paste the text to the newly cut position.
			}
		}
		
		/// <summary>
		/// Moves the text cursor to the left edge of the map.
		/// </summary>
		public void CursorHome()
		{
			SelPointA.X = 0;
			SelectionPointsUnite();
		}
		
		/// <summary>
		/// Moves the text cursor to the right edge of the map.
		/// </summary>
		public void CursorEnd()
		{
			SelPointA.X = Width-1;
			SelectionPointsUnite();			
		}
		
		public bool CorrectDataMax(int max)
		{
			int nx;
			int ny;
			int n = 0;
			
			if(Data == null) {return false;}
			
			for(ny = 0; ny < Height; ny++)
			{
				for(nx = 0; nx < Width; nx++)
				{
					// Any value above max becomes 0; returns true only if at least one cell
					// changed.
					if(Data[ny,nx] > max)
					{
						Data[ny, nx] = 0;
						n++;
					}
				}
			}
			
			if( n > 0) {return true;}
			else {return false;}
		}
		
		public bool CorrectDataSwap(int a, int b)
		{
			if(Data == null) {return false;}
			
			int nx;
			int ny;
			
			uint v;
			
			for(ny = 0; ny < Height; ny++)
			{
				for(nx = 0; nx < Width; nx++)
				{
					v = Data[ny, nx];
					
					// Swaps a and b in one pass; all other values are kept.
					Data[ny, nx] = (v==a?(uint)b:(v==b?(uint)a:v));
				}
			}
			
			return true;
		}
		
		public bool CorrectDataCrop(int a, int b)
		{
			if(Data == null) {return false;}
			
			int nx;
			int ny;			
			
			for(ny = 0; ny < Height; ny++)
			{
				for(nx = 0; nx < Width; nx++)
				{
					
					// Values outside a..b become 0 and those inside are rebased so a becomes 0;
					// with a=10 and b=20, value 15 becomes 5.
					if(Data[ny, nx] < a || Data[ny, nx] > b)
					{
						Data[ny, nx] = 0;
					}
					else
					{
						Data[ny, nx] -= (uint)a;
					}
					
				}
			}
			
			return true;
		}
		
		public bool CorrectDataDeletion(int a, int b, bool charModeECM)
		{
			if(Data == null) {return false;}
			
			int nx, ny;
			int n;
			uint v;
			
			if(charModeECM)
			{
				// In ECM mode only the low 6 bits give the character; the upper bits are kept on
				// shifted cells.
				a &= 63;
				b &= 63;
				
				// An a greater than b means deleting from a to the end of the 64-character range.
				if(a > b) b = 63;
				
				n = b-a+1; // Number of chars deleted.
				
				for(ny = 0; ny < Height; ny++)
				{
					for(nx = 0; nx < Width; nx++)
					{
						v = (uint)(Data[ny, nx]&63);
						
						if(v >= a && v <= b)
						{
							Data[ny, nx] = 0;
						}
						else if(v > b)
						{
							// Values above the deleted range shift down by the count; with a=2 and
							// b=4 the count is 3, so 10 becomes 7.
							Data[ny, nx] -= (uint)(n&63);
						}
					}
				}
				
				
			}
			else // Standard character mode.
			{
				n = b-a+1; // Number of chars deleted.
				
				for(ny = 0; ny < Height; ny++)
				{
					for(nx = 0; nx < Width; nx++)
					{
						v = Data[ny, nx];
						
						if(v >= a && v <= b)
						{
							Data[ny, nx] = 0;
						}
						else if(v > b)
						{
							Data[ny, nx] -= (uint)n;
						}
					}
				}
			}
			
			return true;
		}
		
		public bool CorrectDataInsertion(int p, int q, bool charModeECM)
		{
			if(Data == null) {return false;}
			
			int nx, ny;
			uint v;
			
			if(charModeECM)
			{
				p &= 63;
				
				for(ny = 0; ny < Height; ny++)
				{
					for(nx = 0; nx < Width; nx++)
					{
						v = (uint)(Data[ny, nx]&63);
						
						// A value pushed past 63 would spill into the upper bits, so it becomes 0
						// instead.
						if(v >= p && v+q > 0x3f)
						{
							Data[ny, nx] = 0;
						}
						else if(v >= p)
						{
							Data[ny, nx] += (uint)(q&63);
						}
					}
				}
			}
			else // Standard character mode.
			{
				for(ny = 0; ny < Height; ny++)
				{
					for(nx = 0; nx < Width; nx++)
					{
						v = Data[ny, nx];
						
						// Values at or above p shift up by q to make room for q inserted
						// characters.
						if(v >= p)
						{
							Data[ny, nx] += (uint)q;
						}
					}
				}
			}
			
			return true;
		}
		
		public bool CorrectDataMovements(int[] movementList)
		{
			if(Data == null || movementList == null) {return false;}
			
			int nx;
			int ny;

			uint v;
			
			for(ny = 0; ny < Height; ny++)
			{
				for(nx = 0; nx < Width; nx++)
				{
					v = Data[ny, nx];
					
					// Values at or beyond the list's length are left unchanged; an entry of -1
					// sets the cell to 0.
					if(v < movementList.Length)
					{
						if(movementList[v] != -1)
						{
							Data[ny, nx] = (uint)movementList[v];
						}
						else
						{
							Data[ny, nx] = 0;
						}
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Returns a HashSet object encompassing all different values in the Data array.
		/// </summary>
		public System.Collections.Generic.HashSet<uint> GetContentsHashSet()
		{
			if(Data == null){ return null; }
			
			int nx;
			int ny;
			System.Collections.Generic.HashSet<uint> tempSet = new System.Collections.Generic.HashSet<uint>();
			
			for(ny = 0; ny < Height; ny++)
				for(nx = 0; nx < Width; nx++)
					tempSet.Add(Data[ny,nx]);
			
			return tempSet;
		}
		
		public bool SaveDataBinary(string path)
		{
			if(path == null || Data == null){ return false; }
			
			int nx;
			int ny;
			
			FileStream fs;
			try	{fs = File.Create(path);} 
			catch	{return false;}
			
			fs.Seek(0, SeekOrigin.Begin);
			
			for(ny = 0; ny < Height; ny++)
				for(nx = 0; nx < Width; nx++)
					fs.WriteByte((byte)Data[ny,nx]);

								
			fs.Close();
			
			return true;
		}
		
		public bool LoadDataBinary(string path)
		{
			if(path == null || Data == null){ return false; }
			
			int nx;
			int ny;
			int ch;
			int pos;
			int maxpos;
			
			FileStream fs;
			
			try	{fs = File.OpenRead(path);} 
			catch	{return false;}
			
			fs.Seek(0, SeekOrigin.Begin);

			if(fs.Length == 0){ fs.Close(); return false;}
			
			maxpos = Width*Height;
			
			pos = 0;
			
			// Reads row-major until either the file or the map is exhausted; a short file leaves
			// the rest of the map unchanged.
			while((ch = fs.ReadByte()) != -1 && pos < maxpos)
			{
				ny = pos / Width;
				nx = pos % Width;
				Data[ny, nx] = (byte)ch;
				pos++;
			}
			
			fs.Close();
			
			return true;
		}
	}
}
