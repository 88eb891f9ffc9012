/*
 * Holds a 64 KB image of C64 memory and copies pieces of it into editor objects. LoadSnapshot
 * fills the buffer from a VICE snapshot file, and SaveRamDump writes it back out raw; until a
 * snapshot loads, the buffer is all zero. The Rip methods then read from a caller-given address
 * into character bitmaps, per-character attribute bytes, tile grids or a map. The addresses they
 * compute wrap at 65536, so reads past the top of memory continue from address 0.
 */
#region Using directives

using System;
using System.IO;
using System.Windows.Forms;
using Nordevan.Chars;
using Nordevan;

#endregion

namespace CharPad
{
	public class CP_EmuSnapshotRipper
	{
		/// <summary>
		/// Flat copy of the 65536-byte address space, shared by every method here; the Rip methods
		/// mask each index to 0..65535.
		/// </summary>
		private byte[] Ram;

		public
		CP_EmuSnapshotRipper()
		{
			int i = 0;

			Ram = new byte[65536];
			
			if ( Ram != null ) 
				for ( i = 0; i < 65536; ++i )
					Ram[i] = 0;
		}

		/// <summary>
		/// Fills each character with 8 consecutive bytes, one per pixel row, so character j takes
		/// addr+8j to addr+8j+7. The mask applies to the whole sum because + binds tighter than
		/// &amp;; with addr 0xFFF8 and j = 1, the first byte comes from 0x0000.
		/// </summary>
		public void
		RipCharData( CP_CharImageArray chars, int addr )
		{
			if ( Ram == null || chars == null )
				return;
			
			int i,j,count;

			count = chars.GetCount();
			
			for ( j = 0; j < count; ++j ) 
				for ( i = 0; i < 8; ++i )
					chars.Items[j].Data[i] = Ram[addr + (j * 8 + i) & 65535];
		}

		/// <summary>
		/// Character j takes the single byte at (addr + j) &amp; 65535.
		/// </summary>
		public void
		RipCharAttribData( CP_CharImageArray chars, int addr )
		{
			if ( Ram == null || chars == null )
				return;
			
			int j, count;
			
			count = chars.GetCount();
			
			for ( j = 0; j < count; ++j ) 
				chars.Items[j].SetAttributeByte( Ram[addr + j & 65535] );
		}


		/// <summary>
		/// Copies tiles stored back to back, tileArea bytes each. zPattern picks the fill order
		/// inside a tile: 0 is row by row from the top left, 1 takes rows from the bottom up, 2
		/// runs each row right to left, and 3 does both. Patterns 4 to 7 are the same four cases
		/// column by column. For a 2x2 tile, byte 1 lands at row 0, column 1 under pattern 0 but at
		/// row 1, column 0 under pattern 4. A value outside 0..7 leaves the tiles untouched.
		/// </summary>
		public void
			RipTileData( CP_TileArray tiles, int addr, int zPattern )
		{
			if ( Ram == null || tiles == null )
				return;

			if ( zPattern < 0 || zPattern > 7 )
				return;

			int i, j, x, y;
			int tileCount = tiles.GetCount();
			int tileWidth = tiles.GetWidth();
			int tileHeight = tiles.GetHeight();
			int tileArea = tiles.GetArea();
			
			// c64 memory address offset
			int ofs;
			
			// for all tiles
			for ( i = 0; i < tileCount; ++i ) {
				
				ofs = i * tileArea;

				switch ( zPattern ) {
			
					case 0:
						// for all char data
						for ( j = 0; j < tileArea; ++j ) {
							x = j % tileWidth;
							y = j / tileWidth;

							tiles.Items[i].Data[y,x] = Ram[addr + ofs + j & 65535];
						}
						break;

					case 1:
						for ( j = 0; j < tileArea; ++j ) {
							x = j % tileWidth;
							y = tileHeight - 1 - j / tileWidth;

							tiles.Items[i].Data[y,x] = Ram[addr + ofs + j & 65535];
						}
						break;

					case 2:
						for ( j = 0; j < tileArea; ++j ) {
							x = tileWidth - 1 - j % tileWidth;
							y = j / tileWidth;

							tiles.Items[i].Data[y,x] = Ram[addr + ofs + j & 65535];
						}
						break;

					case 3:
						for ( j = 0; j < tileArea; ++j ) {
							x = tileWidth - 1 - j % tileWidth;
							y = tileHeight - 1 - j / tileWidth;

							tiles.Items[i].Data[y,x] = Ram[addr + ofs + j & 65535];
						}
						break;

					case 4:
						for ( j = 0; j < tileArea; ++j ) {
							x = j / tileHeight;
							y = j % tileHeight;

							tiles.Items[i].Data[y,x] = Ram[addr + ofs + j & 65535];
						}
						break;

					case 5:
						for ( j = 0; j < tileArea; ++j ) {
							x = tileWidth - 1 - j / tileHeight;
							y = j % tileHeight;

							tiles.Items[i].Data[y,x] = Ram[addr + ofs + j & 65535];
						}
						break;

					case 6:
						for ( j = 0; j < tileArea; ++j ) {
							x = j / tileHeight;
							y = tileHeight - 1 - j % tileHeight;

							tiles.Items[i].Data[y,x] = Ram[addr + ofs + j & 65535];
						}
						break;
				
					case 7:
						for ( j = 0; j < tileArea; ++j ) {
							x = tileWidth - 1 - j / tileHeight;
							y = tileHeight - 1 - j % tileHeight;

							tiles.Items[i].Data[y,x] = Ram[addr + ofs + j & 65535];
						}
						break;
				}
			}

		}

