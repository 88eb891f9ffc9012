using System;          //for Byte, Char
using System.IO;       //for FileStream, SeekOrigin
using System.Xml;      //for XMLNode
using System.Text;     //for StringBuilder
using Microsoft.Win32; //for Registry

namespace Nordevan.Chars
{
//instancing as a global so we can hold a map area in
//memory when we build tiles from it

public class CP_CopyStore
    {
    //members
    public CP_CharImageArray Chars;
    public CP_TileArray Tiles;
    public SOLDENIA_Map TileRegion;
    public CP_XTileArray XTiles;
    public CP_XTile XTileRegion;
    public SOLDENIA_Map MapRegion;

    //even though we're aiming at keeping these instances in memory,
    //we'll still use temp files in case we can't allocate enough memory
    String TempFileFullPathChars = "CharPad_CopiedChars.tmp";
    /// <summary>
    /// These are bare names until the constructor joins them to the user's temp folder.
    /// </summary>
    String TempFileFullPathTiles = "CharPad_CopiedTiles.tmp";
    String TempFileFullPathMap   = "CharPad_CopiedMapArea.tmp";

    //constructor
    public CP_CopyStore()
        {
        //set the full path for the temp files
        TempFileFullPathChars = System.IO.Path.Combine(System.IO.Path.GetTempPath(), TempFileFullPathChars);
        TempFileFullPathTiles = System.IO.Path.Combine(System.IO.Path.GetTempPath(), TempFileFullPathTiles);
        TempFileFullPathMap   = System.IO.Path.Combine(System.IO.Path.GetTempPath(), TempFileFullPathMap);

        //blank pointers
        this.Chars  = null;
        Tiles       = null;
        MapRegion   = null;
        TileRegion  = null;
        XTiles      = null;
        XTileRegion = null;
        }

    //methods
    public void DeleteTempFiles()
        {
        // File.Delete does not fail when a file is absent, so this may be called when nothing was
        // ever copied.
        System.IO.File.Delete(TempFileFullPathChars);
        System.IO.File.Delete(TempFileFullPathTiles);
        System.IO.File.Delete(TempFileFullPathMap);
        }

    //A time has is just the combination of the last time written for
    //each file added togther
    public Int64 GetTempFilesTimeHash()
        {
        DateTime t;
        Int64 r;

        r = 0;

        if (System.IO.File.Exists(TempFileFullPathChars))
            {
            t = System.IO.File.GetLastWriteTime(TempFileFullPathChars);
            // Adding ToBinary values together means a change to any file's write time alters the
            // sum, but two different sets of times could give the same sum.
            r += t.ToBinary();
            }

        if (System.IO.File.Exists(TempFileFullPathTiles))
            {
            t = System.IO.File.GetLastWriteTime(TempFileFullPathTiles);
            r += t.ToBinary();
            }

        if (System.IO.File.Exists(TempFileFullPathMap))
            {
            t = System.IO.File.GetLastWriteTime(TempFileFullPathMap);
            r += t.ToBinary();
            }

        return r;
        }

    //save char data (not the images themselves)
    public bool SaveCharsToTempFile()
        {
        int i, ci, ca;
        FileStream fsout;

        if (Chars == null)
            {
            return false;
            }

        try
            {
            //create the temp file for output
            fsout = System.IO.File.Create(TempFileFullPathChars);
            }
        catch
            {
            return false;
            }

        //save each char image
        fsout.Seek(0, SeekOrigin.Begin);
        // Each record is 9 bytes: 8 bytes of char data and then 1 attribute byte.
        // LoadCharsFromTempFile depends on this size.
        ci = Chars.GetCount();
        for (i = 0; i < ci; i++)
            {
            fsout.Write(Chars.Items[i].Data, 0, 8);
            ca = (int)Chars.Items[i].GetAttributeByte();
            fsout.WriteByte((byte)ca);
            }

        //close the temp file
        fsout.Close();
        return true;
        }

