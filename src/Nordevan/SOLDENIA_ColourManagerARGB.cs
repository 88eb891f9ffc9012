/*
 * Builds four 16-entry palettes from one ARGB table: the colours as given, a brightened copy, a
 * greyscale copy darkened by the same amount, and a plain greyscale copy. The constructor starts
 * from a preset table; MakePalettes rebuilds all four, and rejects null or any length other than
 * 16, leaving existing palettes as they were.
 */
namespace Nordevan
{
    using System.Drawing.Imaging;

	/// <summary>
	/// SOLDENIA_ColourManager
	/// </summary>

	public class SOLDENIA_ColourManagerARGB
	{
        public SOLDENIA_ColourPaletteARGB PaletteColour_RegBright;
        public SOLDENIA_ColourPaletteARGB PaletteColour_HighBright;
        public SOLDENIA_ColourPaletteARGB PaletteGreyscale_RegBright;
        public SOLDENIA_ColourPaletteARGB PaletteGreyscale_HighBright;
        private const int BRIGHTEN_Q = 40;
		private const int DARKEN_Q = -40;

		public SOLDENIA_ColourManagerARGB ()
		{
			this.MakePalettes(SOLDENIA_ColourPalettePresetsARGB.PeptoLight);
		}

		public bool MakePalettes (uint[] paletteARGB)
		{
			if (paletteARGB == null)
			{
                return false;
			}

			if (paletteARGB.Length != 16)
			{
				return false;
			}

			PaletteColour_RegBright = new SOLDENIA_ColourPaletteARGB(paletteARGB, "Colours Regular Brightness");

			PaletteColour_HighBright = new SOLDENIA_ColourPaletteARGB(paletteARGB, "Colours High Brightness");
			// The two adjustments use opposite steps of the same size, +40 for high-brightness
			// colour and -40 for regular greyscale.
			PaletteColour_HighBright.AdjustBrightness(BRIGHTEN_Q, false);

			PaletteGreyscale_RegBright = new SOLDENIA_ColourPaletteARGB(paletteARGB, "Greyscales Regular Brightness");
			PaletteGreyscale_RegBright.ToGrey();
			PaletteGreyscale_RegBright.AdjustBrightness(DARKEN_Q, false);

			PaletteGreyscale_HighBright = new SOLDENIA_ColourPaletteARGB(paletteARGB, "Greyscales High Brightness");
			PaletteGreyscale_HighBright.ToGrey();

            return true;
		}
    }
}
