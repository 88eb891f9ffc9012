/*
 * Reads a CTM file whose format byte is 2 into a new CP_Project, and returns null for a null path,
 * a file that cannot be opened, a bad header, a size mismatch or an out-of-range index. A 20-byte
 * header gives the counts, sizes, colours and flags. The expected file length is computed from
 * those values and must match exactly before any data is read. Data is then read in order: chars,
 * tiles, optional per-tile colours, map.
 */
using System.IO;

namespace CharPad
{
    public static class CP_FileIO_CTM2
    {
        public static CP_Project Load(string path)
        {
            if (path == null) { return null; }

            int numberOfChars = 0;
            int numberOfTiles = 0;
            int tileWidth = 0;
            int tileHeight = 0;
            int mapWidth = 0;
            int mapHeight = 0;
            int n, x, y, p;

            byte[] fileHeader;
            bool shouldExitWithError;
            long fileLength;
            FileStream inFile;
            CP_Project tempProject;

            try
            {
                inFile = File.OpenRead(path);
            }
            catch
            {
                return null;
            }

            fileHeader = new byte[20];
            shouldExitWithError = false;

            if (inFile.Length < 20)
            {
                shouldExitWithError = true;
            }
            else
            {
                inFile.Seek(0, SeekOrigin.Begin);

                for (n = 0; n < 20; n++)
                {
                    fileHeader[n] = (byte)inFile.ReadByte();
                }

                // The first three bytes must be the characters C, T and M, and byte 3 must hold
                // the value 2.
                if (fileHeader[0] != 'C' || fileHeader[1] != 'T' || fileHeader[2] != 'M')
                {
                    shouldExitWithError = true;
                }
                else if (fileHeader[3] != 2)
                {
                    shouldExitWithError = true;
                }
                else
                {
                    fileLength = 20;
                    // Counts are stored minus one, with the char count little-endian: bytes
                    // 0xFF,0x00 give 256 chars, and a tile byte of 0x3F gives 64 tiles.
                    numberOfChars = fileHeader[14] + (fileHeader[15] << 8) + 1;
                    numberOfTiles = fileHeader[16] + 1;
                    tileHeight = fileHeader[17];
                    // Tiles are square, so one header byte gives both sides.
                    tileWidth = tileHeight;
                    mapWidth = fileHeader[10] + (fileHeader[11] << 8);
                    mapHeight = fileHeader[12] + (fileHeader[13] << 8);

                    fileLength += numberOfChars * 9;						//chars (8 bytes + attribute)
                    fileLength += mapWidth * mapHeight;						//map (uint8)
                    fileLength += numberOfTiles * tileWidth * tileHeight * 2;	//tiles (uint16)

                    // Per-tile colours are stored only when the colouring byte is 1. For example,
                    // 256 chars, 64 tiles of 2x2 and a 40x25 map give 20+2304+1000+512 = 3836
                    // bytes, or 3900 with tile colours.
                    if (fileHeader[8] == 1)
                    {
                        fileLength += numberOfTiles;						//tile colours
                    }

                    // Because the length must match exactly, every ReadByte below returns real
                    // data and never the end-of-stream value -1.
                    if (fileLength != inFile.Length)
                    {
                        shouldExitWithError = true;
                    }
                }
            }

            if (shouldExitWithError)
            {
                inFile.Close();
                return null;
            }

            //Chars

            tempProject = new CP_Project(numberOfChars, numberOfTiles, tileWidth, tileHeight, mapWidth, mapHeight);

            // Each char is 8 data bytes followed by one attribute byte.
            for (n = 0; n < numberOfChars; n++)
            {
                for (p = 0; p < 8; p++)
                {
                    tempProject.Chars.Items[n].Data[p] = (byte)inFile.ReadByte();
                }

                tempProject.Chars.Items[n].SetAttributeByte((byte)inFile.ReadByte());
            }


            //Tiles

            for (n = 0; n < numberOfTiles; n++)
            {
                for (y = 0; y < tileHeight; y++)
                {
                    for (x = 0; x < tileWidth; x++)
                    {
                        // Tile cells are 16-bit little-endian char indices: bytes 0x05,0x01 give
                        // 261. Any index that is not below the char count rejects the file.
                        tempProject.Tiles.Items[n].Data[y, x] = (uint)inFile.ReadByte();
                        tempProject.Tiles.Items[n].Data[y, x] += (uint)inFile.ReadByte() * 0x100;

                        if (tempProject.Tiles.Items[n].Data[y, x] >= numberOfChars)
                        {
                            inFile.Close();
                            return null;
                        }
                    }
                }
            }

            // When tiles exist, Decompress gives every tile cell its own char before the tile
            // colours are applied.
            tempProject.Decompress();


            //Tile colours (optional)

            if (fileHeader[8] == 1)
            {
                // Colours are one byte per tile, in tile order, stored after the tile block.
                for (n = 0; n < numberOfTiles; n++)
                {
                    tempProject.Tiles.Items[n].SetColour((byte)inFile.ReadByte());
                }
            }


            //Map

            for (y = 0; y < mapHeight; y++)
            {
                for (x = 0; x < mapWidth; x++)
                {
                    // Map cells are one byte each and must index an existing tile, otherwise the
                    // file is rejected.
                    tempProject.Map.Data[y, x] = (uint)inFile.ReadByte();

                    if (tempProject.Map.Data[y, x] >= numberOfTiles)
                    {
                        inFile.Close();
                        return null;
                    }
                }
            }


            //Global colours & features

            for (n = 0; n < 4; n++)
            {
                // Header bytes 4 to 7 fill Colours in VicPen order: Bgr, MC1, MC2, Chr.
                tempProject.Colours[n] = fileHeader[4 + n];
            }

            // Byte 8 selects the method, and values other than 0 and 1 fall back to Global. This
            // agrees with the length check, which counts tile colours only for 1.
            switch (fileHeader[8])
            {
                case 0:
                    tempProject.ColourMethod = VicColouringMethod.Global;
                    break;

                case 1:
                    tempProject.ColourMethod = VicColouringMethod.PerTile;
                    break;

                default:
                    tempProject.ColourMethod = VicColouringMethod.Global;
                    break;
            }

            // Any non-zero value in byte 9 turns multicolour mode on.
            if (fileHeader[9] > 0)
            {
                tempProject.MulticolourMode = true;
            }
            else
            {
                tempProject.MulticolourMode = false;
            }


            //if tile height equals 1, subject to conversion back to private mode

            if (tileHeight == 1)
            {
                // With a tile height of 1 the project keeps no tiles, and per-tile colouring read
                // from the file becomes per-char colouring.
                tempProject.Tiles = null;

                if (tempProject.ColourMethod == VicColouringMethod.PerTile)
                {
                    tempProject.ColourMethod = VicColouringMethod.PerChar;
                }
            }

            inFile.Close();

            return tempProject;
        }
    }
}