    //load char data (not the images themselves)
    //returns the count of chars loaded (0 if failed)
    public int LoadCharsFromTempFile()
        {
        int i, ci;
        FileStream fsin;

        //open the temp file for input
        try
            {
            fsin = System.IO.File.OpenRead(TempFileFullPathChars);
            }
        catch
            {
            return 0;
            }

        //load each char image
        fsin.Seek(0, SeekOrigin.Begin);
        // Integer division drops any trailing partial record; for example a 30-byte file gives 3
        // chars.
        ci = (int)fsin.Length/9;
        // If the file is empty, Chars is left unchanged and 0 is returned.
        if (ci > 0)
            {
            this.Chars = new CP_CharImageArray(ci);
            for (i = 0; i < ci; i++)
                {
                fsin.Read(this.Chars.Items[i].Data, 0, 8);
                this.Chars.Items[i].SetAttributeByte((byte)fsin.ReadByte());
                }
            }

        //close the temp file
        fsin.Close();
        return ci;
        }

    //save tile data to a temp file
    public bool SaveTilesToTempFile()
        {
        int i, x, y, c, xc, xh;
        FileStream fsout;

        if (XTiles == null)
            {
            return false;
            }

        try
            {
            //create the temp file for output
            fsout = System.IO.File.Create(TempFileFullPathTiles);
            }
        catch
            {
            return false;
            }

        //write the count of tile arrays to the temp file
        fsout.Seek(0, SeekOrigin.Begin);
        c = XTiles.GetCount();
        xc = XTiles.GetWidth();
        xh = XTiles.GetHeight();
        // The count is written as two little-endian bytes, so only the low 16 bits are kept; for
        // example 300 is written as 0x2C, 0x01.
        fsout.WriteByte((byte)(c & 0x00ff));
        fsout.WriteByte((byte)((c & 0xff00)>>8));
        // The width and height are written as one byte each, so values above 255 wrap around.
        fsout.WriteByte((byte)xc);
        fsout.WriteByte((byte)xh);

        //save each tile array in turn
        for (i = 0; i < c; i++)
            {
            //save images
            for (y = 0; y < xh; y++)
                {
                for (x = 0; x < xc; x++)
                    {
                    //save the char image
                    fsout.Write(XTiles.Items[i].Images[y,x].Data, 0, 8);
                    fsout.WriteByte(XTiles.Items[i].Images[y,x].GetAttributeByte());
                    }
                }
            fsout.WriteByte(XTiles.Items[i].Colour);
            fsout.WriteByte(XTiles.Items[i].Tag);

            //write the bytes of the name
            char[] n = XTiles.Items[i].Name.ToCharArray();
            for (int b = 0; b < n.Length; b++)
                {
                fsout.WriteByte((byte)n[b]);
                }

            //write a null
            fsout.WriteByte(0);
            }

        //close the temp file
        fsout.Close();
        return true;
        }

