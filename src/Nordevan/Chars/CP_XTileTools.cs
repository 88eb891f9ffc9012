/*
 * Moves whole tiles between a CP_Project and CP_XTile or CP_XTileArray copies, and defines
 * CP_Tile, a grid of char indices with a colour, name and tag. The install methods require
 * decompressed tiles and write each image straight into proj.Chars at index tile * area + y *
 * width + x. Under that scheme tile n owns the contiguous block of area chars starting at n *
 * area. FetchDelete and InstallInsert change the tile count and then call the map's deletion or
 * insertion correction with the same start index.
 */
using System;

namespace Nordevan.Chars
{
	/// <summary>
	/// Tools for CP_XTile objects in CP_Project objects.
	/// </summary>
	public static class CP_XTileTools
	{
		/// <summary>
		/// Fetch tiles from a CP_Project and return them as a CP_XTileArray, and delete the tiles from the project.
		/// </summary>
		public static CP_XTileArray FetchDelete(CP_Project proj, int tile_a, int tile_b) {
			// Every failed check returns null before anything in the project is changed.
			if(proj == null) {
				return null;
			}
			if(proj.Chars == null || proj.Tiles == null) {
				return null;
			}
			if(tile_a < 0 || tile_a > proj.Tiles.GetCount() - 1) {
				return null;
			}
			if(tile_b < 0 || tile_b > proj.Tiles.GetCount() - 1) {
				return null;
			}
			// A reversed range is rejected, not swapped.
			if(tile_a > tile_b) {
				return null;
			}
			// The range deleted is tile_a..tile_b.
			int first = tile_a;
			int last = tile_b;
			// The copies are taken before Delete, because after it the indices first..last refer
			// to different tiles.
			CP_XTileArray fetched = new CP_XTileArray(proj, first, last, false);
			// The map is corrected only after a successful delete. If Delete fails, the fetched
			// copies are dropped and null is returned.
			if(proj.Tiles.Delete(first, last)) {
				if(proj.Map != null) {
					proj.Map.CorrectDataDeletion(first, last, false);
				}
				proj.Tiles.Cb = proj.Tiles.Ca;
				return fetched;
			}
			return null;
		}

