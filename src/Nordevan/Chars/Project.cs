/*
 * Manages tile and project data. CP_TileArray keeps an array of equally sized tiles, each a grid
 * of uint cell values plus a colour, along with three selector indices and a space item. Its
 * editing operations (insert, delete, cut, copy, paste, crop and reorder) keep Count equal to
 * Items.Length and call ClipSelectors so the indices stay in range. The dedupe, unused-removal and
 * sort operations return tables that map each old index to its new one. CP_Project ties chars,
 * tiles and map together. When Tiles is non-null, map cells index tiles and tile cells index
 * chars; otherwise map cells index chars directly. Detile, Retile and Decompress convert between
 * these layouts, and NewDataLoaded clamps the data, resets the selectors and restarts undo history
 * after each conversion.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Nordevan.Chars {
	/// <summary>
	/// Every tile is created with the array's current Width and Height, and Resize(int, int)
	/// resizes all of them together, so any two tiles can be compared or pasted cell by cell.
	/// </summary>
	public class CP_TileArray {
		private int Count;
		private int Width;
		private int Height;
		private const int DefaultSpaceItem = 0;

		public CP_Tile[] Items;

		/// <summary>
		/// SelectNext and SelectPrevious move these three indices together. Crop sets Ca and Cb to
		/// span the whole array, and ClipSelectors clamps each one into 0..Count-1.
		/// </summary>
		public int Cs;
		public int Ca;
		public int Cb;

		private int spaceItem;
		public int SpaceItem {
			get {
				return spaceItem;
			}
			set {
				// Out-of-range values fall back to 0 rather than being clamped. With Count 10, a
				// value of 12 gives 0, whereas ClipSelectors would give 9.
				spaceItem = value < 0? 0 : value > Count - 1?  0 : value;
			}
		}

		public CP_TileArray(int quantity, int tileWidth, int tileHeight) {
			Count = 0;


			// Non-positive arguments are raised to 1, so the array starts with at least one tile
			// of at least 1x1.
			quantity   = quantity   < 1? 1 : quantity;
			tileWidth  = tileWidth  < 1? 1 : tileWidth;
			tileHeight = tileHeight < 1? 1 : tileHeight;

			if((Items = new CP_Tile[quantity]) != null) {
				Count = quantity;

				for(var n = 0; n < quantity; n++)
					Items[n] = new CP_Tile(tileWidth, tileHeight);				
			}

			Width  = tileWidth;
			Height = tileHeight;

			// The selectors start on the second tile when there is one. NewDataLoaded applies the
			// same rule.
			if(Count > 1)
				Cs = Ca = Cb = 1;
			else
				Cs = Ca = Cb = 0;

			spaceItem  = DefaultSpaceItem;
		}

		public int GetCount() {
			return Count;
		}

		public int GetWidth() {
			return Width;
		}

		public int GetHeight() {
			return Height;
		}

		public int GetArea() {
			return Height * Width;
		}

		/// <summary>
		/// Builds a fresh array of blank tiles and pastes the first min(old, new) tiles into it, so
		/// growing adds blanks at the end and shrinking drops the tail. Going from 5 to 3 keeps
		/// tiles 0..2. It returns false when the size is unchanged, so callers cannot treat false
		/// as a failure of the data.
		/// </summary>
		public bool Resize(int quantity) {
			if(Items == null)
				return false;


			if(quantity == Count)
				return false;


			if(quantity < 1)
				return false;

			var newItems = new CP_Tile[quantity];

			for(var n = 0; n < quantity; n++)
				newItems[n] = new CP_Tile(Width, Height);		

			for(var n = 0; n < quantity && n < Count; n++)
				newItems[n].Paste(Items[n]);

			Items = newItems;
			Count = quantity;

			ClipSelectors();

			return true;
		}

		/// <summary>
		/// Resizes each tile in place. The tile count and the selectors are untouched.
		/// </summary>
		public bool Resize(int tileWidth, int tileHeight) {
			if(Items == null)
				return false;

			if(tileWidth < 1)
				return false;

			if(tileHeight < 1)
				return false;


			for(var n = 0; n < Count; n++) {
				Items[n].Resize(tileWidth, tileHeight);
			}

			Width = tileWidth;
			Height = tileHeight;

			return true;

		}


		/// <summary>
		/// The range is inclusive, and both ends must be existing indices with Start &lt;= End.
		/// </summary>
		public bool Reset(int Start, int End) {
			if(Items == null)
				return false;

			if(Start > End)
				return false;

			if(Start < 0 || Start >= Count)
				return false;

			if(End < 0 || End >= Count)
				return false;


			for(var n = Start; n <= End; n++)
				Items[n].Reset();



			return true;
		}

		public void Reset() {
			Reset(0, Count - 1);
		}
		/// <summary>
		/// Gives every cell a unique consecutive value, n*area + r*Width + c. With 2x2 tiles, tile
		/// 1, row 1, column 0 gets 4 + 2 + 0 = 6. AreDecompressed tests for this same pattern.
		/// </summary>
		public bool SequentializeData() {
			if(Items == null)
				return false;

			for(var n = 0; n < Count; n++)
				for(var r = 0; r < Height; r++)
					for(var c = 0; c < Width; c++)
						Items[n].Data[r, c] = (uint)(n * GetArea() + r * Width + c);

			return true;
		}

		/// <summary>
		/// Called after each change of Count so the selectors and the space item never point past
		/// the last tile.
		/// </summary>
		public void ClipSelectors() {
			Cs = Cs < 0? 0 : Cs > Count - 1 ? Count - 1 : Cs;
			Ca = Ca < 0? 0 : Ca > Count - 1 ? Count - 1 : Ca;
			Cb = Cb < 0? 0 : Cb > Count - 1 ? Count - 1 : Cb;
			spaceItem = spaceItem < 0? 0 : spaceItem > Count - 1 ? Count -1 : spaceItem;
		}

		/// <summary>
		/// Moves all three selectors to Cs+1, which collapses any range. Returns false when the
		/// last tile is already selected.
		/// </summary>
		public bool SelectNext() {
			if(Cs > Count - 1)
				Cs = Count - 1;

			if(Cs == Count - 1)
				return false;

			Cs = Ca = Cb = Cs + 1;

			return true;
		}

		public bool SelectPrevious() {		
			if(Cs < 0)
				Cs = 0;

			if(Cs == 0)
				return false;

			Cs = Ca = Cb = Cs - 1;

			return true;
		}

		/// <summary>
		/// Uses a 16-entry lookup table, so it relies on every tile colour lying in 0..15.
		/// </summary>
		public int CountColours() {
			if(Items == null)
				return 0;

			var known    = new bool[16];
			for(var n = 0; n < 16; n++)
				known[n] = false;

			
			for(var n = 0; n < Count; n++) {
				var c = (int)Items[n].GetColour();
				known[c] = true;
			}

			int k = 0;

			for(var n = 0; n < 16; n++) {
				if(known[n])
					k++;
			}

			return k;
		}

		

		/// <summary>
		/// Copies the tail from n onward, blanks those slots, grows by quantity, then pastes the
		/// tail back at n+quantity. For example, with Count 4, n=1 and quantity 2, old tiles 1..3
		/// land at 3..5 and slots 1 and 2 are left blank. The Reset must come before Resize so the
		/// gap holds blanks. Because n must already exist, appending at the end goes through
		/// PasteAppend instead.
		/// </summary>
		public bool InsertBlanks(int n, int quantity) {
			if(Items == null)
				return false;


			if(n < 0 || n > Count - 1)
				return false;

			if(quantity < 1)
				return false;


			var buffer = Copy(n, Count - 1);

			Reset(n, Count - 1);

			Resize(Count + quantity);

			PasteOver(buffer, n + quantity);

			return true;
		}

		/// <summary>
		/// Shifts the tile references down one slot, then shrinks by one. The last remaining tile
		/// cannot be deleted.
		/// </summary>
		public bool Delete(int n) {
			if(Items == null)
				return false;

			if(Count == 1)
				return false;

			if(n < 0 || n > Count - 1)
				return false;
			

			for(var a = n; a < Count - 1; a++)
				Items[a] = Items[a+1];

			Resize(Count - 1);

			return true;

		}

		/// <summary>
		/// Deletes an inclusive range and refuses to remove every tile. With Count 6, a=1 and b=2,
		/// d is 2, so tiles 3..5 move to 1..3 and the array shrinks to 4.
		/// </summary>
		public bool Delete(int a, int b) {
			if(Items == null)
				return false;

			if(Count == 1)
				return false;

			if(a > b)
				return false;

			if(a < 0 || a > Count - 1)
				return false;
			
			if(b < 0 || b > Count - 1)
				return false;

			var d = b - a + 1;

			if(d == Count)
				return false;


			for(var n = b + 1; n < Count; n++)
				Items[n - d] = Items[n];

			Resize(Count - d);

			return true;
		}




		public CP_Tile Cut(int n) {
			if(Items == null)
				return null;

			if(n < 0 || n > Count - 1)
				return null;


			// The copy is taken before Delete runs, so the returned tile reflects the contents
			// before removal.
			var item = Items[n].Copy();

			Delete(n);

			return item;
		}

		public CP_TileArray Cut(int a, int b) {
			if(Items == null)
				return null;

			if(a > b)
				return null;

			if(a < 0 || a > Count - 1)
				return null;

			if(b < 0 || b > Count - 1)
				return null;


			var items = Copy(a, b);

			Delete(a, b);

			
			return items;

		}






		/// <summary>
		/// Returns a new array of the same tile size holding tiles a..b inclusive. For example, a=2
		/// and b=4 give 3 tiles. The result's selectors follow the constructor rule.
		/// </summary>
		public CP_TileArray Copy(int a, int b) {
			if(Items == null)
				return null;

			if(a > b)
				return null;

			if(a < 0 || a > Count - 1)
				return null;

			if(b < 0 || b > Count - 1)
				return null;



			var quantity = b - a + 1;
			var values   = new CP_TileArray(quantity, Width, Height);


			for(var n = 0; n < quantity; n++)
				values.Items[n].Paste(Items[a + n]);

			return values;
		}

		
		

		public CP_TileArray Copy() {
			if(Items == null)
				return null;

			var values = Copy(0, Count -1);

			return values;

		}
		
		

		/// <summary>
		/// Opens one blank slot at n, shifting n and everything after it up by one, then pastes the
		/// tile into that slot.
		/// </summary>
		public bool PasteInsert(CP_Tile tile, int n) {
			if(Items == null || tile == null)
				return false;

			if(InsertBlanks(n, 1)) {
				Items[n].Paste(tile);
				return true;
			}

			return false;



		}

		public bool PasteInsert(CP_TileArray tiles, int n) {
			if(Items == null || tiles == null)
				return false;


			if(tiles.Items == null)
				return false;

			// Opens tiles.Count blank slots at n, then fills them with PasteOver.
			if(InsertBlanks(n, tiles.Count)) {
				PasteOver(tiles, n);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Overwrites tiles starting at n and grows the array when the source runs past the end.
		/// With Count 5, n=3 and 4 source tiles, the array is resized to 7 and slots 3..6 are
		/// overwritten. Both arrays must have the same tile dimensions.
		/// </summary>
		public bool PasteOver(CP_TileArray tiles, int n) {
			if(Items == null || tiles == null)
				return false;


			if(tiles.Items == null)
				return false;


			if(n < 0 || n > Count - 1)
				return false;


			if(tiles.Width != Width || tiles.Height != Height)
				return false;
			

			if(n + tiles.Count > Count)
				Resize(n + tiles.Count);

			for(var t = 0; t < tiles.Count && n + t < Count; t++)
				Items[n + t].Paste(tiles.Items[t]);

			return true;

		}


		public bool PasteAppend(CP_TileArray tiles) {
			if(Items == null || tiles == null)
				return false;


			if(tiles.Items == null)
				return false;


			if(tiles.Width != Width || tiles.Height != Height)
				return false;


			// Grows first, so the new slots are Count-tiles.Count..Count-1. Appending 2 tiles to 3
			// fills slots 3 and 4.
			if(!Resize(Count + tiles.Count))
				return false;

			for(var t = 0; t < tiles.Count; t++)
				Items[Count - tiles.Count + t].Paste(tiles.Items[t]);

			return true;
		}


		
		/// <summary>
		/// Keeps only tiles a..b by adopting the items of a copy, then makes Ca..Cb span the whole
		/// result. An invalid range leaves the array unchanged.
		/// </summary>
		public bool Crop(int a, int b) {
			if(Items == null)
				return false;


			CP_TileArray values;

			if((values = Copy(a, b)) == null) 
				return false;
			

			Items = values.Items;
			Count = values.Count;

			Cs = Ca = 0;
			Cb = Count - 1;


			spaceItem  = DefaultSpaceItem;

			return true;
		}
			
		

		/// <summary>
		/// Exchanges the references only, so the tile objects themselves are not copied.
		/// </summary>
		public bool Swap(int a, int b) {
			if(Items == null)
				return false;

			if(a == b)
				return false;

			if(a < 0 || a > Count - 1)
				return false;

			if(b < 0 || b > Count - 1)
				return false;

			var temp = Items[a];
			Items[a] = Items[b];
			Items[b] = temp;

			return true;
		}

		public bool ReverseOrder(int a, int b) {
			if(Items == null)
				return false;

			if(a >= b)
				return false;

			if(a < 0 || a > Count - 1)
				return false;

			if(b < 0 || b > Count - 1)
				return false;

			// Only half the range is swapped, working inward. For a=2 and b=6 (5 tiles), n is 2,
			// so the swaps are (2,6) and (3,5), and tile 4 stays in place.
			var n = (b - a + 1) / 2;

			for(var m = 0; m < n; m++)
				Swap(a + m, b - m);

			return true;
		}

		public bool Contains(uint v) {
			if(Items == null)
				return false;

			for(var r = 0; r < Count; r++)
				for(var h = 0; h < Height; h++)
					for(var w = 0; w < Width; w++)
						if(Items[r].Data[h, w] == v)
							return true;

			return false;
		}

		/// <summary>
		/// Counts every cell, across all tiles, whose value equals n.
		/// </summary>
		public int GetElementCount(uint n) {
			int e = 0;

			if(Items == null)
				return 0;			

			for(var r = 0; r < Count; r++)
				for(var h = 0; h < Height; h++)
					for(var w = 0; w < Width; w++)
						if(Items[r].Data[h, w] == n)
							e++;

			return e;
		}

		
		public bool AreDecompressed() {
			if(Items == null)
				return false;


			for(var n = 0; n < Count; n++)
				for(var h = 0; h < Height; h++)
					for(var w = 0; w < Width; w++)
						if(Items[n].Data[h, w] != (uint)(n * GetArea() + h * Width + w))
							return false;

			return true;
		}

		/// <summary>
		/// Rotates a..b left, moving tile a to b and shifting the rest down. With [A,B,C,D], a=1
		/// and b=3, the result is [A,C,D,B].
		/// </summary>
		public bool CycleRangeBackward(int a, int b) {
			if(Items == null)
				return false;

			if(a >= b)
				return false;

			if(a < 0 || a > Count - 1)
				return false;

			if(b < 0 || b > Count - 1)
				return false;


			var n = 0;
			var temp = Items[a];

			for(n = a; n < b; n++) {
				Items[n] = Items[n+1];
			}

			Items[b] = temp;

			return true;
		}

		/// <summary>
		/// Rotates a..b right, moving tile b to a. With [A,B,C,D], a=1 and b=3, the result is
		/// [A,D,B,C].
		/// </summary>
		public bool CycleRangeForward(int a, int b) {
			if(Items == null)
				return false;

			if(a >= b)
				return false;

			if(a < 0 || a > Count - 1)
				return false;

			if(b < 0 || b > Count - 1)
				return false;


			var n = 0;
			var temp = Items[b];

			for(n = b; n > a; n--) {
				Items[n] = Items[n-1];
			}

			Items[a] = temp;

			return true;
		}

		/// <summary>
		/// Compares every cell, and compares colour only when careColour is set. A tile is never
		/// reported as a duplicate of itself.
		/// </summary>
		public bool AreDuplicates(int a, int b, bool careColour) {
			if(Items == null)
				return false;

			if(a == b)
				return false;

			if(a < 0 || a > Count - 1)
				return false;

			if(b < 0 || b > Count - 1)
				return false;


			for(var r = 0; r < Height; r++)
				for(var c = 0; c < Width; c++)
					if(Items[a].Data[r, c] != Items[b].Data[r, c])
						return false;
			

			if(careColour && Items[a].GetColour() != Items[b].GetColour())
				return false;

			return true;
		}

		/// <summary>
		/// Returns null for fewer than two tiles, so callers must handle null as "nothing changed".
		/// </summary>
		public int[] RemoveDuplicateItems(bool careColour) {
			if(Items == null)
				return null;


			if(Count < 2)
				return null;


			int a, b, c;
			var translations = new int[Count];
			
			for(a = 0; a < Count; a++)
				translations[a] = -1;


			c = 0;
			a = 0;
			// Each tile not yet assigned gets the next new index c. Every later unassigned
			// duplicate of it gets the same index. Ignoring colour, tiles [X,Y,X,Z] give
			// translations [0,1,0,2].
			for(a = 0; a < Count; a++) {
				if(translations[a] == -1) {
					translations[a] = c++;

					for(b = a + 1; b < Count; b++) {
						if(translations[b] == -1 && AreDuplicates(a, b, careColour)) {
							translations[b] = translations[a];
						}
					}
				}
			}

			var _Items = new CP_Tile[c];
			c = 0;
			// First occurrences receive their indices in increasing order, so matching
			// translations[a] == c keeps exactly the first tile of each group. In the example
			// above, the result is [X,Y,Z] with Count 3.
			for(a = 0; a < Count; a++)
				if(translations[a] == c)
					_Items[c++] = Items[a];
			
			Items = _Items;
			Count = c;

			ClipSelectors();

			return translations;
		}

		/// <summary>
		/// usedItems holds the old indices to keep, and the new order follows the HashSet's
		/// enumeration order rather than index order. Dropped tiles map to -1 in the returned
		/// table. A set the same size as Count is treated as "nothing to remove" and returns null.
		/// </summary>
		public int[] RemoveUnusedItems(HashSet<uint> usedItems) {
			if(usedItems == null)
				return null;


			if(usedItems.Count == Count)
				return null;


			int a;
			var _Items = new CP_Tile[usedItems.Count];
			var translations = new int[Count];

			for(a = 0; a < Count; a++)
				translations[a] = -1;


			a = 0;
			foreach(var v in usedItems) {
				_Items[a] = Items[v];
				translations[v] = a++;
			}

			Items  = _Items;
			Count = usedItems.Count;

			ClipSelectors();

			return translations;
		}

		public int[] SortByColour() {
			if(Items == null)
				return null;

			int a, b, i;

			var _Items = new CP_Tile[Count];



			var translations = new int[Count];


			// A bucket pass over colours 0..15 that keeps the original order within each colour.
			// Colours [3,1,3] give the order old1, old0, old2 and translations [1,0,2]. Count does
			// not change.
			i = 0;
			for(a = 0; a < 16; a++)
				for(b = 0; b < Count; b++) {
					if(Items[b].GetColour() == a) {
						_Items[i] = Items[b];
						translations[b] = i;
						i++;
					}
				}

			Items = _Items;

			return translations;
		}

		/// <summary>
		/// CorrectDataMax and the three CorrectData methods below pass their arguments unchanged to
		/// each tile, and return false only when Items is null.
		/// </summary>
		public bool CorrectDataMax(int max) {
			if(Items == null)
				return false;

			for(var n = 0; n < Count; n++)
				Items[n].CorrectDataMax(max);

			return true;
		}

		public bool CorrectDataDeletion(int cd1, int cd2, bool charModeECM) {
			if(Items == null)
				return false;

			for(var n = 0; n < Count; n++)
				Items[n].CorrectDataDeletion(cd1, cd2, charModeECM);
			
			return true;
		}

		public bool CorrectDataInsertion(int p, int q, bool charModeECM) {
			if(Items == null)
				return false;

			for(var n = 0; n < Count; n++)
				Items[n].CorrectDataInsertion(p, q, charModeECM);

			return true;
		}

		public bool CorrectDataCrop(int a, int b) {
			if(Items == null)
				return false;

			for(var n = 0; n < Count; n++)
				Items[n].CorrectDataCrop(a, b);

			return true;
		}


		/// <summary>
		/// Collects the distinct cell values found across all tiles.
		/// </summary>
		public HashSet<uint> GetContentsHashSet() {
			if(Items == null)
				return null;


			int w, h, n;
			HashSet<uint> hs = new HashSet<uint>();



			for(n = 0; n < Count; n++) 
				for(h = 0; h < Height; h++)
					for(w = 0; w < Width; w++)
						hs.Add(Items[n].Data[h,w]);
				
			return hs;
		}


		/// <summary>
		/// Writes one byte per cell, tile by tile in row-major order, and the cast keeps only the
		/// low 8 bits of each value. Three 2x2 tiles produce 12 bytes. File.Create replaces any
		/// existing file.
		/// </summary>
		public bool SaveBinaryData(string path) {
			if(Items == null || path == null)
				return false;

			int w, h, n;
			FileStream file;

			try {
				file = File.Create(path);
			}
			catch {
				return false;
			}

			file.Seek(0, SeekOrigin.Begin);

			for(n = 0; n < Count; n++) 
				for(h = 0; h < Height; h++)
					for(w = 0; w < Width; w++)
						file.WriteByte((byte)Items[n].Data[h,w]);

			file.Close();

			return true;
		}




		/// <summary>
		/// Writes one byte per tile, holding that tile's colour.
		/// </summary>
		public bool SaveBinaryColours(string path) {
			if(Items == null || path == null)
				return false;

			int n;

			FileStream file;

			try {
				file = File.Create(path);
			}
			catch {
				return false;
			}

			file.Seek(0, SeekOrigin.Begin);

			for(n = 0; n < Count; n++) 
				file.WriteByte((byte)Items[n].GetColour());
			

			file.Close();

			return true;
		}








		public bool LoadBinaryData(string path) {
			if(Items == null || path == null)
				return false;

			int w, h, n, m, i;
			FileStream file;

			try {
				file = File.OpenRead(path);
			}
			catch {
				return false;
			}

			file.Seek(0, SeekOrigin.Begin);

			if(file.Length == 0) {
				file.Close();
				return false;
			}

			// m is the number of whole tiles in the file. A 10-byte file with 2x2 tiles gives 2.
			// Any trailing partial tile, and any tiles beyond Count, are not read, and the array
			// is not resized.
			m = (int)file.Length / GetArea();

			for(n = 0; n < m && n < Count; n++) 
				for(h = 0; h < Height; h++)
					for(w = 0; w < Width; w++) {
						i = file.ReadByte();
						Items[n].Data[h,w] = (uint)i;
					}
				
			file.Close();

			return true;
		}




		public bool LoadBinaryColours(string path) {
			if(Items == null || path == null)
				return false;

			int n, i;

			FileStream file;

			try {
				file = File.OpenRead(path);
			}
			catch {
				return false;
			}

			file.Seek(0, SeekOrigin.Begin);

			if(file.Length == 0) {
				file.Close();
				return false;
			}


			n = 0;
			// Reads one colour per tile in order, stopping at the end of the file or at Count,
			// whichever comes first.
			while((i = file.ReadByte()) != -1 && n < Count)
				Items[n++].SetColour((byte)i);


			file.Close();
			return true;
		}
	}

	public class CP_Project {
		/// <summary>
		/// Retile checks its tile count against TileMaxCount. CanDecompress and Decompress check
		/// the resulting char count against CharImageMaxCount.
		/// </summary>
		public const int CharImageMaxCount = 500000;
		public const int TileMaxCount      = 65536;
		public const int TileMaxWidth      = 10;
		public const int TileMaxHeight     = 10;
		public const int MapMaxWidth       = 8192;
		public const int MapMaxHeight      = 8192;

		public CP_CharImageArray Chars;
		public CP_TileArray Tiles;
		public SOLDENIA_Map Map;
		public CP_ProjectSettings Settings;

		public string FilePath;
		
		public CP_UndoRecorder UndoRecorder;
		public KeyCharMap KeyMap;
		public byte[] AsciiConversionTable;
		public SOLDENIA_FormRequests FormRequests;

		public CP_Project(int charQuantity, int tileQuantity, int tileWidth, int tileHeight, int mapWidth, int mapHeight) {



			FilePath = "Untitled";

			this.Chars = new CP_CharImageArray(charQuantity);

			Map = new SOLDENIA_Map(mapWidth, mapHeight);
			// No tile layer is created when tileQuantity is 0 or both dimensions are below 2, so a
			// 1x1 tile never exists and map cells then index chars directly.
			if(tileQuantity == 0 || (tileWidth < 2 && tileHeight < 2))
				Tiles = null;
			else
				Tiles = new CP_TileArray(tileQuantity, tileWidth, tileHeight);


			Settings  = new CP_ProjectSettings();
			FormRequests = new SOLDENIA_FormRequests();

			

			SetKeyMap(KeyCharMap.None);

			// SetKeyMap was just called with None, which leaves the table null, so the space value
			// here ends up 0.
			if(Map != null) {
				if(AsciiConversionTable != null)
					Map.SpaceValue = AsciiConversionTable[(int)' '];
				else
					Map.SpaceValue = 0;
			}

			// The recorder is created only after every other field is set, because it is handed
			// this project.
			if((UndoRecorder = new CP_UndoRecorder(this)) != null)
				UndoRecorder.Add();

		}


		/// <summary>
		/// Run after structural changes. It clamps data first so the undo history, which is emptied
		/// and then re-seeded with Add, starts from valid indices. Selectors follow the same rule
		/// as the tile constructor.
		/// </summary>
		public void NewDataLoaded() {
			CorrectDataMax();

			if(Chars != null) {
				if(Chars.GetCount() > 1)
					Chars.Cs = Chars.Ca = Chars.Cb = 1;
				else
					Chars.Cs = Chars.Ca = Chars.Cb = 0;
			}
			if(Tiles != null) {
				if(Tiles.GetCount() > 1)
					Tiles.Cs = Tiles.Ca = Tiles.Cb = 1;
				else
					Tiles.Cs = Tiles.Ca = Tiles.Cb = 0;
			}

			if(Map != null)
				Map.ResetSelectors();

			Settings.ActiveColour = 3;

			if(UndoRecorder != null) {
				UndoRecorder.Empty();
				UndoRecorder.Add();
			}

			FormRequests.Rqst_UpdateAllForms = true;
		}


		/// <summary>
		/// With tiles present, tile cells are clamped to the last char and map cells to the last
		/// tile. Without tiles, map cells are clamped to the last char. Returns true if any of the
		/// calls returned true.
		/// </summary>
		public bool CorrectDataMax() {
			var output = false;

			if(Tiles != null) {

				if(Tiles.CorrectDataMax(Chars.GetCount() - 1)) {
					output = true;
				}

				if(Map != null && Map.CorrectDataMax(Tiles.GetCount() - 1)) {
					output = true;
				}
			}
			else {
				if(Map != null && Map.CorrectDataMax(Chars.GetCount() - 1)) {
					output = true;
				}
			}


			return output;
		}




		/// <summary>
		/// Returns false for the current method, or for PerTile when there are no tiles. With
		/// recolour set, four transitions carry colours across: PerMap to PerTile, PerMap to
		/// PerChar, PerTile to PerChar, and PerChar to PerTile. Switching to PerMap changes only
		/// the setting.
		/// </summary>
		public bool SwitchColouringMethod(ColouringMethods newMethod, bool recolour) {
			if(Chars == null)
				return false;
			
			if(newMethod == Settings.ColouringMethod)
				return false;

			if(Tiles == null && newMethod == ColouringMethods.PerTile)
				return false;


			// Decompress changes neither the tile count nor the area. Afterwards, char n*area+k
			// belongs to cell k of tile n, which the loop below relies on.
			var CharsCount = Chars.GetCount();
			var TilesCount = Tiles != null? Tiles.GetCount() : 0;
			var TilesArea  = Tiles != null? Tiles.GetArea() : 0;

			if(recolour) {
				if(Settings.ColouringMethod == ColouringMethods.PerMap && 
				newMethod == ColouringMethods.PerTile && Tiles != null) {
					for(var n = 0; n < TilesCount; n++)
						Tiles.Items[n].SetColour(Settings.Colr_Chr);
				}

				if(Settings.ColouringMethod == ColouringMethods.PerMap && 
				newMethod == ColouringMethods.PerChar) {
					for(var n = 0; n < CharsCount; n++)
						Chars.Items[n].Colour = Settings.Colr_Chr;
				}

				if(Settings.ColouringMethod == ColouringMethods.PerTile && 
				newMethod == ColouringMethods.PerChar && Tiles != null && Settings.DisplayMode != DisplayModes.ECM) {
					// If decompression fails, the method returns before the setting is changed, so
					// the colouring method stays as it was.
					if(!Decompress())
						return false;

					for(var n = 0; n < TilesCount; n++)
						for(var k = 0; k < TilesArea; k++)
							Chars.Items[n * TilesArea + k].Colour = Tiles.Items[n].GetColour();

					CP_ProjectPowerTools.Chars_SafeRemoveDuplicates(this);
				}

				if(Settings.ColouringMethod == ColouringMethods.PerChar && 
				newMethod == ColouringMethods.PerTile && Tiles != null && Settings.DisplayMode != DisplayModes.ECM) {
					Decompress();

					for(var n = 0; n < TilesCount; n++) {
						var tx = new CP_XTile(this, n, false);
						var c = tx.GetDominantCharColour(Settings);
						Tiles.Items[n].SetColour(c);
					}

					CP_ProjectPowerTools.Chars_SafeRemoveDuplicates(this);
				}
			}

			Settings.ColouringMethod = newMethod;

			// After switching to PerTile, the current colour takes the colour of the selected
			// tile.
			if(newMethod == ColouringMethods.PerTile && Tiles != null)
				Settings.Colr_Chr = Tiles.Items[Tiles.Cs].GetColour();

			return true;
		}

		public bool Detile() {
			if(Tiles == null)
				return false;


			// Under PerTile the colours live on the tiles, which this method discards, so they are
			// first moved onto the chars.
			if(Settings.ColouringMethod == ColouringMethods.PerTile && !SwitchColouringMethod(ColouringMethods.PerChar, true))
				return false;

			int w = Tiles.GetWidth(), h = Tiles.GetHeight();
			int mw = Map.GetWidth(), mh = Map.GetHeight();

			int mx, my, cx, cy, i, j;
			uint tn;


			// Each map cell becomes a w x h block of char indices copied from its tile. For
			// example, with 2x2 tiles and a 3x2 map, the new map is 6x4, and cell (1,0) fills
			// columns 2..3 of rows 0..1.
			var newMap = new SOLDENIA_Map(mw * w, mh * h);

			for(my = 0; my < mh; my++) {
				for(mx = 0; mx < mw; mx++) {
					tn = Map.Data[my, mx];
					cx = mx * w;
					cy = my * h;

					for(j = 0; j < h; j++) {
						for(i = 0; i < w; i++) {
							newMap.SetCell(cx + i, cy + j, Tiles.Items[tn].Data[j, i]);
						}
					}
				}
			}

			Map = newMap;
			Tiles = null;

			NewDataLoaded();

			return true;
		}


		/// <summary>
		/// Only works when there is no tile layer yet, and a 1x1 tile size is refused. The map is
		/// cut into blocks, and each block becomes its own tile without deduplication. Leftover
		/// columns or rows that do not fill a whole block are dropped: a 10-wide map with width 4
		/// gives 2 tiles across and loses columns 8 and 9.
		/// </summary>
		public bool Retile(int tileWidth, int tileHeight) {
			if(Tiles != null)
				return false;


			if(tileWidth < 1 || tileHeight < 1)
				return false;

			if(tileWidth * tileHeight == 1)
				return false;


			int tilesX = Map.GetWidth() / tileWidth;
			int tilesY = Map.GetHeight() / tileHeight;

			int tileCount = tilesX * tilesY;

			if(tileCount > TileMaxCount)
				return false;


			Tiles = new CP_TileArray(tileCount, tileWidth, tileHeight);

			int cx, cy, i, j, k;


			for(cy = 0; cy < tilesY; cy++)
				for(cx = 0; cx < tilesX; cx++) {
					// Tile k holds block (cx, cy). On an 8x6 map with 2x2 tiles, tilesX is 4, and
					// block (1,2) becomes tile 9.
					k = cy * tilesX + cx;

					for(j = 0; j < tileHeight; j++)
						for(i = 0; i < tileWidth; i++)
							Tiles.Items[k].Data[j, i] = Map.Data[cy * tileHeight + j, cx * tileWidth + i];
				}


			// The map is replaced by one that is tilesX by tilesY, and SequentializeData is called
			// on it so it refers to the new tiles in block order.
			Map = new SOLDENIA_Map(tilesX, tilesY);
			Map.SequentializeData();

			NewDataLoaded();

			return true;
		}






		/// <summary>
		/// Applies the same char limit as Decompress, so a caller can check before attempting. For
		/// example, 100 tiles of 4x4 need 1600 chars.
		/// </summary>
		public bool CanDecompress() {
			if(Tiles == null)
				return false;


			if(Tiles.GetCount() * Tiles.GetWidth() * Tiles.GetHeight() > CharImageMaxCount)
				return false;

			return true;
		}

		/// <summary>
		/// Chars are processed before tiles, in a fixed order, and each step runs only when its
		/// flag is set.
		/// </summary>
		public void Compress(CP_CompressorSettings compSettings) {
			if(Chars != null) {
				Chars.ResetUnusedColours(Settings.DisplayMode == DisplayModes.MCM);

				if(compSettings.RemoveDupeChars)
					CP_ProjectPowerTools.Chars_SafeRemoveDuplicates(this);

				if(compSettings.RemoveUnusedChars)
					CP_ProjectPowerTools.Chars_SafeRemoveUnused(this);

				if(compSettings.SortCharsByMaterialAsc)
					CP_ProjectPowerTools.Chars_SafeSortByMaterial(this);

				if(compSettings.SortCharsByColourAsc)
					CP_ProjectPowerTools.Chars_SafeSortByColour(this);
			}

			if(Tiles != null) {
				if(compSettings.RemoveDupeTiles)
					CP_ProjectPowerTools.Tiles_SafeRemoveDuplicates(this);

				if(compSettings.RemoveUnusedTiles)
					CP_ProjectPowerTools.Tiles_SafeRemoveUnused(this);

				if(compSettings.SortTilesByColourAsc)
					CP_ProjectPowerTools.Tiles_SafeSortByColour(this);
			}
		}


		public bool Decompress() {
			if(Tiles == null)
				return false;

			int tiles = Tiles.GetCount();
			int tw = Tiles.GetWidth();
			int th = Tiles.GetHeight();


			if(tiles * (tw * th) > CharImageMaxCount)
				return false;


			int i, j, t, k;
			uint n;
			// One new char is created per tile cell. Char t*area+k copies the char referenced by
			// cell k of tile t. With three 2x2 tiles there are 12 chars, and tile 1 cell (1,0)
			// gives k=2, which is char 6.
			CP_CharImageArray chars = new CP_CharImageArray(tiles * th * tw);

			for(t = 0; t < tiles; t++)
				for(j = 0; j < th; j++)
					for(i = 0; i < tw; i++) {
						k = j * tw + i;
						n = Tiles.Items[t].Data[j, i];

						var ci = Chars.Items[n].Copy();
						chars.Items[t * th * tw + k].PasteOver(ci);
					}

			Chars = chars;
			// Rewrites the tile cells so that each one points at its own char. The map is left
			// unchanged because it indexes tiles.
			Tiles.SequentializeData();

			return true;
		}



		/// <summary>
		/// Negative values are refused, and unrecognised values leave the table null. When None is
		/// chosen, the existing space items and space value are left unchanged.
		/// </summary>
		public bool SetKeyMap(KeyCharMap keyMap) {
			if(keyMap < 0)
				return false;

			this.KeyMap = keyMap;

			switch(KeyMap) {
				case KeyCharMap.None:
					AsciiConversionTable = null;
					break;
				case KeyCharMap.Subscii_x96:
					AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Subscii_x96;
					break;
				case KeyCharMap.Subscii_x64:
					AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Subscii_x64;
					break;
				case KeyCharMap.Subscii_x48:
					AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Subscii_x48;
					break;
				case KeyCharMap.Subscii_x37:
					AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Subscii_x37;
					break;
				case KeyCharMap.Ascii_x95:
					AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Ascii_x95;
					break;
				case KeyCharMap.PetsciiShifted_x91:
					AsciiConversionTable = CP_AsciiConversionTables.ConvTable_PetsciiShifted_x91;
					break;
				case KeyCharMap.PetsciiUnshifted_x62:
					AsciiConversionTable = CP_AsciiConversionTables.ConvTable_PetsciiUnshifted_x62;
					break;
				case KeyCharMap.C64RomMixed_x91:
					AsciiConversionTable = CP_AsciiConversionTables.ConvTable_C64RomMixed_x91;
					break;
				case KeyCharMap.C64RomUpper_x64:
					AsciiConversionTable = CP_AsciiConversionTables.ConvTable_C64RomUpper_x64;
					break;
				default:
					AsciiConversionTable = null;
					break;
			}

			if(KeyMap != KeyCharMap.None && AsciiConversionTable != null) {
				// The space entry goes to the tiles when they exist, and to the chars otherwise,
				// matching the array that the map cells index in CorrectDataMax.
				if(Tiles != null)
					Tiles.SpaceItem = AsciiConversionTable[(int)' '];
				else
					Chars.SpaceItem = AsciiConversionTable[(int)' '];


				if(Map != null)
					Map.SpaceValue = AsciiConversionTable[(int)' '];

				FormRequests.Rqst_UpdateAllForms = true;
			}

			return true;
		}



	}
}
