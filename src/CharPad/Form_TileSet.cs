/*
 * Shows a project's tile set as a scrollable, zoomable grid and applies edits to the selected tile
 * range. The grid geometry is worked out first: zoom, tile size and picture box size give the
 * columns, visible rows and scroll range. Painting, mouse hit-testing and the scroll bar all read
 * that geometry. Edits change `Proj.Tiles`, and for index shifts also `Proj.Map`. After a
 * successful edit a handler usually redraws, records an undo step when a recorder exists and sets
 * `Rqst_UpdateAllForms` so other windows refresh. The ECM display mode edits tiles directly; other
 * modes go through `CP_XTileTransport`, which needs decompressed data.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nordevan.Chars;

namespace CharPad
{
    public partial class Form_TileSet : Form
    {
        /// <summary>
        /// Zoom limits, in screen pixels per source pixel. The mouse wheel and the zoom buttons
        /// keep `ScaleSz` inside this range.
        /// </summary>
        private const int SCALE_MIN = 1;
        private const int SCALE_MAX = 10;
        /// <summary>
        /// Zoom used on construction and whenever `ResetControls` runs.
        /// </summary>
        private const int SCALE_DEF = 2;

        /// <summary>
        /// Left and top margin, in pixels, between the picture box edge and the rendered tiles.
        /// Painting, grid lines, hit-testing and the column and row arithmetic all subtract or add
        /// it, so changing it shifts every one of them together.
        /// </summary>
        private const int IMAGE_OFST = 1 + 2;
        /// <summary>
        /// Extra pixels added by `ResetSize` around the 512 x 192 picture area so the form is not
        /// sized exactly to the image.
        /// </summary>
        private const int FORM_SLACK = 10;

        /// <summary>
        /// The project, copy store and renderer are handed in by the constructor and shared with
        /// the rest of the program; this form only reads and edits them.
        /// </summary>
        private CP_Project Proj;
        private CP_CopyStore Copier;
        private CP_Renderer Rend;
        /// <summary>
        /// Unscaled render of the visible tile region, rebuilt by `MakeImage` and stretched by
        /// `ScaleSz` when painted; null until the first successful render.
        /// </summary>
        private Bitmap Image;

        /// <summary>
        /// Current zoom factor, from 1 to 10.
        /// </summary>
        private int ScaleSz;
        /// <summary>
        /// When false, a size change in `cbox_Size` is being made by code, so the handler skips the
        /// confirmation and resize. `UpdateForm` clears it around its own assignment.
        /// </summary>
        private bool ConfirmSizeChange;

        /// <summary>
        /// Dashed pen for the tile grid.
        /// </summary>
        private Pen PenGrid;
        /// <summary>
        /// 3-pixel pen reused for both the red space-item marks and the yellow selection marks; its
        /// colour is set before each use.
        /// </summary>
        private Pen PenBox;

        // calculated rendering metrics
        private int ScaledCharWidth;
        /// <summary>
        /// Derived values filled by `GetRenderingMetrics`: pixel size of one scaled char and one
        /// scaled tile, whole tile columns that fit, visible rows including a partial one, total
        /// rows for all tiles, and how far the scroll bar may travel.
        /// </summary>
        private int ScaledCharHeight;
        private int ScaledTileWidth;
        private int ScaledTileHeight;
        private int WholeWindowCols;
        /// <summary>
        /// Counts a partly visible bottom row, so it can exceed the rows that fit completely.
        /// </summary>
        private int VisibleWindowRows;
        private int TotalRows;
        /// <summary>
        /// Used as the scroll bar's Maximum; zero when every row fits.
        /// </summary>
        private int ObscuredRows;


        // CONSTRUCTORS, INITIALIZATION

        // constructor
        public Form_TileSet( CP_Project project ,CP_CopyStore copier,CP_Renderer renderer )
        {
            // Creates the controls; everything below touches them, so it must run first.
            this.InitializeComponent();

            // load data members
            this.Proj = project;
            // The copier may be null; paste enabling and the cut, copy and paste paths check for
            // that.
            this.Copier = copier;
            this.Rend = renderer;

            // set up page color objects
            this.pbox_Main.BackColor = Color.FromArgb( (int)this.Rend.COLR_GRID1 );

            // The grid pen uses the same colour as the picture box background set above, so the
            // grid shows only where tile pixels are drawn over it.
            this.PenGrid = new Pen( Color.FromArgb( (int)this.Rend.COLR_GRID1 ) );
            this.PenGrid.Width = 1;
            this.PenGrid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // Colour is overwritten in `pbox_Main_Paint` before every use, so red here only sets
            // the starting value.
            this.PenBox = new Pen( Color.Red );
            this.PenBox.Width = 3;
            this.PenBox.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            // set up size combo box
            this.cbox_Size.Items.Clear();
            // Fills the size list with every width x height from 1 to 10 except 1 x 1, giving 99
            // items in width-major order. `UpdateForm` and `cbox_Size_SelectedIndexChanged` rely
            // on that order to convert between index and size.
            for( int w = 1;w <= 10;w++ )
            {
                for( int h = 1;h <= 10;h++ )
                {
                    // 1 x 1 is skipped, so each later item sits one index lower than
                    // (w-1)*10+(h-1).
                    if( w == 1 && h == 1 ){ continue; }
                    this.cbox_Size.Items.Add( w + " x " + h );
                };
            };

            // misc
            this.ConfirmSizeChange = true;
            // Paint returns early while this is null.
            this.Image = null;

            // finish initialization
            this.ResetControls();
            // `UpdateImage` computes the metrics before `UpdateForm` reads `ObscuredRows` for the
            // scroll bar. The `UpdateForm` call inside `ResetControls` ran before any metrics
            // existed.
            this.UpdateImage();
            this.UpdateForm();

            // event hookups
            this.MouseWheel += new MouseEventHandler( this.Form_TileSet_MouseWheel );
        }


        /// <summary>
        /// Puts zoom, view toggles and scroll position back to their defaults. Changing a toggle or
        /// the scroll value raises its event, which redraws; values that already match raise
        /// nothing.
        /// </summary>
        public void ResetControls()
        {
            this.ScaleSz = SCALE_DEF;
            this.btn_Grid.Checked = true;
            this.btn_Shades.Checked = false;
            this.btn_Blur.Checked = false;
            this.scrb_ScrollY.Value = 0;
            this.UpdateForm();
        }


        /// <summary>
        /// Resizes the form so the picture box becomes 512 x 192 plus margin and slack, keeping the
        /// difference between form and picture box. The box is anchored on all sides and grows with
        /// the form; for example the new width is the old chrome width plus 512 + 3 + 10 = 525.
        /// </summary>
        public void ResetSize()
        {
            this.Width = ( this.Width - this.pbox_Main.Width ) + 512 + IMAGE_OFST + FORM_SLACK;
            this.Height = ( this.Height - this.pbox_Main.Height ) + 192 + IMAGE_OFST + FORM_SLACK;
        }


        // mouse functions
        private void Form_TileSet_MouseWheel( object sender ,MouseEventArgs e )
        {
            // Wheel with Ctrl zooms; without it, the wheel scrolls the tile rows.
            int numclicks, newscale;
            
            // One notch is 120 units of Delta. Smaller deltas divide to 0 and do nothing, and the
            // sign makes forward motion positive.
            numclicks = e.Delta / 120;

            // Ctrl + wheel zooms by one step per notch; a change that would leave 1..10 is
            // dropped, not clamped.
            if( ( Control.ModifierKeys & Keys.Control ) == Keys.Control )
            {
                // Example: zoom 9 plus 2 notches gives 11, which is outside the range, so zoom
                // stays 9.
                newscale = this.ScaleSz + numclicks;
                if( newscale >= SCALE_MIN && newscale <= SCALE_MAX )
                {
                    this.ScaleSz = newscale;
                    this.UpdateImage();
                    this.UpdateForm();
                };
            }else
            {
                // Forward motion (positive clicks) lowers the scroll value so the view moves
                // toward the first rows. A move that would leave Minimum..Maximum is ignored
                // entirely.
                newscale = this.scrb_ScrollY.Value - numclicks;
                if( newscale >= this.scrb_ScrollY.Minimum
                && newscale <= this.scrb_ScrollY.Maximum )
                {
                    // Setting Value raises `scrb_ScrollY_ValueChanged`, which redraws.
                    this.scrb_ScrollY.Value = this.scrb_ScrollY.Value - numclicks;
                };
            };
        }


        // form functions
        private void Form_TileSet_FormClosing( object sender, FormClosingEventArgs e )
        {
            // A user close only hides the window so it can be shown again with its state intact;
            // closes for other reasons, such as application exit, go ahead.
            if( e.CloseReason == CloseReason.UserClosing )
            {
                e.Cancel = true;
                this.Hide();

                // Asks the other forms to refresh, since this window's visibility has changed.
                if( this.Proj != null ){ this.Proj.Rqst_UpdateAllForms = true; };
            }else
            {
                // Lets the close go ahead.
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Runs each time the window comes to the front.
        /// </summary>
        private void Form_TileSet_Activated( object sender ,System.EventArgs e )
        {
            // take focus so that mouse events can be received
            this.statusStrip1.Focus();
        }


        /// <summary>
        /// Derives the grid geometry from the zoom, the project's tile size and the picture box
        /// size. Returns false and leaves the previous values when the project, chars or tiles are
        /// missing.
        /// </summary>
        private bool GetRenderingMetrics()
        {
            if( this.Proj == null ){ return false; };
            if( this.Proj.Chars == null || this.Proj.Tiles == null ){ return false; };

            // A char is 8 x 8 source pixels, so at zoom 2 it is 16 screen pixels each way.
            this.ScaledCharWidth = this.ScaleSz * 8;
            this.ScaledCharHeight = this.ScaleSz * 8;
            // Example: 2 x 2 chars per tile at zoom 2 gives a 32 x 32 scaled tile.
            this.ScaledTileWidth = this.ScaledCharWidth * this.Proj.Tiles.Width;
            this.ScaledTileHeight = this.ScaledCharHeight * this.Proj.Tiles.Height;
            // Only whole columns are used, so a 480-wide box gives (480 - 3) / 32 = 14 columns.
            this.WholeWindowCols = ( this.pbox_Main.Width - IMAGE_OFST ) / this.ScaledTileWidth;
            // A 281-high box gives (281 - 3) / 32 = 8 full rows. Since 281 % 32 is 25, not 0, the
            // next step adds a partial row for 9.
            this.VisibleWindowRows = ( this.pbox_Main.Height - IMAGE_OFST ) / this.ScaledTileHeight;
            if( this.pbox_Main.Height % this.ScaledTileHeight != 0 )
            {
                this.VisibleWindowRows++;
            };

            // At least one column and one row are kept even when a tile is wider or taller than
            // the box. The divisions below and in painting and hit-testing rely on a non-zero
            // column count.
            if( this.WholeWindowCols == 0 ){ this.WholeWindowCols = 1; };
            if( this.VisibleWindowRows == 0 ){ this.VisibleWindowRows = 1; };

            // Rounded-up row count: 256 tiles over 14 columns is 18 full rows plus 4 left over,
            // giving 19.
            this.TotalRows = this.Proj.Tiles.Count / this.WholeWindowCols;
            if( this.Proj.Tiles.Count % this.WholeWindowCols != 0 )
            {
                this.TotalRows++;
            };

            // With 19 rows and 9 visible this gives 11. The scroll bar's LargeChange is 1, so its
            // top value can reach this Maximum, putting the last row at the top of the view.
            this.ObscuredRows = ( this.TotalRows - this.VisibleWindowRows ) + 1;
            // Zero when every row fits, so the scroll bar then cannot move.
            if( this.ObscuredRows < 0 ){ this.ObscuredRows = 0; };

            return true;
        }


        /// <summary>
        /// Recomputes geometry, re-renders the visible region and repaints at once. This is the
        /// common redraw after any change to zoom, scroll, size or tile data.
        /// </summary>
        public void UpdateImage()
        {
            this.GetRenderingMetrics();
            this.MakeImage();
            this.pbox_Main.Refresh();
        }


        /// <summary>
        /// Syncs the status text, scroll range, quantity box, size list and menu enables with the
        /// project. It reads `ObscuredRows`, so a redraw via `UpdateImage` must come first when the
        /// geometry changed.
        /// </summary>
        public void UpdateForm()
        {
            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            int count, wid, hei;
            bool allow_selectall, allow_insert, allow_delete, allow_cut, allow_copy;
            bool enable_paste;

            // Local permissions, all set to true, that gate the matching menu items below.
            allow_copy = allow_cut = allow_delete = allow_insert = allow_selectall = true;

            count = this.Proj.Tiles.Count;
            wid = this.Proj.Tiles.Width;
            hei = this.Proj.Tiles.Height;

            // general infos
            this.statLab2.Text = ( count * wid * hei ).ToString() + " Cells";
            this.statLab2.Text += " | Zoom x" + this.ScaleSz.ToString();

            // set the height of the scrollbar
            this.scrb_ScrollY.Maximum = this.ObscuredRows;

            // count
            this.tbox_Quantity.Text = count.ToString();

            // size
            this.ConfirmSizeChange = false;
            // Inverse of the size list's order. 2 x 3 gives 10 + 2 - 1 = 11, while 1 x 1 gives -1,
            // which leaves the list with no selection. The flag around this line stops the change
            // handler from asking the user.
            this.cbox_Size.SelectedIndex = ( ( wid - 1 ) * 10 + ( hei - 1 ) - 1 );
            this.ConfirmSizeChange = true;

            // calculate context menu enables
            if( count > 1 )
            {
                // Select All and Crop need more than one tile to be meaningful.
                if( allow_selectall ){ this.mnu_SelectAll.Enabled = true; }else{ this.mnu_SelectAll.Enabled = false; };
                this.mnu_Crop.Enabled = true;
            }else
            {
                this.mnu_SelectAll.Enabled = false;
                this.mnu_Crop.Enabled = false;
            };

            // insert
            if( count < 65536 )
            {
                // 65536 is the upper tile count also enforced by the quantity box.
                this.mnu_InsertBlank.Enabled = true;
            }else
            {
                this.mnu_InsertBlank.Enabled = false;
            };

            // delete
            if( count > 1 && allow_delete )
            {
                // Delete is blocked at one tile, so the set never becomes empty this way.
                this.mnu_Delete.Enabled = true;
            }else
            {
                this.mnu_Delete.Enabled = false;
            };

            // cut
            if( allow_cut )
            {
                this.mnu_Cut.Enabled = this.btn_Cut.Enabled = true;
            }else
            {
                this.mnu_Cut.Enabled = this.btn_Cut.Enabled = false;
            };

            // copy
            if( allow_copy )
            {
                this.mnu_Copy.Enabled = this.btn_Copy.Enabled = true;
            }else
            {
                this.mnu_Copy.Enabled = this.btn_Copy.Enabled = false;
            };

            // paste
            enable_paste = false;
            // Paste depends on the copy store holding data of the kind the current mode uses:
            // plain tiles in ECM, XTiles otherwise.
            if( this.Copier != null )
            {
                if( this.Proj.Settings.DisplayMode == DisplayModes.ECM )
                {
                    if( this.Copier.Tiles != null )
                    {
                        enable_paste = true;
                    };
                }else
                {
                    if( this.Copier.XTiles != null ){ enable_paste = true; };
                };
            };

            if( enable_paste )
            {
                // Insert is the only paste mode with its own toolbar button, so both are enabled
                // together.
                if( allow_insert )
                {
                    this.mnu_PasteInsert.Enabled = this.btn_Paste.Enabled = true;
                }else
                {
                    this.mnu_PasteInsert.Enabled = this.btn_Paste.Enabled = false;
                };
                this.mnu_PasteOver.Enabled = true;
                this.mnu_PasteAppend.Enabled = true;
            }else
            {
                this.mnu_PasteInsert.Enabled = this.btn_Paste.Enabled = false;
                this.mnu_PasteOver.Enabled = false;
                this.mnu_PasteAppend.Enabled = false;
            };

            // reorder
            if( this.Proj.Tiles.Ca != this.Proj.Tiles.Cb )
            {
                // Reordering and cycling need a selected range of more than one tile.
                this.mnu_ReverseOrder.Enabled = true;
                this.mnu_CycleBackward.Enabled = true;
                this.mnu_CycleForward.Enabled = true;
            }else
            {
                this.mnu_ReverseOrder.Enabled = false;
                this.mnu_CycleBackward.Enabled = false;
                this.mnu_CycleForward.Enabled = false;
            };
            
            // swap colours
            if( this.Proj.Settings.DisplayMode == DisplayModes.MCM )
            {
                // Colour swaps act on multicolour pixel values, so they are offered only in MCM
                // mode.
                this.mnu_ColourSwap.Enabled = true;
            }else
            {
                this.mnu_ColourSwap.Enabled = false;
            };
        }

        /// <summary>
        /// Renders the visible region at zoom 1 starting at the scroll row: `WholeWindowCols` by
        /// `VisibleWindowRows` tiles. Scaling happens when painting. Returns false if nothing could
        /// be rendered, in which case paint draws nothing.
        /// </summary>
        private bool MakeImage()
        {
            if( this.Proj == null || this.Rend == null ){ return false; };
            if( this.Proj.Tiles == null ){ return false; };

            bool shades;

            // The Material Vision toggle is passed to the renderer as its last argument.
            if( this.btn_Shades.Checked ){ shades = true; }else{ shades = false; };
            this.Image = this.Rend.DrawTilesetRegion( this.Proj ,this.WholeWindowCols ,this.VisibleWindowRows ,this.scrb_ScrollY.Value ,true ,shades );

            if( this.Image == null )
            {
                return false;
            }else
            {
                return true;
            };
        }



        // picturebox

        private void pbox_Main_Paint( object sender, PaintEventArgs e )
        {
            // Draws the cached render scaled by `ScaleSz`, then optional grid lines, then red
            // marks above and below the space item and yellow marks on either side of the current
            // tile `Cs`.
            int ofst_x, ofst_y, curpos, selpos;

            if( this.Proj == null || this.Image == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            // SourceCopy, no smoothing and Half pixel offset keep each scaled source pixel as a
            // crisp block; Bilinear is used only when Blur is on.
            e.Graphics.SmoothingMode = SmoothingMode.None;
            e.Graphics.CompositingMode = CompositingMode.SourceCopy;
            e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            if( this.btn_Blur.Checked )
            {
                e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
            }else
            {
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            };

            // lay down the image
            e.Graphics.DrawImage( this.Image ,IMAGE_OFST ,IMAGE_OFST
            ,this.Image.Width * this.ScaleSz ,this.Image.Height * this.ScaleSz );

            // draw grids
            if( this.btn_Grid.Checked )
            {
                // Vertical grid lines start one tile in from the image edge and repeat every tile
                // to the box edge, so no line sits on the outer border.
                for( ofst_x = IMAGE_OFST + this.ScaledTileWidth;ofst_x < this.pbox_Main.Width;ofst_x += this.ScaledTileWidth )
                {
                    e.Graphics.DrawLine( this.PenGrid ,ofst_x ,IMAGE_OFST ,ofst_x ,this.pbox_Main.Height );
                };
                for( ofst_y = IMAGE_OFST + this.ScaledTileHeight;ofst_y < this.pbox_Main.Height;ofst_y += this.ScaledTileHeight )
                {
                    e.Graphics.DrawLine( this.PenGrid ,IMAGE_OFST ,ofst_y ,this.pbox_Main.Width ,ofst_y );
                };
            };

            // pen red around space item
            this.PenBox.Color = Color.FromArgb( 255 ,0 ,0 );
            // Converts the tile index into a visible row and column. Example: space item 30, 14
            // columns, scroll 1 gives row 30 / 14 - 1 = 1 and column 2. At 32-pixel tiles the box
            // corner is x = 3 + 64 - 1 = 66 and y = 3 + 32 - 1 = 34. An item scrolled out of view
            // gives coordinates outside the box, and the lines are clipped away.
            ofst_y = ( this.Proj.Tiles.SpaceItem / this.WholeWindowCols ) - this.scrb_ScrollY.Value;
            ofst_x = this.Proj.Tiles.SpaceItem % this.WholeWindowCols;
            curpos = IMAGE_OFST + ofst_x * this.ScaledTileWidth - 1;
            selpos = IMAGE_OFST + ofst_y * this.ScaledTileHeight - 1;
            // Two horizontal lines, one along the top edge and one along the bottom edge of the
            // tile, each one pixel wider than it.
            e.Graphics.DrawLine( this.PenBox ,curpos ,selpos
            ,curpos + this.ScaledTileWidth + 1 ,selpos );
            e.Graphics.DrawLine( this.PenBox ,curpos ,selpos + this.ScaledTileHeight + 2
            ,curpos + this.ScaledTileWidth + 1 ,selpos + this.ScaledTileHeight + 2 );

            // pen yellow around current selection
            this.PenBox.Color = Color.FromArgb( 255 ,255 ,0 );
            // Same conversion for the current tile, which is marked with vertical lines so both
            // marks can show on one tile.
            ofst_y = ( this.Proj.Tiles.Cs / this.WholeWindowCols ) - this.scrb_ScrollY.Value;
            ofst_x = this.Proj.Tiles.Cs % this.WholeWindowCols;
            curpos = IMAGE_OFST + ofst_x * this.ScaledTileWidth - 1;
            selpos = IMAGE_OFST + ofst_y * this.ScaledTileHeight - 1;
            // Left and right edges of the current tile, drawn just outside it.
            e.Graphics.DrawLine( this.PenBox ,curpos ,selpos + 1
            ,curpos ,selpos + this.ScaledTileHeight );
            e.Graphics.DrawLine( this.PenBox ,curpos + this.ScaledTileWidth + 2 ,selpos + 1
            ,curpos + this.ScaledTileWidth + 2 ,selpos + this.ScaledTileHeight );
        }

        /// <summary>
        /// Shows the index, hex index, name and tag of the tile under the pointer in the status
        /// bar, and clears the text over empty or margin areas.
        /// </summary>
        private void pbox_Main_MouseMove( object sender ,MouseEventArgs e )
        {
            int tile_x, tile_y, pos;

            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            // Item position and changes
            if( e.X >= IMAGE_OFST && e.X < this.pbox_Main.Width && e.Y >= IMAGE_OFST && e.Y < this.pbox_Main.Height )
            {
                // Reverse of the paint layout. At 32-pixel tiles, 14 columns and scroll 1, the
                // point (70, 40) gives column 67 / 32 = 2 and row 37 / 32 + 1 = 2, so index 2 * 14
                // + 2 = 30.
                tile_x = ( e.X - IMAGE_OFST ) / this.ScaledTileWidth;
                tile_y = ( ( e.Y - IMAGE_OFST ) / this.ScaledTileHeight ) + this.scrb_ScrollY.Value;
                // Excludes the strip to the right of the last whole column, which shows no tile.
                if( tile_x < this.WholeWindowCols )
                {
                    pos = ( tile_y * this.WholeWindowCols ) + tile_x;
                    // Positions past the last tile in the final row are blank.
                    if( pos < this.Proj.Tiles.Count )
                    {
                        this.statLab1.Text = "Tile " + pos.ToString();
                        // "X2" gives at least two uppercase hex digits, so 30 shows as $1E.
                        this.statLab1.Text += " ($" + pos.ToString( "X2" ) + ")";
                        this.statLab1.Text += " : Name = \"" + this.Proj.Tiles.Items[pos].Name + "\"";
                        this.statLab1.Text += ", Tag = " + this.Proj.Tiles.Items[pos].Tag.ToString();
                    }else
                    {
                        this.statLab1.Text = "";
                    };
                }else
                {
                    this.statLab1.Text = "";
                };
            }else
            {
                this.statLab1.Text = "";
            };
        }

        /// <summary>
        /// Left click selects a tile: with Shift it selects a range, with Alt it swaps the clicked
        /// tile with the current one. Right click makes the clicked tile the space item. Any click
        /// on a valid tile redraws and asks other forms to refresh.
        /// </summary>
        private void pbox_Main_MouseDown( object sender ,MouseEventArgs e )
        {
            int tile_x, tile_y, pos;
            
            // gain focus
            this.statusStrip1.Focus();

            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            // Item selection changes
            if( e.X >= IMAGE_OFST && e.X < this.pbox_Main.Width && e.Y >= IMAGE_OFST && e.Y < this.pbox_Main.Height )
            {
                // Same coordinate-to-index mapping as in `pbox_Main_MouseMove`.
                tile_x = ( e.X - IMAGE_OFST ) / this.ScaledTileWidth;
                tile_y = ( ( e.Y - IMAGE_OFST ) / this.ScaledTileHeight ) + this.scrb_ScrollY.Value;
                if( tile_x < this.WholeWindowCols )
                {
                    pos = ( tile_y * this.WholeWindowCols ) + tile_x;
                    if( pos < this.Proj.Tiles.Count )
                    {
                        // Left - item selection
                        if( e.Button == MouseButtons.Left )
                        {
                            // shift for range select
                            if( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
                            {
                                // The range runs from the current tile to the clicked one, ordered
                                // so `Ca` is never above `Cb`; `Cs` itself stays put. Example:
                                // `Cs` 10 and a click on 4 gives 4..10.
                                if( pos < this.Proj.Tiles.Cs )
                                {
                                    this.Proj.Tiles.Ca = pos;
                                    this.Proj.Tiles.Cb = this.Proj.Tiles.Cs;
                                }else
                                {
                                    this.Proj.Tiles.Cb = pos;
                                    this.Proj.Tiles.Ca = this.Proj.Tiles.Cs;
                                };
                            // alt for swap
                            }else if( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
                            {
                                // Swaps the current tile with the clicked one, then moves the
                                // selection to the clicked position. This is the only click action
                                // here that records an undo step.
                                CP_ProjectPowerTools.Tiles_SafeSwap( this.Proj ,this.Proj.Tiles.Cs ,pos );
                                this.Proj.Tiles.Cs = this.Proj.Tiles.Ca = this.Proj.Tiles.Cb = pos;
                                if( this.Proj.UndoRecorder != null )
                                {
                                    this.Proj.UndoRecorder.Add();
                                };
                            // normal select
                            }else
                            {
                                // A plain click collapses the range to the one clicked tile.
                                this.Proj.Tiles.Cs = this.Proj.Tiles.Ca = this.Proj.Tiles.Cb = pos;
                            };
                        // Right - make current space item
                        }else if( e.Button == MouseButtons.Right )
                        {
                            // The map's space value is kept equal to the tile set's space item.
                            this.Proj.Tiles.SpaceItem = pos;
                            if( this.Proj.Map != null ){ this.Proj.Map.SpaceValue = (uint)pos; };
                        };

                        // update display
                        this.UpdateImage();
                        // Runs for any mouse button on a valid tile, including ones that changed
                        // nothing above.
                        this.Proj.Rqst_UpdateAllForms = true;
                    };
                };
            };
        }

        /// <summary>
        /// Leaving the picture restores the idle status text.
        /// </summary>
        private void pbox_Main_MouseLeave( object sender ,EventArgs e )
        {
            this.statLab1.Text = "Ready";
        }



        // client

        private void Form_TileSet_ClientSizeChanged( object sender ,EventArgs e )
        {
            // Resizing changes how many columns and rows fit, so the geometry is recomputed first
            // and the scroll range is set from the new `ObscuredRows`.
            this.UpdateImage();
            this.scrb_ScrollY.Maximum = this.ObscuredRows;
        }

        /// <summary>
        /// Each scroll step re-renders from the new top row.
        /// </summary>
        private void scrb_ScrollY_ValueChanged( object sender ,EventArgs e )
        {
            this.UpdateImage();
        }


        // toolstrip

        private void cbox_Size_SelectedIndexChanged( object sender ,EventArgs e )
        {
            // Runs both when the user picks a size and when `UpdateForm` sets the index. Only the
            // former prompts and resizes, because `UpdateForm` clears `ConfirmSizeChange` around
            // its assignment.
            int newwid, newhei;
            
            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            // Index to size: index 11 gives (11 + 1) / 10 + 1 = 2 wide and (11 + 1) % 10 + 1 = 3
            // high, matching the list order built in the constructor.
            newwid = ( this.cbox_Size.SelectedIndex + 1 ) / 10 + 1;
            newhei = ( this.cbox_Size.SelectedIndex + 1 ) % 10 + 1;

            if( this.ConfirmSizeChange )
            {
                if( MessageBox.Show(
                "The project's tile size is about to change.\r\n\r\n"
                +"This operation may cause loss of existing tile data.\r\n\r\n"
                +"Proceed?"
                ,"CharPad" ,MessageBoxButtons.YesNo ,MessageBoxIcon.Exclamation ) == DialogResult.Yes )
                {
                    // Resizes every tile; undo and refresh happen only if the resize reports
                    // success.
                    if( this.Proj.Tiles.Resize( newwid ,newhei ) )
                    {
                        this.UpdateImage();
                        if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                        this.Proj.Rqst_UpdateAllForms = true;
                    };
                };
            };
            // Always resyncs the controls. After a "No" or a failed resize this puts the list back
            // on the project's real size, and that code-made change passes through here again
            // without a prompt.
            this.UpdateForm();
        }


        /// <summary>
        /// Filters keys for the quantity box: any key held with Shift, Alt or Ctrl is dropped.
        /// Otherwise only the top-row digits 0-9 (codes 48-57), Backspace (8), Left and Right
        /// arrows (37, 39) and Enter (13) get through.
        /// </summary>
        private void tbox_Quantity_KeyDown( object sender, KeyEventArgs e )
        {
            int key;

            key = e.KeyValue;
            if( e.Shift || e.Alt || e.Control )
            {
                e.SuppressKeyPress = true;
                return;
            }else
            {
                // Suppressed by default and re-allowed by the checks below, so keypad digits and
                // every other key are blocked.
                e.SuppressKeyPress = true;
                if( key >= 48 && key <= 57 ){ e.SuppressKeyPress = false; };
                if( key == 8 ){ e.SuppressKeyPress = false; };
                if( key == 37 || key == 39 ){ e.SuppressKeyPress = false; };        // arrow keys
                if( key == 13 ){ e.SuppressKeyPress = false; };        // enter
            };        
        }

        /// <summary>
        /// On Enter, applies the typed count if it parses and lies between 1 and 65536. Other keys
        /// only edit the text.
        /// </summary>
        private void tbox_Quantity_KeyPress( object sender, KeyPressEventArgs e )
        {
            int value;

            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            if( e.KeyChar == '\r' )
            {
                if( int.TryParse( this.tbox_Quantity.Text ,out value ) )
                {
                    if( value >= 1 && value <= 65536 )
                    {
                        // Grows or shrinks the tile set to the typed count. On success,
                        // `CorrectDataMax` brings project data in line with the new count before
                        // the redraw and undo step.
                        if( this.Proj.Tiles.Resize( value ) )
                        {
                            this.Proj.CorrectDataMax();
                            this.UpdateImage();
                            if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                            this.Proj.Rqst_UpdateAllForms = true;
                        };
                    };
                };

                // Runs even when the value was rejected, so bad or out-of-range text is replaced
                // with the real tile count.
                this.UpdateForm();
            };        
        }

        /// <summary>
        /// Asks to decompress the char and tile data, which non-ECM edits need. Returns true only
        /// when the user agreed and decompression succeeded; callers re-check `AreDecompressed`
        /// instead of this result.
        /// </summary>
        private bool OfferDecompression()
        {
            if( this.Proj == null ){ return false; };
            if( this.Proj.Tiles == null ){ return false; };

            if( MessageBox.Show(
            "This operation requires that the project's character and tile set data be decompressed.\r\n\r\n"
            +"Decompression will cause any unused characters to be lost.\r\n\r\n"
            +"Proceed?"
            ,"CharPad" ,MessageBoxButtons.YesNo ,MessageBoxIcon.Exclamation ) == DialogResult.Yes )
            {
                // Decompression is itself an undoable project change, so it gets its own undo step
                // and refresh.
                if( this.Proj.Decompress() )
                {
                    this.UpdateImage();
                    if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                    this.Proj.Rqst_UpdateAllForms = true;
                    return true;
                };
            };
            return false;
        }



        // view buttons

        private void btn_Grid_CheckedChanged( object sender ,EventArgs e ){ this.UpdateImage(); }
        /// <summary>
        /// Each view toggle only affects drawing, so it just redraws.
        /// </summary>
        private void btn_Blur_CheckedChanged( object sender ,EventArgs e ){ this.UpdateImage(); }
        private void btn_Shades_CheckedChanged( object sender ,EventArgs e ){ this.UpdateImage(); }

        /// <summary>
        /// Zoom buttons step by one within 1..10. `UpdateForm` follows so the status bar shows the
        /// new zoom and the scroll range is updated from the recomputed metrics.
        /// </summary>
        private void btn_ZoomOut_Click( object sender ,EventArgs e )
        {
            if( this.ScaleSz > SCALE_MIN )
            {
                this.ScaleSz--;
                this.UpdateImage();
                this.UpdateForm();
            };
        }

        private void btn_ZoomIn_Click( object sender ,EventArgs e )
        {
            if( this.ScaleSz < SCALE_MAX )
            {
                this.ScaleSz++;
                this.UpdateImage();
                this.UpdateForm();
            };
        }




        // menu - edit
        
        private void mnu_SelectAll_Click( object sender ,EventArgs e )
        {
            // Selects every tile as the range; the current tile `Cs` is left where it was.
            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            this.Proj.Tiles.Ca = 0;
            this.Proj.Tiles.Cb = this.Proj.Tiles.Count - 1;
            this.UpdateImage();
            this.Proj.Rqst_UpdateAllForms = true;
        }

        /// <summary>
        /// Keeps only the selected range `Ca`..`Cb` and removes the tiles outside it.
        /// </summary>
        private void mnu_Crop_Click( object sender ,EventArgs e )
        {
            int ofst_a, ofst_b;

            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            // The range is read before the call so the map correction uses the bounds that were
            // cropped.
            ofst_a = this.Proj.Tiles.Ca;
            ofst_b = this.Proj.Tiles.Cb;

            if( this.Proj.Tiles.Crop( ofst_a ,ofst_b ) )
            {
                // The map is corrected so its cells match the tile positions after the crop.
                if( this.Proj.Map != null ){ this.Proj.Map.CorrectDataCrop( ofst_a ,ofst_b ); };
                this.UpdateImage();
                if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }

        private void mnu_ReverseOrder_Click( object sender, EventArgs e )
        {
            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            // Reverses the order of the selected tiles.
            if( this.Proj.Tiles.ReverseOrder( this.Proj.Tiles.Ca ,this.Proj.Tiles.Cb ) )
            {
		        this.UpdateImage();
		        if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }

        /// <summary>
        /// Rotates the tiles in the selected range one place; the forward variant below works the
        /// same in the other direction. Both redraw and request a refresh on success, with no undo
        /// call here.
        /// </summary>
        private void mnu_CycleBackward_Click( object sender ,EventArgs e )
        {
            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            if( this.Proj.Tiles.CycleRangeBackward( this.Proj.Tiles.Ca ,this.Proj.Tiles.Cb ) )
            {
                this.UpdateImage();
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }

        private void mnu_CycleForward_Click( object sender ,EventArgs e )
        {
            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            if( this.Proj.Tiles.CycleRangeForward( this.Proj.Tiles.Ca ,this.Proj.Tiles.Cb ) )
            {
                this.UpdateImage();
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }



        /// <summary>
        /// Inserts one blank tile at the current position `Cs`. The map is corrected for one
        /// insertion at that index so the cells still point at the same tiles.
        /// </summary>
        private void mnu_InsertBlank_Click( object sender ,EventArgs e )
        {
            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            if( this.Proj.Tiles.InsertBlanks( this.Proj.Tiles.Cs ,1 ) )
            {
                if( this.Proj.Map != null ){ this.Proj.Map.CorrectDataInsertion( this.Proj.Tiles.Cs ,1 ,false ); };
                this.UpdateImage();
                if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }

        /// <summary>
        /// Removes the selected range, corrects the map for the removal, and collapses the
        /// selection onto the first removed position.
        /// </summary>
        private void mnu_Delete_Click( object sender ,EventArgs e )
        {
            int ofst_a, ofst_b;

            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            ofst_a = this.Proj.Tiles.Ca;
            ofst_b = this.Proj.Tiles.Cb;

            // Map correction runs only after the tiles were actually removed, using the range
            // captured above.
            if( this.Proj.Tiles.Delete( ofst_a ,ofst_b ) )
            {
                if( this.Proj.Map != null ){ this.Proj.Map.CorrectDataDeletion( ofst_a ,ofst_b ,false ); };
                this.Proj.Tiles.Cs = this.Proj.Tiles.Cb = this.Proj.Tiles.Ca;
                this.UpdateImage();
                if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }

        /// <summary>
        /// Menu items and toolbar buttons share these handlers. The number passed to `PasteTiles`
        /// picks the mode: 0 inserts, 1 overwrites, 2 appends.
        /// </summary>
        private void mnu_Cut_Click( object sender ,EventArgs e ){ this.CutSelectedTiles(); }
        private void mnu_Copy_Click( object sender ,EventArgs e ){ this.CopySelectedTiles(); }

        private void mnu_PasteInsert_Click( object sender ,EventArgs e ){ this.PasteTiles( 0 ); }
        private void mnu_PasteOver_Click( object sender ,EventArgs e ){ this.PasteTiles( 1 ); }
        private void mnu_PasteAppend_Click( object sender ,EventArgs e ){ this.PasteTiles( 2 ); }

        /// <summary>
        /// Moves the selected range into the copy store and removes it from the project. ECM stores
        /// plain tiles and corrects the map here. Other modes store XTiles through `FetchDelete`
        /// once the data is decompressed, and also save them to a temp file.
        /// </summary>
        private void CutSelectedTiles()
        {
            int ofst_a, ofst_b;
            bool result;

            result = false;
            if( this.Proj == null || this.Copier == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            if( this.Proj.Settings.DisplayMode == DisplayModes.ECM )
            {
                ofst_a = this.Proj.Tiles.Ca;
                ofst_b = this.Proj.Tiles.Cb;

                // `Cut` returns null on failure, and then nothing else changes.
                this.Copier.Tiles = this.Proj.Tiles.Cut( ofst_a ,ofst_b );
                if( this.Copier.Tiles != null )
                {
                    if( this.Proj.Map != null ){ this.Proj.Map.CorrectDataDeletion( ofst_a ,ofst_b ,false ); };
                    result = true;
                };
            }else
            {
                // The non-ECM path needs decompressed data. If the user declines, the second check
                // fails and the cut is skipped.
                if( !this.Proj.Tiles.AreDecompressed() )
                {
                    this.OfferDecompression();
                };
                if( this.Proj.Tiles.AreDecompressed() )
                {
                    this.Copier.XTiles = CP_XTileTransport.FetchDelete( this.Proj ,this.Proj.Tiles.Ca ,this.Proj.Tiles.Cb );
                    if( this.Copier.XTiles != null )
                    {
                        this.Copier.SaveTilesToTempFile();
                        result = true;
                    };
                };
            };

            // The selection collapses onto the start of the removed range, followed by a redraw
            // and undo step.
            if( result )
            {
                this.Proj.Tiles.Cs = this.Proj.Tiles.Cb = this.Proj.Tiles.Ca;
                this.UpdateImage();
                if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }

        /// <summary>
        /// Copies the selected range into the copy store in the format for the current mode. The
        /// project is unchanged, so there is no undo step; the refresh request lets forms re-check
        /// their paste enables.
        /// </summary>
        private void CopySelectedTiles()
        {
            if( this.Proj == null || this.Copier == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            if( this.Proj.Settings.DisplayMode == DisplayModes.ECM )
            {
                this.Copier.Tiles = this.Proj.Tiles.Copy( this.Proj.Tiles.Ca ,this.Proj.Tiles.Cb );
            }else
            {
                this.Copier.XTiles = CP_XTileTransport.Fetch( this.Proj ,this.Proj.Tiles.Ca ,this.Proj.Tiles.Cb );
                this.Copier.SaveTilesToTempFile();
            };

            this.Proj.Rqst_UpdateAllForms = true;
        }

        /// <summary>
        /// Pastes the copy store's tiles by mode: 0 inserts at `Cs`, 1 overwrites from `Cs`, 2
        /// appends at the end. The stored tile size must match the project's. Afterwards the
        /// selection is set to cover the pasted tiles. Nothing happens if the store holds no data
        /// for the current mode.
        /// </summary>
        private void PasteTiles( int mode )
        {
            bool result = false;
            
            if( this.Proj == null || this.Copier == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            if( this.Proj.Settings.DisplayMode == DisplayModes.ECM )
            {
                // paste ECM
                if( this.Copier.Tiles == null ){ return; };
                // Tiles of another width or height are refused with a message.
                if( this.Copier.Tiles.Width != this.Proj.Tiles.Width || this.Copier.Tiles.Height != this.Proj.Tiles.Height )
                {
                    MessageBox.Show( "The size of the tile(s) in the clipboard do not match this project." ,"CharPad" ,MessageBoxButtons.OK ,MessageBoxIcon.Exclamation );
                    return;
                };
                switch( mode )
                {
                    // Case 0 inserts at `Cs` and shifts the map by the pasted count. The new range
                    // starts at `Cs`: 3 tiles inserted at 5 give `Ca` 5 and `Cb` 7.
                    case 0:
                        // paste insert
                        if( this.Proj.Tiles.PasteInsert( this.Copier.Tiles ,this.Proj.Tiles.Cs ) )
                        {
                            if( this.Proj.Map != null ){ this.Proj.Map.CorrectDataInsertion( this.Proj.Tiles.Cs ,this.Copier.Tiles.Count ,false ); };
                            this.Proj.Tiles.Ca = this.Proj.Tiles.Cs;
                            this.Proj.Tiles.Cb = ( this.Proj.Tiles.Ca + this.Copier.Tiles.Count ) - 1;
                            result = true;
                        };
                        break;
                    // Case 1 overwrites starting at `Cs` and keeps the tile count; the range end
                    // is set from `Ca` plus the pasted count.
                    case 1:
                        // paste overwrite
                        if( this.Proj.Tiles.PasteOver( this.Copier.Tiles ,this.Proj.Tiles.Cs ) )
                        {
                            this.Proj.Tiles.Cb = ( this.Proj.Tiles.Ca + this.Copier.Tiles.Count ) - 1;
                            result = true;
                        };
                        break;
                    // Case 2 appends. If 3 tiles take the count to 259, the new range and current
                    // tile start at 256 and end at 258.
                    case 2:
                        // paste append
                        if( this.Proj.Tiles.PasteAppend( this.Copier.Tiles ) )
                        {
                            this.Proj.Tiles.Cs = this.Proj.Tiles.Ca = this.Proj.Tiles.Count - this.Copier.Tiles.Count;
                            this.Proj.Tiles.Cb = this.Proj.Tiles.Count - 1;
                            result = true;
                        };
                        break;
                    default:
                        break;
                };
            }else
            {
                // paste XCM
                if( this.Copier.XTiles == null ){ return; };
                // Same size check for the non-ECM store.
                if( this.Copier.XTiles.Width != this.Proj.Tiles.Width || this.Copier.XTiles.Height != this.Proj.Tiles.Height )
                {
                    MessageBox.Show( "The size of the tile(s) in the clipboard do not match this project." ,"CharPad" ,MessageBoxButtons.OK ,MessageBoxIcon.Exclamation );
                    return;
                };
                // Pasting here needs decompressed data; if the user declines the offer, nothing is
                // pasted.
                if( !this.Proj.Tiles.AreDecompressed() ){ this.OfferDecompression(); };
                if( this.Proj.Tiles.AreDecompressed() )
                {
                    // The same three modes as the ECM branch, carried out through the transport.
                    // The range updates follow the same arithmetic.
                    switch( mode )
                    {
                        case 0:
                            // paste insert
                            if( CP_XTileTransport.InstallInsert( this.Proj ,this.Copier.XTiles ,this.Proj.Tiles.Cs ) )
                            {
                                this.Proj.Tiles.Ca = this.Proj.Tiles.Cs;
                                this.Proj.Tiles.Cb = ( this.Proj.Tiles.Ca + this.Copier.XTiles.Count ) - 1;
                                result = true;
                            };
                            break;
                        case 1:
                            // paste overwrite
                            if( CP_XTileTransport.InstallOver( this.Proj ,this.Copier.XTiles ,this.Proj.Tiles.Cs ) )
                            {
                                this.Proj.Tiles.Cb = ( this.Proj.Tiles.Ca + this.Copier.XTiles.Count ) - 1;
                                result = true;
                            };
                            break;
                        case 2:
                            // paste append
                            if( CP_XTileTransport.InstallAppend( this.Proj ,this.Copier.XTiles ) )
                            {
                                this.Proj.Tiles.Cs = this.Proj.Tiles.Ca = this.Proj.Tiles.Count - this.Copier.XTiles.Count;
                                this.Proj.Tiles.Cb = this.Proj.Tiles.Count - 1;
                                result = true;
                            };
                            break;
                        default:
                            break;
                    };
                };
            };

            // One redraw and one undo step for any mode that reports success.
            if( result )
            {
                this.UpdateImage();
                if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }



        // menu - transform
        
        // used by functions below to take the passed operation and perform it upon the selected tiles
        private enum TransformOps{
             /// <summary>
             /// Operations for `TransformSelectedTiles`. The swap values and `Negative` have cases
             /// only in the non-ECM branch.
             /// </summary>
             Clear
            ,ScrollUp,ScrollDown,ScrollLeft,ScrollRight
            ,FlipLR,FlipTB,ReflectLR,ReflectTB
            ,SwapChrMc1,SwapChrMc2,SwapChrBgr,SwapMc1Mc2,SwapMc1Bgr,SwapMc2Bgr
            ,Negative
        };

        /// <summary>
        /// Applies one operation to every tile from `Ca` to `Cb` inclusive. Results are ORed, so a
        /// single changed tile triggers one redraw and one undo step for the whole range.
        /// </summary>
        private void TransformSelectedTiles( TransformOps op )
        {
            int ofst_a, ofst_b, ofst_i;
            bool result;
            CP_XTile target;

            result = false;
            if( this.Proj == null ){ return; };
            if( this.Proj.Tiles == null ){ return; };

            ofst_a = this.Proj.Tiles.Ca;
            ofst_b = this.Proj.Tiles.Cb;

            // The ECM branch runs for ECM projects, or when Shift alone is held. It calls each
            // tile's own methods, and the swap and negative operations have no case there, leaving
            // result false.
            if( Control.ModifierKeys == Keys.Shift || this.Proj.Settings.DisplayMode == DisplayModes.ECM )
            {
                // ECM tile transformations
                for( ofst_i = ofst_a;ofst_i <= ofst_b;ofst_i++ )
                {
                    switch( op )
                    {
                        case TransformOps.Clear:
                            // The ECM scroll methods below are passed true.
                            result |= this.Proj.Tiles.Items[ofst_i].Clear();
                            break;
                        case TransformOps.ScrollUp:
                            result |= this.Proj.Tiles.Items[ofst_i].ScrollUp( true );
                            break;
                        case TransformOps.ScrollDown:
                            result |= this.Proj.Tiles.Items[ofst_i].ScrollDown( true );
                            break;
                        case TransformOps.ScrollLeft:
                            result |= this.Proj.Tiles.Items[ofst_i].ScrollLeft( true );
                            break;
                        case TransformOps.ScrollRight:
                            result |= this.Proj.Tiles.Items[ofst_i].ScrollRight( true );
                            break;
                        case TransformOps.FlipLR:
                            result |= this.Proj.Tiles.Items[ofst_i].FlipLR();
                            break;
                        case TransformOps.FlipTB:
                            result |= this.Proj.Tiles.Items[ofst_i].FlipTB();
                            break;
                        case TransformOps.ReflectLR:
                            result |= this.Proj.Tiles.Items[ofst_i].ReflectLR();
                            break;
                        case TransformOps.ReflectTB:
                            result |= this.Proj.Tiles.Items[ofst_i].ReflectTB();
                            break;
                    };
                };
            }else
            {
                // XCM tile transformations
                if( !this.Proj.Tiles.AreDecompressed() )
                {
                    // As with paste, a declined or failed decompression skips the whole range.
                    this.OfferDecompression();
                };
                if( this.Proj.Tiles.AreDecompressed() )
                {
                    for( ofst_i = ofst_a;ofst_i <= ofst_b;ofst_i++ )
                    {
                        // Fetches per-tile pixel data for tile `ofst_i` and applies the operation
                        // to it.
                        target = CP_XTileTransport.FetchGhost( this.Proj ,ofst_i );
                        switch( op )
                        {
                            case TransformOps.Clear:
                                result |= target.Clear();
                                break;
                            case TransformOps.ScrollUp:
                                result |= target.ScrollUp();
                                break;
                            case TransformOps.ScrollDown:
                                result |= target.ScrollDown();
                                break;
                            case TransformOps.ScrollLeft:
                                // Horizontal moves and reflections are given the project settings;
                                // vertical ones are not.
                                result |= target.ScrollLeft( this.Proj.Settings );
                                break;
                            case TransformOps.ScrollRight:
                                result |= target.ScrollRight( this.Proj.Settings );
                                break;
                            case TransformOps.FlipLR:
                                result |= target.FlipLR( this.Proj.Settings );
                                break;
                            case TransformOps.FlipTB:
                                result |= target.FlipTB();
                                break;
                            case TransformOps.ReflectLR:
                                result |= target.ReflectLR( this.Proj.Settings );
                                break;
                            case TransformOps.ReflectTB:
                                result |= target.ReflectTB();
                                break;
                            case TransformOps.SwapChrMc1:
                                // Going by the menu texts, 3 is the char colour, 1 and 2 the two
                                // multicolours, and 0 the background; each call swaps two of these
                                // values in the tile's pixels.
                                result |= target.SwapMulticolours( 3 ,1 );
                                break;
                            case TransformOps.SwapChrMc2:
                                result |= target.SwapMulticolours( 3 ,2 );
                                break;
                            case TransformOps.SwapChrBgr:
                                result |= target.SwapMulticolours( 3 ,0 );
                                break;
                            case TransformOps.SwapMc1Mc2:
                                result |= target.SwapMulticolours( 1 ,2 );
                                break;
                            case TransformOps.SwapMc1Bgr:
                                result |= target.SwapMulticolours( 1 ,0 );
                                break;
                            case TransformOps.SwapMc2Bgr:
                                result |= target.SwapMulticolours( 2 ,0 );
                                break;
                            case TransformOps.Negative:
                                result |= target.Negative();
                                break;
                        };
                    };
                };
            };

            // Redraw, undo step and refresh happen only when at least one tile reported a change.
            if( result )
            {
                this.UpdateImage();
                if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }


        /// <summary>
        /// Each menu item and toolbar button passes its operation to `TransformSelectedTiles`.
        /// </summary>
        private void mnu_Clear_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.Clear ); }
        private void mnu_ScrollUp_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.ScrollUp ); }
        private void mnu_ScrollDown_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.ScrollDown ); }
        private void mnu_ScrollLeft_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.ScrollLeft ); }
        private void mnu_ScrollRight_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.ScrollRight ); }

        private void mnu_FlipLR_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.FlipLR ); }
        private void mnu_FlipTB_Click( object sender, EventArgs e ){ this.TransformSelectedTiles( TransformOps.FlipTB ); }
        private void mnu_ReflectLR_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.ReflectLR ); }
        private void mnu_ReflectTB_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.ReflectTB ); }

        private void mnu_PixelSwapChrMc1_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.SwapChrMc1 ); }
        private void mnu_PixelSwapChrMc2_Click( object sender, EventArgs e ){ this.TransformSelectedTiles( TransformOps.SwapChrMc2 ); }
        private void mnu_PixelSwapChrBgr_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.SwapChrBgr ); }
        private void mnu_PixelSwapMc1Mc2_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.SwapMc1Mc2 ); }
        private void mnu_PixelSwapMc1Bgr_Click( object sender, EventArgs e ){ this.TransformSelectedTiles( TransformOps.SwapMc1Bgr ); }
        private void mnu_PixelSwapMc2Bgr_Click( object sender, EventArgs e ){ this.TransformSelectedTiles( TransformOps.SwapMc2Bgr ); }

        private void mnu_Negative_Click( object sender ,EventArgs e ){ this.TransformSelectedTiles( TransformOps.Negative ); }



        // menu - name/tag

        private void mnu_PrevTile_Click( object sender ,EventArgs e )
        {
            // Moves the current tile back by one. Other forms are asked to refresh only when the
            // selection actually moved, and this form relies on that request for its own redraw.
            if( this.Proj.Tiles.SelectPrevious() )
            {
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }

        private void mnu_NextTile_Click( object sender ,EventArgs e )
        {
            if( this.Proj.Tiles.SelectNext() )
            {
                this.Proj.Rqst_UpdateAllForms = true;
            };
        }


        /// <summary>
        /// Resets the name of every tile in the selected range. An undo step and refresh follow
        /// unconditionally, even when nothing differed.
        /// </summary>
        private void mnu_ResetName_Click( object sender ,EventArgs e )
        {
            for( int ofst_i = this.Proj.Tiles.Ca;ofst_i <= this.Proj.Tiles.Cb;ofst_i++ )
            {
                this.Proj.Tiles.Items[ofst_i].ResetName();
            };
            if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
            this.Proj.Rqst_UpdateAllForms = true;
        }

        /// <summary>
        /// Same loop as above, resetting tags instead of names.
        /// </summary>
        private void mnu_ResetTag_Click( object sender ,EventArgs e )
        {
            for( int ofst_i = this.Proj.Tiles.Ca;ofst_i <= this.Proj.Tiles.Cb;ofst_i++ )
            {
                this.Proj.Tiles.Items[ofst_i].ResetTag();
            };
            if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
            this.Proj.Rqst_UpdateAllForms = true;
        }

        /// <summary>
        /// Resets both name and tag of each selected tile in one pass, giving a single undo step
        /// for both.
        /// </summary>
        private void mnu_ResetNameAndTag_Click( object sender ,EventArgs e )
        {
            for( int ofst_i = this.Proj.Tiles.Ca;ofst_i <= this.Proj.Tiles.Cb;ofst_i++ )
            {
                this.Proj.Tiles.Items[ofst_i].ResetName();
                this.Proj.Tiles.Items[ofst_i].ResetTag();
            };
            if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
            this.Proj.Rqst_UpdateAllForms = true;
        }

        /// <summary>
        /// Changes the case of each selected tile's name. The upper and title case handlers below
        /// follow the same pattern, each ending with one undo step and a refresh.
        /// </summary>
        private void mnu_NameToLowerCase_Click( object sender ,EventArgs e )
        {
            for( int ofst_i = this.Proj.Tiles.Ca;ofst_i <= this.Proj.Tiles.Cb;ofst_i++ )
            {
                this.Proj.Tiles.Items[ofst_i].NameToLowerCase();
            };
            if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
            this.Proj.Rqst_UpdateAllForms = true;
        }

        private void mnu_NameToUpperCase_Click( object sender ,EventArgs e )
        {
            for( int ofst_i = this.Proj.Tiles.Ca;ofst_i <= this.Proj.Tiles.Cb;ofst_i++ )
            {
                this.Proj.Tiles.Items[ofst_i].NameToUpperCase();
            };
            if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
            this.Proj.Rqst_UpdateAllForms = true;
        }

        private void mnu_NameToTitleCase_Click( object sender ,EventArgs e )
        {
            for( int ofst_i = this.Proj.Tiles.Ca;ofst_i <= this.Proj.Tiles.Cb;ofst_i++ )
            {
                this.Proj.Tiles.Items[ofst_i].NameToTitleCase();
            };
            if( this.Proj.UndoRecorder != null ){ this.Proj.UndoRecorder.Add(); };
            this.Proj.Rqst_UpdateAllForms = true;
        }
    }
}
