namespace Nordevan.Chars
{
	/// <summary>
	/// The 'CP_XTileArray' class forms an array of 'CP_XTile' class instances, which may be
	/// read to form a foreign tile-set exchange format.
	/// </summary>
	public class CP_XTileArray
	{
		//PRIVATE VARIABLES...
		//
		private int Count, Width, Height;

		//PUBLIC VARIABLES...
		//
		public CP_XTile[] Items;

		//CONSTRUCTORS...
		//

		/// <summary>
        /// Initializes this class instance with the given parameters.
        /// </summary>
        /// <param name="quantity">The number of tiles to allocate.</param>
		/// <param name="tileWidth">The width in cells (8-pixels) of this tile-set.</param>
		/// <param name="tileHeight">The height in cells (8-pixels) of this tile-set.</param>
		public CP_XTileArray(int quantity, int tileWidth, int tileHeight)
		{
			//range-check arguments.
			//
			Count = 0;
			
			// Sizes are clamped to at least 1, so Items is never empty and every tile is
			// allocated.
			quantity = quantity < 1 ? 1 : quantity;
			tileWidth = tileWidth < 1 ? 1 : tileWidth;
			tileHeight = tileHeight < 1 ? 1 : tileHeight;

			//allocate extended-tiles.
			//
			Items = new CP_XTile[quantity];
			if (Items != null){

				Count = quantity;

				for (int i = 0; i < quantity; ++i)
				{
					Items[i] = new CP_XTile(tileWidth, tileHeight);
				}
			}

			//[remember] dimensions (shared by all contained tiles). 
			//
			Width = tileWidth;
			// Width and Height keep the clamped values, not the arguments as given.
			Height = tileHeight;
		}

		/// <summary>
        /// Initializes this class instance with the given parameters.
        /// </summary>
        /// <param name="proj">The project instance to create an exchange array from (which this constructor does *not* free).</param>
        /// <param name="tile_a">The start-tile index (in ordered list of tiles in project).</param>
        /// <param name="tile_b">The final-tile index (in ordered list of tiles in project).</param>
		/// <param name="ghostImages">Whether to store character images with tile-cells in "ghost format", or not.</param>
		public CP_XTileArray(CP_Project proj, int tile_a, int tile_b, bool ghostImages)
		{
			//preview-assertions...
			if (proj == null)
				return;

			if (proj.Tiles == null || proj.Chars == null)
				return;

			// Any invalid range returns early, leaving Items null and Count, Width and Height
			// zero.
			if (tile_a > tile_b)
				return;

			if (tile_a < 0 || tile_a > proj.Tiles.GetCount() - 1)
				return;

			if (tile_b < 0 || tile_b > proj.Tiles.GetCount() - 1)
				return;

			//local definitions...
			//
			int quantity = tile_b - tile_a + 1;

			//allocate extended-tiles...
			//
			Items = new CP_XTile[quantity];
			
			// The range is inclusive: tile_a 2 and tile_b 5 give 4 tiles, and Items[0] is project
			// tile 2.
			for (int i = 0; i < quantity; ++i)
			{
				Items[i] = new CP_XTile(proj, tile_a + i, ghostImages);
			}

			//[remember] dimensions (shared by all contained tiles)...
			//
			Count = quantity;
			Width = proj.Tiles.GetWidth();
			Height = proj.Tiles.GetHeight();
		}

		//PUBLIC METHODS...
		//
		
		/// <summary>
        /// Returns the quantity of tiles stored by the array.
        /// </summary>
		public int GetCount()
		{
			return Count;
		}

		/// <summary>
        /// Returns the width of tiles stored by the array.
        /// </summary>
		public int GetWidth()
		{
			return Width;
		}

		/// <summary>
        /// Returns the height of tiles stored by the array.
        /// </summary>
		public int GetHeight()
		{
			return Height;
		}

		/// <summary>
        /// Returns the area of tiles stored by the array.
        /// </summary>
		public int GetArea()
		{
			return Height * Width;
		}
	}
}
