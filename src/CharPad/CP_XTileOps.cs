using System;
namespace CharPad
{
	/// <summary>
	/// Operations on the tiles of a project
	/// </summary>
	public static class CP_XTileOps
	{
		/// <summary>
		/// Clear a range of Tiles
		/// </summary>
		/// <param name="proj">loaded project to operate on</param>
		/// <param name="a">first Tile in range</param>
		/// <param name="b">last Tile in range</param>
		/// <returns>true if success, false if error</returns>
		public static bool Clear(CP_Project proj, int a, int b)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(!proj.Tiles.AreDecompressed(  )) { return false; }

			if(a < 0 || a > proj.Tiles.GetCount(  ) - 1) { return false; }
			if(b < 0 || b > proj.Tiles.GetCount(  ) - 1) { return false; }

			if(a > b) { return false; }

			int char_per_op;
			int i, j;
			int n;

			// Tiles sit in Chars as consecutive blocks of width*height chars, so tile j starts at
			// j*char_per_op.
			char_per_op = proj.Tiles.GetHeight(  ) * proj.Tiles.GetWidth(  );

			for(j = a; j <= b; j++) {
				n = j * char_per_op;

				for(i = 0; i < char_per_op; i++) {
					proj.Chars.Items[n + i].Clear(  );
				}
			}
			return true;
		}

		/// <summary>
		/// Cut a range of Tiles
		/// </summary>
		/// <param name="proj">loaded project to operate on</param>
		/// <param name="a">first Tile in range</param>
		/// <param name="b">last Tile in range</param>
		/// <returns>returns an XTileArray object containing the copied tiles, or null on error</returns>
		public static CP_XTileArray Cut(CP_Project proj, int a, int b)
		{
			if(proj == null) { return null; }
			if(proj.Chars == null || proj.Tiles == null) { return null; }

			if(a > b) { return null; }
			if(a < 0 || a > proj.Tiles.GetCount(  ) - 1) { return null; }
			if(b < 0 || b > proj.Tiles.GetCount(  ) - 1) { return null; }

			int c1, c2;
			// The tile range a..b is what gets copied and deleted.
			c1 = a;
			c2 = b;

			CP_XTileArray t;
			t = CP_XTileOps.Copy(proj, c1, c2);

			// delete tiles data from CP_SetOfTiles object in proj, and any instances in the map
			if(proj.Tiles.Delete(c1, c2)) {
				if(proj.Map != null) {
					proj.Map.DataCorrectDeletion(c1, c2);
				}
				// reset selection start and check range
				proj.Tiles.Cb = proj.Tiles.Ca;
				return t;
			}

			// ERROR could not Cut properly
			return null;
		}

		/// <summary>
		/// Copy a range of Tiles, including all characters
		/// </summary>
		/// <param name="proj">loaded project to operate on</param>
		/// <param name="a">first Tile in range</param>
		/// <param name="b">last Tile in range</param>
		/// <returns>returns an XTileArray object containing the copied tiles, or null on error</returns>
		public static CP_XTileArray Copy(CP_Project proj, int a, int b)
		{
			if(proj == null) { return null; }
			if(proj.Chars == null || proj.Tiles == null) { return null; }

			if(a < 0 || a > proj.Tiles.GetCount(  ) - 1) { return null; }
			if(b < 0 || b > proj.Tiles.GetCount(  ) - 1) { return null; }
			if(a > b) { return null; }

			int count_x, count_y;
			int count;
			count = b - a + 1;

			count_x = proj.Tiles.GetWidth(  );
			count_y = proj.Tiles.GetHeight(  );

			int c, d;
			int tline;
			uint element;

			// Each copied cell is a duplicate, so the clipboard stays valid after the source tiles
			// are changed or deleted.
			CP_XTileArray t = new CP_XTileArray(count, count_x, count_y);

			if(t != null) {

				for(c = 0; c < count; c++) {
					// Copy all of the required chars
					// These will overwrite the blank chars already in the array....
					for(tline = 0; tline < count_y; tline++) {
						for(d = 0; d < count_x; d++) {
							// Data holds char indices for each tile cell, so the copy follows the
							// indirection rather than assuming the tile's block layout.
							element = proj.Tiles.Items[a + c].Data[tline, d];
							CP_CharImage temp_char = proj.Chars.Items[element].Copy(  );
							t.Items[c].Images[tline, d].PasteOver(temp_char);
						}
					}

					t.Items[c].Colour = proj.Tiles.Items[a + c].GetColour(  );
					t.Items[c].Name = string.Copy(proj.Tiles.Items[a + c].Name);
					t.Items[c].Tag = proj.Tiles.Items[a + c].Tag;
				}

				return t;
			}

			// ERROR could not make a temporary array of tiles
			return null;
		}