		/// <summary>
		/// Install tiles at location. The intervening tiles are inserted to make room.
		/// </summary>
		public static bool InstallInsert(CP_Project proj, CP_XTileArray xtiles, int tile_n) {
			if(proj == null) {
				return false;
			}
			if(proj.Tiles == null || proj.Chars == null) {
				return false;
			}
			if(xtiles == null) {
				return false;
			}
			// tile_n must be an existing index, so this cannot insert after the last tile;
			// InstallAppend covers that case.
			if(tile_n < 0 || tile_n > proj.Tiles.GetCount() - 1) {
				return false;
			}
			if(xtiles.GetWidth() != proj.Tiles.GetWidth()) {
				return false;
			}
			if(xtiles.GetHeight() != proj.Tiles.GetHeight()) {
				return false;
			}
			// The install step indexes proj.Chars directly by tile position, so it is refused
			// unless the tiles report being decompressed.
			if(! proj.Tiles.AreDecompressed()) {
				return false;
			}
			// Blanks are inserted at tile_n.
			if(proj.Tiles.InsertBlanks(tile_n, xtiles.GetCount())) {
				// Decompress runs between inserting the blanks and InstallOver, which repeats the
				// AreDecompressed check.
				proj.Decompress();
				// tile_n is used both for the map shift and for the install.
				int insertAt = tile_n;
				if(proj.Map != null) {
					// Example: inserting 3 tiles at 10 moves old tiles 10 onward to 13 onward, and
					// the map correction receives start 10 and count 3.
					proj.Map.CorrectDataInsertion(insertAt, xtiles.GetCount(), false);
				}
				// The xtiles fill the blank slots insertAt..insertAt+count-1.
				InstallOver(proj, xtiles, insertAt);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Install a tile over a location.
		/// </summary>
		public static bool InstallOver(CP_Project proj, CP_XTile xtile, int tile_n) {
			if(proj == null) {
				return false;
			}
			if(proj.Tiles == null || proj.Chars == null) {
				return false;
			}
			if(xtile == null) {
				return false;
			}
			if(tile_n < 0 || tile_n > proj.Tiles.GetCount() - 1) {
				return false;
			}
			if(xtile.GetWidth() != proj.Tiles.GetWidth()) {
				return false;
			}
			if(xtile.GetHeight() != proj.Tiles.GetHeight()) {
				return false;
			}
			if(! proj.Tiles.AreDecompressed()) {
				return false;
			}
			int width = proj.Tiles.GetWidth();
			int height = proj.Tiles.GetHeight();
			int area = proj.Tiles.GetArea();
			int x, y;
			for(y = 0; y < height; y++) {
				for(x = 0; x < width; x++) {
					CP_CharImage image = xtile.Images[y, x].Copy();
					// Example: with 2x2 tiles (area 4), cell x 1, y 0 of tile 3 is char 3*4 + 0*2
					// + 1 = 13.
					proj.Chars.Items[tile_n * area + y * width + x].PasteOver(image);
				}
			}
			// SetColour keeps only the low nibble of the xtile's colour.
			proj.Tiles.Items[tile_n].SetColour(xtile.Colour);
			proj.Tiles.Items[tile_n].Name = string.Copy(xtile.Name);
			proj.Tiles.Items[tile_n].Tag = xtile.Tag;
			return true;
		}

		/// <summary>
		/// Install tiles over a range.
		/// </summary>
		public static bool InstallOver(CP_Project proj, CP_XTileArray xtiles, int tile_n) {
			if(proj == null) {
				return false;
			}
			if(proj.Tiles == null || proj.Chars == null) {
				return false;
			}
			if(xtiles == null) {
				return false;
			}
			if(tile_n < 0 || tile_n > proj.Tiles.GetCount() - 1) {
				return false;
			}
			if(xtiles.GetWidth() != proj.Tiles.GetWidth()) {
				return false;
			}
			if(xtiles.GetHeight() != proj.Tiles.GetHeight()) {
				return false;
			}
			if(! proj.Tiles.AreDecompressed()) {
				return false;
			}
			// If the range runs past the end, the tile set grows to exactly tile_n + count, and
			// Chars grows to match. Example: 10 tiles, tile_n 8 and 4 xtiles give 12 tiles, which
			// is 48 chars at 2x2. Tiles before tile_n are only overwritten from tile_n onward.
			if(tile_n + xtiles.GetCount() > proj.Tiles.GetCount()) {
				proj.Tiles.Resize(tile_n + xtiles.GetCount());
				proj.Chars.Resize(proj.Tiles.GetCount() * proj.Tiles.GetWidth() * proj.Tiles.GetHeight());
				proj.Tiles.SequentializeData();
			}
			int width = proj.Tiles.GetWidth();
			int height = proj.Tiles.GetHeight();
			int area = proj.Tiles.GetArea();
			int x, y;
			for(int i = 0; i < xtiles.GetCount(); i++) {
				for(y = 0; y < height; y++) {
					for(x = 0; x < width; x++) {
						CP_CharImage image = xtiles.Items[i].Images[y, x].Copy();
						proj.Chars.Items[(tile_n + i) * area + y * width + x].PasteOver(image);
					}
				}
				proj.Tiles.Items[tile_n + i].SetColour(xtiles.Items[i].Colour);
				proj.Tiles.Items[tile_n + i].Name = string.Copy(xtiles.Items[i].Name);
				proj.Tiles.Items[tile_n + i].Tag = xtiles.Items[i].Tag;
			}
			return true;
		}

		/// <summary>
		/// Install tiles and append them to the the end of the tiles data in a project.
		/// </summary>
		public static bool InstallAppend(CP_Project proj, CP_XTileArray xtiles) {
			if(proj == null) {
				return false;
			}
			if(proj.Tiles == null || proj.Chars == null) {
				return false;
			}
			if(xtiles == null) {
				return false;
			}
			if(xtiles.GetWidth() != proj.Tiles.GetWidth()) {
				return false;
			}
			if(xtiles.GetHeight() != proj.Tiles.GetHeight()) {
				return false;
			}
			if(! proj.Tiles.AreDecompressed()) {
				return false;
			}
			// Appending always grows the set. Example: 10 tiles plus 3 xtiles gives 13 tiles, and
			// Chars is resized to 13 * area.
			proj.Tiles.Resize(proj.Tiles.GetCount() + xtiles.GetCount());
			proj.Chars.Resize(proj.Tiles.GetCount() * proj.Tiles.GetWidth() * proj.Tiles.GetHeight());
			proj.Tiles.SequentializeData();
			int width = proj.Tiles.GetWidth();
			int height = proj.Tiles.GetHeight();
			int area = proj.Tiles.GetArea();
			int i, x, y;
			// Example: with a new count of 13 and 3 xtiles, firstNew is 10, so the xtiles fill
			// tiles 10, 11 and 12.
			int firstNew = proj.Tiles.GetCount() - xtiles.GetCount();
			for(i = 0; i < xtiles.GetCount(); i++) {
				for(y = 0; y < height; y++) {
					for(x = 0; x < width; x++) {
						CP_CharImage image = xtiles.Items[i].Images[y, x].Copy();
						proj.Chars.Items[(firstNew + i) * area + y * width + x].PasteOver(image);
					}
				}
				proj.Tiles.Items[firstNew + i].SetColour(xtiles.Items[i].Colour);
				proj.Tiles.Items[firstNew + i].Name = string.Copy(xtiles.Items[i].Name);
				proj.Tiles.Items[firstNew + i].Tag = xtiles.Items[i].Tag;
			}
			return true;
		}
	}

	/// <summary>
	/// A 2D array of character images which make up a tile.
	/// </summary>
	public class CP_Tile : SOLDENIA_Map
	{
		public const int TileNameMaxLength = 32;
		public const byte DefaultColour = 3;
		public const string DefaultName = "Untitled";
		public const byte DefaultTag = 0;

		/// <summary>
		/// Holds only the low 4 bits, with bit 0x08 read as the multicolour flag by IsMulticolour.
		/// </summary>
		private byte Colour;
		public string Name;
		public byte Tag;

		public CP_Tile(int tileWidth, int tileHeight) {
			// Sizes below 1 become 1, so Data always has at least one cell.
			tileWidth = tileWidth < 1 ? 1 : tileWidth;
			tileHeight = tileHeight < 1 ? 1 : tileHeight;
			Data = new uint[tileHeight, tileWidth];
			Width = tileWidth;
			Height = tileHeight;
			Reset();
		}

		public byte GetColour() {
			return (byte)(Colour & 0x0f);
		}

		public void SetColour(byte colour) {
			Colour = (byte)(colour & 0x0f);
		}

		public bool IsMulticolour() {
			// Example: colour 11 (0x0B) has bit 0x08 set and counts as multicolour, while the
			// default 3 does not.
			return (Colour & 0x08) != 0;
		}

		public void Reset() {
			Clear();
			ResetSelectors();
			spaceValue = 0;
			Colour = DefaultColour;
			Name = string.Copy(DefaultName);
			Tag = DefaultTag;
		}

		public void ResetName() {
			Name = string.Copy(DefaultName);
		}

		public void ResetTag() {
			Tag = DefaultTag;
		}

		public void NameToLowerCase() {
			Name = Name.ToLower();
		}

		public void NameToUpperCase() {
			Name = Name.ToUpper();
		}

		public void NameToTitleCase() {
			// An empty name is left alone, since Substring(0, 1) would throw on it. Example:
			// "hELLO" becomes "Hello".
			if(Name == "") {
				return;
			}
			string first = Name.Substring(0, 1).ToUpper();
			string rest = Name.Substring(1).ToLower();
			Name = first + rest;
		}

		public CP_Tile Copy() {
			// Data is copied element by element, so the copy never shares its array with this
			// tile.
			if(Data == null) {
				return null;
			}
			int j, i;
			CP_Tile tile = new CP_Tile(Width, Height);
			for(i = 0; i < Height; i++) {
				for(j = 0; j < Width; j++) {
					tile.Data[i, j] = Data[i, j];
				}
			}
			tile.Colour = Colour;
			tile.Name = string.Copy(Name);
			tile.Tag = Tag;
			return tile;
		}

		public bool Paste(CP_Tile tile) {
			if(tile == null || Data == null) {
				return false;
			}
			if(tile.Data == null) {
				return false;
			}
			// A size mismatch rejects the whole paste, so no cells are written.
			if(tile.Width != Width || tile.Height != Height) {
				return false;
			}
			int j, i;
			for(i = 0; i < Height; i++) {
				for(j = 0; j < Width; j++) {
					Data[i, j] = tile.Data[i, j];
				}
			}
			Colour = tile.Colour;
			Name = string.Copy(tile.Name);
			Tag = tile.Tag;
			return true;
		}
	}
}
