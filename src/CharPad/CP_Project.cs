/*
 * Holds a character-set project: char images, an optional tile set whose cells index chars, and a
 * map whose cells index tiles when Tiles is non-null and chars otherwise, plus four pen colours, a
 * colouring method and key-map settings. The swaps, duplicate and unused removal, and sorts
 * rebuild one array and then rewrite every index that refers to it, in the tiles when they exist
 * or else in the map. Detile and Retile convert between the two layouts and finish with
 * NewDataLoaded, which clamps indices, resets selectors and restarts undo history. The Rqst_ flags
 * carry display update requests.
 */
using System;
using System.Windows.Forms;



namespace CharPad
{
    public class CP_Project
    {
        /// <summary>
        /// Default pen colours, stored as VicColour byte values and written into Colours by the
        /// constructor.
        /// </summary>
        public const byte DEF_COLR_BGR = (byte)VicColour.Brown;
        public const byte DEF_COLR_MC1 = (byte)VicColour.Black;
        public const byte DEF_COLR_MC2 = (byte)VicColour.White;
        public const byte DEF_COLR_CHR = (byte)VicColour.Cyan;

        public CP_CharImageArray Chars;
        public CP_TileArray Tiles;
        public CP_Map Map;
        public CP_UndoRecorder UndoRecorder;
        
        /// <summary>
        /// Four pen colours indexed by (int)VicPen: Bgr 0, MC1 1, MC2 2, Chr 3.
        /// </summary>
        public byte[] Colours;
        public byte ActivePen;
        public bool MulticolourMode;
        public VicColouringMethod ColourMethod;

        public KeyCharMap KeyMap;
        /// <summary>
        /// Set by SetKeyMap, and null for KeyCharMap.None or an unlisted value. Entry 32, the ASCII
        /// space code, gives the space item and the map space value.
        /// </summary>
        public byte[] AsciiConversionTable;

        public bool Rqst_UpdateMainForm;   //display update
        public bool Rqst_UpdateAllForms;   //display update
        public bool Rqst_ShowChildForms;   //display update
        public bool Rqst_RegenChildForms;  //display update

        /// <summary>
        /// Builds a blank project of the given sizes with default colours, Global colouring, the
        /// Chr pen and no key map. Tiles stays null when tileQuantity is 0 or both tile sides are
        /// below 2. A 1x1 tile size therefore gives a project whose map indexes chars directly,
        /// while a 1x3 size still gets tiles.
        /// </summary>
        public CP_Project(int charQuantity, int tileQuantity,
            int tileWidth, int tileHeight, int mapWidth, int mapHeight)
        {
            Colours = new byte[4];
            Colours[(int)VicPen.Bgr] = DEF_COLR_BGR;
            Colours[(int)VicPen.MC1] = DEF_COLR_MC1;
            Colours[(int)VicPen.MC2] = DEF_COLR_MC2;
            Colours[(int)VicPen.Chr] = DEF_COLR_CHR;

            Chars = new CP_CharImageArray(charQuantity);

            Map = new CP_Map(mapWidth, mapHeight);

            if (tileQuantity == 0 || (tileWidth < 2 && tileHeight < 2))
            {
                Tiles = null;
            }
            else
            {
                Tiles = new CP_TileArray(tileQuantity, tileWidth, tileHeight);
            }

            MulticolourMode = false;
            ColourMethod = VicColouringMethod.Global;
            ActivePen = (byte)VicPen.Chr;

            // With None this clears AsciiConversionTable and skips the space reset inside
            // SetKeyMap.
            SetKeyMap(KeyCharMap.None);

            // After SetKeyMap(None) the table is null, so this always sets SpaceValue to 0.
            if (Map != null)
            {
                if (AsciiConversionTable != null)
                {
                    Map.SpaceValue = AsciiConversionTable[32];
                }
                else
                {
                    Map.SpaceValue = 0;
                }
            }

            // Created after every data field is set and given one Add, the same state
            // NewDataLoaded leaves the recorder in after Empty and Add.
            UndoRecorder = new CP_UndoRecorder(this);

            if (UndoRecorder != null)
            {
                UndoRecorder.Add();
            }

            Rqst_UpdateMainForm = false;
            Rqst_UpdateAllForms = false;
            Rqst_ShowChildForms = false;
            Rqst_RegenChildForms = false;
        }

