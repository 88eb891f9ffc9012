namespace CharPad
{
	/**
		Represents an 'Exported Bitmap'.

		These are (or will be) used for para-graphics and for Hires bitmaps.
	*/
	public class CP_XTile
	{
		/// <summary>
		/// Width and height are clamped to 1..MaxWidth and 1..MaxHeight rather than rejected, so 0
		/// or a negative size gives 1 and 15 gives 10.
		/// </summary>
		public const int MaxWidth = 10;
		public const int MaxHeight = 10;
		public const byte DefaultColour = 3;

		// Chars stored top-to-bottom, left-to-right,
		// so first char is at top-left of finished Xtile.
		public CP_CharImage[,] Images;

		// Original dimensions.
		private int Width; // In characters, not pixels.
		private int Height; // In characters, not pixels.
		private int Area;

		// Colour of the exported bitmap.
		public byte Colour;

		public string Name;
		public byte Tag;

		public CP_XTile(int width, int height)
		{
			Width = width < 1
				? 1
				: width > MaxWidth
					? MaxWidth : width;
			Height = height < 1
				? 1
				: height > MaxHeight
					? MaxHeight : height;

			// Area uses the clamped sizes, so it is always between 1 and 100.
			Area = Height * Width;

			// Chars stored top-to-bottom, left-to-right,
			// so first char is at top-left of finished Xtile.
			Images = new CP_CharImage[Height, Width];
			int x, y;
			for(y = 0; y < Height; y++)
				for(x = 0; x < Width; x++)
					Images[y, x] = new CP_CharImage();

			Colour = DefaultColour;
			Name = "Untitled";
			Tag = 0;
		}

		public int GetWidth() { return Width; }
		public int GetHeight() { return Height; }
	}
}
