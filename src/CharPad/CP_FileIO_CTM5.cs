/*
 * Reads and writes a project in a binary layout: a 20-byte header, then character bitmaps, one
 * attribute byte per character, optional tile cells, optional tile colours and two-byte map cells.
 * Load checks the fixed signature bytes, the byte at offset 3 and the exact file length implied by
 * the header. It then builds a CP_Project sized from the header and fills characters, tiles, map
 * and settings in file order. Save calls CorrectDataMax and writes the same header fields and
 * sections in the same order, so the flag bits and method byte it writes decide which optional
 * sections Load expects.
 */
namespace CharPad {
    using System.IO;
    using Nordevan;
    using Nordevan.Chars;

    public static class CP_FileIO_CTM5 {
        /// <summary>
        /// Loads a project from a CTM5 file located at the specified path.
        /// </summary>
        /// <param name="path">The path to load the CTM file from.</param>
        /// <returns>The loaded project, or <c>null</c> if the file could not be loaded.</returns>
        public static CP_Project Load(string path) {
            // A null path and any exception from opening the file both give null, so the caller
            // cannot tell an unopenable file from an invalid one.
            if (path == null) {
                return null;
            }
            FileStream fs;
            try {
                fs = System.IO.File.OpenRead(path);
            } catch {
                return null;
            }
            int charCount = 0;
            int tileCount = 0;
            int tileWidth = 0;
            int tileHeight = 0;
            int tileSize = 0;
            int mapWidth = 0;
            int mapHeight = 0;
            // Holds the whole header; bytes 4 to 9 are used again after the data sections to fill
            // the project settings.
            byte[] by = new byte[20];
            long filesize;
            bool fileError = false;
            bool tilesAreSequential = false;
            bool tilesAreCompressed = false;
            bool multicolorMode = false;
            // Files shorter than the header are rejected before any byte is read.
            if (fs.Length < 20) {
                fileError = true;
            } else {
                fs.Seek(0, SeekOrigin.Begin);
                for (int i = 0; i < 20; i++) {
                    by[i] = (byte)fs.ReadByte();
                }
                // Offsets 0 to 2 must hold the fixed signature bytes and offset 3 must be 5;
                // anything else is rejected without reading further.
                if (by[0] != 67 || by[1] != 84 || by[2] != 77) {
                    fileError = true;
                } else if (by[3] != 5) {
                    fileError = true;
                } else {
                    filesize = 20;
                    // Counts are stored minus one as little-endian 16-bit values, so bytes 0xFF,
                    // 0x00 give 256 characters and 0x00, 0x00 give one; the stored range is 1 to
                    // 65536.
                    charCount = by[10] + (by[11] << 8) + 1;
                    tileCount = by[12] + (by[13] << 8) + 1;
                    tileWidth = by[14];
                    tileHeight = by[15];
                    tileSize = tileHeight * tileWidth;
                    // Map sizes are stored as they are, not minus one, so a zero width or height
                    // passes and gives an empty map.
                    mapWidth = by[16] + (by[17] << 8);
                    mapHeight = by[18] + (by[19] << 8);
                    // Flag byte 9: bit 0 means tile sections are expected, bit 1 means tile cells
                    // are absent and SequentializeData is called instead, bit 2 selects
                    // multicolour display.
                    if ((by[9] & 1) != 0) {
                        tilesAreSequential = true;
                    } else {
                        tilesAreSequential = false;
                    }
                    if ((by[9] & 0x2) != 0) {
                        tilesAreCompressed = true;
                    } else {
                        tilesAreCompressed = false;
                    }
                    if ((by[9] & 0x4) != 0) {
                        multicolorMode = true;
                    } else {
                        multicolorMode = false;
                    }
                    // Expected length is 20 + 9 bytes per character + 2 per map cell, plus 2 per
                    // tile cell when bit 0 is set and bit 1 clear, plus one per tile when bit 0 is
                    // set and the method byte is 1. Example: 256 characters, a 40×25 map and no
                    // tiles give 20 + 2304 + 2000 = 4324.
                    filesize += charCount * 8;
                    filesize += charCount;
                    filesize += mapWidth * mapHeight * 2;
                    if (tilesAreSequential) {
                        if (!tilesAreCompressed) {
                            filesize += tileCount * tileSize * 2;
                        }
                        if (by[8] == 1) {
                            filesize += tileCount;
                        }
                    }
                    // The length must match exactly, so extra or missing bytes both reject the
                    // file; because it matches, every ReadByte below stays inside the file and
                    // never returns -1.
                    if (filesize != fs.Length) {
                        fileError = true;
                    }
                }
            }
            if (fileError) {
                fs.Close();
                return null;
            }
            CP_Project proj = new CP_Project(charCount, tileCount, tileWidth, tileHeight, mapWidth, mapHeight);
            for (int i = 0; i < charCount; i++) {
                for (int j = 0; j < 8; j++) {
                    // All 8-byte bitmaps are read before any attribute byte, matching the order
                    // the length check counted.
                    proj.Chars.Items[i].Data[j] = (byte)fs.ReadByte();
                }
            }
            for (int i = 0; i < charCount; i++) {
                proj.Chars.Items[i].SetAttributeByte((byte)fs.ReadByte());
            }
            if (tilesAreSequential) {
                if (!tilesAreCompressed) {
                    for (int ti = 0; ti < tileCount; ti++) {
                        for (int ty = 0; ty < tileHeight; ty++) {
                            for (int tx = 0; tx < tileWidth; tx++) {
                                // Tile cells are 16-bit little-endian values, row by row with ty
                                // outer; the second byte supplies bits 8 to 15.
                                proj.Tiles.Items[ti].Data[ty, tx] = (uint)fs.ReadByte();
                                proj.Tiles.Items[ti].Data[ty, tx] += (uint)(fs.ReadByte() << 8);
                            }
                        }
                    }
                } else {
                    proj.Tiles.SequentializeData();
                }
            }
            // Tile colours are read only under the same condition the length check used; for other
            // method bytes Load does not set tile colours.
            if (tilesAreSequential && by[8] == 1) {
                for (int i = 0; i < tileCount; i++) {
                    proj.Tiles.Items[i].SetColour((byte)fs.ReadByte());
                }
            }
            // Map cells use the same two-byte, row-major layout as tile cells.
            for (int my = 0; my < mapHeight; my++) {
                for (int mx = 0; mx < mapWidth; mx++) {
                    proj.Map.Data[my, mx] = (uint)fs.ReadByte();
                    proj.Map.Data[my, mx] += (uint)(fs.ReadByte() << 8);
                }
            }
            proj.Settings.DisplayMode = multicolorMode ? DisplayModes.MCM : DisplayModes.HiRes;
            proj.Settings.Colr_Bg1 = by[4];
            proj.Settings.Colr_Bg2Mc1 = by[5];
            proj.Settings.Colr_Bg3Mc2 = by[6];
            proj.Settings.Colr_Chr = by[7];
            switch (by[8]) {
                case 0:
                proj.Settings.ColouringMethod = ColouringMethods.PerMap;
                break;

                case 1:
                proj.Settings.ColouringMethod = ColouringMethods.PerTile;
                break;

                case 2:
                proj.Settings.ColouringMethod = ColouringMethods.PerChar;
                break;

                // Unknown method bytes fall back to PerMap, and since the length check did not
                // count tile colours for them, none are read.
                default:
                proj.Settings.ColouringMethod = ColouringMethods.PerMap;
                break;
            }
            proj.FilePath = string.Copy(path);
            fs.Close();
            return proj;
        }

