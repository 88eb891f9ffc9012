/*
 * Holds a set of CP_XTile items that all share one width and height, both fixed when the array is
 * constructed.
 */
namespace CharPad
{
	public class CP_XTileArray
	{
		public const int MaxCount = 65536;

		public CP_XTile[] Items;
		private int Count;
		private int Width;
		private int Height;

		/// <summary>
		/// Clamps the count to 1..65536 and each side to 1..10, so width 12 becomes 10, before
		/// building every tile at that size.
		/// </summary>
		public CP_XTileArray(int quantity, int width, int height)
		{
			Count  = quantity < 1 ? 1 : quantity > MaxCount ? MaxCount : quantity;
			Width  = width    < 1 ? 1 : width    > 10       ? 10       : width;
			Height = height   < 1 ? 1 : height   > 10       ? 10       : height;

			Items = new CP_XTile[Count];
			for (int n = 0; n < Count; n++)
				Items[n] = new CP_XTile(Width,Height);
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
	}
}
