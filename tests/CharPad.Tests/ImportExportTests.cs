using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nordevan;
using Nordevan.Chars;
using Xunit;

namespace CharPad.Tests
{
	public class ImportExportTests
	{
		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		// Binary > Export All. Its folder dialog, given a missing folder and "No" to creating it,
		// stays open (the test then cancels it). The handler then writes the files into the chosen
		// folder, and the Binary > Import calls read them back.
		[Fact]
		public void BinaryExportAllWritesTheChosenFolderAndImportsBack()
		{
			string dir = TempDir();
			CP_Project p = ProjectFileTests.MakeProject(DisplayModes.HiRes);
			p.FilePath = Path.Combine(dir, "level.ctm");
			// The main form's folder history is kept as it was.
			string history = Path.Combine(Path.GetTempPath(), (string)typeof(Form_CP_Main).GetField("FolderHistoryFileName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
			byte[] kept = File.Exists(history) ? File.ReadAllBytes(history) : null;
			var first = new Form_SOLDENIA_DirectorySelect(null, "FolderHistory.tmp");
			int state = 0;
			var driver = new System.Windows.Forms.Timer { Interval = 100 };
			driver.Tick += (s, e) => {
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (top != null && !(top is Form_SOLDENIA_DirectorySelect))
					top.DialogResult = DialogResult.No;
				else if (top == first && state == 2)
					top.DialogResult = DialogResult.Cancel;
				else if (top != null && state != 1)
				{
					top.Controls["cbox_FolderPaths"].Text = top == first ? Path.Combine(dir, "missing") : dir;
					state = 1;
					top.BeginInvoke((Action)(() => { ((Button)top.AcceptButton).PerformClick(); state = 2; }));
				}
			};
			driver.Start();
			Assert.NotEqual(DialogResult.OK, first.ShowDialog());
			first.Dispose();
			using (Form_CP_Main main = new Form_CP_Main())
			{
				typeof(Form_CP_Main).GetField("Proj", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, p);
				WindowTests.Call(main, "mnu_BinaryExportAll_Click", null, EventArgs.Empty);
			}
			driver.Dispose();
			if (kept != null) File.WriteAllBytes(history, kept); else File.Delete(history);

			Assert.False(Directory.Exists(Path.Combine(dir, "missing")));
			Assert.Equal(new[] { "level - CharAttribs.bin", "level - Chars.bin", "level - Map (5x3).bin", "level - TileAttribs.bin", "level - Tiles.bin" },
				Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));

			var q = new CP_Project(4, 3, 2, 2, 5, 3);
			Assert.NotEqual(0, q.Chars.LoadBinary(Path.Combine(dir, "level - Chars.bin")));
			Assert.True(q.Chars.LoadBinaryAttribs(Path.Combine(dir, "level - CharAttribs.bin")));
			Assert.True(q.Tiles.LoadBinaryData(Path.Combine(dir, "level - Tiles.bin")));
			Assert.True(q.Tiles.LoadBinaryColours(Path.Combine(dir, "level - TileAttribs.bin")));
			Assert.True(q.Map.LoadDataBinary(Path.Combine(dir, "level - Map (5x3).bin")));
			Directory.Delete(dir, true);
			ProjectFileTests.AssertSameData(p, q);
		}

		// What Text > Export All and the two usage statistics write after their file dialogs.
		[Fact]
		public void TextExportWritesCharMapAndUsageCounts()
		{
			CP_Project p = ProjectFileTests.MakeProject(DisplayModes.HiRes);
			string path = Path.GetTempFileName();
			var sw = new StreamWriter(new FileStream(path, FileMode.Create));
			CP_FileIO_Text.WriteProjectHeader(sw, p);
			CP_FileIO_Text.WriteCharData(sw, p.Chars);
			CP_FileIO_Text.WriteTileData(sw, p.Tiles, true, true);
			CP_FileIO_TextMap.WriteMapData8(sw, p.Map);
			sw.Close();
			string asm = File.ReadAllText(path);

			// Chars 0 and 1 share the first line; char 1 has pixel (2,3) set.
			Assert.Contains("\r\n.byte $00,$00,$00,$00,$00,$00,$00,$00,$00,$00,$00,$20,$00,$00,$00,$00\r\n", asm);
			Assert.Contains("\r\n.byte $00,$00,$00,$00,$00,$00,$00,$81,$00,$00,$00,$00,$00,$00,$00,$00\r\n", asm);
			Assert.Contains("\r\nmap_data\r\n\r\n.byte $00,$01,$00,$00,$00,$00,$00,$00,$00,$00,$00,$00,$00,$00,$02", asm);

			// Chars 0..3 occur 3, 3, 3, 3 times in the tiles; tiles 0..2 occur 13, 1, 1 times on the map.
			Assert.True(CP_FileIO_Text.SaveStatsCharUsage(p, path));
			Assert.Contains("\r\n2         3      \r\n", File.ReadAllText(path));
			Assert.True(CP_FileIO_Text.SaveStatsTileUsage(p, path));
			string stats = File.ReadAllText(path);
			File.Delete(path);
			Assert.Contains("\r\n0         13     \r\n1         1      \r\n2         1      ", stats);
		}

		// What Image > Export Chars draws and writes after its file dialog: char 1's pixel in the
		// char colour on the background colour.
		[Fact]
		public void ImageExportWritesTheCharPixelsInTheirColours()
		{
			CP_Project p = ProjectFileTests.MakeProject(DisplayModes.HiRes);
			p.Settings.ColouringMethod = ColouringMethods.PerChar;
			p.Settings.Colr_Bg1 = 6;
			p.Chars.Items[1].Colour = 7;
			var rend = new CP_Renderer(new SOLDENIA_ColourManagerARGB());
			string path = Path.GetTempFileName();
			Bitmap image = rend.DrawCharsetRegion(p, 4, 1, 0, false, false);
			Assert.True(SOLDENIA_FileIO_Image.SaveImage(image, path, 1, rend.ComaARGB.PaletteColour_RegBright));
			image.Dispose();

			uint[] palette = rend.ComaARGB.PaletteColour_RegBright.GetCompoundValues();
			using (var png = new Bitmap(path))
			{
				Assert.Equal(new Size(32, 8), png.Size);
				Assert.Equal(palette[7], (uint)png.GetPixel(8 + 2, 3).ToArgb());
				Assert.Equal(palette[6], (uint)png.GetPixel(8 + 3, 3).ToArgb());
			}
			File.Delete(path);
		}

		// Both crops hand the caller a bitmap cut down to whole cells.
		[Fact]
		public void CropsReplaceTheCallersBitmapWithWholeCells()
		{
			var bmp = new Bitmap(37, 20);
			Assert.True(CP_ImageImportTools.CropWholeCells(ref bmp, 8, 8));
			Assert.Equal(new Size(32, 16), bmp.Size);
			bmp = new Bitmap(37, 20);
			Assert.True(SOLDENIA_BitmapTools.BitmapCropWholeCells(ref bmp, 8, 8));
			Assert.Equal(new Size(32, 16), bmp.Size);
		}

		// What the Image > Import Map dialog runs after its file dialog: a file that is not an image
		// loads as nothing; an image of blocks A B A gives chars A and B and the map 0 1 0.
		[Fact]
		public void ImageImportMapTurnsRepeatedBlocksIntoCharsAndMap()
		{
			var frm = new Form_CP_ImageImport(null, new SOLDENIA_ColourManagerARGB().PaletteColour_RegBright);
			string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
			File.WriteAllText(path, "This is a text file, not an image.");
			Assert.Null(SOLDENIA_FileIO_Image.LoadImage(path));

			uint[] palette = frm.Palette.GetCompoundValues();
			using (var bmp = new Bitmap(24, 8))
			{
				for (int x = 0; x < 24; x++)
					for (int y = 0; y < 8; y++)
						bmp.SetPixel(x, y, Color.FromArgb((int)palette[(x < 8 || x >= 16) ? (y == 0 ? 1 : 0) : (x == 8 ? 1 : 0)]));
				bmp.Save(path);
			}
			frm.Image = SOLDENIA_FileIO_Image.LoadImage(path);
			File.Delete(path);
			Assert.True((bool)WindowTests.Call(frm, "ProcessImage"));
			frm.Dispose();

			CP_Project q = frm.Project;
			Assert.Equal(2, q.Chars.GetCount());
			Assert.Equal(new byte[] { 0xFF, 0, 0, 0, 0, 0, 0, 0 }, q.Chars.Items[0].Data);
			Assert.Equal(Enumerable.Repeat((byte)0x80, 8), q.Chars.Items[1].Data);
			Assert.Equal(new uint[,] { { 0, 1, 0 } }, q.Map.Data);
		}

		// File > SEUCK export and import (after their dialogs): a background round trip, and a file
		// one byte short is refused.
		[Fact]
		public void SeuckBackgroundRoundTripsAndAShortFileIsRefused()
		{
			var p = new CP_Project(254, 128, 5, 5, 8, 512);
			p.Settings.ColouringMethod = ColouringMethods.PerTile;
			p.Chars.Items[253].Data[2] = 0x3C;
			p.Tiles.Items[127].Data[4, 3] = 253;
			p.Tiles.Items[127].SetColour(9);
			p.Map.Data[0, 7] = 127;
			p.Map.Data[511, 0] = 5;
			string path = Path.GetTempFileName();
			Assert.True(CP_FileIO_SEUCK.Save(p, path));
			CP_Project q = CP_FileIO_SEUCK.Load(path);

			for (int c = 0; c < 254; c++)
				Assert.Equal(p.Chars.Items[c].Data, q.Chars.Items[c].Data);
			for (int n = 0; n < 128; n++)
			{
				Assert.Equal(p.Tiles.Items[n].Data, q.Tiles.Items[n].Data);
				Assert.Equal(p.Tiles.Items[n].GetColour(), q.Tiles.Items[n].GetColour());
			}
			Assert.Equal(p.Map.Data, q.Map.Data);

			using (FileStream fs = File.OpenWrite(path))
				fs.SetLength(fs.Length - 1);
			Assert.Null(CP_FileIO_SEUCK.Load(path));
			File.Delete(path);
		}

		// The ripper loads a snapshot as its open item does after the file dialog, then rips as
		// File > Emulator Snapshot Ripper does (from $0000) and again when the char slot and map
		// page are moved. A file that is not a snapshot is refused.
		[Fact]
		public void SnapshotRipperRipsCharsAndMapFromTheirOffsets()
		{
			byte[] ram = new byte[65536];
			for (int i = 0; i < ram.Length; i++)
				ram[i] = (byte)(i ^ (i >> 8));
			string path = Path.GetTempFileName();
			using (var fs = new FileStream(path, FileMode.Create))
			{
				byte[] head = System.Text.Encoding.ASCII.GetBytes("VICE Snapshot FileC64MEM");
				fs.Write(head, 0, head.Length);
				fs.Write(new byte[20], 0, 20);
				fs.Write(ram, 0, ram.Length);
			}
			string text = Path.GetTempFileName();
			File.WriteAllText(text, string.Concat(Enumerable.Repeat("This is a text file, not a snapshot.\n", 2000)));

			var proj = new CP_Project(256, 0, 1, 1, 40, 25);
			var frm = new Form_CP_EmuSnapshotRipper(null, proj);
			CP_EmuSnapshotRipper ripper = ((CP_EmuSnapshotRipper)WindowTests.Get(frm, "Ripper"));
			Assert.False(ripper.LoadSnapshot(text));
			Assert.True(ripper.LoadSnapshot(path));
			File.Delete(text);
			File.Delete(path);

			frm.ResetConfig();
			frm.UpdateForm(true);
			Assert.Equal(ram.Take(8), proj.Chars.Items[0].Data);
			Assert.Equal(ram[40], (byte)proj.Map.Data[1, 0]);

			((HScrollBar)WindowTests.Get(frm, "scrb_CharsSlot")).Value = 2;
			((HScrollBar)WindowTests.Get(frm, "scrb_MapPage")).Value = 4;
			frm.Dispose();
			for (int c = 0; c < 256; c++)
				Assert.Equal(ram.Skip(0x1000 + c * 8).Take(8), proj.Chars.Items[c].Data);
			for (int y = 0; y < 25; y++)
				for (int x = 0; x < 40; x++)
					Assert.Equal(ram[0x400 + y * 40 + x], (byte)proj.Map.Data[y, x]);
		}
	}
}
