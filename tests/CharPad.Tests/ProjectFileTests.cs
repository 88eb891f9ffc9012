/*
 * Builds small projects in memory, saves them with the CTM writers of versions 5, 6 and 7, and
 * loads them back through the main form's ProjectLoad. That loader is reached by reflection on a
 * form object whose constructor never runs. MakeProject and AssertSameData are shared with the
 * import and export tests, which compare the files they write against the same data. Other tests
 * give the loader a text file, a saved file cut one byte short, and hand-built char-mode files of
 * versions 2 and 4.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Nordevan.Chars;
using Xunit;

namespace CharPad.Tests
{
	public class ProjectFileTests
	{
		// 4 chars, 3 tiles of 2x2 and a 5x3 map, with chars drawn, tiles filled, the map painted,
		// per-tile colouring and every colour changed.
		internal static CP_Project MakeProject(DisplayModes mode)
		{
			// Tile n holds (n + y*2 + x) % 4 in each cell, so tile 0 is [0,1;2,3], tile 1 is
			// [1,2;3,0] and tile 2 is [2,3;0,1], and each of the 4 chars is used three times.
			var p = new CP_Project(4, 3, 2, 2, 5, 3);
			p.Chars.Items[1].SetPixel(2, 3, 3, false);
			p.Chars.Items[2].Data[7] = 0x81;
			p.Chars.Items[3].SetAttributeByte(0x5B);
			for (int n = 0; n < 3; n++)
				for (int y = 0; y < 2; y++)
					for (int x = 0; x < 2; x++)
						p.Tiles.Items[n].Data[y, x] = (uint)((n + y * 2 + x) % 4);
			p.Map.Data[0, 1] = 1;
			p.Map.Data[2, 4] = 2;
			p.Settings.Colr_Bg1 = 6;
			p.Settings.Colr_Bg2Mc1 = 2;
			p.Settings.Colr_Bg3Mc2 = 7;
			p.Settings.Colr_Chr = 13;
			// Version 5 has no fourth background colour.
			if (mode == DisplayModes.ECM)
				p.Settings.Colr_Bg4 = 4;
			p.Settings.DisplayMode = mode;
			p.SwitchColouringMethod(ColouringMethods.PerTile, true);
			// Only tile 2 gets colour 10, so a loader that mixed up the tile colours would fail
			// AssertSameData.
			p.Tiles.Items[2].SetColour(10);
			return p;
		}

		// The main form's own loader chain; it uses no form state, so the form is not built.
		static CP_Project ProjectLoad(string path)
		{
			object form = FormatterServices.GetUninitializedObject(typeof(Form_CP_Main));
			// Form inherits a finalizer from Component; suppressing it keeps the GC from disposing
			// an object whose constructor never ran.
			GC.SuppressFinalize(form);
			return (CP_Project)typeof(Form_CP_Main).GetMethod("ProjectLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { path });
		}

		static bool Save(int version, CP_Project p, string path)
		{
			// Any version other than 7 or 6 is written as version 5.
			return version == 7 ? CP_FileIO_CTM7.Save(p, path) : version == 6 ? CP_FileIO_CTM6.Save(p, path) : CP_FileIO_CTM5.Save(p, path);
		}

		/// <summary>
		/// Version 5 is paired with MCM because it has no fourth background colour, and only the
		/// ECM projects set one.
		/// </summary>
		[Theory]
		[InlineData(7, DisplayModes.ECM)]
		[InlineData(6, DisplayModes.ECM)]
		[InlineData(5, DisplayModes.MCM)]
		public void SavedProjectLoadsBackThroughTheChain(int version, DisplayModes mode)
		{
			string path = Path.GetTempFileName();
			CP_Project p = MakeProject(mode);
			Assert.True(Save(version, p, path));
			CP_Project q = ProjectLoad(path);
			File.Delete(path);

			// The loader records on the project the path it read from.
			Assert.Equal(path, q.FilePath);
			Assert.Equal(p.Settings.GetPenColours(), q.Settings.GetPenColours());
			Assert.Equal(ColouringMethods.PerTile, q.Settings.ColouringMethod);
			Assert.Equal(mode, q.Settings.DisplayMode);
			Assert.Equal(4, q.Chars.GetCount());
			Assert.Equal(new[] { 3, 2, 2 }, new[] { q.Tiles.GetCount(), q.Tiles.GetWidth(), q.Tiles.GetHeight() });
			AssertSameData(p, q);
		}

		// The chars with their attributes, the tiles with their colours, and the map.
		internal static void AssertSameData(CP_Project p, CP_Project q)
		{
			for (int c = 0; c < p.Chars.GetCount(); c++)
			{
				Assert.Equal(p.Chars.Items[c].Data, q.Chars.Items[c].Data);
				Assert.Equal(p.Chars.Items[c].GetAttributeByte(), q.Chars.Items[c].GetAttributeByte());
			}
			for (int n = 0; n < p.Tiles.GetCount(); n++)
			{
				Assert.Equal(p.Tiles.Items[n].Data, q.Tiles.Items[n].Data);
				Assert.Equal(p.Tiles.Items[n].GetColour(), q.Tiles.Items[n].GetColour());
			}
			Assert.Equal(p.Map.Data, q.Map.Data);
		}

		[Fact]
		public void FilesThatAreNotWholeProjectsAreRefused()
		{
			string text = Path.GetTempFileName();
			File.WriteAllText(text, "This is a text file, not a character set project.");
			string cut = Path.GetTempFileName();
			// The cut file is a real version 6 save with its last byte removed, so it is refused
			// only because it is too short.
			CP_FileIO_CTM6.Save(MakeProject(DisplayModes.HiRes), cut);
			using (FileStream fs = File.OpenWrite(cut))
				fs.SetLength(fs.Length - 1);

			Assert.Null(ProjectLoad(text));
			Assert.Null(ProjectLoad(cut));
			File.Delete(text);
			File.Delete(cut);
		}
		// Char-mode (1x1 tile) files of versions 2 and 4 with per-tile colouring: 3 chars, tile
		// colours 5, 6, 7, a 2x1 map [2, 1]; the colours go onto the chars.
		[Theory]
		[InlineData(2)]
		[InlineData(4)]
		public void CharModeFileWithTileColoursLoadsTheColoursOntoTheChars(int version)
		{
			// The file starts with the letters CTM and the version byte, and the header bytes
			// after them differ between the two versions.
			var b = new System.Collections.Generic.List<byte> { (byte)'C', (byte)'T', (byte)'M', (byte)version, 0, 1, 2, 3, 1, 0 };
			b.AddRange(version == 2 ? new byte[] { 2, 0, 1, 0, 2, 0, 2, 1, 0, 0 } : new byte[] { 2, 0, 2, 1, 1, 2, 0, 1, 0, 0, 0, 0, 0, 0 });
			for (int c = 0; c < 3; c++)
			{
				// Each char's first row is its index plus one, so the chars can be told apart
				// after loading.
				b.AddRange(new byte[] { (byte)(c + 1), 0, 0, 0, 0, 0, 0, 0 });
				// Version 2 stores one more byte after each char's eight.
				if (version == 2) b.Add(0);
			}
			b.AddRange(version == 2 ? new byte[] { 0, 0, 1, 0, 2, 0 } : new byte[] { 0, 0, 0, 0, 0, 1, 0, 2, 0, 0, 0, 0 });
			b.AddRange(new byte[] { 5, 6, 7, 2, 1 });
			string path = Path.GetTempFileName();
			File.WriteAllBytes(path, b.ToArray());
			CP_Project q = ProjectLoad(path);
			File.Delete(path);

			// With 1x1 tiles the loaded project keeps no tile set at all.
			Assert.Null(q.Tiles);
			Assert.Equal(ColouringMethods.PerChar, q.Settings.ColouringMethod);
			for (int c = 0; c < 3; c++)
			{
				Assert.Equal(c + 1, q.Chars.Items[c].Data[0]);
				Assert.Equal(c + 5, q.Chars.Items[c].Colour);
			}
			Assert.Equal(new uint[,] { { 2, 1 } }, q.Map.Data);
		}
	}
}