		/// <summary>
		/// insert the xtiles at the current editing position in an existing set of Tiles, pushing all the others up
		/// (insert)
		/// </summary>
		/// <param name="proj">loaded project to operate on</param>
		/// <param name="xtiles">XTileArray object containing things to insert</param>
		/// <returns>true if success, false if error</returns>
		public static bool PasteInsert(CP_Project proj, CP_XTileArray xtiles, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }
			if(xtiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			// Enough room in the width and height dimension for existing and new stuff?
			if(xtiles.GetWidth(  ) != proj.Tiles.GetWidth(  )) { return false; }
			if(xtiles.GetHeight(  ) != proj.Tiles.GetHeight(  )) { return false; }

			// make sure decompressed tiles
			if(!proj.Tiles.AreDecompressed(  )) { return false; }

			// Blanks go in at the cursor Cs, not at n; n is only range-checked.
			if(proj.Tiles.InsertBlanks(proj.Tiles.Cs, xtiles.GetCount(  ))) {
				// make sure the chars array was expanded
				proj.Decompress(  );

				int c1;
				c1 = proj.Tiles.Cs;

				// change all the map instances to point correctly to the same tiles
				if(proj.Map != null) {
					// Map references to tiles at or after c1 must move up by the number inserted,
					// or they would point at the new tiles.
					proj.Map.DataCorrectInsertion(c1, xtiles.GetCount(  ));
				}

				// Now paste over
				PasteOver(proj, xtiles, c1);

				return true;
			} else {
				// ERROR couldn't expand the tiles array
				return false;
			}
		}

		/// <summary>
		/// paste the xtiles at the current editing position in an existing set of tiles, possibly expanding the proj
		/// overwriting those tiles)
		/// </summary>
		/// <param name="proj">loaded project to operate on</param>
		/// <param name="xtiles">XTileArray object containing things to paste</param>
		/// <param name="n">position to paste these tiles in the proj</param>
		/// <returns>true if success, false if error</returns>
		public static bool PasteOver(CP_Project proj, CP_XTileArray xtiles, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }
			if(xtiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			// Enough room in the width and height dimension for existing and new stuff?
			if(xtiles.GetWidth(  ) != proj.Tiles.GetWidth(  )) { return false; }
			if(xtiles.GetHeight(  ) != proj.Tiles.GetHeight(  )) { return false; }

			// make sure decompressed tiles
			if(!proj.Tiles.AreDecompressed(  )) { return false; }

			// does the project need to be grown by the length of the xtiles?
			if(n + xtiles.GetCount(  ) > proj.Tiles.GetCount(  )) {
				proj.Tiles.Resize(n + xtiles.GetCount(  ));
				proj.Chars.Resize(proj.Tiles.GetCount(  ) * proj.Tiles.GetWidth(  ) * proj.Tiles.GetHeight(  ));
				proj.Tiles.SequentializeData(  );
			}


			int c, d, tline;
			int count_width, count_height;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			int charn = count_height * count_width;


			for(c = 0; c < xtiles.GetCount(  ); c++) {
				for(tline = 0; tline < count_height; tline++) {
					for(d = 0; d < count_width; d++) {
						CP_CharImage temp_char = xtiles.Items[c].Images[tline, d].Copy(  );
						// Char index is (tile)*(w*h) + row*w + column. Example: for 2x2 tiles,
						// tile 3 row 1 col 0 gives 3*4+1*2+0 = 14.
						proj.Chars.Items[(n + c) * charn + tline * count_width + d].PasteOver(temp_char);
					}
				}

				proj.Tiles.Items[n + c].SetColour(xtiles.Items[c].Colour);
				proj.Tiles.Items[n + c].Name = string.Copy(xtiles.Items[c].Name);
				proj.Tiles.Items[n + c].Tag = xtiles.Items[c].Tag;
			}

			return true;
		}

