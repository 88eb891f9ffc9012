/*
 * Reads and writes a fixed-size binary layout: a 512-row by 8-column map of one-byte cells, tile
 * colours, 128 tiles of 5×5 one-byte cells and 254 character bitmaps. Load accepts only files of
 * exactly 9596 bytes and builds a project of those dimensions with multicolour and per-tile
 * colouring. Save refuses any other project shape, calls DataCorrectMax and writes the sections in
 * Load's order, so its output passes Load's size check.
 */
namespace CharPad {
    using System.IO;

    public static class CP_FileIO_SEUCK {
        /// <summary>
        /// Loads a project from a SEUCK file at the specified path.
        /// </summary>
        /// <param name="path">The file path to load.</param>
        /// <returns>The loaded project if the load is successful, or null if the load fails.</returns>
        public static CP_Project Load(string path) {
            if (path == null) {
                return null;
            }
            FileStream fs;
            try {
                fs = System.IO.File.OpenRead(path);
            } catch {
                return null;
            }
            fs.Seek(0, SeekOrigin.Begin);
            // 9596 = 2 leading bytes + 4096 map bytes + 256 colour bytes + 3200 tile bytes + 2032
            // character bytes + 10 trailing bytes that Load never reads.
            if (fs.Length != 9596) {
                fs.Close();
                return null;
            }
            CP_Project proj = new CP_Project(254, 128, 5, 5, 8, 512);
            proj.MulticolourMode = true;
            proj.ColourMethod = VicColouringMethod.PerTile;
            // The two leading bytes are skipped unchecked.
            fs.ReadByte();
            fs.ReadByte();
            for (int my = 0; my < 512; my++) {
                for (int mx = 0; mx < 8; mx++) {
                    // Map rows are stored bottom-up: the first 8 map bytes fill row 511 and the
                    // last 8 fill row 0.
                    proj.Map.Data[511 - my, mx] = (uint)fs.ReadByte();
                }
            }
            for (int t = 0; t < 256; t++) {
                if (t < 128) {
                    // Only the first 128 of the 256 colour bytes are kept, masked to their low 4
                    // bits; the rest are read only to advance the stream.
                    proj.Tiles.Items[t].SetColour((byte)(fs.ReadByte() & 0x0F));
                } else {
                    fs.ReadByte();
                }
            }
            for (int t = 0; t < 128; t++) {
                for (int ty = 0; ty < 5; ty++) {
                    for (int tx = 0; tx < 5; tx++) {
                        proj.Tiles.Items[t].Data[ty, tx] = (uint)fs.ReadByte();
                    }
                }
            }
            for (int c = 0; c < 254; c++) {
                for (int i = 0; i < 8; i++) {
                    proj.Chars.Items[c].Data[i] = (byte)fs.ReadByte();
                }
                // The layout stores no attributes, so each character's attribute byte is set to 0.
                proj.Chars.Items[c].SetAttributeByte(0);
            }
            fs.Close();
            return proj;
        }

        /// <summary>
        /// Saves the specified project to a SEUCK file at the specified path.
        /// </summary>
        /// <param name="proj">The project to save.</param>
        /// <param name="path">The file path to save to.</param>
        /// <returns>True if the file was successfully saved. False if there was an error during saving.</returns>
        public static bool Save(CP_Project proj, string path) {
            if (path == null) {
                return false;
            }
            if (proj == null) {
                return false;
            }
            if (proj.Tiles == null) {
                return false;
            }
            // These checks mirror the dimensions Load creates: 128 tiles of 5×5, an 8×512 map and
            // 254 characters.
            if (proj.Tiles.GetCount() != 128 || proj.Tiles.GetWidth() != 5 || proj.Tiles.GetHeight() != 5) {
                return false;
            }
            if (proj.ColourMethod != VicColouringMethod.PerTile) {
                return false;
            }
            if (proj.Map.GetWidth() != 8 || proj.Map.GetHeight() != 512) {
                return false;
            }
            if (proj.Chars.GetCount() != 254) {
                return false;
            }
            FileStream fs;
            try {
                fs = System.IO.File.Create(path);
            } catch {
                return false;
            }
            fs.Seek(0, SeekOrigin.Begin);
            proj.DataCorrectMax();
            fs.WriteByte((byte)0x42);
            fs.WriteByte((byte)0x00);
            for (int my = 0; my < 512; my++) {
                for (int mx = 0; mx < 8; mx++) {
                    // Rows are reversed to match Load, and each map cell keeps only its low 8
                    // bits.
                    fs.WriteByte((byte)proj.Map.Data[511 - my, mx]);
                }
            }
            for (int t = 0; t < 128; t++) {
                fs.WriteByte(proj.Tiles.Items[t].GetColour());
            }
            // Zeros fill the second half of the colour section, which Load discards.
            for (int t = 0; t < 128; t++) {
                fs.WriteByte((byte)0);
            }
            for (int t = 0; t < 128; t++) {
                for (int ty = 0; ty < 5; ty++) {
                    for (int tx = 0; tx < 5; tx++) {
                        fs.WriteByte((byte)proj.Tiles.Items[t].Data[ty, tx]);
                    }
                }
            }
            for (int c = 0; c < 254; c++) {
                for (int i = 0; i < 8; i++) {
                    fs.WriteByte(proj.Chars.Items[c].Data[i]);
                }
            }
            // These 10 trailer bytes bring the file to the 9596 bytes Load requires.
            fs.WriteByte((byte)0x3F);
            for (int i = 0; i < 9; i++) {
                fs.WriteByte((byte)0xFF);
            }
            fs.Close();
            return true;
        }

    } // end static class CP_FileIO_SEUCK

} // namespace CharPad