		/// <summary>
		/// Reads width times height bytes from addr in one of the eight zPattern orders used for
		/// tiles, then decodes every cell. Both parameters are range-checked before anything is
		/// written, so bad values leave the map unchanged.
		/// </summary>
		public void
			RipMapData( SOLDENIA_Map map, int addr, int zPattern, byte xorCipher, int rorCipher )
		{
			if ( Ram == null || map == null )
				return;

			if ( zPattern < 0 || zPattern > 7 )
				return;
			
			if ( rorCipher < 0 || rorCipher > 7 )
				return;

			int i, x, y, j;
			byte tmp;
			bool lsb;

			int mapWidth = map.GetWidth();
			int mapHeight = map.GetHeight();
			int count = mapHeight * mapWidth;

			switch ( zPattern ) {
			
				case 0:
					// for all char data
					for ( i = 0; i < count; ++i ) {
						x = i % mapWidth;
						y = i / mapWidth;

						map.Data[y,x] = Ram[addr + i & 65535];
					}
					break;

				case 1:
					for ( i = 0; i < count; ++i ) {
						x = i % mapWidth;
						y = mapHeight - 1 - i / mapWidth;

						map.Data[y,x] = Ram[addr + i & 65535];
					}
					break;

				case 2:
					for ( i = 0; i < count; ++i ) {
						x = mapWidth - 1 - i % mapWidth;
						y = i / mapWidth;

						map.Data[y,x] = Ram[addr + i & 65535];
					}
					break;

				case 3:
					for ( i = 0; i < count; ++i ) {
						x = mapWidth - 1 - i % mapWidth;
						y = mapHeight - 1 - i / mapWidth;

						map.Data[y,x] = Ram[addr + i & 65535];
					}
					break;

				case 4:
					for ( i = 0; i < count; ++i ) {
						x = i / mapHeight;
						y = i % mapHeight;

						map.Data[y,x] = Ram[addr + i & 65535];
					}
					break;

				case 5:
					for ( i = 0; i < count; ++i ) {
						x = mapWidth - 1 - i / mapHeight;
						y = i % mapHeight;

						map.Data[y,x] = Ram[addr + i & 65535];
					}
					break;

				case 6:
					for ( i = 0; i < count; ++i ) {
						x = i / mapHeight;
						y = mapHeight - 1 - i % mapHeight;

						map.Data[y,x] = Ram[addr + i & 65535];
					}
					break;
				
				case 7:
					for ( i = 0; i < count; ++i ) {
						x = mapWidth - 1 - i / mapHeight;
						y = mapHeight - 1 - i % mapHeight;
						
						map.Data[y,x] = Ram[addr + i & 65535];
					}
					break;
			}

			
			// apply processing filters
			// apply quick fix filters to data (ror8, xor, ...)
			for ( y = 0; y < mapHeight; ++y ) {
				for ( x = 0; x < mapWidth; ++x ) {
					// Only the low 8 bits are decoded: first the XOR, then the rotation, and the
					// result replaces the whole cell.
					tmp = (byte)(map.Data[y,x] & 255);

					// xor filter
					if ( xorCipher != 0 )
						tmp ^= xorCipher;

					// ror filter
					if ( rorCipher != 0 ) {
						// Each pass moves bit 0 into bit 7, e.g. 0x03 rotated once becomes 0x81,
						// and twice becomes 0xC0.
						for ( j = 0; j < rorCipher; ++j ) {
							lsb = (tmp & 1) != 0;
							tmp >>= 1;
							if ( lsb == true )
								tmp |= 128;
						}
					}

					map.Data[y,x] = tmp;

				}
			}
		}


