/*
 * Keeps up to 102 snapshots of a project's characters, tiles and map so edits can be undone and
 * redone. Add records the project's state after a change, while Undo and Redo copy the parts of an
 * earlier or later snapshot back into the project. The selection indices and points are saved
 * before each restore and written back afterwards, so the user's selection survives. Posi counts
 * the snapshots up to the current state, and Peak marks how far redo can go.
 */
namespace Nordevan.Chars
{
    public class CP_UndoRecorder
    {
        private const int ARRAYSZ = 102;
        /// <summary>
        /// Slots 0 to Posi - 1 hold states up to the current one, and slots Posi to Peak - 1 hold
        /// states that can be redone. Slots from Peak onward are not read.
        /// </summary>
        private CP_UndoSnapshot[] Snapshots;
        private int Posi;
        private int Peak;
        private CP_Project Proj;
        /// <summary>
        /// These selector fields hold the charset, tileset, current-tile and map selections between
        /// SaveSelectors and LoadSelectors during a restore.
        /// </summary>
        private int CharsCs;
        private int CharsCa;
        private int CharsCb;
        private int TilesCs;
        private int TilesCa;
        private int TilesCb;
        private int MapAx;
        private int MapAy;
        private int MapBx;
        private int MapBy;
        private int TileAx;
        private int TileAy;
        private int TileBx;
        private int TileBy;

        /// <summary>
        /// Set by Add, Undo and Redo; within this class, only the constructor clears it.
        /// </summary>
        public bool ProjectChangedSinceLastSave;

        // Initialize.
        public CP_UndoRecorder(CP_Project project)
        {
            Proj = project;
            Snapshots = new CP_UndoSnapshot[ARRAYSZ];
            for (int i = 0 ; i < ARRAYSZ ; i ++)
            {
                Snapshots[i] = null;
            }
            Posi = Peak = 0;

            ProjectChangedSinceLastSave = false;
        }

        // Remove any internal copies of the
        // undo stack.
        public void Empty()
        {
            // Leaves ProjectChangedSinceLastSave unchanged.
            for (int i = 0 ; i < ARRAYSZ ; i ++)
            {
                if (Snapshots[i] != null)
                {
                    Snapshots[i] = null;
                }
            }
            Posi = Peak = 0;
        }
        
        // Add to the undo stack.
        public void Add()
        {
            // The snapshot goes at the current position, overwriting any redo state there. Setting
            // Peak to Posi below then drops the rest of the redo history.
            Snapshots[Posi] = new CP_UndoSnapshot(Proj);
            Posi ++;

            // When Posi reaches 102, the oldest snapshot is dropped by shifting every slot down
            // one. For example, with 101 stored, Add fills slot 101 and Posi becomes 102. After
            // the shift, slots 0 to 100 hold the newest 101 snapshots and Posi is 101.
            if (Posi > 101)
            {
                for (int i = 0 ; i < 101 ; i ++)
                {
                    Snapshots[i] = Snapshots[i + 1];
                }
                Snapshots[101] = null;
                Posi = 101;
            }
            Peak = Posi;

            ProjectChangedSinceLastSave = true;
        }

        // Perform an undo.
        public bool Undo()
        {
            if (CanUndo() == false)
            {
                return false;
            }

            // The selection is read before the project's parts are replaced, so it can be written
            // back onto the restored parts.
            SaveSelectors();

            // Snapshots[Posi - 1] is the current state, so Posi - 2 is the one before it. The
            // CanUndo check of Posi >= 2 keeps this index at least 0. For example, after three
            // Adds Posi is 3; undo restores slot 1 and leaves Posi at 2.
            if (Snapshots[Posi - 2].Chars != null)
            {
                Proj.Chars = Snapshots[Posi - 2].Chars.Copy();
            }
            else
            {
                Proj.Chars = null;
            }

            if (Snapshots[Posi - 2].Tiles != null)
            {
                Proj.Tiles = Snapshots[Posi - 2].Tiles.Copy();
            }
            else
            {
                Proj.Tiles = null;
            }

            if (Snapshots[Posi - 2].Map != null)
            {
                Proj.Map = Snapshots[Posi - 2].Map.Copy();
            }
            else
            {
                Proj.Map = null;
            }

            LoadSelectors();

            Posi --;
            // Stepping back changes the project as much as an edit does.
            ProjectChangedSinceLastSave = true;
            return true;
        }

