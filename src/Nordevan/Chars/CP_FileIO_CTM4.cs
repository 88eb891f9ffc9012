using System;
using System.IO;
using System.Windows.Forms;

namespace Nordevan.Chars
{
    /// <summary>
    /// Reader for the CTM4 format.
    /// </summary>
    /// <remarks>
    /// Pos: Bytes: Value:
    /// 0    3      Ident "CTM"
    /// 3    1      Version (04)
    /// --- ALL BELOW IS SETTINGS ---
    /// 4    1      Background colour
    /// 5    1      MC colour 1
    /// 6    1      MC colour 2
    /// 7    1      Character colour
    /// 8    1      Colouring method:    0: per-map; 1: per-tile; 2: per-char
    /// 9    1      Display mode:        0: Hi-Res; otherwise MCM
    /// 10   2      Char count - 1
    /// 12   1      Tile count - 1
    /// 13   1      Tile width in chars
    /// 14   1      Tile height in chars
    /// 15   2      Map width in cells
    /// 17   2      Map height in cells
    /// 19   1      Compression          0=Not; otherwise compressed
    /// 20   4      Unused
    /// --- ALL BELOW IS DATA ---    
    /// 24   n*8    Char data             
    ///      n*1    Skipped, one byte per char
    ///             Tile data, 2 bytes per tile cell (lo, hi), only without compression
    ///             Char attributes, one byte per tile cell
    ///             Tile colours, one byte per tile, only with per-tile colouring
    ///             Map data, one byte per map cell
    /// </remarks>
    public static class CP_FileIO_CTM4
    {