    //load tile data from a temp file
    public bool LoadTilesFromTempFile()
        {
        int i, x, y, c, xc, xh;
        byte a;
        FileStream fsout;

        try
            {
            //open the temp file for input
            fsout = System.IO.File.OpenRead(TempFileFullPathTiles);
            }
        catch
            {
            return false;
            }

        //the first two bytes should be the count of tile sets
        //the third byte should be the width of the tile sets
        //the fourth should be the count of rows of blocks per tile set
        fsout.Seek(0, SeekOrigin.Begin);
        // A file that is empty is treated as having nothing to paste.
        if(fsout.Length == 0)
            {
            fsout.Close();
            return false;
            }
        c = (byte)fsout.ReadByte();
        // This joins the two count bytes in the same little-endian order that SaveTilesToTempFile
        // used.
        c+= (byte)fsout.ReadByte()<<8;
        xc= (byte)fsout.ReadByte();
        xh= (byte)fsout.ReadByte();

        //the next bytes are the repeating blocks of tile sets
        if(c > 0)
            {
            XTiles = new CP_XTileArray(c, xc, xh);
            for (i = 0; i < c; i++)
                {
                //add the block state data for this tile
                for (y = 0; y < xh; y++)
                    {
                    for (x = 0; x < xc; x++)
                        {
                        fsout.Read(XTiles.Items[i].Images[y, x].Data, 0, 8);
                        a = (byte)fsout.ReadByte();
                        XTiles.Items[i].Images[y, x].SetAttributeByte(a);
                        }
                    }

                //add the colour, tag and name to the block set
                XTiles.Items[i].Colour = (byte)fsout.ReadByte();
                XTiles.Items[i].Tag = (byte)fsout.ReadByte();
                // Names are capped at 33 characters; any bytes past that limit are skipped.
                char[] name = new char[33];
                for (x = 0; x < name.Length; x++)
                    {
                    name[x] = ' ';
                    }
                x = 0;
                char n;
                do
                    {
                    n = (char)fsout.ReadByte();
                    if(n != (char)0 && x < 33)
                        {
                        name[x++] = n;
                        }
                    } while (n != (char)0 && n != (char)0xFFFF);
                XTiles.Items[i].Name = new String(name).Trim();
                }
            }

        //close the temp file
        fsout.Close();
        return true;
        }

    //save map data (not the tiles themselves) to a temp file
    public bool SaveMapToTempFile()
        {
        int x, y, w, h;
        FileStream fsout;

        if (MapRegion == null)
            {
            return false;
            }

        //create the temp file for output
        try
            {
            fsout = System.IO.File.Create(TempFileFullPathMap);
            }
        catch
            {
            return false;
            }

        //write the dimensions of the map to the temp file
        fsout.Seek(0, SeekOrigin.Begin);
        w = MapRegion.GetWidth();
        h = MapRegion.GetHeight();
        // Width and height are each written as 16-bit little-endian values, so sizes above 65535
        // are cut short.
        fsout.WriteByte((byte)(w & 0x00ff));
        fsout.WriteByte((byte)((w & 0xff00)>>8));
        fsout.WriteByte((byte)(h & 0x00ff));
        fsout.WriteByte((byte)((h & 0xff00)>>8));

        //write the map data
        for (y = 0; y < h; y++)
            {
            for (x = 0; x < w; x++)
                {
                // Only the low 16 bits of each map cell are stored, as two little-endian bytes.
                fsout.WriteByte((byte)((uint)MapRegion.Data[y,x] & (uint)0x000000ff));
                fsout.WriteByte((byte)(((uint)MapRegion.Data[y,x] & (uint)0x0000ff00)>>8));
                }
            }

        //close the temp file
        fsout.Close();
        return true;
        }

    //load map data from a temp file to our global map region variable
    public bool LoadMapFromTempFile()
        {
        int x, y, w, h;
        FileStream fsout;

        //open the temp file for input
        try
            {
            fsout = System.IO.File.OpenRead(TempFileFullPathMap);
            }
        catch
            {
            return false;
            }

        //the first two bytes should be the width of the region when pasted
        //the next two bytes should be the height of the region
        fsout.Seek(0, SeekOrigin.Begin);
        if(fsout.Length == 0)
            {
            fsout.Close();
            return false;
            }

        // The byte order here must match SaveMapToTempFile: width low, width high, height low,
        // height high.
        w = (int)fsout.ReadByte();
        w+= ((int)fsout.ReadByte())<< 8;

        h = (int)fsout.ReadByte();
        h+= ((int)fsout.ReadByte())<< 8;

        MapRegion = new SOLDENIA_Map(w, h);

        for (y = 0; y < h; y++)
            {
            for (x = 0; x < w; x++)
                {
                // Each cell is rebuilt from two bytes, low byte first.
                MapRegion.Data[y,x] = (uint)fsout.ReadByte();
                MapRegion.Data[y,x] += ((uint)fsout.ReadByte()) << 8;
                }
            }

        //close the temp file
        fsout.Close();
        return true;
        }
    }
}
