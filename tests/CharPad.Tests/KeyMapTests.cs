using System.IO;
using Nordevan.Chars;
using Xunit;

namespace CharPad.Tests
{
	public class KeyMapTests
	{
		// Same calls as Form_CP_Main.mnu_TextImportMap_Click, on the C64 upper case ROM order:
		// lower case prints as upper case, '~' has no char and prints as the space (32).
		[Fact]
		public void TextImportPrintsScreenCodes()
		{
			var proj = new CP_Project(256, 0, 1, 1, 6, 1);
			proj.SetKeyMap(KeyCharMap.C64RomUpper_x64);
			Assert.Equal(32, proj.Chars.SpaceItem);

			var sr = new StringReader("Hi 2\nok~");
			string line;
			while((line = sr.ReadLine()) != null) {
				string[] tokens = line.Split(" ".ToCharArray());
				for(int i = 0; i < tokens.Length; i++) {
					proj.Map.CursorPrintString(tokens[i], proj.AsciiConversionTable);
					if(proj.Map.SelPointA.X != 0)
						proj.Map.CursorPrintCell(proj.Map.SpaceValue);
				}
				proj.Map.CursorCRLF();
			}
			proj.CorrectDataMax();

			Assert.Equal(new uint[] { 8, 9, 32, 50, 32, 32 }, Row(proj, 0));
			Assert.Equal(new uint[] { 15, 11, 32, 32, 32, 32 }, Row(proj, 1));
		}

		private static uint[] Row(CP_Project proj, int y)
		{
			var row = new uint[proj.Map.GetWidth()];
			for(int x = 0; x < row.Length; x++)
				row[x] = proj.Map.Data[y, x];
			return row;
		}
	}
}