        /// <summary>
        /// Resets editing state after a layer has been replaced, as Detile and Retile do. It clamps
        /// indices with DataCorrectMax, resets the selectors and the pen, restarts the undo
        /// recorder with one Add, and asks every form to update.
        /// </summary>
        public void NewDataLoaded()
        {
            DataCorrectMax();

            //reset selectors
            if (Chars != null)
            {
                // Selectors Cs, Ca and Cb start at item 1 when it exists, otherwise at 0; with
                // exactly one char all three are 0.
                if (Chars.GetCount() > 1)
                {
                    Chars.Cs = 1;
                    Chars.Ca = 1;
                    Chars.Cb = 1;
                }
                else
                {
                    Chars.Cs = 0;
                    Chars.Ca = 0;
                    Chars.Cb = 0;
                }
            }
            
            if (Tiles != null)
            {
                if (Tiles.GetCount() > 1)
                {
                    Tiles.Cs = 1;
                    Tiles.Ca = 1;
                    Tiles.Cb = 1;
                }
                else
                {
                    Tiles.Cs = 0;
                    Tiles.Ca = 0;
                    Tiles.Cb = 0;
                }
            }

            if (Map != null)
            {
                Map.ResetSelectors();
            }
            
            ActivePen = (byte)VicPen.Chr;


            if (UndoRecorder != null)
            {
                UndoRecorder.Empty();
                UndoRecorder.Add();
            }

            Rqst_UpdateAllForms = true;
        }

        /// <summary>
        /// Gives each index layer its upper bound. Tile cells may reach the char count minus 1, and
        /// map cells the tile count minus 1, or the char count minus 1 without tiles. With 256
        /// chars and 64 tiles the limits are 255 and 63. Chars must be non-null because it is read
        /// without a check.
        /// </summary>
        public void DataCorrectMax()
        {
            if (Tiles != null)
            {
                Tiles.DataCorrectMax(Chars.GetCount() - 1);

                if (Map != null)
                {
                    Map.DataCorrectMax((uint)(Tiles.GetCount() - 1));
                }
            }
            else if (Map != null)
            {
                Map.DataCorrectMax((uint)(Chars.GetCount() - 1));
            }
        }



        //requires complete recolouring
        public bool SwitchColourMethod(VicColouringMethod newMethod, bool recolour)
        {
            // Returns false, changing nothing, when there are no chars, the method is unchanged,
            // or PerTile is asked for without tiles. With recolour set: Global to PerTile or
            // PerChar copies the Chr pen colour to every tile or char; PerTile to PerChar runs
            // Decompress and gives each tile's chars that tile's colour; PerChar to PerTile runs
            // Decompress and gives each tile a dominant char colour. Duplicate chars are then
            // merged, with colour compared only under PerChar.
            if (Chars == null) { return false; }
            if (newMethod == ColourMethod) { return false; }
            if (Tiles == null && newMethod == VicColouringMethod.PerTile) { return false; }

            int charCount = Chars.GetCount();
            int tileCount = (Tiles != null) ? Tiles.GetCount() : 0;
            int tc2 = (Tiles != null) ? Tiles.GetWidth() * Tiles.GetHeight() : 0;
            
            //Convert colours
            if (recolour)
            {
                //global to anything, recolour with pen colour
                if (ColourMethod == VicColouringMethod.Global &&
                    newMethod == VicColouringMethod.PerTile && Tiles != null)
                {
                    // Global to PerTile: every tile takes the current Chr pen colour.
                    for (int n = 0; n < tileCount; n++)
                    {
                        Tiles.Items[n].SetColour(Colours[(int)VicPen.Chr]);
                    }
                }

                if (ColourMethod == VicColouringMethod.Global &&
                    newMethod == VicColouringMethod.PerChar)
                {
                    // Global to PerChar: every char takes the Chr pen colour.
                    for (int n = 0; n < charCount; n++)
                    {
                        Chars.Items[n].SetColour(Colours[(int)VicPen.Chr]);
                    }
                }

                //pertile to perchar, recolour with tile colour
                if (ColourMethod == VicColouringMethod.PerTile &&
                    newMethod == VicColouringMethod.PerChar &&
                    Tiles != null)
                {
                    // Decompress gives tile k its own block of tc2 chars starting at k*tc2. With
                    // 2x2 tiles tc2 is 4, so tile 3 owns chars 12 to 15, and all of them take tile
                    // 3's colour.
                    Decompress();

                    for (int k = 0; k < tileCount; k++)
                    {
                        byte tileColour = Tiles.Items[k].GetColour();

                        for (int j = 0; j < tc2; j++)
                        {
                            Chars.Items[k * tc2 + j].SetColour(tileColour);
                        }
                    }
                }

                //perchar to pertile, recolour individually
                if (ColourMethod == VicColouringMethod.PerChar &&
                    newMethod == VicColouringMethod.PerTile &&
                    Tiles != null)
                {
                    // After decompressing, each tile takes the colour
                    // CP_XTileOps.GetDominantCharColour returns for this project and tile k.
                    Decompress();

                    for (int k = 0; k < tileCount; k++)
                    {
                        byte newColour2 = CP_XTileOps.GetDominantCharColour(this, k);

                        Tiles.Items[k].SetColour(newColour2);
                    }
                }
            }


            //do switch
            ColourMethod = newMethod;

            //remove char dupes
            Chars_SafeRemoveDuplicates();

            //update pen colour
            if (newMethod == VicColouringMethod.PerTile && Tiles != null)
            {
                // Under PerTile the Chr pen shows the colour of the selected tile, Tiles.Cs.
                Colours[(int)VicPen.Chr] = Tiles.Items[Tiles.Cs].GetColour();
            }

            return true;
        }

