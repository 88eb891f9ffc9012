namespace Nordevan.Chars
{
	/// <summary>
	/// One table per key map (CP_Project.SetKeyMap). Each table has 128 entries, indexed by an ASCII
	/// code (SOLDENIA_Map.CursorPrintString masks chars to 7 bits), and gives the index of that
	/// character in a char/tile set that begins at zero and holds the number of characters the key
	/// map's name ends with. Each table is built from a string holding the set in order: the
	/// character at position n is item n.
	///
	/// Subscii_x96: ASCII 32-127 in ASCII order (space is 0, DEL is 95).
	/// Subscii_x64: ASCII 32-95 in ASCII order (space to underscore, no lower case).
	/// Subscii_x48: space ! " ' ( ) , - . / 0-9 : ? A-Z, in ASCII order.
	/// Subscii_x37: space 0-9 A-Z, in ASCII order.
	/// Ascii_x95: ASCII 32-126 in ASCII order.
	/// PetsciiUnshifted_x62: PETSCII 32-93 in PETSCII order (space to ']', upper case).
	/// PetsciiShifted_x91: PETSCII 32-122 in PETSCII order (space to '@', a-z, [ £ ] ↑ ←, the
	/// horizontal line, A-Z).
	/// C64RomUpper_x64: C64 screen codes 0-63 of the upper case ROM set (@ A-Z [ £ ] ↑ ←, then
	/// space to '?'), so space is 32.
	/// C64RomMixed_x91: C64 screen codes 0-90 of the mixed case ROM set (@ a-z [ £ ] ↑ ←, space
	/// to '?', the horizontal line, A-Z), so space is 32.
	///
	/// In the PETSCII and C64 ROM sets '\', '^' and '_' print as £, ↑ and ← (the C64 characters at
	/// those codes). Sets with no lower case print a-z as A-Z. Every other ASCII code with no
	/// character in the set maps to the set's space, the same value the text import puts between
	/// words and the project uses as its space item.
	/// </summary>
	public static class CP_AsciiConversionTables
	{
		// '\u2500' stands for the C64's horizontal line, which has no ASCII code.
		public static readonly byte[] ConvTable_Subscii_x96 = MakeTable(" !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\x7F");
		public static readonly byte[] ConvTable_Subscii_x64 = MakeTable(" !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_");
		public static readonly byte[] ConvTable_Subscii_x48 = MakeTable(" !\"'(),-./0123456789:?ABCDEFGHIJKLMNOPQRSTUVWXYZ");
		public static readonly byte[] ConvTable_Subscii_x37 = MakeTable(" 0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ");
		public static readonly byte[] ConvTable_Ascii_x95 = MakeTable(" !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~");
		public static readonly byte[] ConvTable_PetsciiShifted_x91 = MakeTable(" !\"#$%&'()*+,-./0123456789:;<=>?@abcdefghijklmnopqrstuvwxyz[\\]^_\u2500ABCDEFGHIJKLMNOPQRSTUVWXYZ");
		public static readonly byte[] ConvTable_PetsciiUnshifted_x62 = MakeTable(" !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]");
		public static readonly byte[] ConvTable_C64RomMixed_x91 = MakeTable("@abcdefghijklmnopqrstuvwxyz[\\]^_ !\"#$%&'()*+,-./0123456789:;<=>?\u2500ABCDEFGHIJKLMNOPQRSTUVWXYZ");
		public static readonly byte[] ConvTable_C64RomUpper_x64 = MakeTable("@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_ !\"#$%&'()*+,-./0123456789:;<=>?");

		private static byte[] MakeTable(string set) {
			var table = new byte[128];

			for(var c = 0; c < 128; c++) {
				var n = set.IndexOf((char)c);
				if(n < 0 && c >= 'a' && c <= 'z')
					n = set.IndexOf((char)(c - 32));
				if(n < 0)
					n = set.IndexOf(' ');
				table[c] = (byte)n;
			}

			return table;
		}//end function
	}
}