		/// <summary>
		/// paste the xtiles at the end of an existing set of Tiles, expanding the proj
		/// (append)
		/// </summary>
		/// <param name="proj">loaded project to operate on</param>
		/// <param name="xtiles">XTileArray object containing things to paste</param>
		/// <returns>true if success, false if error</returns>
		public static bool PasteAppend(CP_Project proj, CP_XTileArray xtiles)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }
			if(xtiles == null) { return false; }

			// Enough room in the width and height dimension for existing and new stuff?
			if(xtiles.GetWidth(  ) != proj.Tiles.GetWidth(  )) { return false; }
			if(xtiles.GetHeight(  ) != proj.Tiles.GetHeight(  )) { return false; }

			// make sure decompressed tiles
			if(!proj.Tiles.AreDecompressed(  )) { return false; }

			// Tiles base length should also be expanded by the length of the input array of Tiles
			proj.Tiles.Resize(proj.Tiles.GetCount(  ) + xtiles.GetCount(  ));
			proj.Chars.Resize(proj.Tiles.GetCount(  ) * proj.Tiles.GetWidth(  ) * proj.Tiles.GetHeight(  ));
			proj.Tiles.SequentializeData(  );

			int c, d, tline;
			int count_width, count_height;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			int charn = count_height * count_width;

			int offset;
			// After the resize, the appended tiles take the last xtiles.GetCount() slots.
			offset = proj.Tiles.GetCount(  ) - xtiles.GetCount(  );

			for(c = 0; c < xtiles.GetCount(  ); c++) {
				for(tline = 0; tline < count_height; tline++) {
					for(d = 0; d < count_width; d++) {
						CP_CharImage temp_char = xtiles.Items[c].Images[tline, d].Copy(  );
						proj.Chars.Items[(offset + c) * charn + tline * count_width + d].PasteOver(temp_char);
					}
				}

				proj.Tiles.Items[offset + c].SetColour(xtiles.Items[c].Colour);
				proj.Tiles.Items[offset + c].Name = string.Copy(xtiles.Items[c].Name);
				proj.Tiles.Items[offset + c].Tag = xtiles.Items[c].Tag;
			}

			return true;
		}

		/// <summary>
		/// Is this cell multicolour?
		/// Any position 0 or position 1 pixels?
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static bool CellIsMulticolour(CP_Project proj, int n, int x, int y)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(!proj.Tiles.AreDecompressed(  )) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			// range boundaries
			if(x < 0 || x > proj.Tiles.GetWidth(  ) * 8 - 1) { return false; }
			if(y < 0 || y > proj.Tiles.GetHeight(  ) * 8 - 1) { return false; }

			int char_per_op;
			char_per_op = proj.Tiles.GetWidth(  ) * proj.Tiles.GetHeight(  );

			int charn;

			int xx, yy;
			// x>>3 and y>>3 pick the char cell; x&7 and y&7 give the position inside it.
			xx = x >> 3;
			yy = y >> 3;

			charn = n * char_per_op + yy * proj.Tiles.GetWidth(  ) + xx;

			if(proj.CharAppearsMulticolour(charn, n)) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// get 1 pixel at x y of tileset n
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns>returns colour of pixel if successful, or 255 if unsuccessful</returns>
		public static byte GetPixel(CP_Project proj, int n, int x, int y)
		{
			if(proj == null) { return 255; }
			if(proj.Chars == null || proj.Tiles == null) { return 255; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return 255; }

			// range boundaries
			if(x < 0 || x > proj.Tiles.GetWidth(  ) * 8 - 1) { return 255; }
			if(y < 0 || y > proj.Tiles.GetHeight(  ) * 8 - 1) { return 255; }

			int char_per_op;
			char_per_op = proj.Tiles.GetWidth(  ) * proj.Tiles.GetHeight(  );

			int charn;

			int xx, yy;
			xx = x >> 3;
			yy = y >> 3;

			charn = n * char_per_op + yy * proj.Tiles.GetWidth(  ) + xx;

			int xxx, yyy;
			byte col;

			bool ismc;
			if(proj.CharAppearsMulticolour(charn, n)) {
				ismc = true;
			} else {
				ismc = false;
			}

			if(ismc) {
				// Multicolour pixels are two screen pixels wide, so x/2 gives a column from 0 to
				// 3. Example: x=13 gives (13>>1)&3 = 2.
				xxx = (x >> 1) & 3;
			} else {
				xxx = x & 7;
			}

			yyy = y & 7;

			col = proj.Chars.Items[charn].GetPixel(xxx, yyy, ismc);

			return col;
		}

		/// <summary>
		/// Project / tileset based routine
		/// set one pixel in proj.Chars / n  special support for MC4 along the way by detecting mc4 flag in Project
		/// </summary>
		/// <param name="n"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="colour"></param>
		/// <returns></returns>
		public static bool SetPixel(CP_Project proj, int n, int x, int y, byte colour)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			// range boundaries
			if(x < 0 || x > proj.Tiles.GetWidth(  ) * 8 - 1) { return false; }
			if(y < 0 || y > proj.Tiles.GetHeight(  ) * 8 - 1) { return false; }

			// Colour here is a 0-3 slot index, not a palette colour.
			if(colour > 3) { return false; }

			int char_per_op;
			char_per_op = proj.Tiles.GetWidth(  ) * proj.Tiles.GetHeight(  );

			int charn;

			int xx, yy;
			xx = x >> 3;
			yy = y >> 3;

			charn = n * char_per_op + yy * proj.Tiles.GetWidth(  ) + xx;

			int xxx, yyy;
			bool ismc = false;

			// Slots 1 and 2 force multicolour. Slot 3 forces it only when Colours[3] has bit 3 set
			// (values above 7). Slot 0 keeps whatever mode the char already has.
			if(proj.MulticolourMode) {
				if(colour == 1 || colour == 2) {
					ismc = true;
				}

				if(colour == 3 && proj.Colours[3] > 7) {
					ismc = true;
				}

				// the 0-colour pixel is special, this char will remain MC
				if(colour == 0 && proj.CharAppearsMulticolour(charn, n)) {
					ismc = true;
				}
			}

			// When the char's mode has to change, it is cleared first, because its pixel bits mean
			// something different in the other mode. Bit 3 of the char colour is what marks a char
			// as multicolour.
			if(proj.ColourMethod == VicColouringMethod.PerChar) {
				if(proj.CharAppearsMulticolour(charn, n)) {
					if(!ismc) {
						proj.Chars.Items[charn].Clear(  );
						proj.Chars.Items[charn].SetColour(proj.Colours[3]);
					}
				} else if(ismc) {
					proj.Chars.Items[charn].Clear(  );
					proj.Chars.Items[charn].SetColour((byte)(proj.Colours[3] | 8));
				}

				// if drawing with colour 3 in PerChar colouring method then make sure colour matches
				if(colour == 3) {
					proj.Chars.Items[charn].SetColour(proj.Colours[3]);
				}
			}

			if(ismc) {
				xxx = (x >> 1) & 3;
			} else {
				xxx = x & 7;
			}

			yyy = y & 7;

			proj.Chars.Items[charn].SetPixel(xxx, yyy, colour, ismc);

			return true;
		}

		/// <summary>
		/// Flood a region of similarly coloured pixels
		/// Project / tileset based routine
		/// on the CP_CharImage within the Project
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="targetColour"></param>
		/// <param name="colour"></param>
		/// <returns></returns>
		public static bool FloodFill(CP_Project proj, int n, int x, int y, byte targetColour, byte colour)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			if(x < 0 || x > proj.Tiles.GetWidth(  ) * 8 - 1) { return false; }
			if(y < 0 || y > proj.Tiles.GetHeight(  ) * 8 - 1) { return false; }

			if(targetColour > 3 || colour > 3) { return false; }

			// If target equals fill colour, the recursion would never stop, because filled pixels
			// would still match the target.
			if(targetColour == colour) { return false; }

			byte col;
			int xx;

			if(CP_XTileOps.CellIsMulticolour(proj, n, x, y)) {
				// In a multicolour cell, the step sideways is 2 screen pixels so that it lands on
				// the next wide pixel.
				xx = 2;
			} else {
				xx = 1;
			}
			col = CP_XTileOps.GetPixel(proj, n, x, y);

			// Stops at out-of-range pixels too, because GetPixel returns 255 for them. The
			// recursion depth grows with the size of the area filled.
			if(col != targetColour) { return false; }

			CP_XTileOps.SetPixel(proj, n, x, y, colour);

			FloodFill(proj, n, x - xx, y, targetColour, colour);
			FloodFill(proj, n, x + xx, y, targetColour, colour);
			FloodFill(proj, n, x, y - 1, targetColour, colour);
			FloodFill(proj, n, x, y + 1, targetColour, colour);

			return true;
		}


		/// <summary>
		/// whole screen, single instance, scroll up by 1 char
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static bool ScrollUp(CP_Project proj, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int count_width, count_height;
			int char_per_op;
			int d, tline, charn;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			char_per_op = count_height * count_width;

			charn = n * char_per_op;

			CP_CharImage temp_char;
			// The scrolled chars are built in a scratch array and copied back at the end, so every
			// pair reads the tile as it was before the scroll.
			CP_CharImageArray temp_chars = new CP_CharImageArray(char_per_op);

			for(tline = 0; tline < count_height; tline++) {
				for(d = 0; d < count_width; d++) {
					int x;
					x = charn + tline * count_width + d;

					if(tline == (count_height - 1)) {
						// bottom row takes its incoming pixels from the top row
						temp_char = proj.Chars.PairScrollUp(x, charn + d, 1, false);
					} else {
						// scroll the others
						temp_char = proj.Chars.PairScrollUp(x, x + count_width, 1, false);
					}
					temp_chars.Items[tline * count_width + d].PasteOver(temp_char);
				}
			}

			proj.Chars.PasteOver(temp_chars, charn);
			return true;
		}

		/// <summary>
		/// whole screen, single instance, scroll down by 1 char
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static bool ScrollDown(CP_Project proj, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int count_width, count_height;
			int char_per_op;
			int d, tline, charn;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			char_per_op = count_height * count_width;

			charn = n * char_per_op;

			CP_CharImage temp_char;
			CP_CharImageArray temp_chars = new CP_CharImageArray(char_per_op);

			for(tline = 0; tline < count_height; tline++) {
				for(d = 0; d < count_width; d++) {
					int x;
					x = charn + tline * count_width + d;

					if(tline == (0)) {
						// top row takes its incoming pixels from the bottom row
						temp_char = proj.Chars.PairScrollDown(x, charn + (count_height - 1) * count_width + d, 1, false);
					} else {
						// scroll the others
						temp_char = proj.Chars.PairScrollDown(x, x - count_width, 1, false);
					}
					temp_chars.Items[tline * count_width + d].PasteOver(temp_char);
				}
			}

			proj.Chars.PasteOver(temp_chars, charn);
			return true;
		}

		/// <summary>
		/// whole screen, single instance,  scroll left  1
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static bool ScrollLeft(CP_Project proj, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int count_width, count_height;
			int char_per_op;
			int d, tline, charn;
			int xx;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			char_per_op = count_height * count_width;
			charn = n * char_per_op;

			CP_CharImage temp_char;
			CP_CharImageArray temp_chars = new CP_CharImageArray(char_per_op);

			// A multicolour tile scrolls by 2 screen pixels, so wide pixels are not split.
			if(proj.TileAppearsMulticolour(n)) {
				xx = 2;
			} else {
				xx = 1;
			}

			for(tline = 0; tline < count_height; tline++) {
				for(d = 0; d < count_width; d++) {
					int x;
					x = charn + tline * count_width + d;

					if(d == (count_width - 1)) {
						// rightmost column takes its incoming pixels from the leftmost column
						temp_char = proj.Chars.PairScrollLeft(x, x - count_width + 1, xx, false);
					} else {
						// scroll the others
						temp_char = proj.Chars.PairScrollLeft(x, x + 1, xx, false);
					}
					temp_chars.Items[tline * count_width + d].PasteOver(temp_char);
				}
			}
			proj.Chars.PasteOver(temp_chars, charn);
			return true;
		}

		/// <summary>
		/// whole screen, single instance,  scroll right 1
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static bool ScrollRight(CP_Project proj, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int count_width, count_height;
			int char_per_op;
			int d, tline, charn;
			int xx;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			char_per_op = count_height * count_width;
			charn = n * char_per_op;

			CP_CharImage temp_char;
			CP_CharImageArray temp_chars = new CP_CharImageArray(char_per_op);

			if(proj.TileAppearsMulticolour(n)) {
				xx = 2;
			} else {
				xx = 1;
			}

			for(tline = 0; tline < count_height; tline++) {
				for(d = 0; d < count_width; d++) {
					int x;
					x = charn + tline * count_width + d;

					if(d == 0) {
						// leftmost column takes its incoming pixels from the rightmost column
						temp_char = proj.Chars.PairScrollRight(x, x + count_width - 1, xx, false);
					} else {
						// scroll the others
						temp_char = proj.Chars.PairScrollRight(x, x - 1, xx, false);
					}
					temp_chars.Items[tline * count_width + d].PasteOver(temp_char);
				}
			}
			proj.Chars.PasteOver(temp_chars, charn);
			return true;
		}

		/// <summary>
		/// Flip one entire tileset array element - corresponds to CharImageArray Range
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static bool FlipTB(CP_Project proj, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int char_per_op;
			int count_width, count_height;
			int c, d;
			int c1;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			char_per_op = count_height * count_width;

			c1 = n * char_per_op;

			// flip all chars, using their own internal routines
			for(c = 0; c < char_per_op; c++) {
				proj.Chars.Items[c1 + c].FlipTB();
			}

			for(d = 0; d < count_width; d++) {
				// With an odd height, the middle row is left in place; its own flip is done by the
				// loop above.
				for(c = 0; c < count_height / 2; c++) {
					int index;
					int index_flip;
					index = c1 + c * count_width + d;
					index_flip = c1 + (count_height - 1 - c) * count_width + d;

					proj.Chars.Swap(index, index_flip);
				}
			}
			return true;
		}

		/// <summary>
		/// Flip one entire tileset array element - corresponds to CharImageArray Range
		///
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static bool FlipLR(CP_Project proj, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int char_per_op;
			int count_width, count_height;
			int c, d;
			int c1;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			char_per_op = count_height * count_width;

			c1 = n * char_per_op;

			// flip all chars, using their own internal routines
			// must be aware of multicolour mode
			for(c = 0; c < char_per_op; c++) {
				bool ismc;
				// The flip has to know the char's mode, because in multicolour it mirrors 2-pixel
				// units.
				ismc = proj.CharAppearsMulticolour(c1 + c, n);
				proj.Chars.Items[c1 + c].FlipLR((ismc));
			}

			for(c = 0; c < count_height; c++) {
				for(d = 0; d < count_width / 2; d++) {
					int index;
					int index_flip;

					index = c1 + c * count_width + d;
					index_flip = c1 + c * count_width + (count_width - 1) - d;

					proj.Chars.Swap(index, index_flip);
				}
			}
			return true;

		}

		/// <summary>
		/// Reflect one entire tileset array element - corresponds to CharImageArray Range
		///
		/// If there is a middle character, the master image prevails and is flipped to make the destination
		///
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static bool ReflectTB(CP_Project proj, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int char_per_op;
			int count_width, count_height;
			int c, d;
			int index;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			char_per_op = count_height * count_width;

			int c2 = n * char_per_op;

			CP_CharImage temp_char;

			for(c = 0; c < count_width; c++) {
				for(d = 0; d < (count_height / 2); d++) {
					int x;
					int y;

					x = c2 + (d * count_width) + c;
					// The top half is the master. Each char there is copied into the mirrored
					// position in the bottom half and flipped, so the old bottom half is lost.
					y = c2 + (count_height - 1) * count_width - (d * count_width) + c;
					temp_char = proj.Chars.Items[x].Copy(  );
					proj.Chars.Items[y].PasteOver(temp_char);
					proj.Chars.Items[y].FlipTB();
				}
			}

			if(count_height % 2 > 0) {
				// middle character reflection is in-place...any splitting of middle character to produce separate images must be handled outside...duplicate if necessary
				index = c2 + ((count_height / 2) * count_width);
				for(c = 0; c < count_width; c++) {
					proj.Chars.Items[index + c].ReflectTB();
				}
			}
			return true;
		}

		/// <summary>
		/// Reflect one entire tileset array element - corresponds to CharImageArray Range
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static bool ReflectLR(CP_Project proj, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int count_width, count_height;
			int char_per_op;
			int d, c;
			int x, x2;
			int index;
			int index_mid;

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			char_per_op = count_height * count_width;

			// in case of odd columns, leave the center_left one in place, copy the center_left one tot he center_right
			index = n * char_per_op;

			index_mid = (count_width / 2);

			CP_CharImage temp_char;

			for(d = 0; d < count_height; d++) {
				for(c = 0; c < (count_width / 2); c++) {
					x = index + (d * count_width) + c;
					// The left half is the master; each char is copied to its mirror column and
					// flipped there.
					x2 = index + (d * count_width) + count_width - 1 - c;
					temp_char = proj.Chars.Items[x].Copy(  );
					proj.Chars.Items[x2].PasteOver(temp_char);
					bool ismc;
					ismc = proj.CharAppearsMulticolour(x2, n);
					proj.Chars.Items[x2].FlipLR((ismc));
				}
			}

			if(count_width % 2 > 0) {
				for(d = 0; d < count_height; d++) {
					x = index + (d * count_width) + index_mid;
					bool ismc;
					ismc = proj.CharAppearsMulticolour(x, n);
					// if there is a center character in a odd column width, reflect it in place
					proj.Chars.Items[x].ReflectLR((ismc));
				}
			}
			return true;
		}

		/// <summary>
		/// Debug routine, negative on already loaded and decompressed CharImageArray Range
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static bool Negative(CP_Project proj, int n)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int c, c1;

			int char_per_op;
			char_per_op = proj.Tiles.GetHeight(  ) * proj.Tiles.GetWidth(  );

			c1 = n * char_per_op;

			for(c = 0; c < char_per_op; c++) {
				proj.Chars.Items[c1 + c].Negative(  );
			}
			return true;
		}

		/// <summary>
		/// On an indexed element of the tileset array ... just swap on multicolours
		///
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <param name="c1"></param>
		/// <param name="c2"></param>
		/// <returns></returns>

		public static bool SwapMulticolours(CP_Project proj, int n, byte c1, byte c2)
		{
			if(proj == null) { return false; }
			if(proj.Chars == null || proj.Tiles == null) { return false; }

			if(!proj.Tiles.AreDecompressed(  )) { return false; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return false; }

			int c, charn;

			int char_per_op;
			char_per_op = proj.Tiles.GetHeight(  ) * proj.Tiles.GetWidth(  );

			charn = n * char_per_op;

			for(c = 0; c < char_per_op; c++) {
				proj.Chars.Items[charn + c].SwapMulticolours(c1, c2);
			}
			return true;
		}

		/// <summary>
		/// How many different colours are used as native colour (8-15) in this Tileset?
		/// if char is multicolour, treat only as 4+ char colour
		/// if char is singlecolour, treat only as 8-15 char colour
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static int CountVisibleCharColoursInTile(CP_Project proj, int n)
		{
			int i, j;
			int count_width, count_height;
			uint c;
			int count;
			bool[] st = new bool[16];
			byte col;

			if(proj == null) { return 0; }
			if(proj.Chars == null || proj.Tiles == null) { return 0; }

			count_width = proj.Tiles.GetWidth(  );
			count_height = proj.Tiles.GetHeight(  );

			Array.Clear(st, 0, st.Length);

			for(i = 0; i < count_height; i++) {
				for(j = 0; j < count_width; j++) {
					// n is not range-checked here, unlike the other tile operations.
					c = proj.Tiles.Items[n].Data[i, j];

					if(proj.Chars.Items[c].UsingNativeColour(proj.MulticolourMode)) {
						col = proj.Chars.Items[c].GetColour();
						st[col] = true;
					}
				}
			}

			count = 0;
			for(i = 0; i < 16; i++) {
				if(st[i]) {
					count++;
				}
			}

			return count;
		}

		/// <summary>
		/// What colour is the majority of native colours in the tiles?
		/// Wasn't sure if it was better to use native (8-15) or bgcolour as the foregroundness determinant
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="n"></param>
		/// <returns></returns>
		public static byte GetDominantCharColour(CP_Project proj, int n)
		{
			int i, chars;
			int[] dist = new int[16];
			byte c, result;
			bool ismc;
			bool any;

			any = false;
			if(proj == null) { return 0; }
			if(proj.Chars == null || proj.Tiles == null) { return 0; }

			if(n < 0 || n > proj.Tiles.GetCount(  ) - 1) { return 0; }

			chars = proj.Tiles.GetWidth(  ) * proj.Tiles.GetHeight();

			Array.Clear(dist, 0, dist.Length);

			for(i = 0; i < chars; i++) {
				if(proj.CharAppearsMulticolour(n * chars + i, n)) {
					ismc = true;
					any = true;
				} else {
					ismc = false;
				}

				c = proj.Chars.Items[n * chars + i].GetColour();

				if(proj.Chars.Items[n * chars + i].UsingNativeColour(ismc)) {
					// Colours 0 to 7  or 8 to 15 only
					dist[c]++;
				}
			}

			// With no native colours counted, this falls back to 8 if any char is multicolour,
			// otherwise to 0. Any counted colour replaces it.
			if(any) {
				result = 8;
			} else {
				result = 0;
			}

			i = 0;
			for(chars = 0; chars < 16; chars++) {
				// Strict > means a tie goes to the lower colour index.
				if(dist[chars] > i) {
					i = dist[chars];
					result = (byte)chars;
				}
			}

			return result;
		}
	}
}
