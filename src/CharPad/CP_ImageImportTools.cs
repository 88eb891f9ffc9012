namespace CharPad
{
	/// <summary>
	/// helpers for preparing imported bitmaps
	/// </summary>
	public static class CP_ImageImportTools
	{
		/// <summary>
		/// Snap to nearest 16-colour color
		/// </summary>
		/// <param name="img"></param>
		/// <param name="palette"></param>
		/// <returns></returns>
		public static bool PaletteSnap16(System.Drawing.Bitmap img, Nordevan.SOLDENIA_ColourPaletteARGB palette)
		{
			if(img == null) { return false; }
			if(palette == null) { return false; }

			int i, j;
			uint col, cl;
			byte cm;

			// This value only seeds the one-entry cache. Runs of identical pixels then skip the
			// closest-colour search.
			cl = 0x31415926;
			cm = 0;

			for(j = 0; j < img.Height; j++) {
				for(i = 0; i < img.Width; i++) {
					col = (uint)img.GetPixel(i, j).ToArgb();

					if(col != cl) {
						cm = palette.FindClosestColour(col, false);
						cl = col;
					}
					// Every pixel is rewritten with the palette colour, even when it already
					// matched.
					img.SetPixel(i, j, System.Drawing.Color.FromArgb((int)(palette.Items[cm].GetValue()))
					);
				}
			}

			return true;

		}

		/// <summary>
		/// counts the distinct colours in a bitmap
		/// </summary>
		/// <param name="img"></param>
		/// <returns></returns>
		private static int BitmapCountColours(System.Drawing.Bitmap img)
		{
			if(img == null) { return 0; }

			int i, j;
			System.Collections.Generic.HashSet<uint> cs = new System.Collections.Generic.HashSet<uint>();

			for(j = 0; j < img.Height; j++) {
				for(i = 0; i < img.Width; i++) {
					cs.Add((uint)img.GetPixel(i, j).ToArgb());
				}
			}
			return cs.Count;
		}

		/// <summary>
		/// clones the image cropped down to a whole number of cells
		/// </summary>
		/// <param name="img"></param>
		/// <returns></returns>
		public static bool CropWholeCells(ref System.Drawing.Bitmap img, int cellWidth, int cellHeight)
		{
			if(img == null) { return false; }

			int w, h;
			// Width and height are rounded down to whole cells. Example: width 100 with cell width
			// 8 gives 96. A cell size of 0 throws.
			w = ((img.Width / cellWidth) * cellWidth);
			h = ((img.Height / cellHeight) * cellHeight);

			// quick clone & chop
			img = img.Clone(new System.Drawing.Rectangle(0, 0, w, h), System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			return true;
		}
	}
}
