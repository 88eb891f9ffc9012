/*
 * Drives the main window and its child forms through reflection, calling their private handlers
 * and reading their fields as menus, buttons and the mouse would. Get, Call, Click and Press look
 * members up by name on the runtime type. Answer runs an action while a timer dismisses each modal
 * box it raises, because a modal box blocks the action until it closes. Each test opens its own
 * main form in a using block and checks the project state the handlers leave behind; two shared
 * assertions cover cycle undo steps and refused cuts.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nordevan.Chars;
using Xunit;

namespace CharPad.Tests
{
	// Each job is run through the main window and its children as the menus, buttons and mouse run it.
	public class WindowTests
	{
		/// <summary>
		/// Public and non-public instance members, so private handlers and fields on the forms can
		/// be reached; static members are not searched.
		/// </summary>
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// A name that does not match gives a null FieldInfo, so the failure shows as a
		/// NullReferenceException rather than a message about the name.
		/// </summary>
		internal static object Get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
		/// <summary>
		/// Exceptions thrown by the handler arrive wrapped in TargetInvocationException.
		/// </summary>
		internal static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }
		static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }
		/// <summary>
		/// Sends one single-click MouseEventArgs at client point (x, y) straight to
		/// pbox_Main_MouseDown; no move or MouseUp follows.
		/// </summary>
		static void Press(Form f, MouseButtons b, int x, int y) { Call(f, "pbox_Main_MouseDown", null, new MouseEventArgs(b, 1, x, y, 0)); }
		/// <summary>
		/// Reads the field on every call, so tests call it again after undo or New instead of
		/// keeping an old reference.
		/// </summary>
		internal static CP_Project Proj(Form_CP_Main main) { return (CP_Project)Get(main, "Proj"); }

		// Runs act while a timer answers each modal box: it shows the box to look, then clicks the
		// button named answer, or closes the box.
		static void Answer(string answer, Action act, Action<Form> look = null)
		{
			// Ticks come through the message loop that the modal box itself runs, so the timer
			// fires while act is still blocked inside it.
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) => {
				// ToList takes a snapshot because clicking or closing a box changes
				// Application.OpenForms during the loop.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
				{
					look?.Invoke(f);
					// Ampersands are stripped so a mnemonic caption such as "&Yes" matches "Yes";
					// with a null answer no button matches and the box is closed.
					Button b = f.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == answer);
					if (b != null) b.PerformClick(); else f.Close();
				}
			};
			timer.Start();
			// The timer is disposed even if act throws, so it cannot go on answering boxes in
			// later tests.
			try { act(); } finally { timer.Dispose(); }
		}

		// Shown as Program.Main shows it (Load's box about the test host's argument is closed);
		// a given project is then set as an opened file is.
		internal static Form_CP_Main Open(CP_Project project = null)
		{
			var main = new Form_CP_Main();
			Answer(null, main.Show);
			if (project != null) Call(main, "SetProject", project, false);
			return main;
		}

		[Fact]
		public void NewProjectAsksFirstAndSetsTheDefaultProject()
		{
			using (Form_CP_Main main = Open(new CP_Project(16, 4, 2, 2, 8, 8)))
			{
				// Marking the project unsaved makes New ask before it replaces anything.
				CP_Project old = Proj(main);
				old.UndoRecorder.ProjectChangedSinceLastSave = true;
				Answer("No", () => Click(main, "mnu_ProjectNew_Click"));
				Assert.Same(old, Proj(main));

				Answer("Yes", () => Click(main, "mnu_ProjectNew_Click"));
				CP_Project proj = Proj(main);
				Assert.NotSame(old, proj);
				// The default project has 256 chars, a 40 by 25 map and no tile set.
				Assert.Equal(new[] { 256, 40, 25 }, new[] { proj.Chars.GetCount(), proj.Map.GetWidth(), proj.Map.GetHeight() });
				Assert.Null(proj.Tiles);
			}
		}

		[Fact]
		public void ActiveColourMenusSetThePenButNoMultiColourPenInHiRes()
		{
			using (Form_CP_Main main = Open())
			{
				CP_Project proj = Proj(main);
				Click(main, "mnu_ActiveColourBg1_Click");
				Assert.Equal(0, proj.Settings.ActiveColour);
				// In HiRes this menu leaves the pen at 0; once the mode is MCM the Bg3/Mc2 and
				// Char menus give 2 and 3.
				Click(main, "mnu_ActiveColourBg2Mc1_Click");
				Assert.Equal(0, proj.Settings.ActiveColour);
				proj.Settings.DisplayMode = DisplayModes.MCM;
				Click(main, "mnu_ActiveColourBg3Mc2_Click");
				Assert.Equal(2, proj.Settings.ActiveColour);
				Click(main, "mnu_ActiveColourChar_Click");
				Assert.Equal(3, proj.Settings.ActiveColour);
			}
		}

		[Fact]
		public void ResetWindowLayoutShowsHiddenWindowsAgain()
		{
			using (Form_CP_Main main = Open())
			{
				Form[] hidden = { (Form)Get(main, "formCharSet"), (Form)Get(main, "formMapEdit") };
				foreach (Form f in hidden) f.Close();     // a user close only hides the window
				Assert.All(hidden, f => Assert.False(f.Visible));
				Click(main, "mnu_ResetWindowLayout_Click");
				Assert.All(hidden, f => Assert.True(f.Visible));
			}
		}

		[Fact]
		public void AboutShowsTheProgramNameAndTheManualPageIsBesideTheExe()
		{
			using (Form_CP_Main main = Open())
			{
				string name = null;
				Answer("Ok", () => Click(main, "mnu_About_Click"), f => name = f.Controls["lab_AppName"].Text);
				Assert.Equal(Form_CP_Main.AppName, name);
			}
			// Help > User Manual opens this page beside the exe.
			Assert.True(System.IO.File.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "Contents.htm")));
		}

		[Fact]
		public void ProjectPalettePicksColourDisplayModeAndColouringMethod()
		{
			using (Form_CP_Main main = Open())
			{
				CP_Project proj = Proj(main);
				Form palette = (Form)Get(main, "formProject");
				Control colours = (Control)Get(palette, "pbox_Colours");
				// Selects Bg1 as the register that a swatch click writes. The click at 5/16 of the
				// width falls in the third of eight columns (4/16 to 6/16), and 3/4 of the height
				// falls in the second row, so the index is 8 + 2.
				Call(palette, "rdo_ColourBg1_MouseDown", null, null);
				// Colour 10 is the third swatch of the second row.
				Call(palette, "pbox_Colours_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, colours.Width * 5 / 16, colours.Height * 3 / 4, 0));
				Assert.Equal(10, proj.Settings.Colr_Bg1);

				((ComboBox)Get(palette, "cbox_DisplayMode")).SelectedIndex = 1;
				Assert.Equal(DisplayModes.MCM, proj.Settings.DisplayMode);

				// Changing the colouring method raises a box, answered Yes; index 2 is PerChar.
				Answer("Yes", () => ((ComboBox)Get(palette, "cbox_ColouringMethod")).SelectedIndex = 2);
				Assert.Equal(ColouringMethods.PerChar, proj.Settings.ColouringMethod);
			}
		}

		// A cycle over two items swaps them, marks the project unsaved and is one undo step of its
		// own: one undo brings back the order the edit before it left.
		static void AssertCyclesAreUndoSteps(Form_CP_Main main, Form set, Func<int, bool> markedAt)
		{
			foreach (string cycle in new[] { "mnu_CycleForward_Click", "mnu_CycleBackward_Click" })
			{
				// The flag is cleared first, so the next assertion proves the cycle itself set it.
				Proj(main).UndoRecorder.ProjectChangedSinceLastSave = false;
				Click(set, cycle);
				Assert.True(Proj(main).UndoRecorder.ProjectChangedSinceLastSave);
				// The marked item starts at 6 with the selection 5..6; a cycle swaps it to 5, and
				// one undo puts it back at 6.
				Assert.True(markedAt(5));
				Click(main, "mnu_Undo_Click");
				Assert.True(markedAt(6));
			}
		}

		[Fact]
		public void CharSetDeleteMovesMapReferencesCyclesAreUndoStepsAndARefusedCutKeepsTheClipboard()
		{
			using (Form_CP_Main main = Open())
			{
				CP_Project proj = Proj(main);
				Form charSet = (Form)Get(main, "formCharSet");
				proj.Chars.Items[9].Data[0] = 0x18;
				proj.Map.Data[3, 4] = 9;
				proj.Chars.Ca = 2;
				proj.Chars.Cb = 4;
				// Deleting chars 2..4 removes three, 256 to 253, so char 9 moves to 6 and the map
				// cell that pointed at 9 is rewritten to 6.
				Click(charSet, "mnu_Delete_Click");
				Assert.Equal(253, proj.Chars.GetCount());
				Assert.Equal(0x18, proj.Chars.Items[6].Data[0]);
				Assert.Equal(6u, proj.Map.Data[3, 4]);

				proj.Chars.Ca = 5;
				proj.Chars.Cb = 6;
				AssertCyclesAreUndoSteps(main, charSet, n => Proj(main).Chars.Items[n].Data[0] == 0x18);
				// Neither cycle nor its undo changes the count left by the delete.
				Assert.Equal(253, Proj(main).Chars.GetCount());
				AssertARefusedCutKeepsTheClipboard(main, charSet, p => p.Chars, c => c.Chars);
			}
		}

		// Cutting the whole set is refused; what was copied before stays in the clipboard.
		static void AssertARefusedCutKeepsTheClipboard(Form_CP_Main main, Form set, Func<CP_Project, dynamic> items, Func<CP_CopyStore, object> clip)
		{
			// Copying first puts something in the clipboard for the refused cut to keep.
			Click(set, "mnu_Copy_Click");
			Assert.NotNull(clip((CP_CopyStore)Get(main, "Copier")));
			// dynamic lets one helper set Ca, Cb and GetCount on both chars and tiles by name.
			dynamic all = items(Proj(main));
			all.Ca = 0;
			all.Cb = all.GetCount() - 1;
			// Yes answers the box the cut raises; the cut of the whole set is still refused.
			Answer("Yes", () => Click(set, "mnu_Cut_Click"));
			Assert.NotNull(clip((CP_CopyStore)Get(main, "Copier")));
		}

		[Fact]
		public void TileSetInsertBlankMovesMapReferencesCyclesAreUndoStepsAndARefusedCutKeepsTheClipboard()
		{
			using (Form_CP_Main main = Open(new CP_Project(256, 8, 2, 2, 10, 5)))
			{
				CP_Project proj = Proj(main);
				Form tileSet = (Form)Get(main, "formTileSet");
				proj.Tiles.Items[5].Data[0, 0] = 7;
				proj.Map.Data[2, 3] = 5;
				proj.Tiles.Cs = 2;
				// With Cs at 2, inserting a blank tile makes 8 tiles into 9, moves tile 5 to 6 and
				// rewrites the map reference from 5 to 6.
				Click(tileSet, "mnu_InsertBlank_Click");
				Assert.Equal(9, proj.Tiles.GetCount());
				Assert.Equal(7u, proj.Tiles.Items[6].Data[0, 0]);
				Assert.Equal(6u, proj.Map.Data[2, 3]);

				proj.Tiles.Ca = 5;
				proj.Tiles.Cb = 6;
				AssertCyclesAreUndoSteps(main, tileSet, n => Proj(main).Tiles.Items[n].Data[0, 0] == 7);
				Assert.Equal(9, Proj(main).Tiles.GetCount());
				AssertARefusedCutKeepsTheClipboard(main, tileSet, p => p.Tiles, c => c.XTiles);
			}
		}

		[Fact]
		public void CharEditorDrawsWithEachMouseButtonAndFlips()
		{
			using (Form_CP_Main main = Open())
			{
				CP_Project proj = Proj(main);
				Form edit = (Form)Get(main, "formCharEdit");
				// ScaleSz is the screen size of one char pixel; clicking at column * s + 1 lands
				// just inside that pixel.
				int s = (int)Get(edit, "ScaleSz");
				// Column 5 of row 2 is bit 7 - 5 = 2, so the byte becomes 0x04; flipping left to
				// right moves it to column 2, giving 0x20.
				Press(edit, MouseButtons.Left, 5 * s + 1, 2 * s + 1);     // the char colour pen
				Assert.Equal(0x04, proj.Chars.Items[1].Data[2]);
				Click(edit, "mnu_FlipLR_Click");
				Assert.Equal(0x20, proj.Chars.Items[1].Data[2]);
				Press(edit, MouseButtons.Right, 2 * s + 1, 2 * s + 1);    // the background
				Assert.Equal(0, proj.Chars.Items[1].Data[2]);
				// The middle button picks the colour under the pointer, here background, so the
				// pen becomes 0.
				Press(edit, MouseButtons.Middle, 2 * s + 1, 2 * s + 1);   // picks the colour
				Assert.Equal(0, proj.Settings.ActiveColour);
			}
		}

		[Fact]
		public void TileEditorCellBrushDrawsACharIntoTheTile()
		{
			using (Form_CP_Main main = Open(new CP_Project(256, 8, 2, 2, 10, 5)))
			{
				CP_Project proj = Proj(main);
				Form edit = (Form)Get(main, "formTileEdit");
				int s = (int)Get(edit, "ScaleSz");
				Click(edit, "btn_CellBrush_Click");
				proj.Chars.Cs = 7;
				// A click at 8 * s + 1 lands in the second char cell across and down, so the cell
				// brush writes char 7 to cell (1, 1).
				Press(edit, MouseButtons.Left, 8 * s + 1, 8 * s + 1);
				Assert.Equal(7u, proj.Tiles.Items[proj.Tiles.Cs].Data[1, 1]);

				// With per-tile colouring a tile other than the current one is drawn in its own colour.
				proj.Chars.Items[7].Data[0] = 0xFF;
				proj.Settings.ColouringMethod = ColouringMethods.PerTile;
				proj.Tiles.Items[1].Data[0, 0] = 7;
				proj.Tiles.Items[1].SetColour(5);
				proj.Tiles.Cs = 0;
				proj.Tiles.Items[0].SetColour(2);
				var rend = (CP_Renderer)Get(main, "Rend");
				// Tile 1 is not the current tile (0, colour 2), so its set top-left pixel from
				// char 7 must come out in its own colour 5.
				using (var bmp = rend.DrawTile(proj, 1, false, false, false))
					Assert.Equal(rend.ComaARGB.PaletteColour_RegBright.GetCompoundValues()[5], (uint)bmp.GetPixel(0, 0).ToArgb());
			}
		}

		[Fact]
		public void MapEditorBrushFillAndResize()
		{
			using (Form_CP_Main main = Open())
			{
				CP_Project proj = Proj(main);
				Form map = (Form)Get(main, "formMapEdit");
				int w = (int)Get(map, "ScaledTileWidth"), h = (int)Get(map, "ScaledTileHeight");
				Click(map, "btn_Brush1_Click");
				proj.Chars.Cs = 5;
				// Three pixels plus two tile widths and one tile height, plus one, hits map column
				// 2 in row 1.
				Press(map, MouseButtons.Left, 3 + 2 * w + 1, 3 + h + 1);
				Assert.Equal(5u, proj.Map.Data[1, 2]);
				// The right button writes SpaceValue instead of the current char.
				Press(map, MouseButtons.Right, 3 + 2 * w + 1, 3 + h + 1);
				Assert.Equal(proj.Map.SpaceValue, proj.Map.Data[1, 2]);

				proj.Map.SelPointA.X = 1; proj.Map.SelPointA.Y = 1;
				proj.Map.SelPointB.X = 3; proj.Map.SelPointB.Y = 2;
				// The selection (1,1) to (3,2) covers 3 by 2 = 6 cells; the earlier cell was
				// cleared, so exactly 6 cells hold 5.
				Click(map, "mnu_FillWithCurrent_Click");
				Assert.Equal(6, proj.Map.Data.Cast<uint>().Count(v => v == 5));

				ToolStripTextBox width = (ToolStripTextBox)Get(map, "tbox_Width");
				// 50 is accepted; 9000 is refused, leaving the width and the box text at 50.
				foreach (string text in new[] { "50", "9000" })
				{
					width.Text = text;
					Call(map, "tbox_Width_KeyPress", width, new KeyPressEventArgs('\r'));
				}
				Assert.Equal(50, proj.Map.GetWidth());
				Assert.Equal("50", width.Text);

				// A flood fill over a large open map fills every cell without running out of stack.
				ToolStripTextBox height = (ToolStripTextBox)Get(map, "tbox_Height");
				foreach (ToolStripTextBox box in new[] { width, height })
				{
					box.Text = "1000";
					// The handler name is built from the box's Name, which matches tbox_Width and
					// tbox_Height.
					Call(map, box.Name + "_KeyPress", box, new KeyPressEventArgs('\r'));
				}
				Click(map, "btn_Flood_Click");
				// The fill starts at cell (0,0) and must reach all 1,000,000 cells of the 1000 by
				// 1000 map.
				Press(map, MouseButtons.Left, 3 + 1, 3 + 1);
				Assert.Equal(1000 * 1000, proj.Map.Data.Cast<uint>().Count(v => v == 5));
			}
		}
	}
}
