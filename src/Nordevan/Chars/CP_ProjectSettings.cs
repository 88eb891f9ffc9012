namespace Nordevan.Chars
{
	/// <summary>
	/// The project's display and colour settings: the VIC-II display mode, the level at which
	/// colour is assigned, the five colour slots (VIC colour numbers) and the active pen.
	/// </summary>
	public class CP_ProjectSettings {
		public const byte DEF_COLR_BG1 = (byte)VicColour.Brown;
		public const byte DEF_COLR_MC1 = (byte)VicColour.Black;
		public const byte DEF_COLR_MC2 = (byte)VicColour.White;
		public const byte DEF_COLR_BG4 = (byte)VicColour.MidGrey;
		public const byte DEF_COLR_CHR = (byte)VicColour.Cyan;

		public DisplayModes DisplayMode;
		public ColouringMethods ColouringMethod;

		public byte Colr_Bg1;
		public byte Colr_Bg2Mc1;
		public byte Colr_Bg3Mc2;
		public byte Colr_Bg4;
		public byte Colr_Chr;

		/// <summary>
		/// The active pen slot: 0 background, 1 and 2 multi-colour, 3 char, 4 the fourth
		/// background (ECM only).
		/// </summary>
		public int ActiveColour;

		public CP_ProjectSettings() {
			DisplayMode = DisplayModes.HiRes;
			ColouringMethod = ColouringMethods.PerMap;

			Colr_Bg1 = DEF_COLR_BG1;
			Colr_Bg2Mc1 = DEF_COLR_MC1;
			Colr_Bg3Mc2 = DEF_COLR_MC2;
			Colr_Bg4 = DEF_COLR_BG4;
			Colr_Chr = DEF_COLR_CHR;

			ActiveColour = (int)VicPen.Chr;
		}

		/// <summary>
		/// True when the active pen paints a double-width pixel: under multi-colour display the
		/// multi-colour pens 1 and 2 always do, and every pen does while the char colour is a
		/// multi-colour one (above 7).
		/// </summary>
		public bool ActivePenIsWide() {
			if(DisplayMode != DisplayModes.MCM || ActiveColour > (int)VicPen.Chr)
				return false;

			return ActiveColour == (int)VicPen.Mc1 || ActiveColour == (int)VicPen.Mc2 || Colr_Chr > 7;
		}

		/// <summary>
		/// A fresh copy of the pen colours, indexed by VicPen. Callers may write into it.
		/// </summary>
		public byte[] GetPenColours() {
			return new byte[] { Colr_Bg1, Colr_Bg2Mc1, Colr_Bg3Mc2, Colr_Chr, Colr_Bg4 };
		}
	}

	/// <summary>
	/// The steps that CP_Project.Compress runs, as chosen in the compress dialog.
	/// </summary>
	public class CP_CompressorSettings {
		public bool RemoveDupeChars;
		public bool RemoveDupeTiles;
		public bool RemoveUnusedChars;
		public bool RemoveUnusedTiles;
		public bool SortCharsByMaterialAsc;
		public bool SortCharsByColourAsc;
		public bool SortTilesByColourAsc;
	}
}