		// loads the C64 memory from a VICE snapshot file
		public bool
		LoadSnapshot( String path )
		{
			if ( path == null || Ram == null )
				return false;

			FileStream file = null;

			try {
				file = new FileStream( path, FileMode.Open, FileAccess.Read );
			
			}
			catch {
				return false;

			}
			
			int length = (int)file.Length;
			byte[] buf;

			if ( (buf = new byte[length]) == null ) {
				file.Close();
				return false;
			}

			file.Read( buf, 0, length );
			file.Close();

			// The VICE header text must appear somewhere in the file. The C64MEM name is then
			// searched from the start, and memory is taken to begin 26 bytes after its first byte.
			int id = FindCharSequence( buf, length, "VICE Snapshot File".ToCharArray(), 18 );
			int idx = -1;
			int pos = 0;

			if ( id != -1 ) {
				id = FindCharSequence( buf, length, "C64MEM".ToCharArray(), 6 );
				if ( id != -1 ) {
					pos = id + 26;
				}
			}

			// pos stays 0 when either search fails, so 0 doubles as the not-found mark.
			if ( pos == 0 )
				return false;

			// A file without a full 65536 bytes after pos leaves Ram as it was.
			if ( pos + 65536 > length )
				return false;

			for ( idx = 0; idx < 65536; ++idx ) 
				Ram[idx] = buf[pos+idx];

			return true;
		}


		/// <summary>
		/// Returns the first offset where the first seqsz characters of seq match buf, comparing
		/// the low byte of each character, or -1 if there is none. A character whose low byte is
		/// 255 matches any byte.
		/// </summary>
		private int
		FindCharSequence( byte[] buf, int bufsz, char[] seq, int seqsz )
		{
			int n, i, j;

			if ( seqsz > bufsz )
				return -1;

			for ( n = 0; n < (bufsz-seqsz); ++n ) {

				if ( buf[n] == (byte)seq[0] || (byte)seq[0] == 255 ) {
						
					for ( i = 0, j = 0; i < seqsz && (n+i) < bufsz; ++i ) {	
						
						if ( buf[n+i] == (byte)seq[i] || (byte)seq[i] == 255 )
							++j;
					}

					if ( j == seqsz )
						return n;
				}
			}

			return -1;
		}

		/// <summary>
		/// Writes the 65536 bytes as a raw file with no header; FileMode.Create replaces an
		/// existing file.
		/// </summary>
		public bool
		SaveRamDump( String path )
		{
			if ( path == null || Ram == null )
				return false;

			FileStream file = null;

			try {
				file = new FileStream( path, FileMode.Create );
			}
			catch {
				return false;
			}

			file.Write( Ram, 0, 65536 );
			file.Close();

			return true;
		}

	}
}
