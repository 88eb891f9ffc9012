/*
 * Converts between a CP_Project and a SEUCK .PRG file of exactly 9,596 bytes. The file layout is a
 * two-byte header, a 512-row by 8-column map stored bottom row first, 256 colour bytes of which
 * only the first 128 are used, 128 tiles of 5x5 char indices, and 254 chars of 8 bytes. Load and
 * Save walk this layout in the same order. Save refuses any project whose dimensions or colouring
 * method do not match it.
 */
using System.IO;
using System.Windows.Forms;
using Nordevan.Chars;

namespace Nordevan.Chars
{
	/// <summary>
	/// Functions for reading and writing SEUCK .PRG files.
	/// </summary>
	public static class CP_FileIO_SEUCK
	{
		public static CP_Project Load(string path) {
			if(path == null) {
				return null;
			}
			FileStream stream;
			try {
				stream = File.OpenRead(path);
			} catch {
				return null;
			}
			stream.Seek(0, SeekOrigin.Begin);
			// Any other length is rejected before parsing, so the fixed-offset reads below stay
			// inside the file. The 2+4096+256+3200+2032 = 9,586 bytes read leave the last 10 bytes
			// unread.
			if(stream.Length != 0x257c) { //9,596 bytes
				stream.Close();
				return null;
			}

			CP_Project proj = new CP_Project(254, 128, 5, 5, 8, 512);
			proj.Settings.DisplayMode = DisplayModes.MCM;
			proj.Settings.ColouringMethod = ColouringMethods.PerTile;

			// Skips the two-byte header.
			stream.ReadByte();
			stream.ReadByte();
			int x, j, i;
			for(j = 0; j < 512; j++) {
				for(i = 0; i < 8; i++) {
					// Map rows are stored in reverse, so file row 0 lands in map row 511.
					proj.Map.Data[511 - j, i] = (uint)stream.ReadByte();
				}
			}
			for(x = 0; x < 256; x++) {
				if(x < 128) {
					// Only the low nibble of each of the first 128 colour bytes is kept. The
					// second 128 bytes are read only to advance the stream.
					proj.Tiles.Items[x].SetColour((byte)((stream.ReadByte() & 0x0f)));
				} else {
					stream.ReadByte();
				}
			}
			for(x = 0; x < 128; x++) {
				for(j = 0; j < 5; j++) {
					for(i = 0; i < 5; i++) {
						proj.Tiles.Items[x].Data[j, i] = (uint)stream.ReadByte();
					}
				}
			}
			for(x = 0; x < 254; x++) {
				stream.Read(proj.Chars.Items[x].Data, 0, 8);
				proj.Chars.Items[x].SetAttributeByte(0);
			}

			stream.Close();
			return proj;
		}

		public static bool Save(CP_Project proj, string path) {
			if(path == null || proj == null) {
				return false;
			}
			if(proj.Tiles == null) {
				return false;
			}
			if(proj.Tiles.GetCount() != 128 || proj.Tiles.GetWidth() != 5 || proj.Tiles.GetHeight() != 5) {
				return false;
			}
			if(proj.Settings.ColouringMethod != ColouringMethods.PerTile) {
				return false;
			}
			if(proj.Map.GetWidth() != 8 || proj.Map.GetHeight() != 512) {
				return false;
			}
			if(proj.Chars.GetCount() != 254) {
				return false;
			}
			FileStream stream;
			try {
				stream = File.Create(path);
			} catch {
				return false;
			}

			stream.Seek(0, SeekOrigin.Begin);
			stream.WriteByte(0x42);
			stream.WriteByte(0x00);
			proj.CorrectDataMax();
			int x, j, i;
			for(j = 0; j < 512; j++) {
				for(i = 0; i < 8; i++) {
					// Mirrors the row reversal in Load, writing map row 511 first.
					stream.WriteByte((byte)proj.Map.Data[511 - j, i]);
				}
			}
			for(x = 0; x < 128; x++) {
				stream.WriteByte(proj.Tiles.Items[x].GetColour());
			}
			// Fills the unused second half of the 256-byte colour block.
			for(x = 0; x < 128; x++) {
				stream.WriteByte(0x00);
			}
			for(x = 0; x < 128; x++) {
				for(j = 0; j < 5; j++) {
					for(i = 0; i < 5; i++) {
						stream.WriteByte((byte)proj.Tiles.Items[x].Data[j, i]);
					}
				}
			}
			for(x = 0; x < 254; x++) {
				stream.Write(proj.Chars.Items[x].Data, 0, 8);
			}
			// These ten trailing bytes bring the file to the 9,596 bytes that Load requires.
			stream.WriteByte(0x3f);
			for(x = 0; x < 9; x++) {
				stream.WriteByte(0xff);
			}

			stream.Close();
			return true;
		}
	}
}
