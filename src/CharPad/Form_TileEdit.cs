/*
 * Edits one tile of the project at a chosen zoom. MakeImage asks the renderer for an unscaled
 * bitmap of the tile at Proj.Tiles.Cs, and the Paint handler draws it ScaleSz times larger with
 * optional pixel and cell grids. The mouse handlers apply the checked tool: cell selector, cell
 * brush, cell picker, one- or five-point pen, or flood fill. A stroke sets SnapshotOnButtonUp, and
 * mouse up turns that into one undo entry. Menu and toolbar edits go through
 * TransformSelectedRegion, which works on the tile's cells in ECM mode or with Shift held, and
 * otherwise on a pixel copy that is changed and installed back with CP_XTileTransport. After a
 * change the form sets Proj.Rqst_UpdateAllForms instead of refreshing other forms itself, and
 * PreventActions stops the name and tag boxes from writing back while UpdateForm fills them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CharPad {

  using Nordevan;
  using Nordevan.Chars;

  public partial class Form_TileEdit : Form {

    /// <summary>
    /// Zoom range in screen pixels per tile pixel. The zoom buttons and Ctrl+wheel keep ScaleSz
    /// within 6..16, and ResetControls restores 12.
    /// </summary>
    private const int SCALE_MIN = 6;
    private const int SCALE_MAX = 16;
    private const int SCALE_DEF = 12;

    /// <summary>
    /// Extra pixels added to the panel's share of the form width and height in ResetSize.
    /// </summary>
    private const int FORM_SLACK = 10;

    /// <summary>
    /// Shared objects passed in by the constructor. The form only holds references to them and
    /// never creates them.
    /// </summary>
    private CP_Project Proj;
    private CP_CopyStore Copier;
    private CP_Renderer Rend;

    /// <summary>
    /// Unscaled render of the current tile, rebuilt by MakeImage. It stays null if rendering fails,
    /// and Paint then draws nothing.
    /// </summary>
    private Bitmap Image;
    /// <summary>
    /// Zoom factor: one tile pixel covers ScaleSz screen pixels and one 8-pixel character cell
    /// covers ScaleSz*8. For example, at 12 a cell is 96 screen pixels wide.
    /// </summary>
    private int ScaleSz;

    /// <summary>
    /// Dashed pen for the lines between pixels. It uses Rend's first grid colour, the same colour
    /// given to the picture box and panel backgrounds.
    /// </summary>
    private Pen PenGridPixels;
    /// <summary>
    /// Dashed pen for the character-cell lines, drawn after and over the pixel lines.
    /// </summary>
    private Pen PenGridChars;

    //  the mouse move and down events both call various bitmap utilities on the project's object from their handlers
    //    however, because operations on the text boxes could cause ENTER and TAB events to happen, which could set
    //    off updates of the form, which could set off events on the text boxes, which could cause the form to refresh,
    //    which could cause the text box underlying strings to be changed... prevent events being actioned by this flag
    private bool PreventActions;

    //  mouse down operations take snapshots on change, but in order to only snapshot what happened in a particular
    //    form rather than a nebulous set of writes inside a project function, we set this flag, and then only action
    //    the snapshot once the button goes up

    private bool SnapshotOnButtonUp;

    //  a bitmap utility that wraps byte arrays representing C64's character generator data i.e. the shapes in the
    //    actual machine that we are authoring for, used by forms that let us adjust those shapes i.e. char editor

    private CP_XTile XTile;

    /// <summary>
    /// The steps must run in this order. InitializeComponent creates the controls. ResetControls
    /// then sets ScaleSz, which UpdateImage needs to size the picture box, and the focus and wheel
    /// handlers are attached last because the designer does not wire them.
    /// </summary>
    public Form_TileEdit(CP_Project project, CP_CopyStore copier, CP_Renderer renderer) {

      InitializeComponent();

      Proj = project;
      Copier = copier;
      Rend = renderer;

      // Both backgrounds take the renderer's first grid colour, so any area outside the bitmap
      // matches the pixel grid colour.
      pbox_Main.BackColor = Color.FromArgb((int)Rend.COLR_GRID1);
      panel1.BackColor = Color.FromArgb((int)Rend.COLR_GRID1);

      PenGridPixels = new Pen(Color.FromArgb((int)Rend.COLR_GRID1));
      PenGridPixels.Width = 1f;
      PenGridPixels.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

      PenGridChars = new Pen(Color.FromArgb((int)Rend.COLR_GRID2));
      PenGridChars.Width = 1f;
      PenGridChars.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

      // Sets ScaleSz to SCALE_DEF, checks Grid and Pen1, and resizes the form before the first
      // render.
      ResetControls();

      SnapshotOnButtonUp = false;
      // A null XTile means no pixel stroke is in progress. The mouse handlers fetch one on demand.
      XTile = null;

      UpdateImage();
      UpdateForm();

      // Focus changes rerun UpdateForm. While a text box has focus, UpdateForm disables Select
      // All, Cut, Copy and Paste, so their Ctrl shortcuts no longer act on the tile.
      tbox_TileName.GotFocus += this.textBox_FocusChanged;
      tbox_TileName.LostFocus += this.textBox_FocusChanged;
      tbox_TileTag.GotFocus += this.textBox_FocusChanged;
      tbox_TileTag.LostFocus += this.textBox_FocusChanged;

      // The wheel is handled on the form itself; zooming happens only when Ctrl is held.
      this.MouseWheel += this.Form_TileEdit_MouseWheel;

    }

    //  events --------------------------------------------------------------------------------------------------------

    private void textBox_FocusChanged(object sender, EventArgs e) {

      UpdateForm();

    }

    private void Form_TileEdit_MouseWheel(object sender, MouseEventArgs e) {

      int delta;

      // One wheel notch is e.Delta 120, which gives a delta of ±1. For example, zoom 12 plus one
      // notch up gives 13. A step that would leave 6..16 is ignored entirely, not clamped: two
      // notches up from 15 would give 17, so nothing changes.
      delta = e.Delta / SystemInformation.MouseWheelScrollDelta;
      if ((ModifierKeys & Keys.Control) == Keys.Control) {
        if (ScaleSz + delta >= SCALE_MIN && ScaleSz + delta <= SCALE_MAX) {
          ScaleSz += delta;
          UpdateImage();
          UpdateForm();
        }
      }

    }

    private void Form_TileEdit_FormClosing(object sender, FormClosingEventArgs e) {

      //  this form is never disposed of -- it is always hidden / shown from the main form
      //    which also takes care of keeping track of the form ref

      if (e.CloseReason == CloseReason.UserClosing) {
        // A user close is cancelled and the form is hidden instead, so the same instance can be
        // shown again with its zoom and tool settings intact.
        e.Cancel = true;
        Hide();
        // Asks for every form to be updated now that this one is hidden.
        if (Proj != null) Proj.Rqst_UpdateAllForms = true;
      }
      else {
        //  form is being closed from host instance though, e.g. to follow main form
        e.Cancel = false;
      }

    }

    private void Form_TileEdit_Activated(object sender, EventArgs e) {

      // Moving focus to the status strip takes it from the name and tag boxes. Their LostFocus
      // then runs UpdateForm, which re-enables the clipboard items. The form's Click event is
      // wired to this same handler.
      statusStrip1.Focus();

    }

    //  functions -----------------------------------------------------------------------------------------------------

    public void ResetControls() {

      // Only Pen1 is checked here and the other tools are left as they were. In ECM mode,
      // UpdateForm then unchecks Pen1 and switches to the cell brush.
      ScaleSz = SCALE_DEF;

      btn_Grid.Checked = true;
      btn_Pen1.Checked = true;

      // ResetSize runs before UpdateForm so the status text shows the zoom that has just been
      // reset.
      ResetSize();
      UpdateForm();

    }

    public void ResetSize() {

      //  keeping these as the last calls before returning, because lay-outs can change
      //    client areas and differences in the design versus runtime environments
      //    can make for mis-sizes of child controls, which in turn hamper anchoring, which
      //    gets us into a big mess...

      if (Proj == null || Proj.Tiles == null) {
        // With no tiles, the panel is sized for 32 tile pixels per side. Width minus panel1.Width
        // keeps the space outside the panel, so at zoom 12 the panel's share becomes 384 + 10.
        Width = Width - panel1.Width + 32*ScaleSz + FORM_SLACK;
        Height = Height - panel1.Height + 32*ScaleSz + FORM_SLACK;
        return;
      }

      //  if (Width down to minimum) && (Width up to maximum)
      int wdt = Proj.Tiles.Width < 2 ? 2 : Proj.Tiles.Width > 5 ? 5 : Proj.Tiles.Width;
      //  if (Height down to minimum) && (Height up to maximum)
      int hgt = Proj.Tiles.Height < 2 ? 2 : Proj.Tiles.Height > 5 ? 5 : Proj.Tiles.Height;

      // The panel is anchored on all sides, so changing the form size resizes it. For example, a
      // 5x5 tile at zoom 12 gives the panel 5*8*12 + 10 = 490 pixels each way.
      Width = Width - panel1.Width + wdt*8*ScaleSz + FORM_SLACK;
      Height = Height - panel1.Height + hgt*8*ScaleSz + FORM_SLACK;

    }

    public void UpdateImage() {

      if (Proj == null) return;
      if (Proj.Tiles == null) return;

      // The picture box always covers the whole tile, 8 pixels per cell per zoom step. A 4x4 tile
      // at zoom 12 is 384 pixels square, even when the form was clamped to a smaller size.
      pbox_Main.Width = Proj.Tiles.Width * ScaleSz * 8;
      pbox_Main.Height = Proj.Tiles.Height * ScaleSz * 8;

      MakeImage();

      // Refresh repaints straight away, so drags show each new pixel as it is set.
      pbox_Main.Refresh();

    }

    public void UpdateForm() {

      if (Proj == null) return;
      if (Proj.Tiles == null) return;

      //  ECM mode is mutually exclusive with high resolution drawing tools (pen and flood)
      if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
        // Checked is tested before it is cleared below. The tool therefore switches to the cell
        // brush only when a pixel tool was active; a cell tool that was already active stays.
        if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked) {
          btn_CellBrush.Checked = true;
        }
        btn_Pen1.Enabled = btn_Pen1.Checked = false;
        btn_Pen2.Enabled = btn_Pen2.Checked = false;
        btn_Flood.Enabled = btn_Flood.Checked = false;
      }
      else {
        btn_Pen1.Enabled = true;
        btn_Pen2.Enabled = true;
        btn_Flood.Enabled = true;
      }

      bool btns, btnx, btnc, btnv;

      // While a name or tag box has focus, all four clipboard items stay off whatever the tool.
      if (tbox_TileName.Focused || tbox_TileTag.Focused) {
        btns = btnx = btnc = btnv = false;
      }
      else {
        btns = btnx = btnc = btnv = true;
      }

      // The status text reads, for example, "#3 | Zoom x12".
      statLab2.Text = "#" + Proj.Tiles.Cs.ToString();
      statLab2.Text += " | Zoom x" + ScaleSz.ToString();

      //  don't bounce back and forth between the name/tag controls and
      //    the parent project member, while we're loading them up
      PreventActions = true;

      tbox_TileName.Text = Proj.Tiles.Items[Proj.Tiles.Cs].Name;
      // The tag is shown as decimal text. Because PreventActions is set, the resulting TextChanged
      // does not write back.
      tbox_TileTag.Text = string.Format("{0}", Proj.Tiles.Items[Proj.Tiles.Cs].Tag);

      PreventActions = false;

      bool enableSelectAll = false;
      // Select All and Cut work only on a cell selection, so they need the selector tool.
      if (Copier != null && btn_CellSelector.Checked) enableSelectAll = true;

      bool enableCut = false;
      if (Copier != null && btn_CellSelector.Checked) enableCut = true;

      bool enableCopy = false;
      if (Copier != null) enableCopy = true;

      bool enablePaste = false;
      // Paste is enabled only when the clipboard holds the matching kind of data. ECM uses the
      // cell-based TileRegion or Tiles, and other modes use the pixel-based XTileRegion or XTiles.
      // A region is needed when the selector is checked, and a whole tile otherwise.
      if (Copier != null) {
        if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
          if (btn_CellSelector.Checked) {
            if (Copier.TileRegion != null) enablePaste = true;
          }
          else {
            if (Copier.Tiles != null) enablePaste = true;
          }
        }
        else {
          if (btn_CellSelector.Checked) {
            if (Copier.XTileRegion != null) enablePaste = true;
          }
          else {
            if (Copier.XTiles != null) enablePaste = true;
          }
        }
      }

      if (btns && enableSelectAll) mnu_SelectAll.Enabled = true;
      else mnu_SelectAll.Enabled = false;

      if (btnx && enableCut) mnu_Cut.Enabled = btn_Cut.Enabled = true;
      else mnu_Cut.Enabled = btn_Cut.Enabled = false;

      if (btnc && enableCopy) mnu_Copy.Enabled = btn_Copy.Enabled = true;
      else mnu_Copy.Enabled = btn_Copy.Enabled = false;

      if (btnv && enablePaste) mnu_Paste.Enabled = btn_Paste.Enabled = true;
      else mnu_Paste.Enabled = btn_Paste.Enabled = false;

      // Colour Swap is enabled only in MCM display mode, independent of the focus and tool checks
      // above.
      mnu_ColourSwap.Enabled = Proj.Settings.DisplayMode == DisplayModes.MCM;

    }

    private bool MakeImage() {

      if (Proj == null || Rend == null) return false;
      if (Proj.Tiles == null) return false;

      int typCueX = Proj.Tiles.Cs;

      //  XTiles which are not identified by copier fetch routines are not always the
      //    result of a tile decompression routine but rather something which is fetched on the fly

      CP_XTileTransport.Fetch(Proj, typCueX);

      // Whether the selector tool is checked is passed to DrawTile, so switching to or from the
      // selector needs a fresh image. A null result makes MakeImage return false.
      Image = Rend.DrawTile(Proj, typCueX, false, btn_CellSelector.Checked, false);

      if (Image == null) return false;
      return true;

    }

    //  paint, etc. ---------------------------------------------------------------------------------------------------

    private void pbox_Main_Paint(object sender, PaintEventArgs e) {

      // Nothing is drawn until MakeImage has produced a bitmap.
      if (Proj == null || Image == null) return;
      if (Proj.Tiles == null) return;

      int wch = Proj.Tiles.Width;
      int hch = Proj.Tiles.Height;
      // Screen pixels per character cell. At zoom 12, wpx and hpx are both 96.
      int wpx = ScaleSz << 3;
      int hpx = ScaleSz << 3;

      int bmpWdt = wch * wpx;
      int bmpHgt = hch * hpx;

      // No smoothing, nearest-neighbour scaling and a half-pixel offset make each tile pixel a
      // sharp ScaleSz-sized block whose edges line up with the grid lines.
      e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
      e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
      e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
      e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
      e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

      // The bitmap is drawn at ScaleSz times its own size.
      e.Graphics.DrawImage(Image, 0, 0, Image.Width * ScaleSz, Image.Height * ScaleSz);

      if (btn_Grid.Checked) {

        // The pixel grid is shown only for pen and flood tools. Rows are every ScaleSz, and
        // columns are every 2*ScaleSz, the width of a double-wide pixel. Cells that do not appear
        // multicolour get extra columns every ScaleSz inside them. At zoom 12, multicolour cells
        // show 24-pixel columns and other cells show 12-pixel columns.
        if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked) {
          for (int i = 0; i < bmpHgt; i += ScaleSz) e.Graphics.DrawLine(PenGridPixels, 0, i, bmpWdt, i);
          for (int i = 0; i < bmpWdt; i += (ScaleSz << 1)) e.Graphics.DrawLine(PenGridPixels, i, 0, i, bmpHgt);
          for (int cy = 0; cy < hch; cy++) {
            for (int cx = 0; cx < wch; cx++) {
              int col = Proj.Tiles.Items[Proj.Tiles.Cs].GetCell(cx, cy);
              if (!CP_ProjectPowerTools.CharAppearsMulticolour(Proj, col, Proj.Tiles.Cs)) {
                for (int i = 0; i < (wpx); i += ScaleSz) {
                  e.Graphics.DrawLine(PenGridPixels, cx*wpx + i, cy*hpx, cx*wpx + i, cy*hpx + hpx);
                }
              }
            }
          }
        }

        // Character lines are drawn last so they sit over the pixel lines.
        for (int i = 0; i < bmpWdt; i += wpx) e.Graphics.DrawLine(PenGridChars, i, 0, i, bmpHgt);
        for (int i = 0; i < bmpHgt; i += hpx) e.Graphics.DrawLine(PenGridChars, 0, i, bmpWdt, i);

      }

    }

    /// <summary>
    /// Operations handled by TransformSelectedRegion. The six swaps and Negative have cases only in
    /// its pixel branch.
    /// </summary>
    private enum TransformOps { Clear, ScrollUp, ScrollDown, ScrollLeft, ScrollRight, FlipLR, FlipTB, ReflectLR, ReflectTB,
      SwapChrMc1, SwapChrMc2, SwapChrBgr, SwapMc1Mc2, SwapMc1Bgr, SwapMc2Bgr, Negative }

    private void pbox_Main_MouseMove(object sender, MouseEventArgs e) {

      if (Proj == null) return;
      if (Proj.Tiles == null) return;

      int xp, yp;               //  pixel coordinate
      int xch, ych;             //  character coordinate
      int hpx;

      int typCueX = Proj.Tiles.Cs;

      // Coordinates outside the picture box are ignored. While a button is held the control keeps
      // receiving moves, which can carry negative or oversized coordinates.
      if (e.X >= 0 && e.X < pbox_Main.Width && e.Y >= 0 && e.Y < pbox_Main.Height) {

        // Converts to tile pixel and cell coordinates. At zoom 12, e.X = 100 gives xp = 8 and xch
        // = 1 (100 / 96).
        xp = e.X / ScaleSz;
        yp = e.Y / ScaleSz;

        xch = e.X / (ScaleSz << 3);
        ych = e.Y / (ScaleSz << 3);

        // Cell tools show cell coordinates, and pixel tools show pixel coordinates. The picker
        // also shows the cell's value in decimal and hex, for example "(2,1) = 65 ($41)".
        if (btn_CellSelector.Checked || btn_CellBrush.Checked || btn_CellPicker.Checked) {
          statLab1.Text = "(" + xch + "," + ych + ")";
          if (btn_CellPicker.Checked) {
            statLab1.Text += " = " + Proj.Tiles.Items[typCueX].GetCell(xch, ych).ToString();
            statLab1.Text += " ($" + Proj.Tiles.Items[typCueX].GetCell(xch, ych).ToString("X2") + ")";
          }
        }
        else {
          statLab1.Text = "(" + xp + "," + yp + ")";
        }

        // Hovering with no button pressed only updates the status text; a drag with either button
        // edits the tile.
        if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {

          if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked) {
            // Pixel tools need decompressed tiles. After offering decompression the event is
            // dropped, and drawing resumes on a later move.
            if (!Proj.Tiles.AreDecompressed()) {
              OfferDecompression();
              return;
            }
          }

          //  a multi-colour pen can't draw into a tile that appears high resolution
          if (e.Button == MouseButtons.Left) {
            if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked) {
              // Only the left button with colour 1 or 2, under Global or PerTile colouring, is
              // refused on a tile that does not appear multicolour. The right button always draws
              // pen 0.
              if (Proj.Settings.ActiveColour == 1 || Proj.Settings.ActiveColour == 2) {
                if (Proj.Settings.ColouringMethod == ColouringMethods.Global || Proj.Settings.ColouringMethod == ColouringMethods.PerTile) {
                  if (!CP_ProjectPowerTools.TileAppearsMulticolour(Proj, typCueX)) {
                    MessageBox.Show(
                      "You cannot draw into a high resolution tile with a multi-colour pen.",
                      "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                  }
                }
              }
            }
          }

          byte pen;
          int idx;

          // The left button draws ActiveColour, or Chars.Cs for the cell brush. The right button
          // erases with pen 0, or Chars.SpaceItem for the cell brush.
          if (e.Button == MouseButtons.Left) {
            pen = (byte)Proj.Settings.ActiveColour;
            idx = Proj.Chars.Cs;
          }
          else {
            pen = 0;
            idx = Proj.Chars.SpaceItem;
          }

          if (btn_Pen1.Checked) {
            // A drag reuses the XTile fetched at mouse down and fetches one only if none is held,
            // for example when mouse down returned early.
            if (XTile == null) {
              XTile = CP_XTileTransport.FetchGhost(Proj, typCueX);
            }
            if (XTile != null) {
              XTile.SetPixel(xp, yp, pen, Proj.Settings.ActivePenIsWide(), Proj.Settings);
              // Only marks the change; the undo entry is added once, at mouse up.
              SnapshotOnButtonUp = true;
            }
          }
          // Pen2 sets the centre pixel and its four neighbours. The horizontal step is 2 when the
          // pen is wide, so with xp = 10 the side pixels are 8 and 12; the vertical step is always
          // 1.
          if (btn_Pen2.Checked) {

            if (XTile == null) {
              XTile = CP_XTileTransport.FetchGhost(Proj, typCueX);
            }
            if (XTile != null) {
              XTile.SetPixel(xp, yp, pen, Proj.Settings.ActivePenIsWide(), Proj.Settings);
              bool wid = Proj.Settings.ActivePenIsWide();
              hpx = wid ? 2 : 1;
              XTile.SetPixel(xp - hpx, yp, pen, wid, Proj.Settings);
              XTile.SetPixel(xp + hpx, yp, pen, wid, Proj.Settings);
              XTile.SetPixel(xp, yp - 1, pen, wid, Proj.Settings);
              XTile.SetPixel(xp, yp + 1, pen, wid, Proj.Settings);
              SnapshotOnButtonUp = true;
            }

          }
          if (btn_CellBrush.Checked) {
            // A snapshot is marked only when SetCell returns true.
            if (Proj.Tiles.Items[typCueX].SetCell(xch, ych, (uint)idx)) {
              SnapshotOnButtonUp = true;
            }
          }

          // Redraws after every move that had a button pressed, whether or not anything changed.
          UpdateImage();

        }

      }
      else {
        // Leaving the drawable area clears the coordinate readout.
        statLab1.Text = "";
      }

    }

    private void pbox_Main_MouseDown(object sender, MouseEventArgs e) {

      // Focus is taken first so that a click on the tile ends editing in the name or tag box, as
      // in the Activated handler.
      statusStrip1.Focus();

      if (Proj == null) return;
      if (Proj.Tiles == null) return;

      int xp, yp;           //  pixel cordinates
      int xch, ych;         //  character cordinates
      int hpx;

      int typCueX = Proj.Tiles.Cs;

      if (e.X >= 0 && e.X < pbox_Main.Width && e.Y >= 0 && e.Y < pbox_Main.Height) {

        xp = e.X / ScaleSz;
        yp = e.Y / ScaleSz;

        xch = e.X / (ScaleSz << 3);
        ych = e.Y / (ScaleSz << 3);

        if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {

          if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked) {
            if (!Proj.Tiles.AreDecompressed()) {
              OfferDecompression();
              return;
            }
          }

          //  a multi-colour pen can't draw into a tile that appears high resolution
          if (e.Button == MouseButtons.Left) {
            if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked) {
              if (Proj.Settings.ActiveColour == 1 || Proj.Settings.ActiveColour == 2) {
                if (Proj.Settings.ColouringMethod == ColouringMethods.Global || Proj.Settings.ColouringMethod == ColouringMethods.PerTile) {
                  if (!CP_ProjectPowerTools.TileAppearsMulticolour(Proj, typCueX)) {
                    MessageBox.Show(
                      "You cannot draw into a high resolution tile with a multi-colour pen.",
                      "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                  }
                }
              }
            }
          }

          byte pen;
          int idx;

          if (e.Button == MouseButtons.Left) {
            pen = (byte)Proj.Settings.ActiveColour;
            idx = Proj.Chars.Cs;
          }
          else {
            pen = 0;
            idx = Proj.Chars.SpaceItem;
          }

          // A plain left click sets both corners to the clicked cell, giving a one-cell selection.
          // Shift+click moves only corner B to extend it. ClipSelectors runs after either change.
          if ((btn_CellSelector.Checked && e.Button == MouseButtons.Left)) {
            if ((ModifierKeys & Keys.Shift) == Keys.Shift) {
              Proj.Tiles.Items[typCueX].SelPointB.X = xch;
              Proj.Tiles.Items[typCueX].SelPointB.Y = ych;
            }
            else {
              Proj.Tiles.Items[typCueX].SelPointA.X = Proj.Tiles.Items[typCueX].SelPointB.X = xch;
              Proj.Tiles.Items[typCueX].SelPointA.Y = Proj.Tiles.Items[typCueX].SelPointB.Y = ych;
            }
            Proj.Tiles.Items[typCueX].ClipSelectors();
          }

          //  don't record a snapshot here, otherwise even just moving the mouse around, selecting
          //    will fill the undo stack with irrelevant operations

          if (btn_Pen1.Checked) {
            // Unlike a drag, a press always fetches a fresh XTile, so every stroke starts from the
            // tile's current state.
            XTile = CP_XTileTransport.FetchGhost(Proj, typCueX);
            if (XTile != null) {
              XTile.SetPixel(xp, yp, pen, Proj.Settings.ActivePenIsWide(), Proj.Settings);
              SnapshotOnButtonUp = true;
            }
          }
          if (btn_Pen2.Checked) {
            XTile = CP_XTileTransport.FetchGhost(Proj, typCueX);
            if (XTile != null) {
              XTile.SetPixel(xp, yp, pen, Proj.Settings.ActivePenIsWide(), Proj.Settings);
              bool wid = Proj.Settings.ActivePenIsWide();
              hpx = wid ? 2 : 1;
              XTile.SetPixel(xp - hpx, yp, pen, wid, Proj.Settings);
              XTile.SetPixel(xp + hpx, yp, pen, wid, Proj.Settings);
              XTile.SetPixel(xp, yp - 1, pen, wid, Proj.Settings);
              XTile.SetPixel(xp, yp + 1, pen, wid, Proj.Settings);
              SnapshotOnButtonUp = true;
            }
          }
          if (btn_Flood.Checked) {
            XTile = CP_XTileTransport.FetchGhost(Proj, typCueX);
            if (XTile != null) {
              // Reads the colour under the click first. FloodFill is given that colour as the one
              // to replace and pen as the new colour, and the wide flag is passed to both calls.
              byte orig = XTile.GetPixel(xp, yp, Proj.Settings.ActivePenIsWide());
              XTile.FloodFill(xp, yp, orig, pen, Proj.Settings.ActivePenIsWide(), Proj.Settings);
              SnapshotOnButtonUp = true;
            }
          }

          if (btn_CellBrush.Checked) {
            if (Proj.Tiles.Items[typCueX].SetCell(xch, ych, (uint)idx)) {
              SnapshotOnButtonUp = true;
            }
          }
          if (btn_CellPicker.Checked) {
            // The picker sets Chars.Cs, Ca and Cb all to the clicked cell's value. It asks every
            // form to update, because that state is shared with other forms, but records no undo
            // entry.
            Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = Proj.Tiles.Items[typCueX].GetCell(xch, ych);
            Proj.Rqst_UpdateAllForms = true;
          }

          UpdateImage();

        }

      }

    }

    private void pbox_Main_MouseUp(object sender, MouseEventArgs e) {

      if (Proj == null) return;

      // Ending the stroke drops XTile so the next press fetches again.
      XTile = null;

      if (SnapshotOnButtonUp) {
        // The flag is cleared before Add, so a drag of any length yields a single undo entry.
        SnapshotOnButtonUp = false;
        if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
      }

      // An update is requested on every mouse up, even one that changed nothing.
      Proj.Rqst_UpdateAllForms = true;

    }

    private void pbox_Main_MouseLeave(object sender, EventArgs e) {

      statLab1.Text = "Ready";

    }

    //  draw controls -------------------------------------------------------------------------------------------------

    //  select ............................................................

    private void btn_CellSelector_Click(object sender, EventArgs e) {

      // The six tool buttons act as one radio group. Because they are CheckOnClick, clicking the
      // active tool first unchecks it; setting Checked true here turns it back on.
      btn_CellSelector.Checked = true;
      btn_CellBrush.Checked = false;
      btn_CellPicker.Checked = false;
      btn_Pen1.Checked = false;
      btn_Pen2.Checked = false;
      btn_Flood.Checked = false;

      // UpdateImage is needed because the selector flag feeds DrawTile. UpdateForm is needed
      // because Select All, Cut and Paste depend on the selector.
      UpdateImage();
      UpdateForm();

    }

    //  char ..............................................................

    private void btn_CellBrush_Click(object sender, EventArgs e) {

      // Same radio pattern as the selector handler, with the cell brush as the chosen tool.
      btn_CellSelector.Checked = false;
      btn_CellBrush.Checked = true;
      btn_CellPicker.Checked = false;
      btn_Pen1.Checked = false;
      btn_Pen2.Checked = false;
      btn_Flood.Checked = false;

      UpdateImage();
      UpdateForm();

    }

    private void btn_CellPicker_Click(object sender, EventArgs e) {

      btn_CellSelector.Checked = false;
      btn_CellBrush.Checked = false;
      btn_CellPicker.Checked = true;
      btn_Pen1.Checked = false;
      btn_Pen2.Checked = false;
      btn_Flood.Checked = false;

      UpdateImage();
      UpdateForm();

    }

    //  detail ............................................................

    private void btn_Pen1_Click(object sender, EventArgs e) {

      // Same radio pattern, with the one-point pen. In ECM mode UpdateForm unchecks it again and
      // falls back to the cell brush.
      btn_CellSelector.Checked = false;
      btn_CellBrush.Checked = false;
      btn_CellPicker.Checked = false;
      btn_Pen1.Checked = true;
      btn_Pen2.Checked = false;
      btn_Flood.Checked = false;

      UpdateImage();
      UpdateForm();

    }

    private void btn_Pen2_Click(object sender, EventArgs e) {

      btn_CellSelector.Checked = false;
      btn_CellBrush.Checked = false;
      btn_CellPicker.Checked = false;
      btn_Pen1.Checked = false;
      btn_Pen2.Checked = true;
      btn_Flood.Checked = false;

      UpdateImage();
      UpdateForm();

    }

    private void btn_Flood_Click(object sender, EventArgs e) {

      btn_CellSelector.Checked = false;
      btn_CellBrush.Checked = false;
      btn_CellPicker.Checked = false;
      btn_Pen1.Checked = false;
      btn_Pen2.Checked = false;
      btn_Flood.Checked = true;

      UpdateImage();
      UpdateForm();

    }

    //  in the form of a toggle button

    private void btn_Grid_CheckedChanged(object sender, EventArgs e) {

      // The grid is drawn in Paint and not into the bitmap, so a repaint is enough.
      pbox_Main.Refresh();

    }

    private void btn_ZoomOut_Click(object sender, EventArgs e) {

      // Steps the zoom by one within SCALE_MIN..SCALE_MAX. The picture box is resized but the form
      // is not, so the panel scrolls or leaves a margin.
      if (ScaleSz > SCALE_MIN) {
        ScaleSz--;
        UpdateImage();
        UpdateForm();
      }

    }

    private void btn_ZoomIn_Click(object sender, EventArgs e) {

      if (ScaleSz < SCALE_MAX) {
        ScaleSz++;
        UpdateImage();
        UpdateForm();
      }

    }

    //  edit functions ------------------------------------------------------------------------------------------------

    private bool OfferDecompression() {

      // Returns true only when the user says Yes and Decompress succeeds; the decompression is
      // then recorded as an undo entry. Callers re-check AreDecompressed afterwards rather than
      // using this result.
      if (Proj == null) return false;

      if (MessageBox.Show(
        "This operation requires that the project's character and tile set data be decompressed.\r\n\r\n" +
        "Decompression will cause any unused characters to be lost.\r\n\r\n" +
        "Proceed?",
        "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {

        if (Proj.Decompress()) {
          if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
          UpdateImage();
          Proj.Rqst_UpdateAllForms = true;
          return true;
        }

      }

      return false;

    }

    private void mnu_SelectAll_Click(object sender, EventArgs e) {

      if (Proj == null) return;
      if (Proj.Tiles == null) return;

      // Select All acts only with the selector tool. Corner B is the last cell, so a 4x3 tile
      // selects (0,0) to (3,2).
      if (btn_CellSelector.Checked) {
        Proj.Tiles.Items[Proj.Tiles.Cs].SelPointA.X = 0;
        Proj.Tiles.Items[Proj.Tiles.Cs].SelPointA.Y = 0;
        Proj.Tiles.Items[Proj.Tiles.Cs].SelPointB.X = Proj.Tiles.Width - 1;
        Proj.Tiles.Items[Proj.Tiles.Cs].SelPointB.Y = Proj.Tiles.Height - 1;
        Proj.Tiles.Items[Proj.Tiles.Cs].ClipSelectors();
        UpdateImage();
        UpdateForm();
      }

    }

    private void mnu_Cut_Click(object sender, EventArgs e) {

      //  only do mnu sels -- see onmousedown
      if (tbox_TileName.Focused || tbox_TileTag.Focused) return;

      // From here on Proj, Tiles and Copier are known to be non-null.
      if (Proj == null || Copier == null) return;
      if (Proj.Tiles == null) return;

      int typCueX = Proj.Tiles.Cs;
      bool actioned = false;

      // The rectangle is built from the tile's two selection corners.
      SOLDENIA_Rect selRct = new SOLDENIA_Rect(Proj.Tiles.Items[typCueX].SelPointA,
                                       Proj.Tiles.Items[typCueX].SelPointB);

      if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
        // In ECM mode the selected cells are cut into TileRegion. Without the selector nothing is
        // cut, and no undo entry or update follows.
        if (btn_CellSelector.Checked) {
          if ((Copier.TileRegion = Proj.Tiles.Items[typCueX].Cut(selRct)) != null) actioned = true;
        }
      }
      else {
        // If the user declines decompression, the second check fails and nothing is cut.
        if (!Proj.Tiles.AreDecompressed()) OfferDecompression();
        if (Proj.Tiles.AreDecompressed()) {
          if (btn_CellSelector.Checked) {
            CP_XTile buf = CP_XTileTransport.FetchGhost(Proj, typCueX);
            if (buf != null) {
              // The pixels under the selection are cut from the ghost tile into XTileRegion.
              if ((Copier.XTileRegion = buf.Cut(selRct)) != null) actioned = true;
            }
          }
        }
      }

      // An undo entry and an update are made only when a cut took place.
      if (actioned) {
        UpdateImage();
        if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
        Proj.Rqst_UpdateAllForms = true;
      }

    }

    private void mnu_Copy_Click(object sender, EventArgs e) {

      //  only do mnu sels -- see onmousedown
      if (tbox_TileName.Focused || tbox_TileTag.Focused) return;

      if (Proj == null || Copier == null) return;
      if (Proj.Tiles == null) return;

      int typCueX = Proj.Tiles.Cs;

      SOLDENIA_Rect selRct = new SOLDENIA_Rect(Proj.Tiles.Items[typCueX].SelPointA,
                                       Proj.Tiles.Items[typCueX].SelPointB);

      // ECM copies either the selected cells or the whole tile, using a one-item range from
      // typCueX to typCueX.
      if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
        if (btn_CellSelector.Checked) {
          Copier.TileRegion = Proj.Tiles.Items[typCueX].Copy(selRct);
        }
        else {
          Copier.Tiles = Proj.Tiles.Copy(typCueX, typCueX);
        }
      }
      else {
        if (btn_CellSelector.Checked) {
          // Other modes copy pixels. A region comes from Fetch, and a whole tile is fetched as a
          // one-item range and also saved by SaveTilesToTempFile.
          CP_XTile buf = CP_XTileTransport.Fetch(Proj, typCueX);
          if (buf != null) Copier.XTileRegion = buf.Copy(selRct);
        }
        else {
          if ((Copier.XTiles = CP_XTileTransport.Fetch(Proj, typCueX, typCueX)) != null) {
            Copier.SaveTilesToTempFile();
          }
        }
      }

      // Copying does not change the project, so no undo entry is made. The update request
      // refreshes Paste enablement in other forms.
      Proj.Rqst_UpdateAllForms = true;

    }

    private void mnu_Paste_Click(object sender, EventArgs e) {

      int tx, ty;
      int typCueX;
      CP_XTile buf;
      bool actioned = false;

      //  only do mnu sels -- see onmousedown
      if (tbox_TileName.Focused || tbox_TileTag.Focused) return;

      if (Proj == null || Copier == null) return;
      if (Proj.Tiles == null) return;

      typCueX = Proj.Tiles.Cs;

      if (Proj.Settings.DisplayMode == DisplayModes.ECM) {

        if (btn_CellSelector.Checked) {

          // A region is pasted with its top-left at corner A. On success, corner B is moved to
          // span the pasted size: with A at (1,1) and a 2x3 region, B becomes (2,3).
          tx = Proj.Tiles.Items[typCueX].SelPointA.X;
          ty = Proj.Tiles.Items[typCueX].SelPointA.Y;

          if (Proj.Tiles.Items[typCueX].Paste(Copier.TileRegion, tx, ty)) {
            Proj.Tiles.Items[typCueX].SelPointB.X = tx + Copier.TileRegion.Width - 1;
            Proj.Tiles.Items[typCueX].SelPointB.Y = ty + Copier.TileRegion.Height - 1;
            Proj.Tiles.Items[typCueX].ClipSelectors();
            actioned = true;
          }

        }
        else {

          // Whole-tile paste needs the same width and height as this project's tiles and exactly
          // one item. Either check shows a message and returns without an update request.
          if (Copier.Tiles.Width != Proj.Tiles.Width || Copier.Tiles.Height != Proj.Tiles.Height) {
            MessageBox.Show(
              "The size of the tile(s) in the clipboard do not match this project.",
              "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
          }

          if (Copier.Tiles.Count != 1) {
            MessageBox.Show(
              "You cannot paste multiple items here.",
              "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
          }

          // The single clipboard tile replaces the tile at typCueX only when PasteOver returns
          // true.
          if (Proj.Tiles.PasteOver(Copier.Tiles, typCueX)) {
            actioned = true;
          }

        }

      }
      else {

        // The pixel path offers decompression and then re-checks, so declining leaves the tile
        // untouched.
        if (!Proj.Tiles.AreDecompressed()) {
          OfferDecompression();
        }

        if (Proj.Tiles.AreDecompressed()) {

          if (btn_CellSelector.Checked) {
            tx = Proj.Tiles.Items[typCueX].SelPointA.X;
            ty = Proj.Tiles.Items[typCueX].SelPointA.Y;
            buf = CP_XTileTransport.FetchGhost(Proj, typCueX);
            if (buf != null) {
              // Here actioned is set as soon as the ghost tile is fetched, whatever Paste does.
              // Corner B is adjusted as in the ECM branch.
              buf.Paste(Copier.XTileRegion, tx, ty);
              Proj.Tiles.Items[typCueX].SelPointB.X = tx + Copier.XTileRegion.Width - 1;
              Proj.Tiles.Items[typCueX].SelPointB.Y = ty + Copier.XTileRegion.Height - 1;
              Proj.Tiles.Items[typCueX].ClipSelectors();
              actioned = true;
            }
          }
          else {

            if (Copier.XTiles.Width != Proj.Tiles.Width || Copier.XTiles.Height != Proj.Tiles.Height) {
              MessageBox.Show(
                "The size of the tile(s) in the clipboard do not match this project.",
                "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              return;
            }

            if (Copier.XTiles.Count != 1) {
              MessageBox.Show(
                "You cannot paste multiple items here.",
                "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              return;
            }

            // Writes the one copied pixel tile over the tile at typCueX.
            if (CP_XTileTransport.InstallOver(Proj, Copier.XTiles, typCueX)) {
              actioned = true;
            }

          }

        }
      }

      // An undo entry is made only when something was pasted, but an update is requested in every
      // case that reaches this point.
      if (actioned) {
        UpdateImage();
        if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
      }

      Proj.Rqst_UpdateAllForms = true;

    }

    /// <summary>
    /// Applies op to the selection, or to the whole tile when the selector tool is off. Afterwards
    /// it records one undo entry and requests an update, only if the chosen operation reported a
    /// change.
    /// </summary>
    private void TransformSelectedRegion(TransformOps op) {

      int typCueX;
      CP_XTile xAll, xSel;
      bool actioned = false;

      if (Proj == null) return;
      if (Proj.Tiles == null) return;

      typCueX = Proj.Tiles.Cs;

      SOLDENIA_Rect selRct;
      if (btn_CellSelector.Checked) {
        selRct = new SOLDENIA_Rect(Proj.Tiles.Items[typCueX].SelPointA,
                               Proj.Tiles.Items[typCueX].SelPointB);
      }
      else {
        // Without the selector, the rectangle starts at 0,0 and uses the tile's Width and Height.
        selRct = new SOLDENIA_Rect(0, 0,
                               Proj.Tiles.Width, Proj.Tiles.Height);
      }

      // The cell branch runs when Shift alone is held (ModifierKeys must equal Keys.Shift exactly,
      // so Shift+Ctrl does not qualify) or in ECM mode. It acts only on regions of more than one
      // cell, so a 1x1 selection does nothing. The swap and Negative ops have no case here and
      // also do nothing.
      if (ModifierKeys == Keys.Shift || Proj.Settings.DisplayMode == DisplayModes.ECM) {
        if (selRct.Width*selRct.Height > 1) {
          switch (op) {
            case TransformOps.Clear: actioned |= Proj.Tiles.Items[typCueX].Clear(selRct); break;
            case TransformOps.ScrollUp: actioned |= Proj.Tiles.Items[typCueX].ScrollUp(selRct, true); break;
            case TransformOps.ScrollDown: actioned |= Proj.Tiles.Items[typCueX].ScrollDown(selRct, true); break;
            case TransformOps.ScrollLeft: actioned |= Proj.Tiles.Items[typCueX].ScrollLeft(selRct, true); break;
            case TransformOps.ScrollRight: actioned |= Proj.Tiles.Items[typCueX].ScrollRight(selRct, true); break;
            case TransformOps.FlipLR: actioned |= Proj.Tiles.Items[typCueX].FlipLR(selRct); break;
            case TransformOps.FlipTB: actioned |= Proj.Tiles.Items[typCueX].FlipTB(selRct); break;
            case TransformOps.ReflectLR: actioned |= Proj.Tiles.Items[typCueX].ReflectLR(selRct); break;
            case TransformOps.ReflectTB: actioned |= Proj.Tiles.Items[typCueX].ReflectTB(selRct); break;
          }
        }
      }
      else {

        if (!Proj.Tiles.AreDecompressed()) {
          OfferDecompression();
        }

        if (Proj.Tiles.AreDecompressed()) {

          // The pixel branch fetches the whole tile, copies the selected region into xSel, changes
          // xSel, pastes it back at the region's origin, and installs the result over the tile.
          // For example, a (1,0)-(2,1) selection is worked on as a separate 2x2-cell piece.
          if ((xAll = CP_XTileTransport.Fetch(Proj, typCueX)) != null) {

            if ((xSel = xAll.Copy(selRct)) != null) {

              switch (op) {
                case TransformOps.Clear: actioned |= xSel.Clear(); break;
                case TransformOps.ScrollUp: actioned |= xSel.ScrollUp(); break;
                case TransformOps.ScrollDown: actioned |= xSel.ScrollDown(); break;
                // The left, right and left-to-right operations receive Proj.Settings, while the
                // up, down and top-to-bottom ones do not.
                case TransformOps.ScrollLeft: actioned |= xSel.ScrollLeft(Proj.Settings); break;
                case TransformOps.ScrollRight: actioned |= xSel.ScrollRight(Proj.Settings); break;
                case TransformOps.FlipLR: actioned |= xSel.FlipLR(Proj.Settings); break;
                case TransformOps.FlipTB: actioned |= xSel.FlipTB(); break;
                case TransformOps.ReflectLR: actioned |= xSel.ReflectLR(Proj.Settings); break;
                case TransformOps.ReflectTB: actioned |= xSel.ReflectTB(); break;
                // As the menu labels show, pixel value 3 is the char colour, 1 and 2 are the
                // multi-colours, and 0 is the background. For example, "Char colour, Multi-colour
                // 1" swaps 3 and 1.
                case TransformOps.SwapChrMc1: actioned |= xSel.SwapMulticolours(3, 1); break;
                case TransformOps.SwapChrMc2: actioned |= xSel.SwapMulticolours(3, 2); break;
                case TransformOps.SwapChrBgr: actioned |= xSel.SwapMulticolours(3, 0); break;
                case TransformOps.SwapMc1Mc2: actioned |= xSel.SwapMulticolours(1, 2); break;
                case TransformOps.SwapMc1Bgr: actioned |= xSel.SwapMulticolours(1, 0); break;
                case TransformOps.SwapMc2Bgr: actioned |= xSel.SwapMulticolours(2, 0); break;
                case TransformOps.Negative: actioned |= xSel.Negative(); break;
              }

              // The paste back and install happen even when the operation reported no change; only
              // the undo entry and update depend on actioned.
              xAll.Paste(xSel, selRct.X, selRct.Y);
              CP_XTileTransport.InstallOver(Proj, xAll, typCueX);

            }
          }
        }
      }

      if (actioned) {
        UpdateImage();
        if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
        Proj.Rqst_UpdateAllForms = true;
      }

    }

    private void mnu_Clear_Click(object sender, EventArgs e) {

      // Each of these menu handlers passes one TransformOps value. The designer points the toolbar
      // buttons at the same handlers, so both routes behave alike.
      this.TransformSelectedRegion(TransformOps.Clear);

    }

    private void mnu_ScrollUp_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.ScrollUp);

    }

    private void mnu_ScrollDown_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.ScrollDown);

    }

    private void mnu_ScrollLeft_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.ScrollLeft);

    }

    private void mnu_ScrollRight_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.ScrollRight);

    }

    private void mnu_FlipLR_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.FlipLR);

    }

    private void mnu_FlipTB_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.FlipTB);

    }

    private void mnu_ReflectLR_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.ReflectLR);

    }

    private void mnu_ReflectTB_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.ReflectTB);

    }

    private void mnu_PixelSwapChrMc1_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.SwapChrMc1);

    }

    private void mnu_PixelSwapChrMc2_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.SwapChrMc2);

    }

    private void mnu_PixelSwapChrBgr_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.SwapChrBgr);

    }

    private void mnu_PixelSwapMc1Mc2_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.SwapMc1Mc2);

    }

    private void mnu_PixelSwapMc1Bgr_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.SwapMc1Bgr);

    }

    private void mnu_PixelSwapMc2Bgr_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.SwapMc2Bgr);

    }

    private void mnu_Negative_Click(object sender, EventArgs e) {

      this.TransformSelectedRegion(TransformOps.Negative);

    }

    //  name/tag ------------------------------------------------------------------------------------------------------

    private void mnu_ResetName_Click(object sender, EventArgs e) {

      // The name and tag menu items change only the tile at Cs, not the Ca..Cb range the text
      // boxes write to. Each records an undo entry, and unlike most handlers these do not check
      // Proj for null.
      Proj.Tiles.Items[Proj.Tiles.Cs].ResetName();
      if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
      Proj.Rqst_UpdateAllForms = true;

    }

    private void mnu_ResetTag_Click(object sender, EventArgs e) {

      Proj.Tiles.Items[Proj.Tiles.Cs].ResetTag();
      if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
      Proj.Rqst_UpdateAllForms = true;

    }

    private void mnu_ResetNameAndTag_Click(object sender, EventArgs e) {

      Proj.Tiles.Items[Proj.Tiles.Cs].ResetName();
      Proj.Tiles.Items[Proj.Tiles.Cs].ResetTag();
      if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
      Proj.Rqst_UpdateAllForms = true;

    }

    private void mnu_NameToLowerCase_Click(object sender, EventArgs e) {

      Proj.Tiles.Items[Proj.Tiles.Cs].NameToLowerCase();
      if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
      Proj.Rqst_UpdateAllForms = true;

    }

    private void mnu_NameToUpperCase_Click(object sender, EventArgs e) {

      Proj.Tiles.Items[Proj.Tiles.Cs].NameToUpperCase();
      if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
      Proj.Rqst_UpdateAllForms = true;

    }

    private void mnu_NameToTitleCase_Click(object sender, EventArgs e) {

      Proj.Tiles.Items[Proj.Tiles.Cs].NameToTitleCase();
      if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
      Proj.Rqst_UpdateAllForms = true;

    }

    //  tile navigation ---------------------------------------------------------------------------------------------

    private void mnu_PrevTile_Click(object sender, EventArgs e) {

      // An update is requested only when SelectPrevious reports that the selection moved;
      // SelectNext below works the same way.
      if (Proj.Tiles.SelectPrevious()) Proj.Rqst_UpdateAllForms = true;

    }

    private void mnu_NextTile_Click(object sender, EventArgs e) {

      if (Proj.Tiles.SelectNext()) Proj.Rqst_UpdateAllForms = true;

    }

    //  this one's here to ensure prevents the beep on key down handler on mac/linux
    private void tbox_TileTag_KeyDown(object sender, KeyEventArgs e) {

      int keyv = e.KeyValue;
      // Any Shift, Alt or Ctrl combination is blocked, so Shift+digit symbols cannot be typed.
      if (e.Shift || e.Alt || e.Control) {
        e.SuppressKeyPress = true;
        return;
      }

      // Everything is blocked except digits (48–57 are Keys.D0–D9), Backspace, Delete, the Left
      // and Right arrows and Enter. With MaxLength 3 this limits the box to up to three digits.
      e.SuppressKeyPress = true;
      if (keyv >= 48 && keyv <= 57) e.SuppressKeyPress = false;
      if (keyv == 8 || keyv == 46) e.SuppressKeyPress = false;
      if (keyv == 37 || keyv == 39) e.SuppressKeyPress = false;
      if (keyv == 13) e.SuppressKeyPress = false;

    }

    private void tbox_TileTag_TextChanged(object sender, EventArgs e) {

      byte tag;

      if (PreventActions) return;

      // Every item from Ca to Cb inclusive gets the same parsed tag. Text that is not a byte, such
      // as "" or "300", leaves the tags unchanged but still requests an update.
      for (int i = Proj.Tiles.Ca; i <= Proj.Tiles.Cb; i++) {
        if (byte.TryParse(tbox_TileTag.Text, out tag)) {
          Proj.Tiles.Items[i].Tag = tag;
          Proj.Rqst_UpdateAllForms = true;
        }
        else {
          Proj.Rqst_UpdateAllForms = true;
        }
      }

    }

    private void tbox_TileName_KeyDown(object sender, KeyEventArgs e) {

      int keyv = e.KeyValue;

      //  don't let the key get through this, because the handler
      //    will cause beeps on mac/linux, see checkSequenceChars()
      //    in implementation of TextBoxBase.ProcessDialogKey()

      e.SuppressKeyPress = true;
      // Only a fixed set of keys is allowed: letters A–Z (65–90), unshifted digits, Backspace,
      // Delete, the Left and Right arrows, and the four shifted or unshifted keys marked at the
      // end. Space and Enter are blocked here.
      if (keyv >= 65 && keyv <= 90) e.SuppressKeyPress = false;
      if (keyv >= 48 && keyv <= 57 && !e.Shift) e.SuppressKeyPress = false;
      if (e.KeyCode == Keys.Back) e.SuppressKeyPress = false;
      if (e.KeyCode == Keys.Delete) e.SuppressKeyPress = false;
      if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) e.SuppressKeyPress = false;
      if (e.KeyCode == Keys.OemMinus && e.Shift) e.SuppressKeyPress = false;  //  underscore
      if (keyv == 222 && !e.Shift) e.SuppressKeyPress = false;                //  apostrophe
      if (keyv == 52 && e.Shift) e.SuppressKeyPress = false;                  //  dollar
      if (keyv == 53 && e.Shift) e.SuppressKeyPress = false;                  //  percent

    }

    private void tbox_TileName_TextChanged(object sender, EventArgs e) {

      //  seems to be a race condition here if we try to set up yet another file change via
      //    TextChange event -- i.e. something getting stuck on a global that normally is reset
      //    to false at the end of the handler
      if (PreventActions) return;

      for (int i = Proj.Tiles.Ca; i <= Proj.Tiles.Cb; i++) {
        // Every item from Ca to Cb inclusive gets the same name. string.Copy gives each item its
        // own string instance.
        Proj.Tiles.Items[i].Name = string.Copy(tbox_TileName.Text);
      }
      Proj.Rqst_UpdateAllForms = true;

    }

    //  text box keyup - shortcuts like select all, undo, copy, etc.

    private void tbox_KeyUp(object sender, KeyEventArgs e) {

      // The exact type name is compared, so a subclass of TextBox would not match.
      if (sender != null && sender.GetType().Name == "TextBox") {
        switch (e.KeyData) {
          // Both boxes have ShortcutsEnabled false in the designer, so select all, cut, copy,
          // paste and undo are done here by hand. Ctrl+B, Ctrl+W and Ctrl+Y are accepted and do
          // nothing.
          case Keys.A|Keys.Control: (sender as TextBox).SelectAll(); e.Handled = true; break;
          case Keys.X|Keys.Control: (sender as TextBox).Cut(); e.Handled = true; break;
          case Keys.C|Keys.Control: (sender as TextBox).Copy(); e.Handled = true; break;
          case Keys.V|Keys.Control: (sender as TextBox).Paste(); e.Handled = true; break;
          case Keys.Z|Keys.Control: (sender as TextBox).Undo(); e.Handled = true; break;
          case Keys.B|Keys.Control: break;
          case Keys.W|Keys.Control: break;
          case Keys.Y|Keys.Control: break;
          default: break;
        }
        // Pressing Enter in either box records one undo entry covering the typed name or tag
        // changes. The update request is made only when an UndoRecorder exists.
        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return) {
          if (Proj.UndoRecorder != null) {
            Proj.UndoRecorder.Add();
            Proj.Rqst_UpdateAllForms = true;
          }
        }
      }

    }

  }
}
