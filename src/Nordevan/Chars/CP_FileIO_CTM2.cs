using System.IO;

namespace Nordevan.Chars {
	public static class CP_FileIO_CTM2
	{		
		// Load a CTM project file.
		
		public static CP_Project Load(string path)
		{
			if(path == null){ return null; }
			
			FileStream fs;
			try {fs = File.OpenRead(path);} 
			catch	{return null;}

			byte[] fheader = new byte[20];
			bool isDamaged = false;
			
			// Try to load and read the header for size data. Everything else depends on this to load properly.
			
			if(fs.Length < 20){isDamaged = true;}
			else
			{
				fs.Seek(0, SeekOrigin.Begin);
				// The 20-byte header holds the colours and the counts and sizes read below.
				fs.Read(fheader, 0, 20);
				
				if(fheader[0] != 'C' || fheader[1] != 'T' || fheader[2] != 'M')
				{
					isDamaged = true; // File is damaged.
				}
				else if(fheader[3] != 2) // Constant 2
				{
					isDamaged = true; // File is damaged.
				}
			}
			
			if(isDamaged == true)
			{
				fs.Close();
				return null;
			}
			
			// Stored counts are one less than the real count: a stored 255 means 256 characters.
			int CharCount = fheader[14] + (fheader[15] << 8) + 1;
			int TileCount = fheader[16] + 1;
			int TileWidth = fheader[17];
			// A single byte gives both tile dimensions, so tiles are always square.
			int TileHeight = fheader[17]; // Shared with width
			int MapWidth = fheader[10] + (fheader[11]<<8); // These values are NOT unified in the header, whereas the tile height/width values are.
			int MapHeight = fheader[12] + (fheader[13]<<8);
			
			CP_Project workProj = new CP_Project(CharCount, TileCount, TileWidth, TileHeight, MapWidth, MapHeight);
			
			// Read in the chars and char attributes.
			
			int x;
			
			for(x = 0; x < CharCount; x++)
			{
				// Each character is 8 data bytes followed by one attribute byte.
				fs.Read(workProj.Chars.Items[x].Data, 0, 8);
				workProj.Chars.Items[x].SetAttributeByte((byte)fs.ReadByte());
			}
			
			// Read in the compressed tile data. Tile colours will be read in but not decompressed until later.
				
			int y;
			int count;
			
			for(x = 0; x < TileCount; x++)
			{
				for(y = 0; y < TileHeight; y++)
				{
					for(count = 0; count < TileWidth; count++)
					{
						if(workProj.Tiles != null)
						{
							// Tile cells are 16-bit little-endian: the low byte comes first.
							workProj.Tiles.Items[x].Data[y, count] = (uint)fs.ReadByte();
							workProj.Tiles.Items[x].Data[y, count] += (uint)(fs.ReadByte()<<8);
						}
						else
						{
							// If we're dealing with character mode, we don't care about tile data but the file pointer needs to be moved yet.
							fs.ReadByte();
							fs.ReadByte();
						}
					}
				}
			}
			

			// Must run before the colour block is read, because those colours are applied to the
			// decompressed tiles.
			workProj.Decompress(); // Decompress the tiles. Tile colours will be decompressed if required.
			
			
			// Read in tile colour map if the file format determines it. This has to come after tile decompression (for obvious reasons).
			
			if(fheader[8] == 1) // Enabled
			{
				for(x = 0; x < TileCount; x++) // There is always as many tile colours as number of tiles in the file.
				{
					byte colour = (byte)fs.ReadByte();
					if(workProj.Tiles != null)
						workProj.Tiles.Items[x].SetColour(colour);
					else if(x < CharCount) // Character mode: the colours go onto the chars (per-char colouring, see below).
						workProj.Chars.Items[x].Colour = colour;
				}
			}

			
			// Read in the map.
			
			for(y = 0; y < MapHeight; y++)
			{
				for(count = 0; count < MapWidth; count++)
				{
					// Map cells are stored one byte each.
					workProj.Map.Data[y, count] = (uint)fs.ReadByte();
				}
			}

			// Read in other settings.
			
			// Set the colour scheme.
			
			workProj.Settings.Colr_Bg1 = fheader[4]; // VIC values to 0 - 12.
			workProj.Settings.Colr_Bg2Mc1 = fheader[5]; // VIC values to 0 - 12.
			workProj.Settings.Colr_Bg3Mc2 = fheader[6]; // VIC values to 0 - 12.
			workProj.Settings.Colr_Chr = fheader[7]; // VIC values to 0 - 12.
			workProj.Settings.Colr_Bg4 = 12; // VIC values to 0 - 12.
						
			switch(fheader[8])
			{
				case 0: {workProj.Settings.ColouringMethod = ColouringMethods.PerMap; break;}
				case 1: {workProj.Settings.ColouringMethod = ColouringMethods.PerTile; break;}
				default: {workProj.Settings.ColouringMethod = ColouringMethods.PerMap; break;}
			}
			
			if(fheader[9] > 0) 
			{
				workProj.Settings.DisplayMode = DisplayModes.MCM;
			}
			else
			{
				workProj.Settings.DisplayMode = DisplayModes.HiRes;
			}
			
			// A tile size of 1 marks character mode; tiles are dropped and per-tile colouring
			// becomes per-character.
			if(TileHeight == 1) // If it's character mode.
			{
				workProj.Tiles = null;
				if(workProj.Settings.ColouringMethod == ColouringMethods.PerTile) // Unlink the tile colouring method if it's set to set this way.
				{
					workProj.Settings.ColouringMethod = ColouringMethods.PerChar;
				}
			}
			
			workProj.FilePath = string.Copy(path);

			fs.Close();
			
			return workProj;
		}
	}
}