        /// <summary>
        /// Removes the tile layer by writing each tile's char indices straight into a map tw times
        /// wider and th times taller, so a 40x25 map of 2x2 tiles becomes an 80x50 char map.
        /// PerTile colouring is first switched to PerChar with recolouring, so chars keep their
        /// tiles' colours. Returns false when there are no tiles.
        /// </summary>
        public bool Detile()
        {
            if (Tiles == null) { return false; }

            if (ColourMethod == VicColouringMethod.PerTile)
            {
                SwitchColourMethod(VicColouringMethod.PerChar, true);
            }

            int tw = Tiles.GetWidth();
            int th = Tiles.GetHeight();
            int mw = Map.GetWidth();
            int mh = Map.GetHeight();
            int nw = mw * tw;
            int nh = mh * th;
            int x, y, tile, bx, by, fx, fy;
            uint newChar;
            CP_Map newMap = new CP_Map(nw, nh);
            nw = newMap.GetWidth();
            nh = newMap.GetHeight();

            for (y = 0; y < mh; y++)
            {
                for (x = 0; x < mw; x++)
                {
                    // The tile at map cell (x,y) fills new columns x*tw to x*tw+tw-1 and new rows
                    // y*th to y*th+th-1.
                    tile = (int)Map.Data[y, x];

                    bx = x * tw;
                    by = y * th;

                    for (fy = 0; fy < th; fy++)
                    {
                        for (fx = 0; fx < tw; fx++)
                        {
                            newChar = Tiles.Items[tile].Data[fy, fx];
                            newMap.SetCell(bx + fx, by + fy, newChar);
                        }
                    }
                }
            }

            // The new map indexes chars, so Tiles is dropped before NewDataLoaded clamps map cells
            // against the char count.
            Map = newMap;
            Tiles = null;

            NewDataLoaded();

            return true;
        }

        /// <summary>
        /// Builds a tile layer from a tile-less project. The char map is cut into tileWidth by
        /// tileHeight blocks, each block becomes one tile numbered y*width+x in row order, and the
        /// map is replaced by one cell per block, filled by SequentializeData. Leftover edge
        /// columns and rows are dropped: a 41x25 map with 2x2 tiles gives a 20x12 map and 240
        /// tiles. Refuses when tiles already exist, a side is outside 1 to 10, or more than 65536
        /// tiles would result.
        /// </summary>
        public bool Retile(int tileWidth, int tileHeight)
        {
            if (Tiles != null) { return false; }

            if (tileWidth < 1 || tileWidth > 10) { return false; }
            if (tileHeight < 1 || tileHeight > 10) { return false; }

            int mw = Map.GetWidth();
            int mh = Map.GetHeight();
            int width = mw / tileWidth;
            int height = mh / tileHeight;
            int count = width * height;
            int x, y, size;

            // Checked before Tiles is assigned, so a refusal leaves the project untouched.
            if (count > 65536) { return false; }
            
            //build tiles
            Tiles = new CP_TileArray(count, tileWidth, tileHeight);

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    size = y * width + x;
                    int fx, fy;

                    for (fy = 0; fy < tileHeight; fy++)
                    {
                        for (fx = 0; fx < tileWidth; fx++)
                        {
                            // Block (x,y) reads map rows y*tileHeight+fy and map columns
                            // x*tileWidth+fx.
                            Tiles.Items[size].Data[fy, fx] = Map.Data[y * tileHeight + fy, x * tileWidth + fx];
                        }
                    }
                }
            }

            //build map (new)
            Map = new CP_Map(width, height);
            Map.SequentializeData();
            NewDataLoaded();

