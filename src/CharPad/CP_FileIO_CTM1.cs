using System.IO;

namespace CharPad
{
	public static class CP_FileIO_CTM1
	{
		public static CP_Project Load(string path)
		{
			if(path == null)
				return null;

			FileStream fs;
			try
			{
				fs = File.OpenRead(path);
			}
			catch
			{
				return null;
			}

			// Header.
			byte[] header_byte = new byte[20];
			// Every field below comes from the fixed 20-byte header that precedes the data.
			int num_chars = 0;
			int num_tiles = 0;
			int tile_width = 0;
			int tile_height = 0;
			int map_width = 0;
			int map_height = 0;
			int x;
			int y;
			int xx;
			int skip_bytes;
			long expected_size;
			bool error;
			error = false;

			// If less than 20 bytes, can't be valid.
			if(fs.Length < 20)
				error = true;
			else
			{
				// Read 20 bytes of the header.
				fs.Seek(0, SeekOrigin.Begin);
				for(x = 0; x < 20; x++)
					header_byte[x] = (byte)fs.ReadByte();
				if(header_byte[0] != 'C' ||
					header_byte[1] != 'T' ||
					header_byte[2] != 'M')
					error = true;
				// Format version.
				else if(header_byte[3] != 1)
					error = true;
				else
				{
					// Header size.
					expected_size = 20;
					// Characters and tiles in project file.
					num_chars = header_byte[14] + 1;
					num_tiles = header_byte[15] + 1;
					tile_height = tile_width = 4;
					// Map in project file.
					map_width = header_byte[10] + (header_byte[11] << 8);
					map_height = header_byte[12] + (header_byte[13] << 8);
					// CP_CharImages.
					expected_size += num_chars * 8;
					// CP_Tiles.
					expected_size += num_tiles * 16;
					// CP_Map.
					expected_size += map_width * map_height;
					// Per-tile colour data.
					if(header_byte[8] == 1)
						expected_size += num_tiles;
					// Per-char colour data.
					if(header_byte[8] == 2)
						expected_size += num_tiles * 16;

					// The length must match exactly, so any extra or missing bytes reject the
					// file; e.g. 256 chars, 256 tiles, a 40x25 map and global colours need 20 +
					// 2048 + 4096 + 1000 = 7164 bytes.
					if(expected_size != fs.Length)
						error = true;
				}
			}
			if(error)
			{
				// The stream is closed on every rejection after opening, so no file handle is
				// kept.
				fs.Close();
				return null;
			}

			// Now we're valid, let's load the content.
			CP_Project project = new CP_Project(
				num_chars, num_tiles,
				4, 4, // All tiles will be 4x4.
				map_width, map_height); // Map size (in tiles!).

			// Characters, 8 bytes each.
			for(y = 0; y < num_chars; y++)
				for(x = 0; x < 8; x++)
					project.Chars.Items[y].Data[x] = (byte)fs.ReadByte();

			// Tiles.
			for(y = 0; y < num_tiles; y++)
				for(x = 0; x < tile_height; x++)
					for(xx = 0; xx < tile_width; xx++)
						project.Tiles.Items[y].Data[x, xx] = (uint)fs.ReadByte();

			// Per-char colours are skipped.
			if(header_byte[8] == 2)
			{
				// Per-char colours take one byte per tile cell, 16 per 4x4 tile; they are read
				// only to move past them before the map.
				skip_bytes = num_tiles * tile_width * tile_height;
				for(x = 0; x < skip_bytes; x++)
					fs.ReadByte();
			}

			// Per-tile colours.
			if(header_byte[8] == 1)
			{
				for(x = 0; x < num_tiles; x++)
					project.Tiles.Items[x].SetColour((byte)fs.ReadByte());
			}

			// Map.
			for(y = 0; y < map_height; y++)
				for(x = 0; x < map_width; x++)
					project.Map.Data[y, x] = (uint)fs.ReadByte();

			// Global colours.
			for(x = 0; x < 4; x++)
				project.Colours[x] = header_byte[4 + x];

			// Tile colour method.
			switch(header_byte[8])
			{
				// Values other than 1 and 2 add no colour data to the size check and load as
				// global colouring.
				case 0:
					project.ColourMethod = VicColouringMethod.Global;
					break;
				case 1:
					project.ColourMethod =
						VicColouringMethod.PerTile;
					break;
				case 2:
					project.ColourMethod =
						VicColouringMethod.PerChar;
					break;
				default:
					project.ColourMethod = VicColouringMethod.Global;
					break;
			}

			// Multicolour mode (global).
			if(header_byte[9] > 0)
				project.MulticolourMode = true;
			else
				project.MulticolourMode = false;
			fs.Close();
			return project;
		}
	}
}
