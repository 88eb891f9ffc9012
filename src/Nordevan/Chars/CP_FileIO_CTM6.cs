using System;
using System.IO;

namespace Nordevan.Chars
{
    /// <summary>
    /// Tilemode CTM 6 File I/O logic.
    /// </summary>
    /// <remarks>
    /// Version 6 keeps the version 5 layout of a fixed header that holds every count and size,
    /// followed by the data with no block markers, and takes its settings bytes from version 7.
    /// Pos: Bytes: Value:
    /// 0    3      Ident "CTM"
    /// 3    1      Version (06)
    /// 4    5      Colours: Bg1, Bg2/MC1, Bg3/MC2, Bg4, Char (as version 7)
    /// 9    1      Colouring method:    0: per-map; 1: per-tile; 2: per-char
    /// 10   1      Display mode:        0: Hi-Res; 1: MCM; 2: ECM
    /// 11   1      Flags:               bit 0 set when tiles are present
    /// 12   2      Char count - 1
    /// 14   2      Tile count - 1
    /// 16   1      Tile width in chars
    /// 17   1      Tile height in chars
    /// 18   2      Map width in cells
    /// 20   2      Map height in cells
    /// 22   n*8    Char data, 8 bytes per char
    ///      n*1    Char attributes, one byte per char
    ///             Tile data, 2 bytes per tile cell (lo, hi), only with tiles
    ///             Tile colours, one byte per tile, only with tiles and per-tile colouring
    ///             Map data, 2 bytes per map cell (lo, hi)
    /// All multi-byte values are little-endian.
    /// </remarks>
    public static class CP_FileIO_CTM6
    {
        /// <summary>
        /// Loads a Tilemode version 6 file into memory, returning a Project structure
        /// containing the contents.
        /// </summary>
        /// <param name="path"></param>
        /// <returns>The loaded project, or null if the file is not a valid version 6 file.</returns>
        public static CP_Project Load(string path)
        {
            if (path == null)
                return null;
            FileStream fs;
            try { fs = File.OpenRead(path); }
            catch { return null; }
            // file identifier
            byte[] buffer = new byte[22];
            bool identByteError = false;
            if (fs.Length < 22)
                identByteError = true;
            else
            {
                fs.Seek(0x00, SeekOrigin.Begin);
                fs.Read(buffer, 0x00, 22);
                if (buffer[0x00] != 'C' || buffer[0x01] != 'T' || buffer[0x02] != 'M')
                    identByteError = true;
                else if (buffer[0x03] != 0x06)
                    identByteError = true;
            }
            if (identByteError)
            {
                fs.Close();
                return null;
            }
            bool hasTiles = ((buffer[0x0B] & 0x01) != 0x00);
            int numChars = buffer[0x0C] + (buffer[0x0D] << 8) + 1;
            int numTiles = buffer[0x0E] + (buffer[0x0F] << 8) + 1;
            int tileWidth = buffer[0x10];
            int tileHeight = buffer[0x11];
            int mapWidth = buffer[0x12] + (buffer[0x13] << 8);
            int mapHeight = buffer[0x14] + (buffer[0x15] << 8);

            // The file length must match the one the header describes.
            long fileSize = 22 + numChars * 9 + (long)mapWidth * mapHeight * 2;
            if (hasTiles)
            {
                fileSize += (long)numTiles * tileWidth * tileHeight * 2;
                if (buffer[0x09] == 0x01)
                    fileSize += numTiles;
            }
            if (fileSize != fs.Length)
            {
                fs.Close();
                return null;
            }

            // Charset contents
            CP_CharImageArray chars = new CP_CharImageArray(numChars);
            for (int c = 0; c < numChars; c++)
            {
                fs.Read(chars.Items[c].Data, 0x00, 0x08);
            }
            for (int c = 0; c < numChars; c++)
            {
                chars.Items[c].SetAttributeByte((byte)fs.ReadByte());
            }

            // Tileset contents
            CP_TileArray tiles;
            if (hasTiles)
            {
                tiles = new CP_TileArray(numTiles, tileWidth, tileHeight);
                for (int n = 0; n < numTiles; n++)
                {
                    for (int y = 0; y < tileHeight; y++)
                    {
                        for (int x = 0; x < tileWidth; x++)
                        {
                            tiles.Items[n].Data[y, x] = (uint)fs.ReadByte();
                            tiles.Items[n].Data[y, x] += (uint)(fs.ReadByte() << 8);
                        }
                    }
                }
                // Load Tile Colours
                if ((buffer[0x09] == 0x01)) // PerTile
                {
                    for (int n = 0; n < numTiles; n++)
                    {
                        tiles.Items[n].SetColour((byte)fs.ReadByte());
                    }
                }
            }
            else
            {
                tiles = null;
            }

            // Map contents
            SOLDENIA_Map map;
            map = new SOLDENIA_Map(mapWidth, mapHeight);
            for (int y = 0; y < mapHeight; y++)
            {
                for (int x = 0; x < mapWidth; x++)
                {
                    map.Data[y, x] = (uint)fs.ReadByte();
                    map.Data[y, x] += (uint)(fs.ReadByte() << 8);
                }
            }

            // assemble the project
            CP_Project proj = new CP_Project(1, 1, 2, 2, 1, 1);
            CP_FileIO_CTM7.LoadSettings(proj, buffer);

            // Assign other properties
            proj.Chars = chars;
            proj.Tiles = tiles;
            proj.Map = map;
            proj.FilePath = string.Copy(path);

            // return the loaded project
            fs.Close();
            return proj;
        }