            return true;
        }

        /// <summary>
        /// Swaps chars a and b, then swaps every reference to them, in tile cells when tiles exist
        /// or else in map cells, so what is drawn stays the same. The else-if stops a cell just
        /// changed from a to b from being changed back in the same pass. Returns false, changing
        /// nothing, when Chars.Swap refuses the pair.
        /// </summary>
        public bool SafeSwapChar(int a, int b)
        {
            if (Chars.Swap(a, b))
            {
                //OK
                int tileCount;
                int tw, th;
                int size;
                int x, y;
                
                if (Tiles != null)
                {
                    tileCount = Tiles.GetCount();
                    tw = Tiles.GetWidth();
                    th = Tiles.GetHeight();

                    for (size = 0; size < tileCount; size++)
                    {
                        for (y = 0; y < th; y++)
                        {
                            for (x = 0; x < tw; x++)
                            {
                                if (Tiles.Items[size].Data[y, x] == a)
                                {
                                    Tiles.Items[size].Data[y, x] = (uint)b;
                                }
                                else if (Tiles.Items[size].Data[y, x] == b)
                                {
                                    Tiles.Items[size].Data[y, x] = (uint)a;
                                }
                            }
                        }
                    }
                }
                else
                {
                    int mw, mh;
                    mw = Map.GetWidth();
                    mh = Map.GetHeight();

                    for (y = 0; y < mh; y++)
                    {
                        for (x = 0; x < mw; x++)
                        {
                            if (Map.Data[y, x] == a)
                            {
                                Map.Data[y, x] = (uint)b;
                            }
                            else if (Map.Data[y, x] == b)
                            {
                                Map.Data[y, x] = (uint)a;
                            }
                        }
                    }
                }

                //done
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tile counterpart of SafeSwapChar: swaps tiles a and b and exchanges their indices in the
        /// map. Returns false without tiles or when Tiles.Swap refuses.
        /// </summary>
        public bool SafeSwapTile(int a, int b)
        {
            if (Tiles == null) { return false; }

            if (Tiles.Swap(a, b))
            {
                if (Map != null)
                {
                    int mw = Map.GetWidth();
                    int mh = Map.GetHeight();
                    int x, y;

                    for (y = 0; y < mh; y++)
                    {
                        for (x = 0; x < mw; x++)
                        {
                            if (Map.Data[y, x] == a)
                            {
                                Map.Data[y, x] = (uint)b;
                            }
                            else if (Map.Data[y, x] == b)
                            {
                                Map.Data[y, x] = (uint)a;
                            }
                        }
                    }
                }

                return true;
            }

            return false;
        }

        //multicolour appearence
        public bool CharAppearsMulticolour(int n, int tile)
        {
            // A char appears multicolour only in multicolour mode, and then according to the
            // method. Under Global it does when the Chr pen colour is above 7, so 8 qualifies and
            // 7 does not. Under PerChar it does when the char reports IsMulticolour, and under
            // PerTile when the tile passed as tile does. The tile argument is read only under
            // PerTile with tiles present.
            if (!MulticolourMode) { return false; }

            if (ColourMethod == VicColouringMethod.Global)
            {
                if (Colours[(int)VicPen.Chr] > 7) { return true; }
            }

            if (ColourMethod == VicColouringMethod.PerChar)
            {
                if (Chars.Items[n].IsMulticolour()) { return true; }
            }

            if (Tiles != null && ColourMethod == VicColouringMethod.PerTile)
            {
                if (Tiles.Items[tile].IsMulticolour()) { return true; }
            }

            return false;
        }

        /// <summary>
        /// Whole-tile version, false without tiles or outside multicolour mode. Under Global the
        /// pen colour decides and under PerTile the tile's own flag does. Under PerChar the tile
        /// counts as multicolour if any char in its cells does.
        /// </summary>
        public bool TileAppearsMulticolour(int n)
        {
            if (Tiles == null) { return false; }
            if (!MulticolourMode) { return false; }

            if (ColourMethod == VicColouringMethod.Global)
            {
                if (Colours[(int)VicPen.Chr] > 7) { return true; }
            }

            if (ColourMethod == VicColouringMethod.PerTile)
            {
                if (Tiles.Items[n].IsMulticolour()) { return true; }
            }

            if (ColourMethod == VicColouringMethod.PerChar)
            {
                int fx, fy;
                int tw = Tiles.GetWidth();
                int th = Tiles.GetHeight();

                for (fy = 0; fy < th; fy++)
                {
                    for (fx = 0; fx < tw; fx++)
                    {
                        if (Chars.Items[Tiles.Items[n].Data[fy, fx]].IsMulticolour()) { return true; }
                    }
                }
            }

            return false;
        }

        //removes duplicate chars
        public bool Chars_SafeRemoveDuplicates()
        {
            // Merges identical chars and renumbers their references. mtx maps each old index to a
            // new one: a char not yet grouped opens a group with the next number, and every later
            // duplicate joins that group. So chars A,B,A,C give mtx 0,1,0,2 and three chars
            // remain. Colour is compared only under PerChar, and fewer than two chars returns
            // false.
            if (Chars == null) { return false; }
            if (Chars.GetCount() < 2) { return false; }

            int size = Chars.GetCount();
            int numberOfTiles = 0;
            int tw, th;
            int n, a, p, q, x, y;
            int[] mtx;
            CP_CharImage[] tmpItems;
            bool compColour;

            if (ColourMethod == VicColouringMethod.PerChar)
            {
                compColour = true;
            }
            else
            {
                compColour = false;
            }

            mtx = new int[size];

            for (n = 0; n < size; n++)
            {
                mtx[n] = -1;
            }

            q = 0;

            for (n = 0; n < size; n++)
            {
                if (mtx[n] == -1)
                {
                    mtx[n] = q; q++;

                    for (p = n + 1; p < size; p++)
                    {
                        if (mtx[p] == -1)
                        {
                            if (Chars.AreDuplicates(n, p, compColour, true))
                            {
                                mtx[p] = mtx[n];
                            }
                        }
                    }
                }
            }


            tmpItems = new CP_CharImage[q];
            q = 0;

            for (n = 0; n < size; n++)
            {
                // Group numbers are handed out in index order, so the first member of group q is
                // met before any member of group q+1. Testing mtx[n] against the running count
                // therefore keeps exactly one char per group, the earliest.
                if (mtx[n] == q)
                {
                    tmpItems[q] = Chars.Items[n];
                    q++;
                }
            }

            if (Tiles != null)
            {
                numberOfTiles = Tiles.GetCount();
                tw = Tiles.GetWidth();
                th = Tiles.GetHeight();

                for (x = 0; x < numberOfTiles; x++)
                {
                    for (y = 0; y < th; y++)
                    {
                        for (a = 0; a < tw; a++)
                        {
                            // Every old index has a group number, so each tile cell maps to a
                            // valid new index. The map, which indexes tiles, is left as it is.
                            Tiles.Items[x].Data[y, a] = (uint)mtx[(int)Tiles.Items[x].Data[y, a]];
                        }
                    }
                }
            }
            else if (Map != null)
            {
                int mapWidth;
                int mapHeight;

                mapWidth = Map.GetWidth();
                mapHeight = Map.GetHeight();

                for (y = 0; y < mapHeight; y++)
                {
                    for (x = 0; x < mapWidth; x++)
                    {
                        // Without tiles the map holds char indices, so the map is remapped
                        // instead.
                        Map.Data[y, x] = (uint)mtx[(int)Map.Data[y, x]];
                    }
                }
            }

            Chars.Items = tmpItems;
            Chars.Resize(q);

            return true;
        }

        /// <summary>
        /// Tile counterpart of Chars_SafeRemoveDuplicates. It uses the same grouping, compares tile
        /// colour only under PerTile, keeps the first tile of each group and remaps the map cells.
        /// </summary>
        public bool Tiles_SafeRemoveDuplicates()
        {
            if (Tiles == null) { return false; }
            if (Tiles.GetCount() < 2) { return false; }

            int size = Tiles.GetCount();
            int tw = Tiles.GetWidth();
            int th = Tiles.GetHeight();
            int mapWidth, mapHeight;
            int x, y, n;

            int[] mtx;
            CP_Tile[] tmpItems;

            int a, p;
            bool compColour;

            if (ColourMethod == VicColouringMethod.PerTile)
            {
                compColour = true;
            }
            else
            {
                compColour = false;
            }

            mtx = new int[size];

            for (n = 0; n < size; n++)
            {
                mtx[n] = -1;
            }

            p = 0;

            for (n = 0; n < size; n++)
            {
                if (mtx[n] == -1)
                {
                    mtx[n] = p; p++;

                    for (a = n + 1; a < size; a++)
                    {
                        if (mtx[a] == -1 && Tiles.AreDuplicates(n, a, compColour))
                        {
                            mtx[a] = mtx[n];
                        }
                    }
                }
            }

            tmpItems = new CP_Tile[p];
            p = 0;

            for (n = 0; n < size; n++)
            {
                if (mtx[n] == p)
                {
                    tmpItems[p] = Tiles.Items[n];
                    p++;
                }
            }

            if (Map != null)
            {
                mapWidth = Map.GetWidth();
                mapHeight = Map.GetHeight();

                for (y = 0; y < mapHeight; y++)
                {
                    for (x = 0; x < mapWidth; x++)
                    {
                        Map.Data[y, x] = (uint)mtx[(int)Map.Data[y, x]];
                    }
                }
            }

            Tiles.Items = tmpItems;
            Tiles.Resize(p);

            return true;
        }

        /// <summary>
        /// Deletes chars that no tile cell refers to, or no map cell when there are no tiles, as
        /// reported by Contains. Used chars keep their order and get dense new numbers: if only
        /// chars 0, 3 and 7 are used, mtx starts 0,-1,-1,1,-1,-1,-1,2 and those chars become 0, 1
        /// and 2. Returns false with fewer than two chars or with neither tiles nor map.
        /// </summary>
        public bool Chars_SafeRemoveUnused()
        {
            if (Chars == null) { return false; }
            if (Chars.GetCount() < 2) { return false; }
            if (Tiles == null && Map == null) { return false; }

            int size = Chars.GetCount();
            int tileCount;
            int tw, th, x, y;
            int mapWidth, mapHeight;

            int[] mtx = new int[size];
            CP_CharImage[] tmpCharItems;
            int n, numberOfChars;

            for (n = 0; n < size; n++)
            {
                mtx[n] = -1;
            }

            if (Tiles != null)
            {
                numberOfChars = 0;

                for (n = 0; n < size; n++)
                {
                    if (Tiles.Contains((uint)n))
                    {
                        mtx[n] = numberOfChars;
                        numberOfChars++;
                    }
                }
            }
            else
            {
                numberOfChars = 0;

                for (n = 0; n < size; n++)
                {
                    if (Map.Contains((uint)n))
                    {
                        mtx[n] = numberOfChars;
                        numberOfChars++;
                    }
                }
            }

            tmpCharItems = new CP_CharImage[numberOfChars];
            numberOfChars = 0;

            for (n = 0; n < size; n++)
            {
                // Used indices received increasing numbers, so matching the running count picks
                // them out in order.
                if (mtx[n] == numberOfChars)
                {
                    tmpCharItems[numberOfChars] = Chars.Items[n];
                    numberOfChars++;
                }
            }

            if (Tiles != null)
            {
                tileCount = Tiles.GetCount();
                tw = Tiles.GetWidth();
                th = Tiles.GetHeight();

                // size is reused here as the tile counter, since its char-count meaning is no
                // longer needed.
                for (size = 0; size < tileCount; size++)
                {
                    for (y = 0; y < th; y++)
                    {
                        for (x = 0; x < tw; x++)
                        {
                            Tiles.Items[size].Data[y, x] = (uint)mtx[(int)Tiles.Items[size].Data[y, x]];
                        }
                    }
                }
            }
            else
            {
                mapWidth = Map.GetWidth();
                mapHeight = Map.GetHeight();

                for (y = 0; y < mapHeight; y++)
                {
                    for (x = 0; x < mapWidth; x++)
                    {
                        Map.Data[y, x] = (uint)mtx[(int)Map.Data[y, x]];
                    }
                }
            }

            Chars.Items = tmpCharItems;
            Chars.Resize(numberOfChars);

            return true;
        }

        /// <summary>
        /// Tile counterpart of Chars_SafeRemoveUnused: tiles absent from the map are deleted, the
        /// kept tiles are renumbered densely in order, and map cells are rewritten through mtx.
        /// </summary>
        public bool Tiles_SafeRemoveUnused()
        {
            if (Tiles == null) { return false; }
            if (Tiles.GetCount() < 2) { return false; }
            if (Map == null) { return false; }

            int size = Tiles.GetCount();
            int tw = Tiles.GetWidth();
            int th = Tiles.GetHeight();
            int mapWidth = Map.GetWidth();
            int mapHeight = Map.GetHeight();
            int x, y;

            int[] mtx = new int[size];
            CP_Tile[] tmpTileItems;
            int n, numberOfTiles;

            for (n = 0; n < size; n++)
            {
                mtx[n] = -1;
            }



            numberOfTiles = 0;

            for (n = 0; n < size; n++)
            {
                if (Map.Contains((uint)n))
                {
                    mtx[n] = numberOfTiles;
                    numberOfTiles++;
                }
            }


            tmpTileItems = new CP_Tile[numberOfTiles];
            numberOfTiles = 0;

            for (n = 0; n < size; n++)
            {
                if (mtx[n] == numberOfTiles)
                {
                    tmpTileItems[numberOfTiles] = Tiles.Items[n];
                    numberOfTiles++;
                }
            }


            for (y = 0; y < mapHeight; y++)
            {
                for (x = 0; x < mapWidth; x++)
                {
                    Map.Data[y, x] = (uint)mtx[(int)Map.Data[y, x]];
                }
            }


            Tiles.Items = tmpTileItems;
            Tiles.Resize(numberOfTiles);

            return true;
        }

        /// <summary>
        /// Reports whether Decompress would go ahead without changing anything. Tiles must exist,
        /// and the tile count times cells per tile must not exceed 500000; for example, 256 tiles
        /// of 4x4 need 4096 chars.
        /// </summary>
        public bool CanDecompress()
        {
            if (Tiles == null) { return false; }                        //no tiles
            if (Tiles.GetCount() * Tiles.GetWidth() * Tiles.GetHeight() > 500000) { return false; }   //max tile size

            return true;
        }

        /// <summary>
        /// Gives every tile cell a char of its own. A new char array of tileCount*tw*th entries is
        /// filled by copying the char each cell points at into slot a*th*tw + y*tw + x; it then
        /// replaces Chars, and the tiles go through SequentializeData. With 2x2 tiles, cell y=1,
        /// x=0 of tile 3 fills char 3*4+2 = 14, and SwitchColourMethod relies on this layout.
        /// Returns false, unchanged, without tiles or past the size limit.
        /// </summary>
        public bool Decompress()
        {
            if (Tiles == null) { return false; }                        //no tiles
            int tileCount = Tiles.GetCount();
            int tw = Tiles.GetWidth();
            int th = Tiles.GetHeight();

            if (tileCount * tw * th > 500000) { return false; }     //max tile size

            int a, x, y;
            uint p;

            CP_CharImageArray tempChars = new CP_CharImageArray(tileCount * th * tw);

            //Expand

            for (a = 0; a < tileCount; a++)
            {
                for (y = 0; y < th; y++)
                {
                    for (x = 0; x < tw; x++)
                    {
                        int n2 = y * tw + x;
                        p = Tiles.Items[a].Data[y, x];

                        // A copy is pasted, so cells that shared one char end up with separate
                        // images.
                        CP_CharImage tempCharImage2 = Chars.Items[p].Copy();

                        tempChars.Items[a * th * tw + n2].PasteOver(tempCharImage2);
                    }
                }
            }


            //Paste over selected chars

            Chars = tempChars;


            //Clear up tiles
            Tiles.SequentializeData();


            return true;
        }

        /// <summary>
        /// Stable sort of chars by material 0 to 15, which needs at least two materials.
        /// indexArray[new] holds the old index and is filled by scanning all chars once per
        /// material: materials 2,0,2,1 give indexArray 1,3,0,2, so old char 0 moves to position 2.
        /// Chars are rebuilt from copies in that order. Each tile cell, or map cell when there are
        /// no tiles, is then replaced by the position where indexArray holds its old value.
        /// </summary>
        public bool Chars_SafeSortByMaterial()
        {
            if (Chars == null) { return false; }
            if (Chars.GetCount() < 2) { return false; }
            if (Chars.CountMaterials() < 2) { return false; }

            int size = Chars.GetCount();
            int c, n, p, q, x, y, i;
            uint z;
            int[] indexArray;
            CP_CharImageArray newChars;

            indexArray = new int[size];

            q = 0;

            for (n = 0; n < 16; n++)
            {
                for (p = 0; p < size; p++)
                {
                    if (Chars.Items[p].GetMaterial() == n)
                    {
                        indexArray[q] = p;
                        q++;
                    }
                }
            }


            newChars = new CP_CharImageArray(size);

            for (n = 0; n < size; n++)
            {
                newChars.Items[n] = Chars.Items[indexArray[n]].Copy();
            }

            Chars = newChars;

            if (Tiles != null)
            {
                int tileCount = Tiles.GetCount();
                int tw = Tiles.GetWidth();
                int th = Tiles.GetHeight();

                for (n = 0; n < tileCount; n++)
                {
                    for (y = 0; y < th; y++)
                    {
                        for (x = 0; x < tw; x++)
                        {
                            z = Tiles.Items[n].Data[y, x];

                            // A linear search that leaves i at the new position of old char z.
                            for (i = 0; indexArray[i] != z && i < size; i++) { };

                            Tiles.Items[n].Data[y, x] = (uint)i;
                        }
                    }
                }
            }
            else if (Map != null)
            {
                int mapWidth = Map.GetWidth();
                int mapHeight = Map.GetHeight();

                for (y = 0; y < mapHeight; y++)
                {
                    for (x = 0; x < mapWidth; x++)
                    {
                        z = Map.Data[y, x];

                        for (i = 0; indexArray[i] != z && i < size; i++) { };

                        Map.Data[y, x] = (uint)i;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same stable reordering and reference rewrite as Chars_SafeSortByMaterial, keyed on each
        /// char's colour 0 to 15 and requiring at least two colours.
        /// </summary>
        public bool Chars_SafeSortByColour()
        {
            if (Chars == null) { return false; }
            if (Chars.GetCount() < 2) { return false; }
            if (Chars.CountColours() < 2) { return false; }

            int size = Chars.GetCount();
            int n, p, q, x, y, i, tw, th;
            uint z;
            int[] indexArray;
            CP_CharImageArray newChars;

            indexArray = new int[size];

            q = 0;

            for (n = 0; n < 16; n++)
            {
                for (p = 0; p < size; p++)
                {
                    if (Chars.Items[p].GetColour() == n)
                    {
                        indexArray[q] = p;
                        q++;
                    }
                }
            }


            newChars = new CP_CharImageArray(size);

            for (n = 0; n < size; n++)
            {
                newChars.Items[n] = Chars.Items[indexArray[n]].Copy();
            }

            Chars = newChars;

            if (Tiles != null)
            {
                int tileCount = Tiles.GetCount();
                tw = Tiles.GetWidth();
                th = Tiles.GetHeight();

                for (n = 0; n < tileCount; n++)
                {
                    for (y = 0; y < th; y++)
                    {
                        for (x = 0; x < tw; x++)
                        {
                            z = Tiles.Items[n].Data[y, x];

                            for (i = 0; indexArray[i] != z && i < size; i++) { };

                            Tiles.Items[n].Data[y, x] = (uint)i;
                        }
                    }
                }
            }
            else if (Map != null)
            {
                int mapWidth = Map.GetWidth();
                int mapHeight = Map.GetHeight();

                for (y = 0; y < mapHeight; y++)
                {
                    for (x = 0; x < mapWidth; x++)
                    {
                        z = Map.Data[y, x];

                        for (i = 0; indexArray[i] != z && i < size; i++) { };

                        Map.Data[y, x] = (uint)i;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Tile version: a stable sort by tile colour 0 to 15, requiring at least two colours, with
        /// map cells rewritten to each tile's new position by linear search.
        /// </summary>
        public bool Tiles_SafeSortByColour()
        {
            if (Tiles == null) { return false; }
            if (Tiles.GetCount() < 2) { return false; }
            if (Tiles.CountColours() < 2) { return false; }

            int size = Tiles.GetCount();
            int tw = Tiles.GetWidth();
            int th = Tiles.GetHeight();
            int mapWidth, mapHeight;
            int n, p, q, x, y;
            uint a;

            int[] indexArray = new int[size];
            CP_TileArray newTiles;

            q = 0;

            for (n = 0; n < 16; n++)
            {
                for (p = 0; p < size; p++)
                {
                    if (Tiles.Items[p].GetColour() == n)
                    {
                        indexArray[q] = p;
                        q++;
                    }
                }
            }


            newTiles = new CP_TileArray(size, tw, th);

            for (n = 0; n < size; n++)
            {
                newTiles.Items[n] = Tiles.Items[indexArray[n]].Copy();
            }

            Tiles = newTiles;

            if (Map != null)
            {
                mapWidth = Map.GetWidth();
                mapHeight = Map.GetHeight();

                for (y = 0; y < mapHeight; y++)
                {
                    for (x = 0; x < mapWidth; x++)
                    {
                        a = Map.Data[y, x];

                        for (p = 0; indexArray[p] != a && p < size; p++) { };

                        Map.Data[y, x] = (uint)p;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Stores the key map and picks its conversion table, null for None or any unlisted value;
        /// negative values are refused with false. When a table is chosen, its entry 32 becomes the
        /// space item of the tiles (or of the chars when there are no tiles) and the map's
        /// SpaceValue, and all forms are asked to update.
        /// </summary>
        public bool SetKeyMap(KeyCharMap keyMap)
        {
            if (keyMap < 0) { return false; }

            KeyMap = keyMap;

            switch (KeyMap)
            {
                case KeyCharMap.None:
                    AsciiConversionTable = null;
                    break;

                case KeyCharMap.Subscii_x96:
                    AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Subscii_x96;
                    break;

                case KeyCharMap.Subscii_x64:
                    AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Subscii_x64;
                    break;

                case KeyCharMap.Subscii_x48:
                    AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Subscii_x48;
                    break;

                case KeyCharMap.Subscii_x37:
                    AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Subscii_x37;
                    break;

                case KeyCharMap.Ascii_x95:
                    AsciiConversionTable = CP_AsciiConversionTables.ConvTable_Ascii_x95;
                    break;

                case KeyCharMap.PetsciiShifted_x91:
                    AsciiConversionTable = CP_AsciiConversionTables.ConvTable_PetsciiShifted_x91;
                    break;

                case KeyCharMap.PetsciiUnshifted_x62:
                    AsciiConversionTable = CP_AsciiConversionTables.ConvTable_PetsciiUnshifted_x62;
                    break;

                case KeyCharMap.C64RomMixed_x91:
                    AsciiConversionTable = CP_AsciiConversionTables.ConvTable_C64RomMixed_x91;
                    break;

                case KeyCharMap.C64RomUpper_x64:
                    AsciiConversionTable = CP_AsciiConversionTables.ConvTable_C64RomUpper_x64;
                    break;

                default:
                    AsciiConversionTable = null;
                    break;
            }


            if (KeyMap != KeyCharMap.None && AsciiConversionTable != null)
            {
                //reset space item & map space

                if (Tiles != null)
                {
                    Tiles.SetSpaceItem(AsciiConversionTable[32]);
                }
                else
                {
                    Chars.SetSpaceItem(AsciiConversionTable[32]);
                }

                if (Map != null)
                {
                    Map.SpaceValue = AsciiConversionTable[32];
                }

                Rqst_UpdateAllForms = true;
            }

            return true;
        }
    }
}
