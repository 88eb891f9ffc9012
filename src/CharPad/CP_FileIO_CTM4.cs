using System.IO;

namespace CharPad
{
	/// <summary>
	/// Reads version 4 project files, whose 24-byte header gives the counts that decide every later
	/// chunk's size.
	/// </summary>
	public static class CP_FileIO_CTM4
	{
		public static CP_Project Load(string path)
		{
			if (path == null)
				return null;

			int i,q,z,x,y,w,h,chars,tiles,tileX,tileY;
			uint data;
			byte[] header;
			byte attribute;
			bool illegal,xtiles;
			long length;
			FileStream file;

			try
			{
				file = File.OpenRead(path);
			}
			catch
			{
				file = null;
				return null;
			}

			header = new byte[24];

			chars = tiles = tileX = tileY = z = 0;
			w = h = 0;
			illegal = false;
			xtiles = false;
			if (file.Length < 24) // too short to have a header
				illegal = true;
			else
			{
				file.Seek(0,SeekOrigin.Begin);
				for (i = 0; i < 24; i++)
					header[i] = (byte)file.ReadByte();

				if (header[0] != 'C' || header[1] != 'T' || header[2] != 'M')
					illegal = true;
				else if (header[3] != 4) // only version 4
					illegal = true;
				else
				{
					length = 24;

					// parse calculate length into variables

					chars = header[10] + (header[11] << 8) + 1;
					tiles = header[12] + 1;
					tileX = header[13];		// 1 to 10
					tileY = header[14];		// 1 to 10
					z = tileX * tileY;
					w = header[15] + (header[16] << 8);
					h = header[17] + (header[18] << 8);
					if (header[19] != 0) // 0 for 8x8 tiles, anything else for other sizes
						xtiles = true;
					else
						xtiles = false;

					// calculate expected file size

					length += chars * 8;			// CharacterData chunk size
					length += chars;
					length += w * h;				// character map
					if (!xtiles)
						length += tiles * z * 2;	// TileData chunk size
					length += tiles * z;			// TileAttributes chunk size

					if (header[8] == 1)			// if there's tiles with multicolour, then there's also
						length += tiles;		// tile colours chunk too

					// The whole file length must match what the header implies, so later ReadByte
					// calls never run past the end.
					if (length != file.Length) // somebody's mucked with the header information
						illegal = true;
				}
			}

			if (illegal)
			{
				file.Close();
				return null;
			}

			CP_Project project = new CP_Project(chars,tiles,tileX,tileY,w,h);
			
			for (i = 0; i < chars; i++)
				for (q = 0; q < 8; q++)
					project.Chars.Items[i].Data[q] = (byte)file.ReadByte();
			// One byte per character here is read only to keep the stream position and is not
			// used.
			for (i = 0; i < chars; i++)
				file.ReadByte(); // ignore

			if (!xtiles)
			{
				if (project.Tiles != null)
				{
					for (i = 0; i < tiles; i++)
						for (y = 0; y < tileY; y++)
							for (x = 0; x < tileX; x++)
							{
								project.Tiles.Items[i].Data[y,x] = (uint)file.ReadByte();
								project.Tiles.Items[i].Data[y,x] += ((uint)file.ReadByte() << 8);
							}
					project.Decompress();
				}
				else
				{
					// With no tile set, each two-byte tile entry picks a character and the
					// character set is rebuilt in tile order.
					CP_CharImageArray tempChars = new CP_CharImageArray(tiles);
					for (i = 0; i < tiles; i++)
					{
						data = (uint)file.ReadByte();
						data += ((uint)file.ReadByte() << 8);
						tempChars.Items[i].PasteOver(project.Chars.Items[data].Copy());
					}
					project.Chars = tempChars;
				}

			}
			else
			{
				if (project.Tiles != null)
					project.Tiles.SequentializeData();
			}

			for (i = 0; i < (tiles*z); i++)
			{
				attribute = (byte)file.ReadByte();
				// Attributes are read for every tile cell to stay in step with the file but
				// applied only to characters that exist.
				if (i < chars)
					project.Chars.Items[i].SetAttributeByte(attribute);
			}

			if (header[8] == 1) // VIC-II Per Tile Colouring mode, as opposed to VIC-II Global mode or Per Character
			{
				for (i = 0; i < tiles; i++)
					project.Tiles.Items[i].SetColour((byte)file.ReadByte());
				// With 1x1 tiles each tile colour is copied onto the character of the same index.
				if (tileX == 1)
				{
					for (i = 0; i < tiles; i++)
						project.Chars.Items[i].SetColour(project.Tiles.Items[i].GetColour());
				}
			}

			for (q = 0; q < h; q++)
				for (x = 0; x < w; x++)
					project.Map.Data[q,x] = (uint)file.ReadByte();
 
			for (i = 0; i < 4; i++)
				project.Colours[i] = header[4+i];

			switch (header[8])
			{
				case 0: project.ColourMethod = VicColouringMethod.Global; break;
				case 1: project.ColourMethod = VicColouringMethod.PerTile; break;
				case 2: project.ColourMethod = VicColouringMethod.PerChar; break;
				default: project.ColourMethod = VicColouringMethod.Global; break;
			}

			if (header[9] > 0)
				project.MulticolourMode = true;
			else
				project.MulticolourMode = false;
			
			// 1x1 tiles are treated as plain characters, so the tile set is dropped and per-tile
			// colouring falls back to per-character.
			if (tileX == 1) // normal mode & VIC-II Per Tile colouring not valid
			{
				project.Tiles = null;
				if (project.ColourMethod == VicColouringMethod.PerTile)
					project.ColourMethod = VicColouringMethod.PerChar;
			}

			file.Close();
			return project;
		}
	}
}
