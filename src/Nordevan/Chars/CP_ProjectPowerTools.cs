/*
 * Static helpers that report whether a character or tile shows in multicolour under the project's
 * display and colouring settings, and that swap, dedupe, prune or sort the character and tile
 * sets. Each modifying method first asks the chars or tiles collection to make the change, which
 * returns either a success flag or a moves array. It then rewrites whatever layer refers to that
 * collection. Character changes are applied to every tile, or to the map when there are no tiles.
 * Tile changes are applied to the map. Methods return false on a null project or a missing
 * collection, and most also return false when there are fewer than two items.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

using Nordevan;

namespace Nordevan.Chars
{
	public static class CP_ProjectPowerTools
	{
		// -----------------------------------------------------------------------------
		// -----------------------------------------------------------------------------

		#region Appearance

		public static bool CharAppearsMulticolour(CP_Project proj, int char_n, int tile_n)
		{
			// Only MCM display mode can give multicolour. After that, the colouring method picks
			// the source: the map-wide Colr_Chr value, the character at char_n, or the tile at
			// tile_n. Neither index is range-checked here.
			if (proj == null) { return false; }

			// No colour scheme

			if (proj.Settings.DisplayMode != DisplayModes.MCM)
				return false;

			// Fixed colour scheme

			if (proj.Settings.ColouringMethod == ColouringMethods.PerMap)
				// Foreground character colour is >7
				if (proj.Settings.Colr_Chr > 7)
					return true;

			// Per-character colour scheme

			if (proj.Settings.ColouringMethod == ColouringMethods.PerChar)
				// Char is multi-colour
				if (proj.Chars.Items[char_n].IsMulticolour())
					return true;

			// Per-tile colour scheme

			if (proj.Tiles != null)
				if (proj.Settings.ColouringMethod == ColouringMethods.PerTile)
					// Tile is multi-colour
					if (proj.Tiles.Items[tile_n].IsMulticolour())
						return true;

			// Reached for any other colouring method, when there are no tiles under PerTile, or
			// when the chosen source is not multicolour.
			return false;
		}

		#endregion

		// -----------------------------------------------------------------------------
		#region Modify

		public static bool Chars_SafeSwap(CP_Project proj, int a, int b)
		{
			if (proj == null) { return false; }
			if (proj.Chars == null) { return false; }
			
			bool swappingECM;
			
			// In ECM mode the swap is passed to Chars.Swap and the references are corrected per
			// 64-entry block below.
			if (proj.Settings.DisplayMode == DisplayModes.ECM)
				swappingECM = true;
			else swappingECM = false;
			
			if (proj.Chars.Swap(a, b, swappingECM) == true)
			{
				int i, n;
				
				if (swappingECM)
				{
					// Both indexes are reduced to their offset within a 64-entry block, and the
					// loop corrects that pair of offsets in every block below the character count.
					// For example, a=70 and b=5 with 256 chars give the pairs (6,5), (70,69),
					// (134,133) and (198,197), then stop at 262.
					a &= 0x3f;
					b &= 0x3f;
					
					do
					{
						// When tiles exist, only the tiles are corrected and the map is left
						// alone; the map is corrected only when there are no tiles.
						if (proj.Tiles != null)
						{
							n = proj.Tiles.GetCount();

							for (i = 0; i < n; i++)
								proj.Tiles.Items[i].CorrectDataSwap(a, b);
						}
						else if (proj.Map != null)
							proj.Map.CorrectDataSwap(a, b);

						a += 64;
						b += 64;
					}
					while ((a < proj.Chars.GetCount()) && (b < proj.Chars.GetCount()));
				}
				else if (proj.Tiles != null)
				{
					n = proj.Tiles.GetCount();

					for (i = 0; i < n; i++)
						proj.Tiles.Items[i].CorrectDataSwap(a, b);
				}
				else if (proj.Map != null)
					proj.Map.CorrectDataSwap(a, b);
				
				return true;
			}

			return false;
		}

		// -------------------------------------------------------------------------

		public static bool Chars_SafeRemoveDuplicates(CP_Project proj)
		{
			if (proj == null) { return false; }
			if (proj.Chars == null) { return false; }
			if (proj.Chars.GetCount() < 2) { return false; }

			bool perChar;

			// Under per-character colouring, this flag is passed to RemoveDuplicateItems along
			// with a second argument of true.
			if (proj.Settings.ColouringMethod == ColouringMethods.PerChar)
				perChar = true;
			else perChar = false;

			int n = proj.Chars.GetCount();
			int[] moves;

			if ((moves = proj.Chars.RemoveDuplicateItems(perChar, true)) != null)
			{
				// The moves array must hold one entry per character from before the call. Any
				// other length returns false without correcting the tiles or the map.
				if (moves.Length != n)
					return false;

				if (proj.Tiles != null)
				{
					int i, n2 = proj.Tiles.GetCount();

					for (i = 0; i < n2; i++)
						proj.Tiles.Items[i].CorrectDataMovements(moves);
				}
				else if (proj.Map != null)
					proj.Map.CorrectDataMovements(moves);

				return true;
			}

			return false;
		}

		// -------------------------------------------------------------------------

		public static bool Chars_SafeRemoveUnused(CP_Project proj)
		{
			if (proj == null) { return false; }
			if (proj.Chars == null) { return false; }
			if (proj.Chars.GetCount() < 2) { return false; }
			// Usage can only be found from tiles or a map, so the method stops when neither
			// exists.
			if (proj.Tiles == null && proj.Map == null) { return false; }

			HashSet<uint> used;

			int[] moves;

			// The used set comes from the tiles when they exist, otherwise from the map.
			if (proj.Tiles != null)
			{
				if ((used = proj.Tiles.GetContentsHashSet()) != null)
				{
					if ((moves = proj.Chars.RemoveUnusedItems(used)) != null)
					{
						int i, n = proj.Tiles.GetCount();

						for (i = 0; i < n; i++)
							proj.Tiles.Items[i].CorrectDataMovements(moves);
					}
				}
			}
			else if (proj.Map != null)
			{
				if ((used = proj.Map.GetContentsHashSet()) != null)
				{
					if ((moves = proj.Chars.RemoveUnusedItems(used)) != null)
						proj.Map.CorrectDataMovements(moves);
				}
			}

			// Returns true whenever a tiles or map layer exists, even if no used set or moves
			// array came back.
			return true;
		}

		// -------------------------------------------------------------------------

		public static bool Chars_SafeSortByMaterial(CP_Project proj)
		{
			if (proj == null) { return false; }
			if (proj.Chars == null) { return false; }
			if (proj.Chars.GetCount() < 2) { return false; }
			// Fewer than two distinct materials returns false before any sort is attempted.
			if (proj.Chars.CountMaterials() < 2) { return false; }

			int[] moves;

			if ((moves = proj.Chars.SortByMaterial()) != null)
			{
				int i, n2;

				if (proj.Tiles != null)
				{
					n2 = proj.Tiles.GetCount();

					for (i = 0; i < n2; i++)
						proj.Tiles.Items[i].CorrectDataMovements(moves);

				}
				else if (proj.Map != null)
					proj.Map.CorrectDataMovements(moves);

				return true;
			}

			return false;
		}

		// -------------------------------------------------------------------------

		public static bool Chars_SafeSortByColour(CP_Project proj)
		{
			if (proj == null) { return false; }
			if (proj.Chars == null) { return false; }
			if (proj.Chars.GetCount() < 2) { return false; }
			// As with materials, fewer than two colours returns false before sorting.
			if (proj.Chars.CountColours() < 2) { return false; }

			int[] moves;

			if ((moves = proj.Chars.SortByColour()) != null)
			{
				int i, n2;

				if (proj.Tiles != null)
				{
					n2 = proj.Tiles.GetCount();

					for (i = 0; i < n2; i++)
						proj.Tiles.Items[i].CorrectDataMovements(moves);
				}
				else if (proj.Map != null)
					proj.Map.CorrectDataMovements(moves);

				return true;
			}

			return false;
		}

		#endregion

		// -----------------------------------------------------------------------------
		#region TilePower

		public static bool TileAppearsMulticolour(CP_Project proj, int n)
		{
			// Only the map-wide check and the per-tile check depend on n directly; the
			// per-character check reads the tile's cells.
			if (proj == null) { return false; }
			if (proj.Tiles == null) { return false; }

			// No colour scheme

			if (proj.Settings.DisplayMode != DisplayModes.MCM)
				return false;

			// Fixed colour scheme

			if (proj.Settings.ColouringMethod == ColouringMethods.PerMap)
				if (proj.Settings.Colr_Chr > 7)
					return true;

			// Per-tile colour scheme

			if (proj.Settings.ColouringMethod == ColouringMethods.PerTile)
				if (proj.Tiles.Items[n].IsMulticolour())
					return true;

			// Per-char colour scheme

			if (proj.Settings.ColouringMethod == ColouringMethods.PerChar)
			{
				int i;
				int j;
				// Under per-character colouring, every cell of tile n is checked in row-major
				// order via Data[row, col]. The first multicolour character returns true, so a 2x2
				// tile checks at most 4 chars.
				int cols = proj.Tiles.GetWidth();
				int rows = proj.Tiles.GetHeight();

				for (j = 0; j < rows; j++)
					for (i = 0; i < cols; i++)
						if (proj.Chars.Items[proj.Tiles.Items[n].Data[j, i]].IsMulticolour())
							return true;
			}

			return false;
		}

		// -------------------------------------------------------------------------

		public static bool Tiles_SafeSwap(CP_Project proj, int a, int b)
		{
			if (proj == null) { return false; }
			if (proj.Tiles == null) { return false; }

			if (proj.Tiles.Swap(a, b) == true)
			{
				// Only the map refers to tiles, so the map is the only layer corrected.
				if (proj.Map != null)
					proj.Map.CorrectDataSwap(a, b);

				return true;
			}

			return false;
		}

		// -------------------------------------------------------------------------

		public static bool Tiles_SafeRemoveDuplicates(CP_Project proj)
		{
			if (proj == null) { return false; }
			if (proj.Tiles == null) { return false; }
			if (proj.Tiles.GetCount() < 2) { return false; }

			bool perTile;

			// Under per-tile colouring, this flag is passed to RemoveDuplicateItems.
			if (proj.Settings.ColouringMethod == ColouringMethods.PerTile)
				perTile = true;
			else perTile = false;

			int n = proj.Tiles.GetCount();
			int[] moves;

			if ((moves = proj.Tiles.RemoveDuplicateItems(perTile)) != null)
			{
				// A moves array whose length differs from the old tile count returns false, and
				// the map is not corrected.
				if (moves.Length != n)
					return false;

				if (proj.Map != null)
					proj.Map.CorrectDataMovements(moves);

				return true;
			}

			return false;
		}

		// -------------------------------------------------------------------------

		public static bool Tiles_SafeRemoveUnused(CP_Project proj)
		{
			if (proj == null) { return false; }
			// Unused tiles can only be found from the map, so both the tiles and the map are
			// required.
			if ((proj.Tiles == null) || (proj.Map == null)) { return false; }
			if (proj.Tiles.GetCount() < 2) { return false; }

			HashSet<uint> used;

			if ((used = proj.Map.GetContentsHashSet()) != null)
			{
				int[] moves;

				if ((moves = proj.Tiles.RemoveUnusedItems(used)) != null)
					proj.Map.CorrectDataMovements(moves);

				// Returns true once a used set is obtained, whether or not RemoveUnusedItems
				// returned moves.
				return true;
			}

			return false;
		}

		// -------------------------------------------------------------------------

		public static bool Tiles_SafeSortByColour(CP_Project proj)
		{
			if (proj == null) { return false; }
			if (proj.Tiles == null) { return false; }
			if (proj.Tiles.GetCount() < 2) { return false; }
			// Fewer than two tile colours returns false without sorting.
			if (proj.Tiles.CountColours() < 2) { return false; }

			int[] moves;

			if ((moves = proj.Tiles.SortByColour()) != null)
			{
				if (proj.Map != null)
					proj.Map.CorrectDataMovements(moves);

				return true;
			}

			return false;
		}

		#endregion

		// -----------------------------------------------------------------------------
	}
}