        // Perform a redo.
        public bool Redo()
        {
            if (CanRedo() == false)
            {
                return false;
            }

            SaveSelectors();

            // Snapshots[Posi] is the state just after the current one. For example, with Posi 2
            // and Peak 3, redo restores slot 2 and Posi returns to 3.
            if (Snapshots[Posi].Chars != null)
            {
                Proj.Chars = Snapshots[Posi].Chars.Copy();
            }
            else
            {
                Proj.Chars = null;
            }

            if (Snapshots[Posi].Tiles != null)
            {
                Proj.Tiles = Snapshots[Posi].Tiles.Copy();
            }
            else
            {
                Proj.Tiles = null;
            }

            if (Snapshots[Posi].Map != null)
            {
                Proj.Map = Snapshots[Posi].Map.Copy();
            }
            else
            {
                Proj.Map = null;
            }

            LoadSelectors();

            Posi ++;
            ProjectChangedSinceLastSave = true;
            return true;
        }

        // Determine if an undo can be made.
        public bool CanUndo()
        {
            // With Posi at 1, the only snapshot is the current state, so there is nothing earlier
            // to restore.
            return Posi >= 2;
        }

        // Determine is a redo can be made.
        public bool CanRedo()
        {
            return Posi < Peak;
        }

        // Save the current state of the project's selectors.
        private bool SaveSelectors()
        {
            // Quit if the project is not yet allocated.
            if (Proj == null)
            {
                return false;
            }

            // Back-up Charset Selector, if possible.
            if (Proj.Chars != null)
            {
                CharsCs = Proj.Chars.Cs;
                CharsCa = Proj.Chars.Ca;
                CharsCb = Proj.Chars.Cb;
            }
            else
            {
                CharsCs = CharsCa = CharsCb = 0;
            }

            // Back-up Tileset Selector, if possible.
            if (Proj.Tiles != null)
            {
                TilesCs = Proj.Tiles.Cs;
                TilesCa = Proj.Tiles.Ca;
                TilesCb = Proj.Tiles.Cb;

                // The tile selection points are taken from the tile at index Cs, the currently
                // selected tile.
                TileAx = Proj.Tiles.Items[Proj.Tiles.Cs].SelPointA.X;
                TileAy = Proj.Tiles.Items[Proj.Tiles.Cs].SelPointA.Y;
                TileBx = Proj.Tiles.Items[Proj.Tiles.Cs].SelPointB.X;
                TileBy = Proj.Tiles.Items[Proj.Tiles.Cs].SelPointB.Y;
            }
            else
            {
                TilesCs = TilesCa = TilesCb = 0;
                TileAx = TileAy = TileBx = TileBy = 0;
            }

            // Back-up Map Selector, if possible.
            if (Proj.Map != null)
            {
                MapAx = Proj.Map.SelPointA.X;
                MapAy = Proj.Map.SelPointA.Y;
                MapBx = Proj.Map.SelPointB.X;
                MapBy = Proj.Map.SelPointB.Y;
            }
            else
            {
                MapAx = MapAy = MapBx = MapBy = 0;
            }

            // Done.
            return true;
        }
        
        // Load in the state of selectors.
        private bool LoadSelectors()
        {
            // Quit if the project is not yet allocated.
            if (Proj == null)
            {
                return false;
            }

            // Restore Charset Selector, if possible.
            if (Proj.Chars != null)
            {
                Proj.Chars.Cs = CharsCs;
                Proj.Chars.Ca = CharsCa;
                Proj.Chars.Cb = CharsCb;
                // ClipSelectors is called after the saved values are written, so it acts on them
                // against the restored charset.
                Proj.Chars.ClipSelectors();
            }

            // Restore Tileset Selector, if possible.
            if (Proj.Tiles != null)
            {
                Proj.Tiles.Cs = TilesCs;
                Proj.Tiles.Ca = TilesCa;
                Proj.Tiles.Cb = TilesCb;
                // The tileset selectors are clipped before Cs is used to pick a tile below. The
                // saved points then go onto the tile at the clipped index, and the selectors are
                // clipped again with those points in place.
                Proj.Tiles.ClipSelectors();

                Proj.Tiles.Items[Proj.Tiles.Cs].SelPointA.X = TileAx;
                Proj.Tiles.Items[Proj.Tiles.Cs].SelPointA.Y = TileAy;
                Proj.Tiles.Items[Proj.Tiles.Cs].SelPointB.X = TileBx;
                Proj.Tiles.Items[Proj.Tiles.Cs].SelPointB.Y = TileBy;
                Proj.Tiles.ClipSelectors();
            }

            // Restore Map Selector, if possible.
            if (Proj.Map != null)
            {
                Proj.Map.SelPointA.X = MapAx;
                Proj.Map.SelPointA.Y = MapAy;
                Proj.Map.SelPointB.X = MapBx;
                Proj.Map.SelPointB.Y = MapBy;
                // As with the other parts, the saved map points are written first and then clipped
                // against the restored map.
                Proj.Map.ClipSelectors();
            }

            // Done.
            return true;
        }
    }
}