        /// <summary>
        /// Save method for tilemode version 6. The project's file path is left as it was.
        /// </summary>
        /// <param name="proj"></param>
        /// <param name="path"></param>
        public static bool Save(CP_Project proj, string path)
        {
            if (proj == null || path == null)
                return false;
            if (proj.Chars == null || proj.Map == null)
                return false;
            FileStream fs;
            try { fs = File.Create(path); }
            catch { return false; }

            fs.Seek(0x00, SeekOrigin.Begin);

            // fix data first
            proj.CorrectDataMax();

            // Without tiles the header holds one 1x1 tile, as in version 5.
            int numChars = proj.Chars.GetCount();
            int numTiles = proj.Tiles == null ? 1 : proj.Tiles.GetCount();
            int tileWidth = proj.Tiles == null ? 1 : proj.Tiles.GetWidth();
            int tileHeight = proj.Tiles == null ? 1 : proj.Tiles.GetHeight();
            int mapWidth = proj.Map.GetWidth();
            int mapHeight = proj.Map.GetHeight();

            // header identification
            fs.WriteByte((byte)'C');
            fs.WriteByte((byte)'T');
            fs.WriteByte((byte)'M');
            fs.WriteByte((byte)0x06);
            // the settings bytes of version 7
            CP_FileIO_CTM7.SaveSettings(proj, fs);
            // counts and sizes
            fs.WriteByte((byte)((numChars - 1) & 0x00FF));
            fs.WriteByte((byte)(((numChars - 1) & 0xFF00) >> 8));
            fs.WriteByte((byte)((numTiles - 1) & 0x00FF));
            fs.WriteByte((byte)(((numTiles - 1) & 0xFF00) >> 8));
            fs.WriteByte((byte)tileWidth);
            fs.WriteByte((byte)tileHeight);
            fs.WriteByte((byte)(mapWidth & 0xFF));
            fs.WriteByte((byte)((mapWidth & 0xFF00) >> 8));
            fs.WriteByte((byte)(mapHeight & 0xFF));
            fs.WriteByte((byte)((mapHeight & 0xFF00) >> 8));

            // now write the charset data
            for (int n = 0; n < numChars; n++)
            {
                fs.Write(proj.Chars.Items[n].Data, 0x00, 0x08);
            }
            // make sure that chars paint modes work for custom colouring methods
            if (proj.Settings.ColouringMethod != ColouringMethods.PerChar)
            {
                proj.Chars.ResetColours();
            }
            for (int n = 0; n < numChars; n++)
            {
                fs.WriteByte(proj.Chars.Items[n].GetAttributeByte());
            }

            // Save Tile Data
            if (proj.Tiles != null)
            {
                for (int n = 0; n < numTiles; n++)
                {
                    for (int y = 0; y < tileHeight; y++)
                    {
                        for (int x = 0; x < tileWidth; x++)
                        {
                            fs.WriteByte((byte)(proj.Tiles.Items[n].Data[y, x] & 0xFF));
                            fs.WriteByte((byte)((proj.Tiles.Items[n].Data[y, x] & 0xFF00) >> 8));
                        }
                    }
                }
                if (proj.Settings.ColouringMethod == ColouringMethods.PerTile)
                {
                    // Save Tile Colour Data
                    for (int n = 0; n < numTiles; n++)
                    {
                        fs.WriteByte(proj.Tiles.Items[n].GetColour());
                    }
                }
            }

            // Save Map Data
            for (int y = 0; y < mapHeight; y++)
            {
                for (int x = 0; x < mapWidth; x++)
                {
                    fs.WriteByte((byte)(proj.Map.Data[y, x] & 0xFF));
                    fs.WriteByte((byte)((proj.Map.Data[y, x] & 0xFF00) >> 8));
                }
            }

            // save the file
            fs.Close();
            return true;
        }
    }
}
