/*
 * Reads and writes CharPad tile-mode files whose 12-byte header starts with "CTM" and version byte
 * 7, followed by blocks each introduced by a 0xDA marker and one block-number byte. Load checks
 * the header, then reads the charset, character attributes, optional tile blocks and the map in a
 * fixed order, and passes the header bytes to LoadSettings. Save writes the same layout, with
 * SaveSettings supplying header bytes 4 to 11 and the tile flag. Save numbers its blocks upward
 * from 0xB0 and Load skips these numbers unread, so block order alone decides how a file is read.
 * For the cases they check, both methods report failure by returning null or false.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Nordevan.Chars
{
    /// <summary>
    /// CharPad Pro Tilemode CTM 7 File I/O logic.
    /// </summary>
    public static class CP_FileIO_CTM7
    {
        /// <summary>
        /// Loads a CharPad Pro Tilemode file into memory, returning a Project structure
        /// containing the contents.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static CP_Project Load(string path)
        {
            // Every failure path returns null, so callers must test the result; once the stream is
            // open it is closed before each early return.
            if (path == null)
                return null;
            FileStream fs;
            try { fs = File.OpenRead(path); }
            catch { return null; }
            // file identifier
            byte[] buffer = new byte[12];
            bool identByteError = false;
            // A file shorter than the 12 header bytes is rejected before any read.
            if (fs.Length < 12)
                identByteError = true;
            else
            {
                // After this read the stream sits at offset 12, which is where the first 0xDA
                // block begins.
                fs.Seek(0x00, SeekOrigin.Begin);
                fs.Read(buffer, 0x00, 12);
                if (buffer[0x00] != 'C' || buffer[0x01] != 'T' || buffer[0x02] != 'M')
                    identByteError = true;
                else if (buffer[0x03] != 0x07)
                    identByteError = true;
            }
            if (identByteError)
            {
                fs.Close();
                return null;
            }
            // Bit 0 of header byte 11 says whether tile blocks are present; SaveSettings sets it
            // only when the project has tiles.
            bool hasTiles = ((buffer[0x0B] & 0x01) != 0x00);

            // Charset contents
            if (fs.ReadByte() == 0xDA)
            {
                // The byte after each 0xDA marker is the block number; it is read only to step
                // past it.
                fs.ReadByte();
            }
            else
            {
                fs.Close();
                return null;
            }
            // Load number of Counted or Compressed character data
            int numChars = fs.ReadByte() + (fs.ReadByte() << 8);
            // Counts are stored as count minus one, so stored bytes 0xFF 0x00 give 255 + 1 = 256
            // characters.
            numChars++;
            CP_CharImageArray chars = new CP_CharImageArray(numChars);
            for (int c = 0; c < numChars; c++)
            {
                // Each character takes 8 bytes, one per pixel row.
                fs.Read(chars.Items[c].Data, 0x00, 0x08);
            }

            if (fs.ReadByte() == 0xDA)
            {
                fs.ReadByte();
            }
            else
            {
                fs.Close();
                return null;
            }
            for (int c = 0; c < numChars; c++)
            {
                // Attributes follow in the same order as the character data, one byte per
                // character.
                chars.Items[c].SetAttributeByte((byte)fs.ReadByte());
            }

            // Tileset contents
            CP_TileArray tiles;
            if (hasTiles)
            {
                if (fs.ReadByte() == 0xDA)
                {
                    fs.ReadByte();
                }
                else
                {
                    fs.Close();
                    return null;
                }
                // tile data
                int numTiles = fs.ReadByte() + (fs.ReadByte() << 8);
                // Same minus-one count as for characters.
                numTiles++;
                // Tile width and height take one byte each, so neither can exceed 255.
                int tileWidth = fs.ReadByte();
                int tileHeight = fs.ReadByte();
                tiles = new CP_TileArray(numTiles, tileWidth, tileHeight);

                // Load data
                for (int n = 0; n < numTiles; n++)
                {
                    for (int y = 0; y < tileHeight; y++)
                    {
                        for (int x = 0; x < tileWidth; x++)
                        {
                            // Cells are 16-bit little-endian: bytes 0x23 then 0x01 give 0x0123.
                            tiles.Items[n].Data[y, x] = (uint)fs.ReadByte();
                            tiles.Items[n].Data[y, x] += (uint)(fs.ReadByte() << 8);
                        }
                    }
                }

                // Load Tile Colours
                if ((buffer[0x09] == 0x01)) // PerTile
                {
                    // This block exists only when header byte 9 is 1, the value LoadSettings maps
                    // to PerTile; reading it in any other case would put every later block out of
                    // step.
                    if (fs.ReadByte() == 0xDA)
                    {
                        fs.ReadByte();
                    }
                    else
                    {
                        fs.Close();
                        return null;
                    }
                    for (int n = 0; n < numTiles; n++)
                    {
                        tiles.Items[n].SetColour((byte)fs.ReadByte());
                    }
                }

                // Load Tile Tags
                if (fs.ReadByte() == 0xDA)
                {
                    fs.ReadByte();
                }
                else
                {
                    fs.Close();
                    return null;
                }
                for (int n = 0; n < numTiles; n++)
                {
                    // tags
                    tiles.Items[n].Tag = (byte)fs.ReadByte();
                }

                // Load Tile Meta Data
                byte cch;
                // Holds a name of up to 33 characters.
                byte[] nameBuffer = new byte[33];
                if (fs.ReadByte() == 0xDA)
                {
                    fs.ReadByte();
                }
                else
                {
                    fs.Close();
                    return null;
                }
                for (int n = 0; n < numTiles; n++)
                {
                    // Refilling with spaces for each tile keeps a shorter name from inheriting the
                    // tail of the previous one; Trim later strips the padding.
                    for (int q = 0; q < nameBuffer.Length; q++)
                        nameBuffer[q] = 0x20;
                    int i = 0;
                    // Reads bytes until a zero terminator or 33 stored characters; the terminator
                    // is consumed but not stored.
                    do
                    {
                        cch = (byte)fs.ReadByte();
                        if (cch != 0x00)
                            nameBuffer[i++] = cch;
                    }
                    while (cch != 0x00 && i < 33);

                    // Decoded with the system default code page.
                    tiles.Items[n].Name = Encoding.Default.GetString(nameBuffer).Trim();
                }
            }
            else
            {
                // A project loaded without tiles keeps Tiles null, so a later Save writes the flag
                // bit clear again.
                tiles = null;
            }

            // Map contents
            if (fs.ReadByte() == 0xDA)
            {
                fs.ReadByte();
            }
            else
            {
                fs.Close();
                return null;
            }
            // Map data
            int mapWidth, mapHeight;
            // Map dimensions are plain 16-bit little-endian values, not stored minus one like the
            // counts above.
            mapWidth = fs.ReadByte() + (fs.ReadByte() << 8);
            mapHeight = fs.ReadByte() + (fs.ReadByte() << 8);

            SOLDENIA_Map map;
            map = new SOLDENIA_Map(mapWidth, mapHeight);
            // Cells are stored row by row, x running fastest, two bytes per cell as for tiles.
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
            // assign the settings
            LoadSettings(proj, buffer);

            // Assign other properties
            proj.Chars = chars;
            proj.Tiles = tiles;
            proj.Map = map;
            proj.FilePath = string.Copy(path);

            // return the loaded project
            fs.Close();
            // The returned project carries the header settings plus the loaded characters, tiles
            // and map.
            return proj;
        }

        /// <summary>
        /// Save method for Charpad Pro tilemode.
        /// </summary>
        /// <param name="proj"></param>
        /// <param name="path"></param>
        public static bool Save(CP_Project proj, string path)
        {
            // Characters and map are required; tiles are optional and their blocks are left out
            // when absent.
            if (proj == null || path == null)
                return false;
            if (proj.Chars == null || proj.Map == null)
                return false;
            FileStream fs;
            // File.Create replaces any existing file at the path.
            try { fs = File.Create(path); }
            catch { return false; }

            fs.Seek(0x00, SeekOrigin.Begin);
            int numChars = proj.Chars == null ? 0 : proj.Chars.GetCount();
            // Tile sizes default to zero when there are no tiles; they are then never written.
            int numTiles = proj.Tiles == null ? 0 : proj.Tiles.GetCount();
            int tileWidth = proj.Tiles == null ? 0 : proj.Tiles.GetWidth();
            int tileHeight = proj.Tiles == null ? 0 : proj.Tiles.GetHeight();
            int mapWidth = proj.Map == null ? 0 : proj.Map.GetWidth();
            int mapHeight = proj.Map == null ? 0 : proj.Map.GetHeight();

            // fix data first
            proj.CorrectDataMax();

            // header identification
            fs.WriteByte((byte)'C');
            fs.WriteByte((byte)'T');
            fs.WriteByte((byte)'M');
            // Version byte 7 is the value Load demands after "CTM".
            fs.WriteByte((byte)0x07);
            // write the colour settings
            SaveSettings(proj, fs);

            // save the data format
            byte mDataFormat = 0xDA;
            // Block numbers rise by one per block written, so with per-tile colouring the seven
            // blocks are numbered 0xB0 to 0xB6; Load does not check them.
            byte mDataPart = 0xB0;

            // now write the charset data
            if (proj.Chars != null)
            {
                fs.WriteByte(mDataFormat);
                fs.WriteByte(mDataPart++);

                // Written as count minus one, low byte first; 256 characters give 0xFF then 0x00.
                fs.WriteByte((byte)((numChars - 1) & 0x00FF));
                fs.WriteByte((byte)(((numChars - 1) & 0xFF00) >> 8));

                for (int n = 0; n < numChars; n++)
                {
                    fs.Write(proj.Chars.Items[n].Data, 0x00, 0x08);
                }
                // attributes
                fs.WriteByte(mDataFormat);
                fs.WriteByte(mDataPart++);

                // make sure that chars paint modes work for custom colouring methods
                if (proj.Settings.ColouringMethod != ColouringMethods.PerChar)
                {
                    // This changes the project's character colours in memory, not only the file
                    // output, and runs before the attribute bytes are taken.
                    proj.Chars.ResetColours();
                }

                for (int n = 0; n < numChars; n++)
                {
                    fs.WriteByte(proj.Chars.Items[n].GetAttributeByte());
                }
            }

            // Save Tile Data
            if (proj.Tiles != null)
            {
                fs.WriteByte(mDataFormat);
                fs.WriteByte(mDataPart++);
                fs.WriteByte((byte)((numTiles - 1) & 0x00FF));
                fs.WriteByte((byte)(((numTiles - 1) & 0xFF00) >> 8));
                // One byte each, matching what Load reads.
                fs.WriteByte((byte)tileWidth);
                fs.WriteByte((byte)tileHeight);
                for (int n = 0; n < numTiles; n++)
                {
                    for (int y = 0; y < tileHeight; y++)
                    {
                        for (int x = 0; x < tileWidth; x++)
                        {
                            // Low byte then high byte; bits above 16 are dropped.
                            fs.WriteByte((byte)(proj.Tiles.Items[n].Data[y, x] & 0xFF));
                            fs.WriteByte((byte)((proj.Tiles.Items[n].Data[y, x] & 0xFF00) >> 8));
                        }
                    }
                }
                // Must agree with Load, which reads a colour block only when header byte 9 is 1.
                if (proj.Settings.ColouringMethod == ColouringMethods.PerTile)
                {
                    // Save Tile Colour Data
                    fs.WriteByte(mDataFormat);
                    fs.WriteByte(mDataPart++);
                    for (int n = 0; n < numTiles; n++)
                    {
                        fs.WriteByte(proj.Tiles.Items[n].GetColour());
                    }
                }
                // Save Tile Tag Data
                fs.WriteByte(mDataFormat);
                fs.WriteByte(mDataPart++);
                for (int n = 0; n < numTiles; n++)
                {
                    fs.WriteByte(proj.Tiles.Items[n].Tag);
                }
                // Save Tile Name Data
                fs.WriteByte(mDataFormat);
                fs.WriteByte(mDataPart++);
                for (int n = 0; n < numTiles; n++)
                {
                    // Each character is cast to a byte, keeping only its low 8 bits, then a zero
                    // byte ends the name; Load stores at most 33 such bytes per name.
                    char[] namebytes = proj.Tiles.Items[n].Name.ToCharArray();
                    for (int i = 0; i < namebytes.Length; i++)
                    {
                        fs.WriteByte((byte)namebytes[i]);
                    }
                    fs.WriteByte(0x00); // null terminator
                }
            }
            // Save Map Data
            if (proj.Map != null)
            {
                fs.WriteByte(mDataFormat);
                fs.WriteByte(mDataPart++);
                // Width and height are written as full values, not minus one.
                fs.WriteByte((byte)(mapWidth & 0xFF));
                fs.WriteByte((byte)((mapWidth & 0xFF00) >> 8));
                fs.WriteByte((byte)(mapHeight & 0xFF));
                fs.WriteByte((byte)((mapHeight & 0xFF00) >> 8));
                for (int y = 0; y < mapHeight; y++)
                {
                    for (int x = 0; x < mapWidth; x++)
                    {
                        fs.WriteByte((byte)(proj.Map.Data[y, x] & 0xFF));
                        fs.WriteByte((byte)((proj.Map.Data[y, x] & 0xFF00) >> 8));
                    }
                }
            }

            // save the file
            proj.FilePath = string.Copy(path);
            // Closing the stream flushes the written bytes to the file.
            fs.Close();
            return true;
        }

        /// <summary>
        /// Assigns the settings bytes 4 to 10 of a version 6 or 7 header to the project.
        /// </summary>
        internal static void LoadSettings(CP_Project proj, byte[] buffer)
        {
            // Header bytes 4 to 8 are copied straight into the five colour settings.
            proj.Settings.Colr_Bg1 = buffer[0x04];
            proj.Settings.Colr_Bg2Mc1 = buffer[0x05];
            proj.Settings.Colr_Bg3Mc2 = buffer[0x06];
            proj.Settings.Colr_Bg4 = buffer[0x07];
            proj.Settings.Colr_Chr = buffer[0x08];
            // Values other than 0 to 2 fall back to PerMap.
            switch (buffer[0x09])
            {
                case 0x00:
                    proj.Settings.ColouringMethod = ColouringMethods.PerMap;
                    break;
                case 0x01:
                    proj.Settings.ColouringMethod = ColouringMethods.PerTile;
                    break;
                case 0x02:
                    proj.Settings.ColouringMethod = ColouringMethods.PerChar;
                    break;
                default:
                    proj.Settings.ColouringMethod = ColouringMethods.PerMap;
                    break;
            }
            // A value other than 0 to 2 leaves the current DisplayMode unchanged.
            switch (buffer[0x0A])
            {
                case 0x00:
                    proj.Settings.DisplayMode = DisplayModes.HiRes;
                    break;
                case 0x01:
                    proj.Settings.DisplayMode = DisplayModes.MCM;
                    break;
                case 0x02:
                    proj.Settings.DisplayMode = DisplayModes.ECM;
                    break;
            }
        }

        /// <summary>
        /// Writes the settings bytes 4 to 11 of a version 6 or 7 header: colours, colouring
        /// method, display mode and flags.
        /// </summary>
        internal static void SaveSettings(CP_Project proj, FileStream fs)
        {
            // Called right after the four identifier bytes, so these eight writes fill header
            // offsets 4 to 11 that Load and LoadSettings read back.
            fs.WriteByte(proj.Settings.Colr_Bg1);
            fs.WriteByte(proj.Settings.Colr_Bg2Mc1);
            fs.WriteByte(proj.Settings.Colr_Bg3Mc2);
            fs.WriteByte(proj.Settings.Colr_Bg4);
            fs.WriteByte(proj.Settings.Colr_Chr);
            // Colouring method and display mode are written as their enum values cast to byte.
            fs.WriteByte((byte)proj.Settings.ColouringMethod);
            fs.WriteByte((byte)proj.Settings.DisplayMode);
            // Flags
            byte headerFlags = 0x00;
            // Bit 0 is the only flag set; Load tests it to decide whether tile blocks follow.
            if (proj.Tiles != null)
            {
                headerFlags |= 0x01;
            }
            fs.WriteByte(headerFlags);
        }
    }
}