        /// <summary>
        /// Loads a project from a CTM4 formatted file.
        /// </summary>
        /// <param name="path">
        /// The path and filename of the file to load
        /// </param>
        /// <returns>
        /// The loaded project, or null if the file could not be opened or is not a valid CTM4 file.
        /// </returns>
        public static CP_Project Load(string path)
        {
            // A null path is treated like an unopenable file and yields null rather than an
            // exception.
            if (path == null)
            {
                return null; 
            }

            FileStream fs; 
            try
            {
                // Any failure to open the file (missing, no access, malformed path) is caught and
                // reported as a null project.
                fs = File.OpenRead(path);
            }
            catch
            {
                return null; 
            }

            // The fixed header is 24 bytes, so files shorter than that are rejected before
            // anything is parsed.
            byte[] header = new byte[24];
            bool bShouldCloseFile = false; 

            // See if we can verify the file by its header. 
            if (fs.Length < 24)
            {
                bShouldCloseFile = true; 
            }
            else
            {
                fs.Seek(0, SeekOrigin.Begin);
                fs.Read(header, 0, 24);
                                
                // The ident must be exactly "CTM" and the version byte exactly 4; any other
                // version is rejected, not converted.
                if (header[0] != 'C' || header[1] != 'T' || header[2] != 'M')
                {
                    bShouldCloseFile = true; 
                }
                else if (header[3] != 4)
                {
                    bShouldCloseFile = true;  
                }
            }
            
            // Something was invalid in the header. Cancel out. 
            if (bShouldCloseFile == true)
            {
                fs.Close();
                return null; 
            }

            // Now we can read the data and create a project in memory. 
           
            // Get the important member variables out for format reading. 

            int charCount = ((int)(header[10]) + ((int)(header[11])<<8)) + 1;  
            // Counts are stored minus one, so 0 means one. Chars use a 16-bit little-endian value
            // (bytes FF 01 give 511 + 1 = 512 chars); tiles use one byte, giving 1 to 256.
            int tileCount = (int)(header[12] + 1);
            int charsetCols = (int)(header[13]);
            int charsetRows = (int)(header[14]);
            // Cells per tile, e.g. 2 x 2 = 4. This sizes the char attribute block below.
            int charsetSize = charsetCols * charsetRows; 
            // 16-bit little-endian, e.g. bytes 28 00 give 40.
            int tileWidth = (int)(header[15]) + ((int)(header[16])<<8);             
            int tileHeight = (int)(header[17]) + ((int)(header[18])<<8);             
            bool bCompression = !(header[19] == 0);

            CP_Project project = new CP_Project(charCount, tileCount, charsetCols, charsetRows, tileWidth, tileHeight);
            
            int i; 
            // After the header the stream is only read forward, so every block must be consumed in
            // full, even where its values are discarded, or later blocks are misaligned.
            for (i=0; i<charCount; i++)
            {
                fs.Read(project.Chars.Items[i].Data, 0, 8);
            }
            
            // Skip one byte per char.
            for (i=0; i<charCount; i++)
            {
                // Discarded, but must be read so the stream lines up with the tile data.
                fs.ReadByte(); 
            }

            // Tile cells are stored as lo/hi byte pairs. 
            int x, y; 
            uint dataVal;
            if (bCompression == false)
            {
                // If tileset data, just copy that
                if (project.Tiles != null)
                {
                    for (i=0; i<tileCount; i++)
                    {
                        for (y=0; y<charsetRows; y++)
                        {
                            for (x=0; x<charsetCols; x++)
                            {
                                // The low byte comes first, so these two reads must stay in this
                                // order.
                                project.Tiles.Items[i].Data[y,x] = (uint)fs.ReadByte(); 
                                project.Tiles.Items[i].Data[y,x] += (uint)(fs.ReadByte()<<8); 
                            }
                        }
                    }
               
                    // Runs only after every tile cell has been filled.
                    project.Decompress();
                }
                else
                {
                    // Otherwise, rebuild the charset from the referenced chars. 
                    CP_CharImageArray cs = new CP_CharImageArray(tileCount); 
                    // Without tiles, each lo/hi value picks one char per tile. An index outside
                    // the loaded chars rejects the whole file.
                    for (i=0; i<tileCount; i++)
                    {
                        dataVal = (uint)fs.ReadByte(); 
                        dataVal += (uint)(fs.ReadByte()<<8); 
                        
                        if (dataVal >= (uint)project.Chars.GetCount())
                        {
                            fs.Close();
                            return null; 
                        }
                        
                        cs.Items[i].PasteOver(project.Chars.Items[dataVal].Copy()); 
                    }
                    // The rebuilt array replaces the loaded chars, giving one char per tile in
                    // tile order.
                    project.Chars = cs; 
                }

            }            
            else if (project.Tiles != null)     // Compressed data.
            {
                // Compressed files carry no tile block, so the attribute bytes follow the skipped
                // bytes directly.
                project.Tiles.SequentializeData(); 
            }

            // Char attributes, one byte per tile cell.
            int numNybbles = tileCount * charsetSize; 
            byte nybbleVal; 
            // One byte is consumed per tile cell, but only the first GetCount() bytes are applied;
            // the rest are read only to keep alignment.
            for (i=0; i<numNybbles; i++)
            {
                nybbleVal = (byte)fs.ReadByte(); 
                if (i<project.Chars.GetCount())
                {
                    project.Chars.Items[i].SetAttributeByte(nybbleVal); 
                }
            }

            // Also need to see if per-tile colours were saved. 
            if (header[8] == 1)
            {
                // This block is present only when the colouring byte is 1, so it must not be read
                // otherwise.
                for (i=0; i<tileCount; i++)
                {
                    nybbleVal = (byte)fs.ReadByte(); 
                    if (project.Tiles != null)
                    {
                        project.Tiles.Items[i].SetColour(nybbleVal); 
                    }
                    else if (i<project.Chars.GetCount())
                    {
                        // Char mode (1x1 tiles): the colours go onto the chars.
                        project.Chars.Items[i].Colour = nybbleVal; 
                    }
                }
                
                // Single column tiles: copy the tile colours onto the chars.
                if (charsetCols == 1 && project.Tiles != null)
                {
                    for (i=0; i<tileCount && i<project.Chars.GetCount(); i++)
                    {
                        project.Chars.Items[i].Colour = project.Tiles.Items[i].GetColour(); 
                    }
                }
            }
            
            // Now load the map data.
            for (y=0; y<tileHeight; y++)
            {
                for (x=0; x<tileWidth; x++)
                {
                    // One byte per map cell, row by row, sized by tileWidth x tileHeight.
                    project.Map.Data[y, x] = (uint)fs.ReadByte(); 
                }
            }
            
            // All data has been loaded into project now. Final bits of settings we now store with it...            
            project.Settings.Colr_Bg1 = header[4];
            project.Settings.Colr_Bg2Mc1 = header[5];
            project.Settings.Colr_Bg3Mc2 = header[6];
            project.Settings.Colr_Chr = header[7];
            // The header has no field for this colour, so it is always set to 12.
            project.Settings.Colr_Bg4 = 12;
                           
            switch (header[8])
            {
                case 0:
                    project.Settings.ColouringMethod = ColouringMethods.PerMap; 
                    break;

                case 1:
                    project.Settings.ColouringMethod = ColouringMethods.PerTile; 
                    break;

                case 2:
                    project.Settings.ColouringMethod = ColouringMethods.PerChar; 
                    break;

                // Unknown colouring values fall back to PerMap.
                default:
                    project.Settings.ColouringMethod = ColouringMethods.PerMap; 
                    break;

            }
            
            // Any non-zero display byte means MCM.
            if (header[9] > 0)
            {
                project.Settings.DisplayMode = DisplayModes.MCM; 
            }
            else
            {
                project.Settings.DisplayMode = DisplayModes.HiRes; 
            }
            
            // Tiles are dropped only after their colours were copied onto the chars above. PerTile
            // becomes PerChar because no tiles remain.
            if (charsetCols == 1)
            {
                project.Tiles = null; 
                if (project.Settings.ColouringMethod == ColouringMethods.PerTile)
                {
                    project.Settings.ColouringMethod = ColouringMethods.PerChar; 
                }
            }
            
            project.FilePath = string.Copy(path); 
            
            // The success path closes the stream here; each early return closes it itself.
            fs.Close();
            return project;
        }
    }

}
