/*
 * Provides a tile editor window that shows the project's current tile enlarged in a picture box
 * and edits it with the mouse, menus and toolbar. The checked toolbar button chooses the tool.
 * Cell tools change the current tile's cells directly. Pixel tools and most transforms go through
 * a temporary CP_XTile built over that tile. After each change UpdateImage asks the shared
 * renderer for a fresh bitmap, and the Paint handler scales it and draws the grids over it. Edits
 * set SnapshotOnButtonUp so that a whole mouse stroke becomes one undo snapshot taken on release,
 * and most handlers raise Proj.FormRequests.Rqst_UpdateAllForms so other windows refresh. The
 * project, copy store and renderer come from the constructor and are shared with the rest of the
 * program, while the form's own Tile menu is merged into the owner's menu bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nordevan;
using Nordevan.Chars;
namespace CharPad
{
    /// <summary>
    /// Every handler reads the shared project live, so it checks Proj and Proj.Tiles before use and
    /// treats the current tile index Proj.Tiles.Cs as the tile being edited. Behaviour splits on
    /// Proj.Settings.DisplayMode: ECM works on whole cells, and the other modes also allow
    /// pixel-level editing through CP_XTile.
    /// </summary>
    public class Form_CP_TileEdit : Form
    {
        /* Constants.
         */
        private const int SCALE_MIN = 6;
        /// <summary>
        /// Zoom is kept within SCALE_MIN..SCALE_MAX, which is 6..16 screen pixels per tile pixel,
        /// by the zoom buttons and Ctrl+wheel. ResetControls puts it back to SCALE_DEF.
        /// </summary>
        private const int SCALE_MAX = 16;
        private const int SCALE_DEF = 12;
        /// <summary>
        /// Extra pixels ResetSize adds to both the width and the height beyond the tile area, so
        /// the picture fits without touching the panel edge.
        /// </summary>
        private const int SLACK_SZ = 10;



        /* Variables.
         */
        private string AppName;
        /// <summary>
        /// Shared project; it can be null, and every entry point returns early when it is.
        /// </summary>
        private CP_Project Proj;
        /// <summary>
        /// Shared clipboard store; when null, UpdateForm disables cut, copy, paste and select all.
        /// </summary>
        private CP_CopyStore Copier;
        /// <summary>
        /// Supplies the grid colours used in the constructor and draws the tile bitmap in
        /// MakeImage.
        /// </summary>
        private CP_Renderer Rend;
        /// <summary>
        /// Unscaled rendering of the current tile, replaced on every MakeImage call; the Paint
        /// handler enlarges it by ScaleSz.
        /// </summary>
        private Bitmap Bmp;
        /// <summary>
        /// Screen pixels per tile pixel. One cell spans 8 * ScaleSz screen pixels, as in the mouse
        /// mapping e.X / (ScaleSz * 8).
        /// </summary>
        private int ScaleSz;
        /// <summary>
        /// Dashed pen for the fine per-pixel grid, drawn only while a pixel tool is active.
        /// </summary>
        private Pen PenGridPixels;
        /// <summary>
        /// Dashed pen for the cell boundaries, drawn after the pixel grid so it lies on top.
        /// </summary>
        private Pen PenGridChars;
        /// <summary>
        /// Set while UpdateForm copies the tile's name and tag into the controls, so their change
        /// handlers do not write those values back into the tiles.
        /// </summary>
        private bool Configuring;
        /// <summary>
        /// Set by any mouse edit and cleared by pbox_Main_MouseUp, which then adds a single undo
        /// snapshot for the whole drag instead of one per mouse event.
        /// </summary>
        bool SnapshotOnButtonUp;
        #region Constructor & Destructor, Close Form
        // Constructor.
        //
        public Form_CP_TileEdit
          (Form owner, string appName, CP_Project project, CP_CopyStore copier, CP_Renderer renderer)
        {
            // Must come first, because every control touched below is created here.
            InitializeComponent();

            // Double buffering stops the grid and image flickering while the mouse paints.
            this.DoubleBuffered = true;

            // Finish initialization.
            //
            Owner = owner;
            AppName = appName;
            Proj = project;
            Copier = copier;
            Rend = renderer;

            // Set hotkeys.
            //
            mnu_SelectAll.ShortcutKeys = Keys.A | Keys.Control;
            // Keys flags OR together: RButton(2) | MButton(4) | Back(8) | Space(32) = 46, which is
            // Keys.Delete, so Clear is Ctrl+Delete.
            mnu_Clear.ShortcutKeys
              = Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control;
            mnu_Cut.ShortcutKeys = Keys.X | Keys.Control;
            mnu_Copy.ShortcutKeys = Keys.C | Keys.Control;
            mnu_PasteOver.ShortcutKeys = Keys.V | Keys.Control;
            mnu_ScrollUp.ShortcutKeys = Keys.U | Keys.Control;
            mnu_ScrollDown.ShortcutKeys = Keys.D | Keys.Control;
            mnu_ScrollLeft.ShortcutKeys = Keys.L | Keys.Control;
            mnu_ScrollRight.ShortcutKeys = Keys.R | Keys.Control;
            mnu_FlipLR.ShortcutKeys = Keys.F | Keys.Control;
            mnu_FlipTB.ShortcutKeys = Keys.G | Keys.Control;
            mnu_ReflectLR.ShortcutKeys = Keys.H | Keys.Control;
            mnu_ReflectTB.ShortcutKeys = Keys.J | Keys.Control;
            // Negative uses Shift+Ctrl+N.
            mnu_Negative.ShortcutKeys = Keys.N | Keys.Shift | Keys.Control;
            // LButton(1) | MButton(4) | Space(32) = 37, which is Keys.Left, so Previous Tile is
            // Ctrl+Left.
            mnu_PrevTile.ShortcutKeys = Keys.LButton | Keys.MButton | Keys.Space | Keys.Control;
            // LButton(1) | RButton(2) | MButton(4) | Space(32) = 39, which is Keys.Right, so Next
            // Tile is Ctrl+Right.
            mnu_NextTile.ShortcutKeys = Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control;
            // Shift+Ctrl+R, kept distinct from Ctrl+R, which scrolls right.
            mnu_ResetNameAndTag.ShortcutKeys = Keys.R | Keys.Shift | Keys.Control;

            // Merge menus with main menu.
            //
            menuStrip1.Visible = false;
            // The form's own menu bar stays hidden. Its single top item, the "Tile" drop-down, is
            // marked for insertion at index 9 of the menu it merges into, and is made visible so
            // it shows once merged.
            menuStrip1.AllowMerge = true;
            menuStrip1.Items[0].MergeAction = MergeAction.Insert;
            menuStrip1.Items[0].MergeIndex = 9;
            menuStrip1.Items[0].Visible = true;

            // Configure characters for the first time.
            //
            pbox_Main.BackColor = Color.FromArgb(((int)Rend.COLR_GRID1));
            // Grid colour 1 from the renderer is converted to an int and read as ARGB; it fills
            // the picture and panel backgrounds so any area outside the bitmap matches the grid.
            panel1.BackColor = Color.FromArgb(((int)Rend.COLR_GRID1));
            PenGridPixels = new Pen(Color.FromArgb(((int)Rend.COLR_GRID1)));
            PenGridPixels.Width = 1;
            PenGridPixels.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // The cell grid uses the renderer's second grid colour, so cell borders stand out from
            // the pixel grid.
            PenGridChars = new Pen(Color.FromArgb(((int)Rend.COLR_GRID2)));
            PenGridChars.Width = 1;
            PenGridChars.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            tbox_TileName.ContextMenu = new ContextMenu(); // why is this needed to prevent unwanted popup in .NET?
            updn_TileTag.ContextMenu = new ContextMenu(); // why is this needed to prevent unwanted popup in .NET?

            // Final touch-ups.
            //
            ResetControls();
            // ResetControls has already run UpdateForm, but only now is the first bitmap rendered.
            // UpdateForm runs again afterwards so the status text reflects the final state.
            SnapshotOnButtonUp = false;
            UpdateImage();
            UpdateForm();
            // The wheel handler is attached here rather than in InitializeComponent; it only
            // reacts when Ctrl is held.
            this.MouseWheel += new MouseEventHandler(Form_CP_TileEdit_MouseWheel);
        }

        /// <summary>
        /// When the user closes the window it is cancelled and hidden, so this instance and its
        /// state are reused the next time it is shown. Closes for any other reason, such as the
        /// application exiting, go ahead.
        /// </summary>
        private void Form_CP_TileEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = false;
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();

                // Request form updates.
                //
                if (Proj != null)
                    Proj.FormRequests.Rqst_UpdateAllForms = true;
            }
        }
        #endregion
        #region Operational Controls
        // Reset the controls to default.
        //
        public void ResetControls()
        {
            // Initialize variables.
            //
            ScaleSz = SCALE_DEF;

            // Set initial buttons.
            //
            btn_Grid.Checked = true;
            // Pen1 is selected as the default tool. If the project is in ECM, the UpdateForm call
            // below swaps it for the cell brush.
            btn_Pen1.Checked = true;

            // Resize the form.
            //
            ResetSize();

            // Update form.
            //
            UpdateForm();
        }
        // Reset size of form, but keep zoom the same.
        //
        public void ResetSize()
        {
            // If no project, exit.
            //
            if (Proj == null || Proj.Tiles == null)
            {
                // With no tiles, the panel is sized to 32 * ScaleSz, which is four cells of 8
                // pixels. The form's current size minus the panel's size gives the space taken by
                // the surrounding chrome. Example at ScaleSz 12: the panel area becomes 384 + 10 =
                // 394 pixels.
                Width = Width - panel1.Width + 32 * ScaleSz + SLACK_SZ;
                Height = Height - panel1.Height + 32 * ScaleSz + SLACK_SZ;
                return;
            }

            // Resize.
            //
            int wid = Proj.Tiles.GetWidth();
            // The visible area is clamped to between 2 and 5 cells in each direction. Larger tiles
            // scroll inside the AutoScroll panel, and tiles smaller than 2 cells still get a
            // usable window.
            if (wid < 2)
                wid = 2;
            else if (wid > 5)
                wid = 5;
            int hei = Proj.Tiles.GetHeight();
            if (hei < 2)
                hei = 2;
            else if (hei > 5)
                hei = 5;
            // Example: a tile 8 cells wide at ScaleSz 12 is clamped to 5 cells, so the panel
            // becomes 5 * 8 * 12 + 10 = 490 pixels wide and the form grows by that much plus its
            // chrome.
            this.Width = this.Width - panel1.Width + wid * 8 * ScaleSz + SLACK_SZ;
            this.Height = this.Height - panel1.Height + hei * 8 * ScaleSz + SLACK_SZ;
            // The form is never narrower than the tool strip, so every tool button stays
            // reachable.
            if (this.Width < toolStrip_Main.PreferredSize.Width)
                this.Width = toolStrip_Main.PreferredSize.Width + 15;
        }
        #endregion
        #region Form Controls
        // Update form, and request updates to other forms.
        //
        public void UpdateForm()
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return;

            // Prevent invalid drawing result in ECM.
            //
            if (Proj.Settings.DisplayMode == DisplayModes.ECM)
            {
                // In ECM the pixel tools are disabled. If one of them was active, the cell brush
                // is checked first so a tool is always selected after they are turned off.
                if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked)
                    btn_CellBrush.Checked = true;
                // The chained assignment unchecks the button and then disables it.
                btn_Pen1.Enabled = btn_Pen1.Checked = false;
                btn_Pen2.Enabled = btn_Pen2.Checked = false;
                btn_Flood.Enabled = btn_Flood.Checked = false;
            }
            else
            {
                // Outside ECM the pixel tools are only re-enabled, not re-checked; whichever tool
                // was selected stays selected.
                btn_Pen1.Enabled = true;
                btn_Pen2.Enabled = true;
                btn_Flood.Enabled = true;
            }

            // Update current tile and zoom info.
            //
            statLab2.Text = "#" + Proj.Tiles.Cs.ToString();
            // Example status text: "#3 | Zoom x12" for tile index 3 at scale 12.
            statLab2.Text += " | Zoom x" + ScaleSz.ToString();

            // Update form fields.
            //
            Configuring = true;
            // Configuring is set around these two writes so the TextChanged and ValueChanged
            // handlers ignore them. Without it, refreshing the form would copy this tile's name
            // and tag over every tile in Ca..Cb.
            tbox_TileName.Text = Proj.Tiles.Items[Proj.Tiles.Cs].Name;
            updn_TileTag.Value = (decimal)Proj.Tiles.Items[Proj.Tiles.Cs].Tag;
            Configuring = false;

            // Update menus and buttons.
            //
            bool selAll = false, cut = false, copy = false, paste = false;
            // Select all and cut need the cell selector. Copy only needs a copier. Paste needs
            // whichever copier slot matches the mode and tool: TileRegion or Tiles in ECM, and
            // XTileRegion or XTiles otherwise.
            if (Copier != null)
            {
                selAll = btn_CellSelector.Checked;
                cut = btn_CellSelector.Checked;
                copy = true;
                if (Proj.Settings.DisplayMode == DisplayModes.ECM)
                {
                    if (btn_CellSelector.Checked)
                        paste = (Copier.TileRegion != null);
                    else
                        paste = (Copier.Tiles != null);
                }
                else //Multi-Colour Mode
                {
                    if (btn_CellSelector.Checked)
                        paste = (Copier.XTileRegion != null);
                    else
                        paste = (Copier.XTiles != null);
                }
            }
            mnu_SelectAll.Enabled = selAll;
            mnu_Cut.Enabled = cut;
            btn_Cut.Enabled = cut;
            mnu_Copy.Enabled = copy;
            btn_Copy.Enabled = copy;
            mnu_PasteOver.Enabled = paste;
            btn_Paste.Enabled = paste;
            // Colour swaps are offered only in MCM, although they are carried out by the
            // pixel-level path of TransformSelectedRegion.
            mnu_COLOURSWAP.Enabled = (Proj.Settings.DisplayMode == DisplayModes.MCM);
        }

        // Update image.
        //
        public void UpdateImage()
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return;

            // Resize picture controls to tile dimensions at new scale size.
            //
            pbox_Main.Width = Proj.Tiles.GetWidth() * ScaleSz * 8;
            pbox_Main.Height = Proj.Tiles.GetHeight() * ScaleSz * 8;

            // Draw the image.
            //
            MakeImage();

            // Redraw the picture control.
            //
            pbox_Main.Refresh();
        }

        // Make the image.
        //
        private bool MakeImage()
        {
            // If no project or renderer, exit.
            //
            if (Proj == null || Rend == null)
                return false;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return false;

            // Render the tile image.
            //

            Bmp = Rend.DrawTile(Proj, Proj.Tiles.Cs, false, btn_CellSelector.Checked, false);
            // On failure Bmp is left null, and the Paint handler then draws nothing.
            if (Bmp == null)
                return false;
            return true;
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Draws Bmp enlarged, then optionally the pixel grid and the cell grid. Grid toggling only
        /// needs a repaint, because the grid is never part of Bmp.
        /// </summary>
        private void pbox_Main_Paint(object sender, PaintEventArgs e)
        {
            // If no project, bitmap or tiles, exit. 
            //
            if ((Proj == null) || (Bmp == null) || (Proj.Tiles == null))
                return;

            // Set parameters and values for major drawing events.
            //
            int w = Proj.Tiles.GetWidth();
            int h = Proj.Tiles.GetHeight();
            // sw and sh are the size of one cell on screen, and wx and hx are the size of the
            // whole tile. For example, ScaleSz 12 on a 3 x 2 cell tile gives cells of 96 pixels
            // and a 288 x 192 tile.
            int sw = ScaleSz * 8;
            int sh = ScaleSz * 8;
            int wx = w * sw;
            int hx = h * sh;
            // Nearest-neighbour interpolation with a half-pixel offset keeps each enlarged tile
            // pixel a sharp square instead of a blurred or shifted one.
            e.Graphics.SmoothingMode = SmoothingMode.None;
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            e.Graphics.CompositingMode = CompositingMode.SourceCopy;
            e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;

            // Draw the character image.
            //
            e.Graphics.DrawImage(Bmp, 0, 0, Bmp.Width * ScaleSz, Bmp.Height * ScaleSz);

            // Draw the grid, if desired.
            //
            if (btn_Grid.Checked == true)
            {
                // The pixel grid is drawn only for pixel tools; cell tools show just the cell
                // grid.
                if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked)
                {
                    // Horizontal pixel lines are placed every ScaleSz, one per tile pixel row.
                    for (int vert = 0; vert < hx; vert += ScaleSz)
                        e.Graphics.DrawLine(PenGridPixels, 0, vert, wx, vert);

                    // Vertical lines every 2 * ScaleSz mark double-width pixels across the whole
                    // tile. The loop below adds the single-width lines only inside cells whose
                    // character does not appear multicolour.
                    for (int horz = 0; horz < wx; horz += 2 * ScaleSz)
                        e.Graphics.DrawLine(PenGridPixels, horz, 0, horz, hx);

                    // Example at ScaleSz 12: every cell gets vertical lines at offsets 0, 24, 48
                    // and 72. A cell that does not appear multicolour also gets lines at 12, 36,
                    // 60 and 84, showing its pixels at single width.
                    for (int row = 0; row < h; row++)
                    {
                        for (int col = 0; col < w; col++)
                        {
                            int id = Proj.Tiles.Items[Proj.Tiles.Cs].GetCell(col, row);
                            if (!CP_ProjectPowerTools.CharAppearsMulticolour(Proj, id, Proj.Tiles.Cs))
                            {
                                for (int horz = 0; horz < sw; horz += ScaleSz)
                                    e.Graphics.DrawLine(PenGridPixels, col * sw + horz, row * sh, col * sw + horz, row * sh + sh);
                            }
                        }
                    }
                }
                // The cell grid is drawn last with PenGridChars so cell borders stay visible over
                // the pixel lines.
                for (int horz = 0; horz < wx; horz += sw)
                    e.Graphics.DrawLine(PenGridChars, horz, 0, horz, hx);

                for (int vert = 0; vert < hx; vert += sh)
                    e.Graphics.DrawLine(PenGridChars, 0, vert, wx, vert);
            }
        }

        /// <summary>
        /// Updates the coordinate readout while hovering, and paints with a pen or the cell brush
        /// while the left or right button is held. Flood fill, selection and picking happen only on
        /// the press, in pbox_Main_MouseDown.
        /// </summary>
        private void pbox_Main_MouseMove(object sender, MouseEventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return;

            // Configure shorthand.
            //
            int tileNo = Proj.Tiles.Cs;

            // If inside pictures, do mouse move handler.
            //
            if (e.X >= 0 && e.X < pbox_Main.Width && e.Y >= 0 && e.Y < pbox_Main.Height)
            {
                // Get x and y in character terms.
                //
                int pixelx = e.X / ScaleSz;
                // Example at ScaleSz 12: e.X = 100 gives pixel column 8 and cell column 1.
                int pixely = e.Y / ScaleSz;
                int itemx = e.X / (ScaleSz * 8);
                int itemy = e.Y / (ScaleSz * 8);

                // Update status.
                //
                if (btn_CellSelector.Checked == true || btn_CellBrush.Checked == true || btn_CellPicker.Checked == true)
                {
                    // Cell tools show cell coordinates. The picker also shows the character number
                    // in decimal and two-digit hex, so 65 reads "(x,y) = 65 ($41)".
                    statLab1.Text = String.Format("({0},{1})", itemx, itemy);
                    if (btn_CellPicker.Checked == true)
                    {
                        int cell = Proj.Tiles.Items[tileNo].GetCell(itemx, itemy);
                        statLab1.Text += String.Format(" = {0} (${0:X2})", cell);
                    }
                }
                else // pixel items
                {
                    statLab1.Text = String.Format("({0},{1})", pixelx, pixely);
                }

                // If mouse button down, do edit under mouse.
                //
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    // Offer decompression if necessary.
                    //
                    if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked)
                    {
                        // Pixel editing needs decompressed data. The handler returns whether or
                        // not the user accepts, so this event paints nothing, and later moves
                        // check again.
                        if (Proj.Tiles.AreDecompressed() == false)
                        {
                            OfferDecompression();
                            return;
                        }
                    }

                    // Prevent multi-colour drawing into high resolution tiles.
                    //
                    if (e.Button == MouseButtons.Left)
                    {
                        if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked)
                        {
                            if (Proj.Settings.ActiveColour == 1 || Proj.Settings.ActiveColour == 2)
                            {
                                // With colour 1 or 2 and a per-tile colouring method (or a
                                // ColouringMethod equal to 0), the left button may not draw into a
                                // tile that does not appear multicolour. The warning appears and
                                // nothing is painted.
                                if ((Proj.Settings.ColouringMethod == 0) || Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
                                {
                                    if (CP_ProjectPowerTools.TileAppearsMulticolour(Proj, tileNo) == false)
                                    {
                                        MessageBox.Show("You cannot draw into a high resolution tile with a multi-colour pen.",
                                          AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    // Configure filler.
                    //
                    byte fill;
                    int cell;
                    // The left button paints with the active colour and stamps the current
                    // character Cs. The right button erases with colour 0 and stamps the project's
                    // space character.
                    if (e.Button == MouseButtons.Left)
                    {
                        fill = (byte)Proj.Settings.ActiveColour;
                        cell = Proj.Chars.Cs;
                    }
                    else
                    {
                        fill = 0;
                        cell = Proj.Chars.SpaceItem;
                    }

                    // Draw on the tile.
                    //
                    if (btn_Pen1.Checked == true) // narrow pen
                    {
                        // A fresh CP_XTile is built over the current tile on every event, so each
                        // pixel change is written through it. SetPixel is passed the pen-width
                        // setting along with the coordinates.
                        CP_XTile tile = new CP_XTile(Proj, tileNo, true);
                        if (tile != null)
                        {
                            tile.SetPixel(pixelx, pixely, fill, Proj.Settings.ActivePenIsWide(), Proj.Settings);
                            SnapshotOnButtonUp = true;
                        }
                    }
                    // The wide pen paints a plus shape. Horizontally the neighbours are 2 pixels
                    // away when the pen is wide, so they land on the next double-width pixel.
                    // Example: pixelx 10 also paints 8 and 12 when wide, or 9 and 11 when not,
                    // plus the rows above and below.
                    if (btn_Pen2.Checked == true) // wide pen
                    {
                        CP_XTile tile = new CP_XTile(Proj, tileNo, true);
                        if (tile != null)
                        {
                            tile.SetPixel(pixelx, pixely, fill, Proj.Settings.ActivePenIsWide(), Proj.Settings);
                            bool wideChk = Proj.Settings.ActivePenIsWide();
                            int wideDelta = 1;
                            if (wideChk)
                                wideDelta = 2;
                            tile.SetPixel(pixelx - wideDelta, pixely, fill, wideChk, Proj.Settings);
                            tile.SetPixel(pixelx + wideDelta, pixely, fill, wideChk, Proj.Settings);
                            tile.SetPixel(pixelx, pixely - 1, fill, wideChk, Proj.Settings);
                            tile.SetPixel(pixelx, pixely + 1, fill, wideChk, Proj.Settings);
                            SnapshotOnButtonUp = true;
                        }
                    }
                    // SetCell reports whether anything changed, so stamping the same character
                    // again during a drag does not request a snapshot.
                    if (btn_CellBrush.Checked == true)
                    {
                        if (Proj.Tiles.Items[tileNo].SetCell(itemx, itemy, (uint)cell))
                            SnapshotOnButtonUp = true;
                    }

                    // Update picture.
                    //                      
                    UpdateImage();
                }
            }
            else
                statLab1.Text = "";
        }
        /// <summary>
        /// Handles a single press. It does what MouseMove does, and adds the region selector, flood
        /// fill, the cell picker, and middle-button picking.
        /// </summary>
        private void pbox_Main_MouseDown(object sender, MouseEventArgs e)
        {
            // Focus control.
            //
            this.statusStrip1.Focus();

            // If no project, exit.
            //
            if (Proj == null)
                return;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return;

            // Configure shorthand.
            //
            int tileNo = Proj.Tiles.Cs;

            // If inside pictures, do mouse move handler.
            //
            if (e.X >= 0 && e.X < pbox_Main.Width && e.Y >= 0 && e.Y < pbox_Main.Height)
            {
                // Get x and y in character terms.
                //
                int px = e.X / ScaleSz;
                int py = e.Y / ScaleSz;
                int cx = e.X / (ScaleSz * 8);
                // These are the same pixel and cell mapping as in MouseMove, e.g. e.Y = 200 at
                // ScaleSz 12 gives pixel row 16 and cell row 2.
                int cy = e.Y / (ScaleSz * 8);

                // If mouse button down, do edit under mouse.
                //
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    // Offer decompression if necessary.
                    //
                    if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked)
                    {
                        if (Proj.Tiles.AreDecompressed() == false)
                        {
                            OfferDecompression();
                            return;
                        }
                    }

                    // Prevent multi-colour drawing into high resolution tiles.
                    //
                    if (e.Button == MouseButtons.Left)
                    {
                        if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked)
                        {
                            if (Proj.Settings.ActiveColour == 1 || Proj.Settings.ActiveColour == 2)
                            {
                                if ((Proj.Settings.ColouringMethod == 0) || Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
                                {
                                    if (CP_ProjectPowerTools.TileAppearsMulticolour(Proj, tileNo) == false)
                                    {
                                        MessageBox.Show("You cannot draw into a high resolution tile with a multi-colour pen.",
                                          AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    // Configure fills.
                    //
                    byte fill;
                    int cell;
                    if (e.Button == MouseButtons.Left)
                    {
                        fill = (byte)Proj.Settings.ActiveColour;
                        cell = Proj.Chars.Cs;
                    }
                    else
                    {
                        fill = 0;
                        cell = Proj.Chars.SpaceItem;
                    }

                    // Only use the defined region.
                    //
                    if (btn_CellSelector.Checked == true && e.Button == MouseButtons.Left)
                    {
                        // Shift-click moves only the second corner SelPointB to extend the
                        // selection. A plain click puts both corners on the clicked cell.
                        // ClipSelectors is then run on the tile in both cases.
                        if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                        {
                            Proj.Tiles.Items[tileNo].SelPointB.X = cx;
                            Proj.Tiles.Items[tileNo].SelPointB.Y = cy;
                        }
                        else
                        {
                            Proj.Tiles.Items[tileNo].SelPointA.X = Proj.Tiles.Items[tileNo].SelPointB.X = cx;
                            Proj.Tiles.Items[tileNo].SelPointA.Y = Proj.Tiles.Items[tileNo].SelPointB.Y = cy;
                        }
                        Proj.Tiles.Items[tileNo].ClipSelectors();
                    }

                    // Draw on the tile.
                    //
                    if (btn_Pen1.Checked == true) // narrow pen
                    {
                        CP_XTile tile = new CP_XTile(Proj, tileNo, true);
                        if (tile != null)
                        {
                            tile.SetPixel(px, py, fill, Proj.Settings.ActivePenIsWide(), Proj.Settings);
                            SnapshotOnButtonUp = true;
                        }
                    }
                    if (btn_Pen2.Checked == true) // wide pen
                    {
                        CP_XTile tile = new CP_XTile(Proj, tileNo, true);
                        if (tile != null)
                        {
                            tile.SetPixel(px, py, fill, Proj.Settings.ActivePenIsWide(), Proj.Settings);
                            bool wideChk = Proj.Settings.ActivePenIsWide();
                            int wideDelta = 1;
                            if (wideChk)
                                wideDelta = 2;
                            tile.SetPixel(px - wideDelta, py, fill, wideChk, Proj.Settings);
                            tile.SetPixel(px + wideDelta, py, fill, wideChk, Proj.Settings);
                            tile.SetPixel(px, py - 1, fill, wideChk, Proj.Settings);
                            tile.SetPixel(px, py + 1, fill, wideChk, Proj.Settings);
                            SnapshotOnButtonUp = true;
                        }
                    }
                    if (btn_Flood.Checked == true)
                    {
                        CP_XTile tile = new CP_XTile(Proj, tileNo, true);
                        if (tile != null)
                        {
                            // The flood target is the current value of the pixel under the cursor,
                            // read with the same width rule that FloodFill uses.
                            byte target = tile.GetPixel(px, py, Proj.Settings.ActivePenIsWide());
                            tile.FloodFill(px, py, target, fill, Proj.Settings.ActivePenIsWide(), Proj.Settings);
                            SnapshotOnButtonUp = true;
                        }
                    }
                    if (btn_CellBrush.Checked == true)
                    {
                        if (Proj.Tiles.Items[tileNo].SetCell(cx, cy, (uint)cell))
                            SnapshotOnButtonUp = true;
                    }
                    if (btn_CellPicker.Checked == true)
                    {
                        // Picking sets Cs, Ca and Cb to the character under the cursor, so the
                        // character range shrinks to that one character.
                        Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = Proj.Tiles.Items[tileNo].GetCell(cx, cy);
                        Proj.FormRequests.Rqst_UpdateAllForms = true;
                    }

                    // Update picture.
                    //
                    UpdateImage();
                }

                // If middle mouse button, pick a pen.
                //
                else if (e.Button == MouseButtons.Middle)
                {
                    // Pick pen colour for free style drawing.
                    //
                    if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked)
                    {
                        // The middle button with a pixel tool picks the colour under the cursor.
                        // Whether pixels are read double-width is decided by the cell under the
                        // cursor. With per-character colouring and colour 3, the cell's colour is
                        // also copied to the current character.
                        CP_XTile tile = new CP_XTile(Proj, tileNo, true);
                        if (tile != null)
                        {
                            bool wideChk = tile.CellIsMulticolour(cx, cy, Proj.Settings);
                            Proj.Settings.ActiveColour = tile.GetPixel(px, py, wideChk);
                            if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar && Proj.Settings.ActiveColour == 3)
                                Proj.Chars.Items[Proj.Chars.Cs].Colour = tile.Images[cy, cx].Colour;
                            Proj.FormRequests.Rqst_UpdateAllForms = true;
                        }
                    }
                    // Pick a tile for stamping.
                    //
                    else if (btn_CellBrush.Checked)
                    {
                        // The middle button with the cell brush picks the character under the
                        // cursor as the stamp. Unlike the picker tool, Ca and Cb are left
                        // unchanged.
                        Proj.Chars.Cs = Proj.Tiles.Items[tileNo].GetCell(cx, cy);
                        Proj.FormRequests.Rqst_UpdateAllForms = true;
                    }
                }
            }
        }

        /// <summary>
        /// Commits one undo snapshot per stroke if any mouse edit happened. The update request is
        /// raised on every release, even when nothing changed.
        /// </summary>
        private void pbox_Main_MouseUp(object sender, MouseEventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Only do snapshot on button up.
            //
            if (SnapshotOnButtonUp)
            {
                SnapshotOnButtonUp = false;
                if (Proj.UndoRecorder != null)
                    Proj.UndoRecorder.Add();
            }

            // Request form updates.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        private void pbox_Main_MouseLeave(object sender, EventArgs e)
        {
            statLab1.Text = "Ready";
        }

        /// <summary>
        /// Each standard wheel notch of 120 changes the zoom by 1, so Delta 240 gives +2. A step
        /// that would leave the 6..16 range is ignored entirely: at 15, +2 would be 17, so the zoom
        /// stays at 15.
        /// </summary>
        private void Form_CP_TileEdit_MouseWheel(object sender, MouseEventArgs e)
        {
            int delta = e.Delta / 120;

            // If ctrl key, zoom in or out.
            //
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                int scaleNew = ScaleSz + delta;
                if (scaleNew >= SCALE_MIN && scaleNew <= SCALE_MAX)
                {
                    ScaleSz = scaleNew;

                    // Update picture.
                    //
                    UpdateImage();
                    UpdateForm();
                }
            }
        }

        /// <summary>
        /// The six tool buttons behave like radio buttons. Each click handler checks its own button
        /// and clears the other five. The selected button is set explicitly because CheckOnClick
        /// would otherwise let a second click uncheck it. Re-rendering is needed because MakeImage
        /// passes the selector state to the renderer.
        /// </summary>
        private void btn_CellSelector_Click(object sender, EventArgs e)
        {
            // Update buttons.
            //
            btn_CellSelector.Checked = true;
            btn_CellBrush.Checked = false;
            btn_CellPicker.Checked = false;
            btn_Pen1.Checked = false;
            btn_Pen2.Checked = false;
            btn_Flood.Checked = false;

            // Update images.
            //
            UpdateImage();

            // Update form.
            //
            UpdateForm();
        }

        /// <summary>
        /// The cell brush is also the fallback tool UpdateForm selects when ECM disables the pixel
        /// tools.
        /// </summary>
        private void btn_CellBrush_Click(object sender, EventArgs e)
        {
            // Update buttons.
            //
            btn_CellSelector.Checked = false;
            btn_CellBrush.Checked = true;
            btn_CellPicker.Checked = false;
            btn_Pen1.Checked = false;
            btn_Pen2.Checked = false;
            btn_Flood.Checked = false;

            // Update images.
            //
            UpdateImage();

            // Update form.
            //
            UpdateForm();
        }

        /// <summary>
        /// The picker changes nothing in the tile; it only changes the current character on a
        /// press.
        /// </summary>
        private void btn_CellPicker_Click(object sender, EventArgs e)
        {
            // Update buttons.
            //
            btn_CellSelector.Checked = false;
            btn_CellBrush.Checked = false;
            btn_CellPicker.Checked = true;
            btn_Pen1.Checked = false;
            btn_Pen2.Checked = false;
            btn_Flood.Checked = false;

            // Update images.
            //
            UpdateImage();

            // Update form.
            //
            UpdateForm();
        }

        /// <summary>
        /// In ECM the UpdateForm call below at once replaces this choice with the cell brush.
        /// </summary>
        private void btn_Pen1_Click(object sender, EventArgs e)
        {
            // Update buttons.
            //
            btn_CellSelector.Checked = false;
            btn_CellBrush.Checked = false;
            btn_CellPicker.Checked = false;
            btn_Pen1.Checked = true;
            btn_Pen2.Checked = false;
            btn_Flood.Checked = false;

            // Update images.
            //
            UpdateImage();

            // Update form.
            //
            UpdateForm();
        }

        /// <summary>
        /// This button runs the wide plus-shaped pen in the mouse handlers, whichever pixel width
        /// the settings choose.
        /// </summary>
        private void btn_Pen2_Click(object sender, EventArgs e)
        {
            // Update buttons.
            //
            btn_CellSelector.Checked = false;
            btn_CellBrush.Checked = false;
            btn_CellPicker.Checked = false;
            btn_Pen1.Checked = false;
            btn_Pen2.Checked = true;
            btn_Flood.Checked = false;

            // Update images.
            //
            UpdateImage();

            // Update form.
            //
            UpdateForm();
        }

        /// <summary>
        /// Flood fill runs only on a mouse press, never during a drag.
        /// </summary>
        private void btn_Flood_Click(object sender, EventArgs e)
        {
            // Update buttons.
            //
            btn_CellSelector.Checked = false;
            btn_CellBrush.Checked = false;
            btn_CellPicker.Checked = false;
            btn_Pen1.Checked = false;
            btn_Pen2.Checked = false;
            btn_Flood.Checked = true;

            // Update images.
            //
            UpdateImage();

            // Update form.
            //
            UpdateForm();
        }

        /// <summary>
        /// A repaint is enough, because the grid is drawn in the Paint handler on top of the cached
        /// Bmp.
        /// </summary>
        private void btn_Grid_CheckedChanged(object sender, EventArgs e)
        {
            pbox_Main.Refresh();
        }

        /// <summary>
        /// Zooming re-renders and resizes the picture box but not the form; the panel scrolls if
        /// the tile no longer fits. UpdateForm refreshes the zoom shown in the status bar.
        /// </summary>
        private void btn_ZoomOut_Click(object sender, EventArgs e)
        {
            if (ScaleSz > SCALE_MIN)
            {
                ScaleSz--;

                // Update picture.
                //
                UpdateImage();
                UpdateForm();
            }
        }

        private void btn_ZoomIn_Click(object sender, EventArgs e)
        {
            if (ScaleSz < SCALE_MAX)
            {
                ScaleSz++;

                // Update picture.
                //
                UpdateImage();
                UpdateForm();
            }
        }

        #region EDIT Menu Handlers
        /// <summary>
        /// Returns true only when the user agrees and Proj.Decompress succeeds. In that case an
        /// undo snapshot is taken, the image is redrawn and other forms are asked to refresh.
        /// Callers in this form check AreDecompressed again afterwards instead of relying on this
        /// result.
        /// </summary>
        private bool OfferDecompression()
        {
            // If no project, don't bother.
            //
            if (Proj == null)
                return false;

            // Build message.
            //
            string msg =
              "This operation requires that the project's character and tile set data be decompressed."
              + "\r\n\r\n"
              + "Decompression will cause any unused characters to be lost."
              + "\r\n\r\n"
              + "Proceed?";

            // Ask operator.
            //
            if (MessageBox.Show(msg, AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Attempt decompression.
                //
                if (Proj.Decompress())
                {
                    // Store undo snapshot.
                    //
                    if (Proj.UndoRecorder != null)
                        Proj.UndoRecorder.Add();

                    // Redraw and update all forms.
                    //
                    UpdateImage();
                    Proj.FormRequests.Rqst_UpdateAllForms = true;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Applies only to the cell selector. Corners are inclusive cell coordinates, so a 4 x 4
        /// tile selects (0,0) to (3,3).
        /// </summary>
        private void mnu_SelectAll_Click(object sender, EventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return;

            // Set clip region.
            //
            if (btn_CellSelector.Checked == true)
            {
                CP_Tile tile = Proj.Tiles.Items[Proj.Tiles.Cs];
                tile.SelPointA.X = 0;
                tile.SelPointA.Y = 0;
                tile.SelPointB.X = Proj.Tiles.GetWidth() - 1;
                tile.SelPointB.Y = Proj.Tiles.GetHeight() - 1;
                tile.ClipSelectors();

                // Update other displays.
                //
                UpdateImage();
                UpdateForm();
            }
        }

        /// <summary>
        /// Shared by the Cut menu item and toolbar button. It returns at once while the name or tag
        /// field has focus, so text editing keeps the keystroke.
        /// </summary>
        public void mnu_Cut_Click(object sender, EventArgs e)
        {
            // Leave if focus is on an editable text box.
            //
            if (tbox_TileName.Focused == true || updn_TileTag.Focused == true)
                return;

            // If no project or copier, exit.
            //
            if (Proj == null || Copier == null)
                return;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return;

            // Cut.
            //
            int tileNo = Proj.Tiles.Cs;
            // The selection rectangle is built from the two stored corners of the current tile.
            SOLDENIA_Rect sel = new SOLDENIA_Rect(Proj.Tiles.Items[tileNo].SelPointA, Proj.Tiles.Items[tileNo].SelPointB);
            bool cut = false;
            // In ECM, cutting needs the cell selector and stores the removed cells in TileRegion.
            // Other modes decompress first and cut pixels through CP_XTile into XTileRegion.
            if (Proj.Settings.DisplayMode == DisplayModes.ECM)
            {
                if (btn_CellSelector.Checked)
                {
                    Copier.TileRegion = Proj.Tiles.Items[tileNo].Cut(sel);
                    if (Copier.TileRegion != null)
                        cut = true;
                }
            }
            else //Multi-Colour Mode
            {
                if (Proj.Tiles.AreDecompressed() == false)
                    OfferDecompression();
                if (Proj.Tiles.AreDecompressed() == true)
                {
                    if (btn_CellSelector.Checked)
                    {
                        CP_XTile tile = new CP_XTile(Proj, tileNo, true);
                        if (tile != null)
                        {
                            Copier.XTileRegion = tile.Cut(sel);
                            if (Copier.XTileRegion != null)
                                cut = true;
                        }
                    }
                }
            }

            // Update other displays if something changed.
            //
            if (cut)
            {
                UpdateImage();
                if (Proj.UndoRecorder != null)
                    Proj.UndoRecorder.Add();
                Proj.FormRequests.Rqst_UpdateAllForms = true;
            }
        }
        /// <summary>
        /// Copying never changes the project, so no undo snapshot is taken. With the selector only
        /// the selected region is copied; otherwise the whole current tile is copied as a range of
        /// one, from tileNo to tileNo.
        /// </summary>
        public void mnu_Copy_Click(object sender, EventArgs e)
        {
            // Leave if focus is on an editable text box.
            //
            if (tbox_TileName.Focused == true || updn_TileTag.Focused == true)
                return;

            // If no project or copier, exit.
            //
            if (Proj == null || Copier == null)
                return;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return;

            // Copy.
            //
            int tileNo = Proj.Tiles.Cs;
            SOLDENIA_Rect sel = new SOLDENIA_Rect(Proj.Tiles.Items[tileNo].SelPointA, Proj.Tiles.Items[tileNo].SelPointB);
            if (Proj.Settings.DisplayMode == DisplayModes.ECM)
            {
                if (btn_CellSelector.Checked)
                    Copier.TileRegion = Proj.Tiles.Items[tileNo].Copy(sel);
                else
                    Copier.Tiles = Proj.Tiles.Copy(tileNo, tileNo);
            }
            else //Multi-Colour Mode
            {
                if (btn_CellSelector.Checked)
                {
                    CP_XTile tile = new CP_XTile(Proj, tileNo, false);
                    if (tile != null)
                        Copier.XTileRegion = tile.Copy(sel);
                }
                else
                {
                    // A whole tile copied outside ECM is held as a CP_XTileArray and also saved
                    // through Copier.SaveTilesToTempFile.
                    Copier.XTiles = new CP_XTileArray(Proj, tileNo, tileNo, false);
                    if (Copier.XTiles != null)
                        Copier.SaveTilesToTempFile();
                }
            }

            // Update other displays.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        /// <summary>
        /// Pastes at the selection's first corner, or over the whole current tile when the selector
        /// is not active. Outside ECM the tiles are decompressed first, as for cut.
        /// </summary>
        public void mnu_PasteOver_Click(object sender, EventArgs e)
        {
            // Leave if focus is on an editable text box.
            //
            if (tbox_TileName.Focused == true || updn_TileTag.Focused == true)
                return;

            // If no project or copier, exit.
            //
            if (Proj == null || Copier == null)
                return;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return;

            // Paste.
            //
            int tileNo = Proj.Tiles.Cs;
            bool paste = false;
            if (Proj.Settings.DisplayMode == DisplayModes.ECM)
            {
                if (btn_CellSelector.Checked)
                {
                    int px = Proj.Tiles.Items[tileNo].SelPointA.X;
                    int py = Proj.Tiles.Items[tileNo].SelPointA.Y;
                    if (Proj.Tiles.Items[tileNo].Paste(Copier.TileRegion, px, py))
                    {
                        // After pasting, the selection is set to cover the pasted block. Example:
                        // with the corner at (1,2) and a 3 x 2 region, SelPointB becomes (3,3) and
                        // is then clipped to the tile.
                        Proj.Tiles.Items[tileNo].SelPointB.X = px + Copier.TileRegion.GetWidth() - 1;
                        Proj.Tiles.Items[tileNo].SelPointB.Y = py + Copier.TileRegion.GetHeight() - 1;
                        Proj.Tiles.Items[tileNo].ClipSelectors();
                        paste = true;
                    }
                }
                else
                {
                    // A whole-tile paste needs the clipboard tile to have the project's tile
                    // dimensions and to hold exactly one tile; otherwise a warning is shown and
                    // nothing changes.
                    if ((Copier.Tiles.GetWidth() != Proj.Tiles.GetWidth())
                      || (Copier.Tiles.GetHeight() != Proj.Tiles.GetHeight()))
                    {
                        MessageBox.Show("The size of the tile(s) in the clipboard do not match this project.",
                          AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (Copier.Tiles.GetCount() != 1)
                    {
                        MessageBox.Show("You cannot paste multiple items here.",
                          AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (Proj.Tiles.PasteOver(Copier.Tiles, tileNo))
                        paste = true;
                }
            }
            else //Multi-Colour Mode
            {
                if (Proj.Tiles.AreDecompressed() == false)
                    OfferDecompression();
                if (Proj.Tiles.AreDecompressed() == true)
                {
                    if (btn_CellSelector.Checked)
                    {
                        CP_XTile tile = new CP_XTile(Proj, tileNo, true);
                        if (tile != null)
                        {
                            int px = Proj.Tiles.Items[tileNo].SelPointA.X;
                            int py = Proj.Tiles.Items[tileNo].SelPointA.Y;
                            tile.Paste(Copier.XTileRegion, px, py);
                            Proj.Tiles.Items[tileNo].SelPointB.X = px + Copier.XTileRegion.GetWidth() - 1;
                            Proj.Tiles.Items[tileNo].SelPointB.Y = py + Copier.XTileRegion.GetHeight() - 1;
                            Proj.Tiles.Items[tileNo].ClipSelectors();
                            paste = true;
                        }
                    }
                    else
                    {
                        if ((Copier.XTiles.GetWidth() != Proj.Tiles.GetWidth())
                          || (Copier.XTiles.GetHeight() != Proj.Tiles.GetHeight()))
                        {
                            MessageBox.Show("The size of the tile(s) in the clipboard do not match this project.",
                              AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (Copier.XTiles.GetCount() != 1)
                        {
                            MessageBox.Show("You cannot paste multiple items here.",
                              AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Outside ECM, a whole-tile paste is written into the project with
                        // CP_XTileTools.InstallOver at the current tile index.
                        if (CP_XTileTools.InstallOver(Proj, Copier.XTiles, tileNo))
                            paste = true;
                    }
                }
            }

            // Update other displays if something changed.
            //
            if (paste)
            {
                // A snapshot is taken only when something was pasted, but other forms are asked to
                // refresh in every case that reaches this point.
                UpdateImage();
                if (Proj.UndoRecorder != null)
                    Proj.UndoRecorder.Add();
            }
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        /// <summary>
        /// The first nine operations exist in both the cell-level and the pixel-level paths. The
        /// six colour swaps and Negative are handled only by the pixel-level switch, so in the
        /// cell-level path they leave doIt false and do nothing.
        /// </summary>
        enum TransformOps
        {
            Clear,
            ScrollUp,
            ScrollDown,
            ScrollLeft,
            ScrollRight,
            FlipLR,
            FlipTB,
            ReflectLR,
            ReflectTB,
            SwapChrMc1,
            SwapChrMc2,
            SwapChrBgr,
            SwapMc1Mc2,
            SwapMc1Bgr,
            SwapMc2Bgr,
            Negative,
        }

        /// <summary>
        /// Applies one operation to the selected region, or to the whole tile when the selector is
        /// off. It works on cells when in ECM or when Shift alone is held, since ModifierKeys must
        /// equal Shift exactly. Otherwise it works on pixels.
        /// </summary>
        private void TransformSelectedRegion(TransformOps op)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // If no tiles, exit.
            //
            if (Proj.Tiles == null)
                return;

            // Configure shorthand.
            //
            int tileNo = Proj.Tiles.Cs;

            // Set rectangle.
            //
            SOLDENIA_Rect rct;
            // The whole-tile rectangle starts at (0,0) and uses the tile's width and height in
            // cells.
            if (btn_CellSelector.Checked)
                rct = new SOLDENIA_Rect(Proj.Tiles.Items[tileNo].SelPointA, Proj.Tiles.Items[tileNo].SelPointB);
            else
                rct = new SOLDENIA_Rect(0, 0, Proj.Tiles.GetWidth(), Proj.Tiles.GetHeight());

            // Perform operation.
            //
            bool doIt = false;
            if ((Control.ModifierKeys == Keys.Shift) || Proj.Settings.DisplayMode == DisplayModes.ECM)
            {
                // The cell-level path skips regions whose Width * Height is not above 1, so a
                // single-cell region is left unchanged.
                if (rct.Width * rct.Height > 1)
                {
                    switch (op)
                    {
                        case TransformOps.Clear:
                            doIt |= Proj.Tiles.Items[tileNo].Clear(rct);
                            break;
                        case TransformOps.ScrollUp:
                            doIt |= Proj.Tiles.Items[tileNo].ScrollUp(rct, true);
                            break;
                        case TransformOps.ScrollDown:
                            doIt |= Proj.Tiles.Items[tileNo].ScrollDown(rct, true);
                            break;
                        case TransformOps.ScrollLeft:
                            doIt |= Proj.Tiles.Items[tileNo].ScrollLeft(rct, true);
                            break;
                        case TransformOps.ScrollRight:
                            doIt |= Proj.Tiles.Items[tileNo].ScrollRight(rct, true);
                            break;
                        case TransformOps.FlipLR:
                            doIt |= Proj.Tiles.Items[tileNo].FlipLR(rct);
                            break;
                        case TransformOps.FlipTB:
                            doIt |= Proj.Tiles.Items[tileNo].FlipTB(rct);
                            break;
                        case TransformOps.ReflectLR:
                            doIt |= Proj.Tiles.Items[tileNo].ReflectLR(rct);
                            break;
                        case TransformOps.ReflectTB:
                            doIt |= Proj.Tiles.Items[tileNo].ReflectTB(rct);
                            break;
                    }
                }
            }
            else //Multi-Colour Mode
            {
                if (Proj.Tiles.AreDecompressed() == false)
                    OfferDecompression();
                if (Proj.Tiles.AreDecompressed() == true)
                {        
                    // The pixel-level path copies the region out of a CP_XTile and transforms that
                    // copy. It then pastes the copy back at the region's origin and installs the
                    // whole tile over the project's tile.
                    CP_XTile tile = new CP_XTile(Proj, tileNo, false);
                    if (tile != null)
                    {
                        CP_XTile cut = tile.Copy(rct);
                        if (cut != null)
                        {
                            switch (op)
                            {
                                case TransformOps.Clear:
                                    doIt |= cut.Clear();
                                    break;
                                case TransformOps.ScrollUp:
                                    doIt |= cut.ScrollUp();
                                    break;
                                case TransformOps.ScrollDown:
                                    doIt |= cut.ScrollDown();
                                    break;
                                case TransformOps.ScrollLeft:
                                    // Horizontal scrolls, flips and reflections receive the
                                    // settings, while the vertical ones do not.
                                    doIt |= cut.ScrollLeft(Proj.Settings);
                                    break;
                                case TransformOps.ScrollRight:
                                    doIt |= cut.ScrollRight(Proj.Settings);
                                    break;
                                case TransformOps.FlipLR:
                                    doIt |= cut.FlipLR(Proj.Settings);
                                    break;
                                case TransformOps.FlipTB:
                                    doIt |= cut.FlipTB();
                                    break;
                                case TransformOps.ReflectLR:
                                    doIt |= cut.ReflectLR(Proj.Settings);
                                    break;
                                case TransformOps.ReflectTB:
                                    doIt |= cut.ReflectTB();
                                    break;
                                case TransformOps.SwapChrMc1:
                                    // Colour indices: 3 is the character colour, 1 and 2 are the
                                    // two multicolours, and 0 is the background, matching the menu
                                    // captions.
                                    doIt |= cut.SwapMulticolours(3,1);
                                    break;
                                case TransformOps.SwapChrMc2:
                                    doIt |= cut.SwapMulticolours(3, 2);
                                    break;
                                case TransformOps.SwapChrBgr:
                                    doIt |= cut.SwapMulticolours(3, 0);
                                    break;
                                case TransformOps.SwapMc1Mc2:
                                    doIt |= cut.SwapMulticolours(1, 2);
                                    break;
                                case TransformOps.SwapMc1Bgr:
                                    doIt |= cut.SwapMulticolours(1, 0);
                                    break;
                                case TransformOps.SwapMc2Bgr:
                                    doIt |= cut.SwapMulticolours(2, 0);
                                    break;
                                case TransformOps.Negative:
                                    doIt |= cut.Negative();
                                    break;
                            }
                            tile.Paste(cut, rct.X, rct.Y);
                            CP_XTileTools.InstallOver(Proj, tile, tileNo);
                        }
                    }
                }
            }

            // Recalc and redraw all.
            //
            if (doIt)
            {
                UpdateImage();
                if (Proj.UndoRecorder != null)
                    Proj.UndoRecorder.Add();
                Proj.FormRequests.Rqst_UpdateAllForms = true;
            }
        }
        /// <summary>
        /// Each of these one-line handlers maps a menu item or toolbar button to a single
        /// TransformOps value.
        /// </summary>
        private void mnu_Clear_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.Clear);
        }
        public void mnu_ScrollUp_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.ScrollUp);
        }
        public void mnu_ScrollDown_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.ScrollDown);
        }
        public void mnu_ScrollLeft_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.ScrollLeft);
        }
        public void mnu_ScrollRight_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.ScrollRight);
        }

        public void mnu_FlipLR_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.FlipLR);
        }
        public void mnu_FlipTB_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.FlipTB);
        }
        public void mnu_ReflectLR_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.ReflectLR);
        }
        public void mnu_ReflectTB_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.ReflectTB);
        }
        /// <summary>
        /// The colour swaps take effect only in the pixel-level path of TransformSelectedRegion,
        /// that is outside ECM and without Shift held alone.
        /// </summary>
        private void mnu_SwapChrMc1_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.SwapChrMc1);
        }
        private void mnu_SwapChrMc2_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.SwapChrMc2);
        }
        private void mnu_SwapChrBgr_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.SwapChrBgr);
        }
        private void mnu_SwapMc1Mc2_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.SwapMc1Mc2);
        }
        private void mnu_SwapMc1Bgr_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.SwapMc1Bgr);
        }
        private void mnu_SwapMc2Bgr_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.SwapMc2Bgr);
        }
        private void mnu_Negative_Click(object sender, EventArgs e)
        {
            TransformSelectedRegion(TransformOps.Negative);
        }

        /// <summary>
        /// Affects only the current tile Cs, unlike the name field, which writes across the range
        /// Ca..Cb. A snapshot is added every time, even if the name was already at its default.
        /// </summary>
        private void mnu_ResetName_Click(object sender, EventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Reset name of tile.
            //
            Proj.Tiles.Items[Proj.Tiles.Cs].ResetName();

            // Update undo buffer.
            //
            if (Proj.UndoRecorder != null)
                Proj.UndoRecorder.Add();

            // Update form.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }

        private void mnu_ResetTag_Click(object sender, EventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Reset tag of tile.
            //
            Proj.Tiles.Items[Proj.Tiles.Cs].ResetTag();

            // Update undo buffer.
            //
            if (Proj.UndoRecorder != null)
                Proj.UndoRecorder.Add();

            // Update form.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        /// <summary>
        /// Both resets come before one snapshot, so undo reverses them as a single step.
        /// </summary>
        private void mnu_ResetNameAndTag_Click(object sender, EventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Reset name of tile.
            //
            Proj.Tiles.Items[Proj.Tiles.Cs].ResetName();

            // Reset tag of tile.
            //
            Proj.Tiles.Items[Proj.Tiles.Cs].ResetTag();

            // Update undo buffer.
            //
            if (Proj.UndoRecorder != null)
                Proj.UndoRecorder.Add();

            // Update form.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        /// <summary>
        /// The case changes, like the resets, touch only the current tile and add one snapshot
        /// each.
        /// </summary>
        private void mnu_NameToLowerCase_Click(object sender, EventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Set name of tile.
            //
            Proj.Tiles.Items[Proj.Tiles.Cs].NameToLowerCase();

            // Update undo buffer.
            //
            if (Proj.UndoRecorder != null)
                Proj.UndoRecorder.Add();

            // Update form.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        private void mnu_NameToUpperCase_Click(object sender, EventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Set name of tile.
            //
            Proj.Tiles.Items[Proj.Tiles.Cs].NameToUpperCase();

            // Update undo buffer.
            //
            if (Proj.UndoRecorder != null)
                Proj.UndoRecorder.Add();

            // Update form.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        private void mnu_NameToTitleCase_Click(object sender, EventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Set name of tile.
            //
            Proj.Tiles.Items[Proj.Tiles.Cs].NameToTitleCase();

            // Update undo buffer.
            //
            if (Proj.UndoRecorder != null)
                Proj.UndoRecorder.Add();

            // Update form.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        /// <summary>
        /// The update request is raised only when the selection actually moved. This form does not
        /// redraw here itself; the new tile appears through that request.
        /// </summary>
        private void mnu_PrevTile_Click(object sender, EventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Select the previous tile.
            //
            if (Proj.Tiles.SelectPrevious() == true)
                Proj.FormRequests.Rqst_UpdateAllForms = true;
        }

        private void mnu_NextTile_Click(object sender, EventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Select the next tile.
            //
            if (Proj.Tiles.SelectNext() == true)
                Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        #endregion

        #region Name and Tag Handlers
        private void tbox_TileName_KeyDown(object sender, KeyEventArgs e)
        {
            // Character map doesn't allow spaces (as they are reserved in many languages for comments).
            //
            e.SuppressKeyPress = (e.KeyValue == (int)Keys.Space) ? true : false;
        }
        /// <summary>
        /// Writes the name to every tile from Ca to Cb inclusive, so Ca = 2 and Cb = 4 rename tiles
        /// 2, 3 and 4. No snapshot is taken per keystroke; TextField_KeyUp adds one when Return is
        /// pressed.
        /// </summary>
        private void tbox_TileName_TextChanged(object sender, EventArgs e)
        {
            // If not configuring and there is a project, write text to tile name.
            //
            if (Configuring == true)
                return;
            if (Proj == null)
                return;
            // string.Copy gives each tile its own string instance.
            for (int no = Proj.Tiles.Ca; no < Proj.Tiles.Cb + 1; no++)
                Proj.Tiles.Items[no].Name = string.Copy(tbox_TileName.Text);

            // Request other form updates.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        /// <summary>
        /// The tag is written to every tile in Ca..Cb. The control's range stops at 255, so the
        /// cast to byte always fits.
        /// </summary>
        private void updn_TileTag_ValueChanged(object sender, EventArgs e)
        {
            // If not configuring and there is a project, write text to tile tag.
            //
            if (Configuring == true)
                return;
            if (Proj == null)
                return;
            for (int no = Proj.Tiles.Ca; no < Proj.Tiles.Cb + 1; no++)
                Proj.Tiles.Items[no].Tag = (byte)updn_TileTag.Value;

            // Request other form updates.
            //
            Proj.FormRequests.Rqst_UpdateAllForms = true;
        }
        /// <summary>
        /// Shared by the name and tag fields. Pressing Return records an undo snapshot of the typed
        /// changes; the update request is raised only when an undo recorder exists.
        /// </summary>
        private void TextField_KeyUp(object sender, KeyEventArgs e)
        {
            // If no project, exit.
            //
            if (Proj == null)
                return;

            // Remember changes to text box or numeric control.
            //
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                if (Proj.UndoRecorder != null)
                {
                    Proj.UndoRecorder.Add();
                    Proj.FormRequests.Rqst_UpdateAllForms = true;
                }
            }
        }
        #endregion
        #region Drawing Done to Panel1, Otherwise Messes Up Scrollbars
        /// <summary>
        /// Activation and clicks on the form or panel move focus to the status strip, away from the
        /// name and tag fields, so editing shortcuts go to the tile.
        /// </summary>
        private void Form_CP_TileEdit_Activated(object sender, EventArgs e)
        {
            this.statusStrip1.Focus();
        }

        private void Form_CP_TileEdit_Click(object sender, EventArgs e)
        {
            this.statusStrip1.Focus();
        }

        private void panel1_Click(object sender, EventArgs e)
        {
            this.statusStrip1.Focus();
        }
        #endregion


        /// <summary>
        /// Shared Enter handler for the name and tag fields. It clears the cut, copy, paste and
        /// select-all shortcuts so those keys edit the text instead of the tile.
        /// </summary>
        private void tbox_TileName_Enter(object sender, EventArgs e)
        {
            mnu_Cut.ShortcutKeys = Keys.None;
            mnu_Copy.ShortcutKeys = Keys.None;
            mnu_PasteOver.ShortcutKeys = Keys.None;
            mnu_SelectAll.ShortcutKeys = Keys.None;
        }

        /// <summary>
        /// Restores the same shortcuts the constructor sets; any change to those keys must be made
        /// in both places.
        /// </summary>
        private void tbox_TileName_Leave(object sender, EventArgs e)
        {
            mnu_Cut.ShortcutKeys = Keys.X | Keys.Control;
            mnu_Copy.ShortcutKeys = Keys.C | Keys.Control;
            mnu_PasteOver.ShortcutKeys = Keys.V | Keys.Control;
            mnu_SelectAll.ShortcutKeys = Keys.A | Keys.Control;
        }
        #endregion

        #region Windows Form Designer generated code
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, then the form's own resources through the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. It connects the mouse, paint and click events to the
        /// handlers above, starts menuStrip1 and toolStrip2 hidden, caps the name at 32 characters
        /// and sets the tag maximum to 255.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_CP_TileEdit));
            this.statusStrip1 = new StatusStrip();
            this.statLab1 = new ToolStripStatusLabel();
            this.statLab2 = new ToolStripStatusLabel();
            this.panel1 = new Panel();
            this.toolStrip2 = new ToolStrip();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.btn_Cut = new ToolStripButton();
            this.btn_Copy = new ToolStripButton();
            this.btn_Paste = new ToolStripButton();
            this.toolStripSeparator16 = new ToolStripSeparator();
            this.btn_ScrollUp = new ToolStripButton();
            this.btn_ScrollDown = new ToolStripButton();
            this.btn_ScrollLeft = new ToolStripButton();
            this.btn_ScrollRight = new ToolStripButton();
            this.toolStripSeparator17 = new ToolStripSeparator();
            this.btn_FlipLR = new ToolStripButton();
            this.btn_FlipTB = new ToolStripButton();
            this.toolStripSeparator18 = new ToolStripSeparator();
            this.btn_ReflectLR = new ToolStripButton();
            this.btn_ReflectTB = new ToolStripButton();
            this.pbox_Main = new PictureBox();
            this.toolStrip_Main = new ToolStrip();
            this.btn_CellSelector = new ToolStripButton();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.btn_CellBrush = new ToolStripButton();
            this.btn_CellPicker = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btn_Pen1 = new ToolStripButton();
            this.btn_Pen2 = new ToolStripButton();
            this.btn_Flood = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btn_Grid = new ToolStripButton();
            this.btn_ZoomOut = new ToolStripButton();
            this.btn_ZoomIn = new ToolStripButton();
            this.menuStrip1 = new MenuStrip();
            this.mnu_EDIT = new ToolStripMenuItem();
            this.mnu_SelectAll = new ToolStripMenuItem();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.mnu_Clear = new ToolStripMenuItem();
            this.mnu_Cut = new ToolStripMenuItem();
            this.mnu_Copy = new ToolStripMenuItem();
            this.mnu_PasteOver = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.mnu_SCROLL = new ToolStripMenuItem();
            this.mnu_ScrollUp = new ToolStripMenuItem();
            this.mnu_ScrollDown = new ToolStripMenuItem();
            this.mnu_ScrollLeft = new ToolStripMenuItem();
            this.mnu_ScrollRight = new ToolStripMenuItem();
            this.mnu_FLIP = new ToolStripMenuItem();
            this.mnu_FlipLR = new ToolStripMenuItem();
            this.mnu_FlipTB = new ToolStripMenuItem();
            this.mnu_REFLECT = new ToolStripMenuItem();
            this.mnu_ReflectLR = new ToolStripMenuItem();
            this.mnu_ReflectTB = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.mnu_COLOURSWAP = new ToolStripMenuItem();
            this.mnu_SwapChrMc1 = new ToolStripMenuItem();
            this.mnu_SwapChrMc2 = new ToolStripMenuItem();
            this.mnu_SwapChrBgr = new ToolStripMenuItem();
            this.mnu_SwapMc1Mc2 = new ToolStripMenuItem();
            this.mnu_SwapMc1Bgr = new ToolStripMenuItem();
            this.mnu_SwapMc2Bgr = new ToolStripMenuItem();
            this.mnu_Negative = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.mnu_NAMETAG = new ToolStripMenuItem();
            this.mnu_ResetName = new ToolStripMenuItem();
            this.mnu_ResetTag = new ToolStripMenuItem();
            this.mnu_ResetNameAndTag = new ToolStripMenuItem();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.mnu_NameToLowerCase = new ToolStripMenuItem();
            this.mnu_NameToUpperCase = new ToolStripMenuItem();
            this.mnu_NameToTitleCase = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.mnu_PrevTile = new ToolStripMenuItem();
            this.mnu_NextTile = new ToolStripMenuItem();
            this.tbox_TileName = new TextBox();
            this.lab_Name = new Label();
            this.lab_Tag = new Label();
            this.updn_TileTag = new NumericUpDown();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((ISupportInitialize)(this.pbox_Main)).BeginInit();
            this.toolStrip_Main.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.updn_TileTag)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.statLab1,
                this.statLab2});
            this.statusStrip1.Location = new Point(0, 329);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(383, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statLab1
            // 
            this.statLab1.Name = "statLab1";
            this.statLab1.Size = new Size(38, 17);
            this.statLab1.Text = "Ready";
            this.statLab1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // statLab2
            // 
            this.statLab2.Name = "statLab2";
            this.statLab2.Size = new Size(330, 17);
            this.statLab2.Spring = true;
            this.statLab2.Text = "#0 | Zoom x16";
            this.statLab2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = SystemColors.ControlDark;
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Controls.Add(this.pbox_Main);
            this.panel1.Location = new Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(380, 230);
            this.panel1.TabIndex = 2;
            this.panel1.Click += new EventHandler(this.panel1_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new Size(20, 20);
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
                this.toolStripSeparator6,
                this.btn_Cut,
                this.btn_Copy,
                this.btn_Paste,
                this.toolStripSeparator16,
                this.btn_ScrollUp,
                this.btn_ScrollDown,
                this.btn_ScrollLeft,
                this.btn_ScrollRight,
                this.toolStripSeparator17,
                this.btn_FlipLR,
                this.btn_FlipTB,
                this.toolStripSeparator18,
                this.btn_ReflectLR,
                this.btn_ReflectTB});
            this.toolStrip2.Location = new Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip2.Size = new Size(380, 27);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStrip2.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 27);
            // 
            // btn_Cut
            // 
            this.btn_Cut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Cut.Image = ((Image)(resources.GetObject("btn_Cut.Image")));
            this.btn_Cut.ImageTransparentColor = Color.Magenta;
            this.btn_Cut.Name = "btn_Cut";
            this.btn_Cut.Size = new Size(24, 24);
            this.btn_Cut.Text = "Cut";
            this.btn_Cut.ToolTipText = "Cut";
            this.btn_Cut.Click += new EventHandler(this.mnu_Cut_Click);
            // 
            // btn_Copy
            // 
            this.btn_Copy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Copy.Image = ((Image)(resources.GetObject("btn_Copy.Image")));
            this.btn_Copy.ImageTransparentColor = Color.Magenta;
            this.btn_Copy.Name = "btn_Copy";
            this.btn_Copy.Size = new Size(24, 24);
            this.btn_Copy.Text = "Copy";
            this.btn_Copy.Click += new EventHandler(this.mnu_Copy_Click);
            // 
            // btn_Paste
            // 
            this.btn_Paste.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Paste.Image = ((Image)(resources.GetObject("btn_Paste.Image")));
            this.btn_Paste.ImageTransparentColor = Color.Magenta;
            this.btn_Paste.Name = "btn_Paste";
            this.btn_Paste.Size = new Size(24, 24);
            this.btn_Paste.Text = "Paste";
            this.btn_Paste.Click += new EventHandler(this.mnu_PasteOver_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new Size(6, 27);
            // 
            // btn_ScrollUp
            // 
            this.btn_ScrollUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ScrollUp.Image = ((Image)(resources.GetObject("btn_ScrollUp.Image")));
            this.btn_ScrollUp.ImageTransparentColor = Color.Magenta;
            this.btn_ScrollUp.Name = "btn_ScrollUp";
            this.btn_ScrollUp.Size = new Size(24, 24);
            this.btn_ScrollUp.Text = "Scroll Up";
            this.btn_ScrollUp.Click += new EventHandler(this.mnu_ScrollUp_Click);
            // 
            // btn_ScrollDown
            // 
            this.btn_ScrollDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ScrollDown.Image = ((Image)(resources.GetObject("btn_ScrollDown.Image")));
            this.btn_ScrollDown.ImageTransparentColor = Color.Magenta;
            this.btn_ScrollDown.Name = "btn_ScrollDown";
            this.btn_ScrollDown.Size = new Size(24, 24);
            this.btn_ScrollDown.Text = "Scroll Down";
            this.btn_ScrollDown.Click += new EventHandler(this.mnu_ScrollDown_Click);
            // 
            // btn_ScrollLeft
            // 
            this.btn_ScrollLeft.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ScrollLeft.Image = ((Image)(resources.GetObject("btn_ScrollLeft.Image")));
            this.btn_ScrollLeft.ImageTransparentColor = Color.Magenta;
            this.btn_ScrollLeft.Name = "btn_ScrollLeft";
            this.btn_ScrollLeft.Size = new Size(24, 24);
            this.btn_ScrollLeft.Text = "Scroll Left";
            this.btn_ScrollLeft.Click += new EventHandler(this.mnu_ScrollLeft_Click);
            // 
            // btn_ScrollRight
            // 
            this.btn_ScrollRight.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ScrollRight.Image = ((Image)(resources.GetObject("btn_ScrollRight.Image")));
            this.btn_ScrollRight.ImageTransparentColor = Color.Magenta;
            this.btn_ScrollRight.Name = "btn_ScrollRight";
            this.btn_ScrollRight.Size = new Size(24, 24);
            this.btn_ScrollRight.Text = "Scroll Right";
            this.btn_ScrollRight.Click += new EventHandler(this.mnu_ScrollRight_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new Size(6, 27);
            // 
            // btn_FlipLR
            // 
            this.btn_FlipLR.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_FlipLR.Image = ((Image)(resources.GetObject("btn_FlipLR.Image")));
            this.btn_FlipLR.ImageTransparentColor = Color.Magenta;
            this.btn_FlipLR.Name = "btn_FlipLR";
            this.btn_FlipLR.Size = new Size(24, 24);
            this.btn_FlipLR.Text = "Flip Left to Right";
            this.btn_FlipLR.Click += new EventHandler(this.mnu_FlipLR_Click);
            // 
            // btn_FlipTB
            // 
            this.btn_FlipTB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_FlipTB.Image = ((Image)(resources.GetObject("btn_FlipTB.Image")));
            this.btn_FlipTB.ImageTransparentColor = Color.Magenta;
            this.btn_FlipTB.Name = "btn_FlipTB";
            this.btn_FlipTB.Size = new Size(24, 24);
            this.btn_FlipTB.Text = "Flip Top to Bottom";
            this.btn_FlipTB.Click += new EventHandler(this.mnu_FlipTB_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new Size(6, 27);
            // 
            // btn_ReflectLR
            // 
            this.btn_ReflectLR.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ReflectLR.Image = ((Image)(resources.GetObject("btn_ReflectLR.Image")));
            this.btn_ReflectLR.ImageTransparentColor = Color.Magenta;
            this.btn_ReflectLR.Name = "btn_ReflectLR";
            this.btn_ReflectLR.Size = new Size(24, 24);
            this.btn_ReflectLR.Text = "Reflect Left to Right";
            this.btn_ReflectLR.Click += new EventHandler(this.mnu_ReflectLR_Click);
            // 
            // btn_ReflectTB
            // 
            this.btn_ReflectTB.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ReflectTB.Image = ((Image)(resources.GetObject("btn_ReflectTB.Image")));
            this.btn_ReflectTB.ImageTransparentColor = Color.Magenta;
            this.btn_ReflectTB.Name = "btn_ReflectTB";
            this.btn_ReflectTB.Size = new Size(24, 24);
            this.btn_ReflectTB.Text = "Reflect Top to Bottom";
            this.btn_ReflectTB.Click += new EventHandler(this.mnu_ReflectTB_Click);
            // 
            // pbox_Main
            // 
            this.pbox_Main.BackColor = SystemColors.ControlDarkDark;
            this.pbox_Main.Location = new Point(0, 0);
            this.pbox_Main.Name = "pbox_Main";
            this.pbox_Main.Size = new Size(192, 192);
            this.pbox_Main.TabIndex = 0;
            this.pbox_Main.TabStop = false;
            this.pbox_Main.MouseLeave += new EventHandler(this.pbox_Main_MouseLeave);
            this.pbox_Main.MouseMove += new MouseEventHandler(this.pbox_Main_MouseMove);
            this.pbox_Main.MouseDown += new MouseEventHandler(this.pbox_Main_MouseDown);
            this.pbox_Main.Paint += new PaintEventHandler(this.pbox_Main_Paint);
            this.pbox_Main.MouseUp += new MouseEventHandler(this.pbox_Main_MouseUp);
            // 
            // toolStrip_Main
            // 
            this.toolStrip_Main.ImageScalingSize = new Size(20, 20);
            this.toolStrip_Main.Items.AddRange(new ToolStripItem[] {
                this.btn_CellSelector,
                this.toolStripSeparator13,
                this.btn_CellBrush,
                this.btn_CellPicker,
                this.toolStripSeparator2,
                this.btn_Pen1,
                this.btn_Pen2,
                this.btn_Flood,
                this.toolStripSeparator1,
                this.btn_Grid,
                this.btn_ZoomOut,
                this.btn_ZoomIn});
            this.toolStrip_Main.Location = new Point(0, 0);
            this.toolStrip_Main.Name = "toolStrip_Main";
            this.toolStrip_Main.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip_Main.Size = new Size(383, 27);
            this.toolStrip_Main.TabIndex = 3;
            this.toolStrip_Main.Text = "toolStrip1";
            // 
            // btn_CellSelector
            // 
            this.btn_CellSelector.CheckOnClick = true;
            this.btn_CellSelector.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_CellSelector.Image = ((Image)(resources.GetObject("btn_CellSelector.Image")));
            this.btn_CellSelector.Name = "btn_CellSelector";
            this.btn_CellSelector.Size = new Size(24, 24);
            this.btn_CellSelector.Text = "Char Selector";
            this.btn_CellSelector.Click += new EventHandler(this.btn_CellSelector_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new Size(6, 27);
            // 
            // btn_CellBrush
            // 
            this.btn_CellBrush.CheckOnClick = true;
            this.btn_CellBrush.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_CellBrush.Image = ((Image)(resources.GetObject("btn_CellBrush.Image")));
            this.btn_CellBrush.Name = "btn_CellBrush";
            this.btn_CellBrush.Size = new Size(24, 24);
            this.btn_CellBrush.Text = "Char Brush";
            this.btn_CellBrush.Click += new EventHandler(this.btn_CellBrush_Click);
            // 
            // btn_CellPicker
            // 
            this.btn_CellPicker.CheckOnClick = true;
            this.btn_CellPicker.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_CellPicker.Image = ((Image)(resources.GetObject("btn_CellPicker.Image")));
            this.btn_CellPicker.Name = "btn_CellPicker";
            this.btn_CellPicker.Size = new Size(24, 24);
            this.btn_CellPicker.Text = "Char Picker";
            this.btn_CellPicker.Click += new EventHandler(this.btn_CellPicker_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 27);
            // 
            // btn_Pen1
            // 
            this.btn_Pen1.Checked = true;
            this.btn_Pen1.CheckOnClick = true;
            this.btn_Pen1.CheckState = CheckState.Checked;
            this.btn_Pen1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Pen1.Image = ((Image)(resources.GetObject("btn_Pen1.Image")));
            this.btn_Pen1.Name = "btn_Pen1";
            this.btn_Pen1.Size = new Size(24, 24);
            this.btn_Pen1.Text = "Pen : Size 1";
            this.btn_Pen1.Click += new EventHandler(this.btn_Pen1_Click);
            // 
            // btn_Pen2
            // 
            this.btn_Pen2.CheckOnClick = true;
            this.btn_Pen2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Pen2.Image = ((Image)(resources.GetObject("btn_Pen2.Image")));
            this.btn_Pen2.Name = "btn_Pen2";
            this.btn_Pen2.Size = new Size(24, 24);
            this.btn_Pen2.Text = "Pen : Size 2";
            this.btn_Pen2.Click += new EventHandler(this.btn_Pen2_Click);
            // 
            // btn_Flood
            // 
            this.btn_Flood.CheckOnClick = true;
            this.btn_Flood.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Flood.Image = ((Image)(resources.GetObject("btn_Flood.Image")));
            this.btn_Flood.Name = "btn_Flood";
            this.btn_Flood.Size = new Size(24, 24);
            this.btn_Flood.Text = "Flood Fill";
            this.btn_Flood.Click += new EventHandler(this.btn_Flood_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 27);
            // 
            // btn_Grid
            // 
            this.btn_Grid.Checked = true;
            this.btn_Grid.CheckOnClick = true;
            this.btn_Grid.CheckState = CheckState.Checked;
            this.btn_Grid.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Grid.Image = ((Image)(resources.GetObject("btn_Grid.Image")));
            this.btn_Grid.Name = "btn_Grid";
            this.btn_Grid.Size = new Size(24, 24);
            this.btn_Grid.Text = "Grid (On/Off)";
            this.btn_Grid.CheckedChanged += new EventHandler(this.btn_Grid_CheckedChanged);
            // 
            // btn_ZoomOut
            // 
            this.btn_ZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ZoomOut.Image = ((Image)(resources.GetObject("btn_ZoomOut.Image")));
            this.btn_ZoomOut.Name = "btn_ZoomOut";
            this.btn_ZoomOut.Size = new Size(24, 24);
            this.btn_ZoomOut.Text = "Zoom Out";
            this.btn_ZoomOut.Click += new EventHandler(this.btn_ZoomOut_Click);
            // 
            // btn_ZoomIn
            // 
            this.btn_ZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ZoomIn.Image = ((Image)(resources.GetObject("btn_ZoomIn.Image")));
            this.btn_ZoomIn.Name = "btn_ZoomIn";
            this.btn_ZoomIn.Size = new Size(24, 24);
            this.btn_ZoomIn.Text = "Zoom In";
            this.btn_ZoomIn.Click += new EventHandler(this.btn_ZoomIn_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.mnu_EDIT});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new Size(383, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // mnu_EDIT
            // 
            this.mnu_EDIT.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnu_SelectAll,
                this.toolStripSeparator15,
                this.mnu_Clear,
                this.mnu_Cut,
                this.mnu_Copy,
                this.mnu_PasteOver,
                this.toolStripSeparator3,
                this.mnu_SCROLL,
                this.mnu_FLIP,
                this.mnu_REFLECT,
                this.toolStripSeparator5,
                this.mnu_COLOURSWAP,
                this.mnu_Negative,
                this.toolStripSeparator11,
                this.mnu_NAMETAG,
                this.toolStripSeparator4,
                this.mnu_PrevTile,
                this.mnu_NextTile});
            this.mnu_EDIT.Name = "mnu_EDIT";
            this.mnu_EDIT.Size = new Size(35, 20);
            this.mnu_EDIT.Text = "Tile";
            // 
            // mnu_SelectAll
            // 
            this.mnu_SelectAll.Name = "mnu_SelectAll";
            this.mnu_SelectAll.Size = new Size(156, 26);
            this.mnu_SelectAll.Text = "Select All";
            this.mnu_SelectAll.Click += new EventHandler(this.mnu_SelectAll_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new Size(153, 6);
            // 
            // mnu_Clear
            // 
            this.mnu_Clear.Name = "mnu_Clear";
            this.mnu_Clear.Size = new Size(156, 26);
            this.mnu_Clear.Text = "Clear";
            this.mnu_Clear.Click += new EventHandler(this.mnu_Clear_Click);
            // 
            // mnu_Cut
            // 
            this.mnu_Cut.Image = ((Image)(resources.GetObject("mnu_Cut.Image")));
            this.mnu_Cut.Name = "mnu_Cut";
            this.mnu_Cut.Size = new Size(156, 26);
            this.mnu_Cut.Text = "Cut";
            this.mnu_Cut.Click += new EventHandler(this.mnu_Cut_Click);
            // 
            // mnu_Copy
            // 
            this.mnu_Copy.Image = ((Image)(resources.GetObject("mnu_Copy.Image")));
            this.mnu_Copy.Name = "mnu_Copy";
            this.mnu_Copy.Size = new Size(156, 26);
            this.mnu_Copy.Text = "Copy";
            this.mnu_Copy.Click += new EventHandler(this.mnu_Copy_Click);
            // 
            // mnu_PasteOver
            // 
            this.mnu_PasteOver.Image = ((Image)(resources.GetObject("mnu_PasteOver.Image")));
            this.mnu_PasteOver.Name = "mnu_PasteOver";
            this.mnu_PasteOver.Size = new Size(156, 26);
            this.mnu_PasteOver.Text = "Paste";
            this.mnu_PasteOver.Click += new EventHandler(this.mnu_PasteOver_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(153, 6);
            // 
            // mnu_SCROLL
            // 
            this.mnu_SCROLL.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnu_ScrollUp,
                this.mnu_ScrollDown,
                this.mnu_ScrollLeft,
                this.mnu_ScrollRight});
            this.mnu_SCROLL.Name = "mnu_SCROLL";
            this.mnu_SCROLL.Size = new Size(156, 26);
            this.mnu_SCROLL.Text = "Scroll";
            // 
            // mnu_ScrollUp
            // 
            this.mnu_ScrollUp.Image = ((Image)(resources.GetObject("mnu_ScrollUp.Image")));
            this.mnu_ScrollUp.Name = "mnu_ScrollUp";
            this.mnu_ScrollUp.Size = new Size(133, 26);
            this.mnu_ScrollUp.Text = "Scroll Up";
            this.mnu_ScrollUp.Click += new EventHandler(this.mnu_ScrollUp_Click);
            // 
            // mnu_ScrollDown
            // 
            this.mnu_ScrollDown.Image = ((Image)(resources.GetObject("mnu_ScrollDown.Image")));
            this.mnu_ScrollDown.Name = "mnu_ScrollDown";
            this.mnu_ScrollDown.Size = new Size(133, 26);
            this.mnu_ScrollDown.Text = "Scroll Down";
            this.mnu_ScrollDown.Click += new EventHandler(this.mnu_ScrollDown_Click);
            // 
            // mnu_ScrollLeft
            // 
            this.mnu_ScrollLeft.Image = ((Image)(resources.GetObject("mnu_ScrollLeft.Image")));
            this.mnu_ScrollLeft.Name = "mnu_ScrollLeft";
            this.mnu_ScrollLeft.Size = new Size(133, 26);
            this.mnu_ScrollLeft.Text = "Scroll Left";
            this.mnu_ScrollLeft.Click += new EventHandler(this.mnu_ScrollLeft_Click);
            // 
            // mnu_ScrollRight
            // 
            this.mnu_ScrollRight.Image = ((Image)(resources.GetObject("mnu_ScrollRight.Image")));
            this.mnu_ScrollRight.Name = "mnu_ScrollRight";
            this.mnu_ScrollRight.Size = new Size(133, 26);
            this.mnu_ScrollRight.Text = "Scroll Right";
            this.mnu_ScrollRight.Click += new EventHandler(this.mnu_ScrollRight_Click);
            // 
            // mnu_FLIP
            // 
            this.mnu_FLIP.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnu_FlipLR,
                this.mnu_FlipTB});
            this.mnu_FLIP.Name = "mnu_FLIP";
            this.mnu_FLIP.Size = new Size(156, 26);
            this.mnu_FLIP.Text = "Flip";
            // 
            // mnu_FlipLR
            // 
            this.mnu_FlipLR.Image = ((Image)(resources.GetObject("mnu_FlipLR.Image")));
            this.mnu_FlipLR.Name = "mnu_FlipLR";
            this.mnu_FlipLR.Size = new Size(165, 26);
            this.mnu_FlipLR.Text = "Flip Left to Right";
            this.mnu_FlipLR.Click += new EventHandler(this.mnu_FlipLR_Click);
            // 
            // mnu_FlipTB
            // 
            this.mnu_FlipTB.Image = ((Image)(resources.GetObject("mnu_FlipTB.Image")));
            this.mnu_FlipTB.Name = "mnu_FlipTB";
            this.mnu_FlipTB.Size = new Size(165, 26);
            this.mnu_FlipTB.Text = "Flip Top to Bottom";
            this.mnu_FlipTB.Click += new EventHandler(this.mnu_FlipTB_Click);
            // 
            // mnu_REFLECT
            // 
            this.mnu_REFLECT.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnu_ReflectLR,
                this.mnu_ReflectTB});
            this.mnu_REFLECT.Name = "mnu_REFLECT";
            this.mnu_REFLECT.Size = new Size(156, 26);
            this.mnu_REFLECT.Text = "Reflect";
            // 
            // mnu_ReflectLR
            // 
            this.mnu_ReflectLR.Image = ((Image)(resources.GetObject("mnu_ReflectLR.Image")));
            this.mnu_ReflectLR.Name = "mnu_ReflectLR";
            this.mnu_ReflectLR.Size = new Size(183, 26);
            this.mnu_ReflectLR.Text = "Reflect Left to Right";
            this.mnu_ReflectLR.Click += new EventHandler(this.mnu_ReflectLR_Click);
            // 
            // mnu_ReflectTB
            // 
            this.mnu_ReflectTB.Image = ((Image)(resources.GetObject("mnu_ReflectTB.Image")));
            this.mnu_ReflectTB.Name = "mnu_ReflectTB";
            this.mnu_ReflectTB.Size = new Size(183, 26);
            this.mnu_ReflectTB.Text = "Reflect Top to Bottom";
            this.mnu_ReflectTB.Click += new EventHandler(this.mnu_ReflectTB_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(153, 6);
            // 
            // mnu_COLOURSWAP
            // 
            this.mnu_COLOURSWAP.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnu_SwapChrMc1,
                this.mnu_SwapChrMc2,
                this.mnu_SwapChrBgr,
                this.mnu_SwapMc1Mc2,
                this.mnu_SwapMc1Bgr,
                this.mnu_SwapMc2Bgr});
            this.mnu_COLOURSWAP.Name = "mnu_COLOURSWAP";
            this.mnu_COLOURSWAP.Size = new Size(156, 26);
            this.mnu_COLOURSWAP.Text = "Colour Swap";
            // 
            // mnu_SwapChrMc1
            // 
            this.mnu_SwapChrMc1.Name = "mnu_SwapChrMc1";
            this.mnu_SwapChrMc1.Size = new Size(141, 22);
            this.mnu_SwapChrMc1.Text = "Char, Mc #1";
            this.mnu_SwapChrMc1.Click += new EventHandler(this.mnu_SwapChrMc1_Click);
            // 
            // mnu_SwapChrMc2
            // 
            this.mnu_SwapChrMc2.Name = "mnu_SwapChrMc2";
            this.mnu_SwapChrMc2.Size = new Size(141, 22);
            this.mnu_SwapChrMc2.Text = "Char, Mc #2";
            this.mnu_SwapChrMc2.Click += new EventHandler(this.mnu_SwapChrMc2_Click);
            // 
            // mnu_SwapChrBgr
            // 
            this.mnu_SwapChrBgr.Name = "mnu_SwapChrBgr";
            this.mnu_SwapChrBgr.Size = new Size(141, 22);
            this.mnu_SwapChrBgr.Text = "Char, Bg";
            this.mnu_SwapChrBgr.Click += new EventHandler(this.mnu_SwapChrBgr_Click);
            // 
            // mnu_SwapMc1Mc2
            // 
            this.mnu_SwapMc1Mc2.Name = "mnu_SwapMc1Mc2";
            this.mnu_SwapMc1Mc2.Size = new Size(141, 22);
            this.mnu_SwapMc1Mc2.Text = "Mc #1, Mc #2";
            this.mnu_SwapMc1Mc2.Click += new EventHandler(this.mnu_SwapMc1Mc2_Click);
            // 
            // mnu_SwapMc1Bgr
            // 
            this.mnu_SwapMc1Bgr.Name = "mnu_SwapMc1Bgr";
            this.mnu_SwapMc1Bgr.Size = new Size(141, 22);
            this.mnu_SwapMc1Bgr.Text = "Mc #1, Bg";
            this.mnu_SwapMc1Bgr.Click += new EventHandler(this.mnu_SwapMc1Bgr_Click);
            // 
            // mnu_SwapMc2Bgr
            // 
            this.mnu_SwapMc2Bgr.Name = "mnu_SwapMc2Bgr";
            this.mnu_SwapMc2Bgr.Size = new Size(141, 22);
            this.mnu_SwapMc2Bgr.Text = "Mc #2, Bg";
            this.mnu_SwapMc2Bgr.Click += new EventHandler(this.mnu_SwapMc2Bgr_Click);
            // 
            // mnu_Negative
            // 
            this.mnu_Negative.Name = "mnu_Negative";
            this.mnu_Negative.Size = new Size(156, 26);
            this.mnu_Negative.Text = "Negative";
            this.mnu_Negative.Click += new EventHandler(this.mnu_Negative_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new Size(153, 6);
            // 
            // mnu_NAMETAG
            // 
            this.mnu_NAMETAG.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnu_ResetName,
                this.mnu_ResetTag,
                this.mnu_ResetNameAndTag,
                this.toolStripSeparator12,
                this.mnu_NameToLowerCase,
                this.mnu_NameToUpperCase,
                this.mnu_NameToTitleCase});
            this.mnu_NAMETAG.Name = "mnu_NAMETAG";
            this.mnu_NAMETAG.Size = new Size(156, 26);
            this.mnu_NAMETAG.Text = "Name/Tag";
            // 
            // mnu_ResetName
            // 
            this.mnu_ResetName.Name = "mnu_ResetName";
            this.mnu_ResetName.Size = new Size(174, 22);
            this.mnu_ResetName.Text = "Reset Name";
            this.mnu_ResetName.Click += new EventHandler(this.mnu_ResetName_Click);
            // 
            // mnu_ResetTag
            // 
            this.mnu_ResetTag.Name = "mnu_ResetTag";
            this.mnu_ResetTag.Size = new Size(174, 22);
            this.mnu_ResetTag.Text = "Reset Tag";
            this.mnu_ResetTag.Click += new EventHandler(this.mnu_ResetTag_Click);
            // 
            // mnu_ResetNameAndTag
            // 
            this.mnu_ResetNameAndTag.Name = "mnu_ResetNameAndTag";
            this.mnu_ResetNameAndTag.Size = new Size(174, 22);
            this.mnu_ResetNameAndTag.Text = "Reset Name and Tag";
            this.mnu_ResetNameAndTag.Click += new EventHandler(this.mnu_ResetNameAndTag_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new Size(171, 6);
            // 
            // mnu_NameToLowerCase
            // 
            this.mnu_NameToLowerCase.Name = "mnu_NameToLowerCase";
            this.mnu_NameToLowerCase.Size = new Size(174, 22);
            this.mnu_NameToLowerCase.Text = "Name to Lower Case";
            this.mnu_NameToLowerCase.Click += new EventHandler(this.mnu_NameToLowerCase_Click);
            // 
            // mnu_NameToUpperCase
            // 
            this.mnu_NameToUpperCase.Name = "mnu_NameToUpperCase";
            this.mnu_NameToUpperCase.Size = new Size(174, 22);
            this.mnu_NameToUpperCase.Text = "Name to Upper Case";
            this.mnu_NameToUpperCase.Click += new EventHandler(this.mnu_NameToUpperCase_Click);
            // 
            // mnu_NameToTitleCase
            // 
            this.mnu_NameToTitleCase.Name = "mnu_NameToTitleCase";
            this.mnu_NameToTitleCase.Size = new Size(174, 22);
            this.mnu_NameToTitleCase.Text = "Name to Title Case";
            this.mnu_NameToTitleCase.Click += new EventHandler(this.mnu_NameToTitleCase_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(153, 6);
            // 
            // mnu_PrevTile
            // 
            this.mnu_PrevTile.Name = "mnu_PrevTile";
            this.mnu_PrevTile.ShortcutKeyDisplayString = "";
            this.mnu_PrevTile.Size = new Size(156, 26);
            this.mnu_PrevTile.Text = "Previous Tile";
            this.mnu_PrevTile.Click += new EventHandler(this.mnu_PrevTile_Click);
            // 
            // mnu_NextTile
            // 
            this.mnu_NextTile.Name = "mnu_NextTile";
            this.mnu_NextTile.ShortcutKeyDisplayString = "";
            this.mnu_NextTile.Size = new Size(156, 26);
            this.mnu_NextTile.Text = "Next Tile";
            this.mnu_NextTile.Click += new EventHandler(this.mnu_NextTile_Click);
            // 
            // tbox_TileName
            // 
            this.tbox_TileName.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.tbox_TileName.Location = new Point(45, 265);
            this.tbox_TileName.MaxLength = 32;
            this.tbox_TileName.Name = "tbox_TileName";
            this.tbox_TileName.Size = new Size(332, 21);
            this.tbox_TileName.TabIndex = 27;
            this.tbox_TileName.TabStop = false;
            this.tbox_TileName.TextChanged += new EventHandler(this.tbox_TileName_TextChanged);
            this.tbox_TileName.KeyDown += new KeyEventHandler(this.tbox_TileName_KeyDown);
            this.tbox_TileName.Leave += new EventHandler(this.tbox_TileName_Leave);
            this.tbox_TileName.KeyUp += new KeyEventHandler(this.TextField_KeyUp);
            this.tbox_TileName.Enter += new EventHandler(this.tbox_TileName_Enter);
            // 
            // lab_Name
            // 
            this.lab_Name.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lab_Name.AutoSize = true;
            this.lab_Name.Location = new Point(5, 269);
            this.lab_Name.Name = "lab_Name";
            this.lab_Name.Size = new Size(34, 13);
            this.lab_Name.TabIndex = 29;
            this.lab_Name.Text = "Name";
            // 
            // lab_Tag
            // 
            this.lab_Tag.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lab_Tag.AutoSize = true;
            this.lab_Tag.Location = new Point(5, 295);
            this.lab_Tag.Name = "lab_Tag";
            this.lab_Tag.Size = new Size(25, 13);
            this.lab_Tag.TabIndex = 30;
            this.lab_Tag.Text = "Tag";
            // 
            // updn_TileTag
            // 
            this.updn_TileTag.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.updn_TileTag.Location = new Point(45, 294);
            this.updn_TileTag.Maximum = new decimal(new int[] {
                255,
                0,
                0,
                0});
            this.updn_TileTag.Name = "updn_TileTag";
            this.updn_TileTag.Size = new Size(80, 21);
            this.updn_TileTag.TabIndex = 31;
            this.updn_TileTag.ValueChanged += new EventHandler(this.updn_TileTag_ValueChanged);
            this.updn_TileTag.Leave += new EventHandler(this.tbox_TileName_Leave);
            this.updn_TileTag.KeyUp += new KeyEventHandler(this.TextField_KeyUp);
            this.updn_TileTag.Enter += new EventHandler(this.tbox_TileName_Enter);
            // 
            // Form_CP_TileEdit
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(383, 351);
            this.Controls.Add(this.updn_TileTag);
            this.Controls.Add(this.lab_Tag);
            this.Controls.Add(this.lab_Name);
            this.Controls.Add(this.tbox_TileName);
            this.Controls.Add(this.toolStrip_Main);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimumSize = new Size(128, 160);
            this.Name = "Form_CP_TileEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Tile Editor";
            this.Activated += new EventHandler(this.Form_CP_TileEdit_Activated);
            this.Click += new EventHandler(this.Form_CP_TileEdit_Click);
            this.FormClosing += new FormClosingEventHandler(this.Form_CP_TileEdit_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((ISupportInitialize)(this.pbox_Main)).EndInit();
            this.toolStrip_Main.ResumeLayout(false);
            this.toolStrip_Main.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize)(this.updn_TileTag)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statLab1;
        private Panel panel1;
        private PictureBox pbox_Main;
        private ToolStrip toolStrip_Main;
        /// <summary>
        /// Pixel tools; UpdateForm disables them in ECM.
        /// </summary>
        private ToolStripButton btn_Pen1;
        private ToolStripButton btn_Pen2;
        private ToolStripButton btn_Flood;
        private ToolStripButton btn_CellBrush;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btn_ZoomOut;
        private ToolStripButton btn_ZoomIn;
        private ToolStripStatusLabel statLab2;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Hidden menu strip whose Tile item is merged into the owner's menu.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnu_EDIT;
        private ToolStripMenuItem mnu_Clear;
        private ToolStripMenuItem mnu_Copy;
        private ToolStripMenuItem mnu_PasteOver;
        private ToolStripMenuItem mnu_SCROLL;
        private ToolStripMenuItem mnu_ScrollUp;
        private ToolStripMenuItem mnu_ScrollDown;
        private ToolStripMenuItem mnu_ScrollLeft;
        private ToolStripMenuItem mnu_ScrollRight;
        private ToolStripMenuItem mnu_FLIP;
        private ToolStripMenuItem mnu_FlipLR;
        private ToolStripMenuItem mnu_FlipTB;
        private ToolStripMenuItem mnu_REFLECT;
        private ToolStripMenuItem mnu_ReflectLR;
        private ToolStripMenuItem mnu_ReflectTB;
        private ToolStripMenuItem mnu_Negative;
        private ToolStripMenuItem mnu_COLOURSWAP;
        private ToolStripMenuItem mnu_SwapChrMc1;
        private ToolStripMenuItem mnu_SwapChrMc2;
        private ToolStripMenuItem mnu_SwapChrBgr;
        private ToolStripMenuItem mnu_SwapMc1Mc2;
        private ToolStripMenuItem mnu_SwapMc1Bgr;
        private ToolStripMenuItem mnu_SwapMc2Bgr;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton btn_Grid;
        private ToolStripButton btn_CellPicker;
        private ToolStripMenuItem mnu_PrevTile;
        private ToolStripMenuItem mnu_NextTile;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem mnu_NAMETAG;
        private ToolStripMenuItem mnu_ResetNameAndTag;
        private ToolStripMenuItem mnu_ResetName;
        private ToolStripMenuItem mnu_ResetTag;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem mnu_NameToLowerCase;
        private ToolStripMenuItem mnu_NameToUpperCase;
        private ToolStripMenuItem mnu_NameToTitleCase;
        private ToolStripButton btn_CellSelector;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem mnu_Cut;
        private ToolStripMenuItem mnu_SelectAll;
        private ToolStripSeparator toolStripSeparator15;
        /// <summary>
        /// Name field; spaces are blocked in its KeyDown handler.
        /// </summary>
        private TextBox tbox_TileName;
        private Label lab_Name;
        private Label lab_Tag;
        private ToolStripButton btn_Cut;
        private ToolStripButton btn_Copy;
        private ToolStripButton btn_Paste;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton btn_ScrollUp;
        private ToolStripButton btn_ScrollDown;
        private ToolStripButton btn_ScrollLeft;
        private ToolStripButton btn_ScrollRight;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton btn_FlipLR;
        private ToolStripButton btn_FlipTB;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripButton btn_ReflectLR;
        private ToolStripButton btn_ReflectTB;
        private ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// Secondary toolbar, hidden by InitializeComponent; its buttons share their Click handlers
        /// with the matching menu items.
        /// </summary>
        public ToolStrip toolStrip2;
        /// <summary>
        /// Tag field with a range of 0 to 255; its value is written to tiles as a byte.
        /// </summary>
        private NumericUpDown updn_TileTag;
        #endregion
    }
}
