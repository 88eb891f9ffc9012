/*
 * Checks project-wide operations: compression driven by the compress dialog's settings,
 * compression with default settings, pen width per display mode, and undo and redo of one char and
 * map edit. The compress tests share one project of six chars and four tiles. They read what each
 * map cell shows through CellRow, so the merged and removed chars and tiles can be checked against
 * the picture from before.
 */
using System.Reflection;
using System.Windows.Forms;
using CharPad;
using Nordevan.Chars;
using Xunit;

namespace CharPad.Tests
{
	public class ProjectTests
	{
		static void SetRow(CP_CharImage c, byte v) { for(int y = 0; y < 8; y++) c.Data[y] = v; }

		// Chars: 0 blank, 1 and 2 the same, 3 another, 4 used by no tile, 5 blank again.
		// Tiles of 2x1: 0 [0,0], 1 [1,3], 2 [2,3] (same as 1 once chars merge), 3 [1,1] not on the map.
		static CP_Project MakeProject() {
			var p = new CP_Project(6, 4, 2, 1, 4, 1);
			SetRow(p.Chars.Items[1], 0x81);
			SetRow(p.Chars.Items[2], 0x81);
			SetRow(p.Chars.Items[3], 0x3C);
			SetRow(p.Chars.Items[4], 0xFF);
			uint[,] tiles = { { 0, 0 }, { 1, 3 }, { 2, 3 }, { 1, 1 } };
			for(int t = 0; t < 4; t++) { p.Tiles.Items[t].Data[0, 0] = tiles[t, 0]; p.Tiles.Items[t].Data[0, 1] = tiles[t, 1]; }
			p.Map.Data[0, 0] = 0; p.Map.Data[0, 1] = 1; p.Map.Data[0, 2] = 2; p.Map.Data[0, 3] = 0;
			return p;
		}

		/// <summary>
		/// Follows map cell mx to its tile, then that tile's column tx to a char, and returns the
		/// char's first row. Row 0 is enough because SetRow fills all eight rows alike.
		/// </summary>
		static byte CellRow(CP_Project p, int mx, int tx) {
			return p.Chars.Items[p.Tiles.Items[p.Map.Data[0, mx]].Data[0, tx]].Data[0];
		}

		[Fact]
		public void CompressDialogSettingsDriveEachStep() {
			var p = MakeProject();
			var frm = new Form_CP_CompressDialog(null, p);
			foreach(var name in new[] { "chk_RemoveDupeChars", "chk_RemoveUnusedChars", "chk_RemoveDupeTiles", "chk_RemoveUnusedTiles" })
				((CheckBox)typeof(Form_CP_CompressDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).Checked = true;
			// The handler runs after the four boxes are ticked, and frm.Settings, read after the
			// form is disposed, holds the steps it took from them.
			typeof(Form_CP_CompressDialog).GetMethod("Btn_OkClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, null });
			frm.Dispose();

			byte[] before = new byte[8];
			// Eight values: four map cells times two tile columns.
			for(int i = 0; i < 8; i++) before[i] = CellRow(p, i / 2, i % 2);

			p.Compress(frm.Settings);

			// Chars 0 and 5 merge, 1 and 2 merge, and unused char 4 goes, leaving 3. Tile 2
			// becomes a copy of tile 1 and tile 3 is off the map, leaving 2.
			Assert.Equal(3, p.Chars.GetCount());
			Assert.Equal(2, p.Tiles.GetCount());
			// Whatever the renumbering, each map cell still shows the same rows.
			for(int i = 0; i < 8; i++) Assert.Equal(before[i], CellRow(p, i / 2, i % 2));
		}

		[Fact]
		public void CompressWithNoStepsChosenChangesNothing() {
			var p = MakeProject();
			p.Compress(new CP_CompressorSettings());
			Assert.Equal(6, p.Chars.GetCount());
			Assert.Equal(4, p.Tiles.GetCount());
		}

		[Fact]
		public void PenWidthFollowsDisplayModeAndCharColour() {
			var s = new CP_Project(256, 0, 0, 0, 40, 25).Settings;
			Assert.Equal(3, s.ActiveColour);
			Assert.Equal(s.Colr_Chr, s.GetPenColours()[s.ActiveColour]);

			s.ActiveColour = 1;
			Assert.False(s.ActivePenIsWide());          // hi-res: no pen is wide
			s.DisplayMode = DisplayModes.MCM;
			Assert.True(s.ActivePenIsWide());           // multi-colour pens are wide
			s.ActiveColour = 3;
			Assert.False(s.ActivePenIsWide());          // hi-res char colour (Cyan, 3)
			// Char colour 3 has bit 3 clear, so under MCM it draws hi-res pixels; 8 | 3 = 11 sets
			// that bit.
			s.Colr_Chr = 8 | 3;
			Assert.True(s.ActivePenIsWide());           // multi-colour char colour
			s.DisplayMode = DisplayModes.ECM;
			s.ActiveColour = 4;
			Assert.False(s.ActivePenIsWide());
			Assert.Equal(s.Colr_Bg4, s.GetPenColours()[4]);
		}

		[Fact]
		public void UndoAndRedoRestoreChars() {
			var p = new CP_Project(256, 0, 0, 0, 40, 25);
			Assert.False(p.UndoRecorder.CanUndo());

			p.Chars.Items[1].SetPixel(0, 0, 3, false);
			p.Map.Data[0, 0] = 1;
			// Add is called after the edit, and CanUndo was false before it; Undo then brings back
			// the blank char and map cell.
			p.UndoRecorder.Add();
			Assert.True(p.UndoRecorder.ProjectChangedSinceLastSave);

			p.UndoRecorder.ProjectChangedSinceLastSave = false;    // as a save leaves it
			Assert.True(p.UndoRecorder.Undo());
			Assert.True(p.UndoRecorder.ProjectChangedSinceLastSave);
			Assert.Equal(0, p.Chars.Items[1].Data[0]);
			Assert.Equal(0u, p.Map.Data[0, 0]);
			Assert.False(p.UndoRecorder.Undo());

			p.UndoRecorder.ProjectChangedSinceLastSave = false;
			Assert.True(p.UndoRecorder.Redo());
			Assert.True(p.UndoRecorder.ProjectChangedSinceLastSave);
			// Pen 3 at (0,0) in hi-res sets the top bit of row 0, which is 0x80.
			Assert.Equal(0x80, p.Chars.Items[1].Data[0]);
			Assert.Equal(1u, p.Map.Data[0, 0]);
			Assert.False(p.UndoRecorder.Redo());
		}
	}
}
