/*
 * Reads a version 1 CTM project file into a new CP_Project. It returns null if the file cannot be
 * opened, has a bad header, is shorter than its header promises, or holds an out-of-range index.
 * The 20-byte header gives the colours, colouring method, display mode, map size and the character
 * and tile counts. After it come the character bitmaps, then 4x4 tiles of character indices, then
 * colour data that depends on the colouring method, and finally the map of tile indices, all read
 * in that order from one stream.
 */
using System.IO;

namespace Nordevan.Chars
{
    public static class CP_FileIO_CTM1
    {
        public static CP_Project Load(string path)
        {
            // Load a version 1 .CTM project file.

            // Abort if the file path is null.
            if (path == null)
            {
                return null;
            }
            
            FileStream fs;
            try
            {
                // Any exception from opening the file, such as a missing file or denied access,
                // becomes a null result.
                fs = File.OpenRead(path);
            }
            catch
            {
                return null;
            }

            // Check file integrity.
            byte[] header = new byte[20];
            bool badFile = false;

            if (fs.Length < 20)
            {
                badFile = true;
            }
            else
            {
                fs.Seek(0, SeekOrigin.Begin);
                fs.Read(header, 0, 20);

                // Bytes 0 to 2 must be the ASCII letters C, T and M, and byte 3 must be the
                // version number 1. Anything else is rejected.
                if (header[0] != (byte)'C'
                    || header[1] != (byte)'T'
                    || header[2] != (byte)'M')
                {
                    badFile = true;
                }
                else if (header[3] != 0x01)
                {
                    badFile = true;
                }
            }

            if (badFile)
            {
                fs.Close();
                return null;
            }
            
            // Get stored dimensions.
            int sx = header[14] + 1;
            int sy = header[15] + 1;
            int tileWidth = 4;
            int tileHeight = 4;
            // The map size is stored as two little-endian 16-bit values. For example, bytes 40 and
            // 0 give a width of 40.
            int mapWidth = header[10] + (header[11] << 8);
            int mapHeight = header[12] + (header[13] << 8);

            // Make sure the file holds all the data its header describes.
            long expectedLength = 20
                + (long)sx * 8
                + (long)sy * tileWidth * tileHeight
                + (long)mapWidth * mapHeight;
            // Colouring method 2 stores one extra byte per tile cell, and method 1 stores one byte
            // per tile. Both sit between the tiles and the map.
            if (header[8] == 0x02)
            {
                expectedLength += (long)sy * tileWidth * tileHeight;
            }
            if (header[8] == 0x01)
            {
                expectedLength += sy;
            }
            // The sum above is done in long because a map of up to 65535x65535 cells alone exceeds
            // int. For example, 256 characters, 256 tiles and a 40x25 map need 20 + 2048 + 4096 +
            // 1000 = 7164 bytes. Per-character colour adds 4096 more, and per-tile colour adds
            // 256.
            if (fs.Length < expectedLength)
            {
                fs.Close();
                return null;
            }

            // Create new project.
            CP_Project project = new CP_Project
            (
                sx, sy,
                tileWidth, tileHeight,
                mapWidth,
                mapHeight
            );

            // Load characters.
            for (int i = 0 ; i < sx ; i ++)
            {
                // The length check above guarantees these bytes exist, so each read fills the
                // character's 8-byte bitmap.
                fs.Read(project.Chars.Items[i].Data, 0, 8);
            }

            // Load tiles.
            for (int i = 0 ; i < sy ; i ++)
            {
                for (int y = 0 ; y < tileHeight ; y ++)
                {
                    for (int x = 0 ; x < tileWidth ; x ++)
                    {
                        int charIndex = fs.ReadByte();
                        // Each tile cell must name an existing character. Any index at or beyond
                        // sx makes the whole load fail.
                        if (charIndex < 0 || charIndex >= sx)
                        {
                            fs.Close();
                            return null;
                        }
                        project.Tiles.Items[i].Data[y, x] = (uint)charIndex;
                    }
                }
            }

            if (header[8] == 0x02)
            {
                // Discard per-character colour data.
                for (int i = 0 ; i < sy ; i ++)
                {
                    for (int y = 0 ; y < tileHeight ; y ++)
                    {
                        for (int x = 0 ; x < tileWidth ; x ++)
                        {
                            // Per-character colour bytes are read only to move the stream on to
                            // the map; they are not kept.
                            fs.ReadByte();
                        }
                    }
                }
            }

            if (header[8] == 0x01)
            {
                // Load per-tile colour data.
                for (int i = 0 ; i < sy ; i ++)
                {
                    // One colour byte per tile, in tile order.
                    project.Tiles.Items[i].SetColour((byte)(fs.ReadByte()));
                }
            }

            // Load map.
            for (int i = 0 ; i < mapHeight ; i ++)
            {
                // The outer loop walks map rows and the inner loop walks columns, so the file
                // stores the map row by row. Each cell must name an existing tile.
                for (int y = 0 ; y < mapWidth ; y ++)
                {
                    int tileIndex = fs.ReadByte();
                    if (tileIndex < 0 || tileIndex >= sy)
                    {
                        fs.Close();
                        return null;
                    }
                    project.Map.Data[i, y] = (uint)tileIndex;
                }
            }

            // Convert old settings to new ones.
            project.Settings.Colr_Bg1 = header[4];
            project.Settings.Colr_Bg2Mc1 = header[5];
            project.Settings.Colr_Bg3Mc2 = header[6];
            project.Settings.Colr_Chr = header[7];
            // The version 1 header has no fourth background colour, so a fixed value is used.
            project.Settings.Colr_Bg4 = 12;

            // Byte 8 selects the method: 0 is per map, 1 per tile, 2 per character. Any other
            // value falls back to per map and, like 0, has no colour data read for it.
            switch (header[8])
            {
                case 0x0 :
                    project.Settings.ColouringMethod = ColouringMethods.PerMap;
                    break;
                case 0x1 :
                    project.Settings.ColouringMethod = ColouringMethods.PerTile;
                    break;
                case 0x2 :
                    project.Settings.ColouringMethod = ColouringMethods.PerChar;
                    break;
                default :
                    project.Settings.ColouringMethod = ColouringMethods.PerMap;
                    break;
            }

            // Any nonzero byte 9 selects multicolour mode; zero selects hi-res.
            if (header[9] > 0)
            {
                project.Settings.DisplayMode = DisplayModes.MCM;
            }
            else
            {
                project.Settings.DisplayMode = DisplayModes.HiRes;
            }

            // Proceed to finalize this project's creation by
            // setting sensible values to various fields.

            // Save file path in project.
            project.FilePath = string.Copy(path);

            // Close the file stream.
            fs.Close();

            // Done.
            return project;
        }
    }
}