        /// <summary>
        /// Saves a project to the specified CTM file.
        /// </summary>
        /// <param name="proj">The project to be saved.</param>
        /// <param name="path">The path to the CTM file.</param>
        /// <returns>True if the project was saved successfully, false otherwise.</returns>
        public static bool Save(CP_Project proj, string path) {
            // Chars and Map must exist, but Tiles may be null; a null tile set gets placeholder
            // header fields and no tile sections.
            if (path == null) {
                return false;
            }
            if (proj == null) {
                return false;
            }
            if (proj.Chars == null) {
                return false;
            }
            if (proj.Map == null) {
                return false;
            }
            FileStream fs;
            try {
                // File.Create replaces any existing file at path; if it throws, false is returned
                // before the project is touched.
                fs = System.IO.File.Create(path);
            } catch {
                return false;
            }
            fs.Seek(0, SeekOrigin.Begin);
            // Runs before any byte is written, so the header counts and cells below describe the
            // data after CorrectDataMax.
            proj.CorrectDataMax();
            fs.WriteByte((byte)67);
            fs.WriteByte((byte)84);
            fs.WriteByte((byte)77);
            fs.WriteByte((byte)0x05);
            fs.WriteByte(proj.Settings.Colr_Bg1);
            fs.WriteByte(proj.Settings.Colr_Bg2Mc1);
            fs.WriteByte(proj.Settings.Colr_Bg3Mc2);
            fs.WriteByte(proj.Settings.Colr_Chr);
            // The enum's integer value is written as the method byte; Load maps 0, 1 and 2 back to
            // PerMap, PerTile and PerChar.
            fs.WriteByte((byte)(int)proj.Settings.ColouringMethod);
            // Bit 0 is set when a tile set exists, bit 1 when AreDecompressed is true and bit 2
            // for MCM. Example: tiles present, not decompressed, MCM gives 0x01 + 0x04 = 0x05.
            byte b;
            b = 0x00;
            if (proj.Tiles != null) {
                b = (byte)(b + 0x01);
                if (proj.Tiles.AreDecompressed()) {
                    b = (byte)(b + 0x02);
                }
            }
            if (proj.Settings.DisplayMode == DisplayModes.MCM) {
                b = (byte)(b + 0x04);
            }
            fs.WriteByte(b);
            // Written minus one, low byte first: 300 characters give 299 = 0x012B, written as 0x2B
            // then 0x01; bits above 16 are lost.
            fs.WriteByte((byte)(((proj.Chars.GetCount() - 1) & 0x00FF) >> 0));
            fs.WriteByte((byte)(((proj.Chars.GetCount() - 1) & 0xFF00) >> 8));
            if (proj.Tiles != null) {
                fs.WriteByte((byte)(((proj.Tiles.GetCount() - 1) & 0x00FF) >> 0));
                fs.WriteByte((byte)(((proj.Tiles.GetCount() - 1) & 0xFF00) >> 8));
                fs.WriteByte((byte)proj.Tiles.GetWidth());
                fs.WriteByte((byte)proj.Tiles.GetHeight());
            } else {
                // Without tiles the header describes one 1×1 tile, but flag bit 0 is clear, so
                // Load expects no tile section.
                fs.WriteByte((byte)0);
                fs.WriteByte((byte)0);
                fs.WriteByte((byte)1);
                fs.WriteByte((byte)1);
            }
            // Only the low 16 bits of map width and height are stored.
            fs.WriteByte((byte)(((proj.Map.GetWidth()) & 0x00FF) >> 0));
            fs.WriteByte((byte)(((proj.Map.GetWidth()) & 0xFF00) >> 8));
            fs.WriteByte((byte)(((proj.Map.GetHeight()) & 0x00FF) >> 0));
            fs.WriteByte((byte)(((proj.Map.GetHeight()) & 0xFF00) >> 8));
            int ccount = proj.Chars.GetCount();
            for (int i = 0; i < ccount; i++) {
                for (int j = 0; j < 8; j++) {
                    fs.WriteByte(proj.Chars.Items[i].Data[j]);
                }
            }
            // Unless colouring is per character, ResetColours changes the in-memory characters
            // before their attribute bytes are written, so saving alters the project too.
            if (proj.Settings.ColouringMethod != ColouringMethods.PerChar) {
                proj.Chars.ResetColours();
            }
            for (int i = 0; i < ccount; i++) {
                fs.WriteByte(proj.Chars.Items[i].GetAttributeByte());
            }
            int tcount;
            int twidth;
            int theight;
            if (proj.Tiles != null) {
                tcount = proj.Tiles.GetCount();
                twidth = proj.Tiles.GetWidth();
                theight = proj.Tiles.GetHeight();
                // Cells are skipped exactly when flag bit 1 was written, keeping Load's length
                // check in agreement.
                if (!proj.Tiles.AreDecompressed()) {
                    for (int i = 0; i < tcount; i++) {
                        for (int ty = 0; ty < theight; ty++) {
                            for (int tx = 0; tx < twidth; tx++) {
                                // Low byte first, then bits 8 to 15; any higher bits are dropped
                                // by the byte cast.
                                fs.WriteByte((byte)(((proj.Tiles.Items[i].Data[ty, tx])) & 0x0000FF));
                                fs.WriteByte((byte)(((proj.Tiles.Items[i].Data[ty, tx])) >> 8));
                            }
                        }
                    }
                }
                // Colours are written only for PerTile, which Load maps from method byte 1, the
                // only byte for which it reads them.
                if (proj.Settings.ColouringMethod == ColouringMethods.PerTile) {
                    for (int i = 0; i < tcount; i++) {
                        fs.WriteByte(proj.Tiles.Items[i].GetColour());
                    }
                }
            }
            if (proj.Map != null) {
                int mw = proj.Map.GetWidth();
                int mh = proj.Map.GetHeight();
                for (int my = 0; my < mh; my++) {
                    for (int mx = 0; mx < mw; mx++) {
                        fs.WriteByte((byte)(((proj.Map.Data[my, mx])) & 0x0000FF));
                        fs.WriteByte((byte)(((proj.Map.Data[my, mx])) >> 8));
                    }
                }
            }
            fs.Close();
            return true;
        }

    } // end static class CP_FileIO_CTM5

} // namespace CharPad
