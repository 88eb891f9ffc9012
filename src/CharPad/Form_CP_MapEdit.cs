/*
 * Shows a project's map as a zoomed, scrollable grid of chars or tiles and lets the user paint,
 * select, fill and transform its cells. GetRenderingMetrics turns the zoom, tile size and picture
 * box size into per-cell pixel sizes and visible cell counts. MakeImage asks the renderer for an
 * unscaled bitmap of just that visible region at the scroll offsets, and Paint enlarges it and
 * overlays the grid and selection marker. Mouse handlers convert pixels to map cells through the
 * gutter, cell size and scroll values, edit Proj.Map, and take one undo snapshot when the button
 * is released. Menu commands act on the selection corners SelPointA and SelPointB, then redraw,
 * record undo and set Proj.FormRequests flags so other windows refresh.
 */
#region Using Directives

using SOLDENIA = Nordevan;
using CHARS = Nordevan.Chars;

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion

namespace CharPad
{
  #region Forms

  public partial class Form_CP_MapEdit : Form
    {

    #region Private Constants

    /// <summary>
    /// Zoom factor range and start value; at scale N each source pixel becomes an N×N block, so an
    /// 8-pixel char spans 8N screen pixels.
    /// </summary>
    private const int SCALE_MIN = 1;
    private const int SCALE_MAX = 10;
    private const int SCALE_DEF = 2;
    /// <summary>
    /// Pixels left empty at the top and left of the picture box before map cell 0. Every
    /// pixel-to-cell conversion subtracts it and every draw offset adds it.
    /// </summary>
    private const int GUTTER_SZ = 3;
    /// <summary>
    /// One extra pixel that ResetSize adds to the target picture box size.
    /// </summary>
    private const int SLACK_SZ = 1;

    #endregion

    #region Private Members

    /// <summary>
    /// Caption used for message boxes shown by this window.
    /// </summary>
    string AppName;

    /// <summary>
    /// Shared project objects handed in by the owner. The form edits Proj.Map, reads the brush from
    /// Proj.Tiles or Proj.Chars, and posts refresh requests through Proj.FormRequests.
    /// </summary>
    CHARS.CP_Project Proj;
    CHARS.CP_CopyStore Copier;
    CHARS.CP_Renderer Rend;
    CHARS.CP_FlexiGrid FlexiGrid;

    /// <summary>
    /// Unscaled render of the visible region from the renderer, enlarged by ScaleSz in Paint. Paint
    /// draws nothing while it is null.
    /// </summary>
    private Bitmap Bmp_x1;

    /// <summary>
    /// Current zoom factor; the wheel and zoom buttons keep it within 1..10.
    /// </summary>
    private int    ScaleSz;

    /// <summary>
    /// Last mouse position seen by MouseMove, plus any sub-cell pan distance left over; pan drags
    /// measure movement from here.
    /// </summary>
    int            PanClick_X;
    int            PanClick_Y;

    /// <summary>
    /// Dashed pen for cell grid lines, dashed pen in the flexi grid's colour and width, and the
    /// 3-pixel yellow pen for the selection marker.
    /// </summary>
    Pen            PenGridCell;
    Pen            PenGridFlexi;
    Pen            PenBox;

    /// <summary>
    /// Screen size of one char and one map cell at the current zoom, set by GetRenderingMetrics. A
    /// map cell is a whole tile of several chars when the project has tiles, otherwise one char.
    /// </summary>
    private int    ScaledCharWidth;
    private int    ScaledCharHeight;
    private int    ScaledTileWidth;
    private int    ScaledTileHeight;

    private int    ColumnCount_Useable;       // Number of columns that fit in the physical layout.
    private int    RowCount_Useable;          // Number of rows that fit in the physical layout.

    private int    ColumnCount_Used;          // Number of columns to show in the visual layout.
    private int    RowCount_Used;             // Number of rows to show in the visual layout.

    /// <summary>
    /// Equal to the map's dimensions; ConfigureScrollBars uses them as the scroll bar maximums.
    /// </summary>
    private int    ColumnCount_Ideal;         // Number of columns to reference in the image.
    private int    RowCount_Ideal;            // Number of rows to reference in the image.

    /// <summary>
    /// Set by any paint or flood fill during a mouse press so MouseUp records one undo step for the
    /// whole stroke instead of one per cell.
    /// </summary>
    bool           SnapshotOnButtonUp;

    /// <summary>
    /// Tool that was active before the space bar switched to pan; null whenever no temporary pan is
    /// in progress.
    /// </summary>
    private ToolStripButton RevertToButton;

    #endregion

    #region Constructor

    /// <summary>
    /// Stores the shared objects, assigns shortcut keys and pens, resets zoom and scroll, then
    /// renders once. MouseWheel is attached here rather than in InitializeComponent.
    /// </summary>
    public Form_CP_MapEdit(Form owner, string appName, CHARS.CP_Project project, CHARS.CP_CopyStore copier, CHARS.CP_Renderer renderer, CHARS.CP_FlexiGrid flexiGrid)
      {
      InitializeComponent();

      this.DoubleBuffered = true;
      // Diagnostic switches; when turned on, UpdateImage writes scroll bar values or a render
      // count into the window title.
      DebugScrollBars = false;
      DebugRendering = false;
      DebugRenderCount = 0;

      Owner = owner;
      AppName = appName;
      Proj = project;
      Copier = copier;
      Rend = renderer;
      FlexiGrid = flexiGrid;

      // Add shortcut keys to right-click menu items that don't have them baked in.

      mnu_SelectAll      .ShortcutKeys = Keys.A | Keys.Control;
      // Alt and Ctrl+Alt shortcuts for inserting and deleting rows and columns.
      mnu_InsertBlankRow .ShortcutKeys = Keys.R | Keys.Alt;
      mnu_InsertBlankColumn.ShortcutKeys = Keys.C | Keys.Alt;
      mnu_DeleteRow      .ShortcutKeys = Keys.R | Keys.Control | Keys.Alt;
      mnu_DeleteColumn   .ShortcutKeys = Keys.C | Keys.Control | Keys.Alt;

      // Add shortcut keys to clipboard menu items.

      mnu_Clear          .ShortcutKeys = Keys.Control | Keys.Delete;
      mnu_Cut            .ShortcutKeys = Keys.Control | Keys.X;
      mnu_Copy           .ShortcutKeys = Keys.Control | Keys.C;
      mnu_Paste          .ShortcutKeys = Keys.Control | Keys.V;

      // Add shortcut keys to scrolling menu items.

      mnu_ScrollUp       .ShortcutKeys = Keys.Control | Keys.U;        // because unassigned
      mnu_ScrollDown     .ShortcutKeys = Keys.Control | Keys.D;        // because unassigned
      mnu_ScrollLeft     .ShortcutKeys = Keys.Control | Keys.L;        // because unassigned
      mnu_ScrollRight    .ShortcutKeys = Keys.Control | Keys.R;        // because unassigned

      // Add shortcut keys to flipping and reflecting menu items.

      mnu_FlipLR         .ShortcutKeys = Keys.Control | Keys.F;
      mnu_FlipTB         .ShortcutKeys = Keys.Control | Keys.G;
      mnu_ReflectLR      .ShortcutKeys = Keys.Control | Keys.H;
      mnu_ReflectTB      .ShortcutKeys = Keys.Control | Keys.J;

      // Add shortcut keys to brush selector menu items.

      mnu_PrevBrush      .ShortcutKeys = Keys.Control | Keys.Space | Keys.MButton | Keys.LButton;
      mnu_NextBrush      .ShortcutKeys = Keys.Control | Keys.Space | Keys.RButton | Keys.LButton | Keys.MButton;

      // F-key defaults.

      mnu_InsertBlankRow .ShortcutKeys = Keys.F9;
      mnu_InsertBlankColumn.ShortcutKeys = Keys.F10;
      mnu_DeleteRow      .ShortcutKeys = Keys.Control | Keys.F9;
      mnu_DeleteColumn   .ShortcutKeys = Keys.Control | Keys.F10;

      // Modify the right-click popup menu.

      menuStrip1.Visible = false;
      // The strip itself stays hidden; its Map menu is marked for insertion at index 9 when this
      // strip is merged into another one.
      menuStrip1.AllowMerge = true;              // Opens a can of worms but don't forget to un-set it when done.

      menuStrip1.Items[0].MergeAction = MergeAction.Insert;
      menuStrip1.Items[0].MergeIndex = 9;        // After pixel editor's own items.
      menuStrip1.Items[0].Visible = true;

      // The background uses the renderer's grid colour, so the gutter and any space past the map's
      // edge share that colour.
      pbox_Main.BackColor = Color.FromArgb( (int)Rend.COLR_GRID1);

      PenGridCell = new Pen(Color.FromArgb((int)Rend.COLR_GRID1));
      PenGridCell.Width = 1.0F;
      PenGridCell.DashStyle = DashStyle.Dash;

      PenGridFlexi = new Pen( Color.FromArgb( (int)FlexiGrid.LineColourARGB) );
      PenGridFlexi.Width = (float)FlexiGrid.LineWidth;
      PenGridFlexi.DashStyle = DashStyle.Dash;

      PenBox = new Pen(Color.Yellow);
      PenBox.Width = 3.0F;
      PenBox.DashStyle = DashStyle.Solid;

      // ResetControls calls UpdateForm, which reads Proj, Copier and the scroll bars, so it must
      // follow the field assignments above.
      ResetControls();
      
      // No stroke is pending and no temporary pan is active when the window opens.
      SnapshotOnButtonUp = false;

      RevertToButton = null;

      // UpdateImage computes metrics and renders; UpdateForm then sizes the scroll bars from those
      // metrics.
      UpdateImage();
      UpdateForm();
      this.MouseWheel += Form_CP_MapEdit_MouseWheel;
      }

    #endregion

    #region Event Handlers

    /// <summary>
    /// A click on the close box only hides the window, so this instance and its zoom, scroll and
    /// tool state survive for reuse. Any other close reason lets the form close normally. Hiding
    /// also asks every form to refresh.
    /// </summary>
    private void Form_CP_MapEdit_FormClosing(object sender, FormClosingEventArgs e)
      {
      // TRAP :

      e.Cancel = false;

      // Check for the user clicking the X button :

      if (e.CloseReason == CloseReason.UserClosing)
        {
        // Cancel this close event and just hide.

        e.Cancel = true;
        // Hide instead of dispose; the owner can show the same instance again.
        this.Hide();
        if (Proj != null) { Proj.FormRequests.Rqst_UpdateAllForms = true; }
        }

      }

    /// <summary>
    /// Focus goes to the status strip because its key handlers provide the hold-space-to-pan
    /// shortcut.
    /// </summary>
    private void Form_CP_MapEdit_Activated(object sender, EventArgs e)
      {
      statusStrip1.Focus();
      }

    #endregion

    #region Reset

    /// <summary>
    /// Returns to zoom 2, scrolls to the top-left, turns the cell grid on and shades and blur off.
    /// Setting those checked states fires their CheckedChanged handlers, each of which calls
    /// UpdateImage.
    /// </summary>
    public void ResetControls()
      {
      ScaleSz = SCALE_DEF;

      scrb_X.Value = scrb_X.Minimum;
      scrb_Y.Value = scrb_Y.Minimum;

      btn_CellGrid.Checked = true;
      btn_Shades.Checked = false;
      btn_Blur.Checked = false;

      UpdateForm();
      }

    /// <summary>
    /// Resizes the window so the picture box fits 40×25 chars at the current zoom plus gutter and
    /// slack; the box is anchored on all sides, so it changes by the same amount as the form. At
    /// zoom 2 the target is 40*8*2+3+1 = 644 by 25*8*2+3+1 = 404 pixels. The sum counts plain
    /// 8-pixel chars, not tiles.
    /// </summary>
    public void ResetSize()
      {
      this.Width  = this.Width  - pbox_Main.Width  + (40*8*ScaleSz + GUTTER_SZ) + SLACK_SZ;
      this.Height = this.Height - pbox_Main.Height + (25*8*ScaleSz + GUTTER_SZ) + SLACK_SZ;
      }

    #endregion

    #region Metrics

    /// <summary>
    /// Returns false without touching any metric when the project, its chars or its map is missing,
    /// leaving the previous values in place.
    /// </summary>
    private bool GetRenderingMetrics()
      {
      // Calculate physical rendering sizes and counts.

      if (Proj == null) { return false; }
      if (Proj.Chars == null || Proj.Map == null ) { return false; }

      int mapColumns = Proj.Map.GetWidth();
      int mapRows    = Proj.Map.GetHeight();

      int wide, high;

      // With no tile set each map cell is a single char, so a cell counts as 1×1 chars.
      if (Proj.Tiles != null)
        {
        wide = Proj.Tiles.GetWidth();
        high = Proj.Tiles.GetHeight();
        }
      else
        {
        wide = 1;
        high = 1;
        }

      ScaledCharWidth  = ScaleSz << 3;      // Equivalent to ScaleSz * 8;
      ScaledCharHeight = ScaleSz << 3;      // Equivalent to ScaleSz * 8;
      ScaledTileWidth  = ScaledCharWidth  * wide;
      ScaledTileHeight = ScaledCharHeight * high;

      // Calculate space sizes and counts.

      ColumnCount_Useable = (pbox_Main.Width  - GUTTER_SZ) / ScaledTileWidth;
      if (((pbox_Main.Width  - GUTTER_SZ) % ScaledTileWidth) != 0) { ColumnCount_Useable += 1; }

      RowCount_Useable    = (pbox_Main.Height - GUTTER_SZ) / ScaledTileHeight;
      // Same rounding for rows, so a partly visible bottom row is also rendered.
      if (((pbox_Main.Height - GUTTER_SZ) % ScaledTileHeight)  != 0) { RowCount_Useable += 1; }

      ColumnCount_Ideal   = Proj.Map.GetWidth();
      RowCount_Ideal      = Proj.Map.GetHeight();

      // Near the end of the map fewer columns remain than fit: a 100-column map scrolled to 90
      // uses 10 columns even when 20 would fit.
      if (ColumnCount_Useable > (mapColumns - scrb_X.Value)) { ColumnCount_Used = (mapColumns - scrb_X.Value); }
      else { ColumnCount_Used = ColumnCount_Useable; }

      if (RowCount_Useable    > (mapRows    - scrb_Y.Value)) { RowCount_Used    = (mapRows    - scrb_Y.Value); }
      else { RowCount_Used    = RowCount_Useable;    }

      return true;
      }

    /// <summary>
    /// Each bar ranges over 0..map size and one page equals the number of cells that fit. Passing
    /// false reuses the metrics from the last GetRenderingMetrics call.
    /// </summary>
    private void ConfigureScrollBars(bool refreshMetrics)
      {
      if (refreshMetrics) { GetRenderingMetrics(); }

      scrb_X.Minimum = 0;
      scrb_X.Maximum = ColumnCount_Ideal;
      scrb_X.SmallChange = 1;
      scrb_X.LargeChange = ColumnCount_Useable;

      scrb_Y.Minimum = 0;
      scrb_Y.Maximum = RowCount_Ideal;
      scrb_Y.SmallChange = 1;
      scrb_Y.LargeChange = RowCount_Useable;

      ClipScrollBars();
      }

    /// <summary>
    /// A WinForms scroll bar can only be dragged to Maximum-LargeChange+1, but code can set Value
    /// higher; this pulls both bars back to that limit. Example: Maximum 100 and LargeChange 20
    /// give 81.
    /// </summary>
    private void ClipScrollBars()
      {
      if (scrb_X.Value > scrb_X.Maximum - scrb_X.LargeChange + 1) { scrb_X.Value = scrb_X.Maximum - scrb_X.LargeChange + 1; }
      if (scrb_Y.Value > scrb_Y.Maximum - scrb_Y.LargeChange + 1) { scrb_Y.Value = scrb_Y.Maximum - scrb_Y.LargeChange + 1; }
      }

    /// <summary>
    /// Only scrb_Y is reported, and only while DebugScrollBars is on.
    /// </summary>
    private void ShowScrollBarInfo()
      {
      ScrollBar bar = scrb_Y;

      if (DebugScrollBars)
        {
        this.Text = string.Format("Min:{0}, Max:{1}, Value:{2}, SmCh:{3}, LgCh:{4}", 
          bar.Minimum, bar.Maximum, bar.Value, bar.SmallChange, bar.LargeChange );
        }
      }

    #endregion

    #region Update

    /// <summary>
    /// Refreshes the size boxes, scroll bars, status text and command availability. Every editing
    /// command starts disabled and is re-enabled only in Selector mode; select all and crop further
    /// need a map larger than one cell, cut and copy need a copy store, and paste needs a map
    /// region held in it.
    /// </summary>
    public void UpdateForm()
      {
      if (Proj == null) { return; }
      if (Proj.Map == null ) { return; }

      tbox_Width.Text = Proj.Map.GetWidth().ToString();
      tbox_Height.Text = Proj.Map.GetHeight().ToString();
      // Metrics are refreshed here because zoom or map size may have changed since the last
      // render.
      ConfigureScrollBars(true);

      // Update the status bar:

      statLab2.Text = (Proj.Map.GetWidth()*Proj.Map.GetHeight()).ToString() + " Cells";
      statLab2.Text += " | Zoom x" + ScaleSz.ToString();

      // Configure the menu and buttons:

      mnu_SelectAll.Enabled = false;
      mnu_Crop.Enabled = false;
      mnu_FILL.Enabled = false;
      mnu_INSERT.Enabled = false;
      mnu_DELETE.Enabled = false;
      mnu_Cut.Enabled = false; 
      mnu_Copy.Enabled = false;
      mnu_Paste.Enabled = false;

      btn_Cut.Enabled = false;
      btn_Copy.Enabled = false;
      btn_Paste.Enabled = false;


      if (btn_Selector.Checked)
        {
        mnu_SelectAll.Enabled  = Proj.Map.GetArea() > 1;
        mnu_Crop.Enabled       = Proj.Map.GetArea() > 1;

        mnu_FILL.Enabled       = true;
        mnu_INSERT.Enabled     = true;
        mnu_DELETE.Enabled     = true;

        mnu_Cut.Enabled        = (Copier != null);
        mnu_Copy.Enabled       = (Copier != null);

        btn_Cut.Enabled        = (Copier != null);
        btn_Copy.Enabled       = (Copier != null);

        if (Copier != null)
          {
          mnu_Paste.Enabled    = (Copier.MapRegion != null);
          btn_Paste.Enabled    = (Copier.MapRegion != null);
          }
        }
      }

    /// <summary>
    /// Metrics must be computed before MakeImage because rendering uses the usable counts and the
    /// scroll values. Refresh repaints immediately rather than waiting for the next paint message.
    /// </summary>
    public void UpdateImage()
      {
      GetRenderingMetrics();

      MakeImage();
      pbox_Main.Refresh();

      // Optional code for diagnostics: 

      ShowScrollBarInfo();

      if (DebugRendering)
        {
        DebugRenderCount += 1;
        this.Text = String.Format("UpdateImage has been called {0} times.", DebugRenderCount);
        }
      }

    /// <summary>
    /// Renders only the usable region starting at the scroll position, at one screen pixel per
    /// source pixel; the selector and shades flags are passed to the renderer. Returns false when
    /// there is nothing to draw.
    /// </summary>
    private bool MakeImage()
      {
      if (Proj == null || Rend == null) { return false; }

      bool useSelector = btn_Selector.Checked;
      // The full usable counts are requested, including a partial last cell, so the edges of the
      // box are covered.
      Bmp_x1 = Rend.DrawMapRegion(Proj, ColumnCount_Useable, RowCount_Useable, scrb_X.Value, scrb_Y.Value, useSelector, btn_Shades.Checked);

      if (Bmp_x1 == null) { return false; }

	  return true;
      }

    #endregion

    #region Picture Box - Paint

    /// <summary>
    /// Enlarges Bmp_x1 by ScaleSz at the gutter offset, then overlays dashed cell lines and, in
    /// Selector mode, a marker beside selection corner A.
    /// </summary>
    private void pbox_Main_Paint(object sender, PaintEventArgs e)
      {
      // TRAP :

      if (Proj == null || Bmp_x1 == null) { return; }
      if (Proj.Map == null) { return; }

      // Implement Blur / Anti-aliasing :

      if (ScaleSz > 1)
        {
        // These settings apply only when zooming: SourceCopy writes bitmap pixels without
        // blending, and the half pixel offset makes nearest-neighbour enlargement give evenly
        // sized blocks.
        e.Graphics.SmoothingMode        = SmoothingMode.None;
        e.Graphics.CompositingMode      = CompositingMode.SourceCopy;
        e.Graphics.CompositingQuality   = CompositingQuality.HighSpeed;
        e.Graphics.PixelOffsetMode      = PixelOffsetMode.Half;

        if (btn_Blur.Checked)
          {
          // Gives pleasant "all at once" blur that's like a Game Boy but not retro style:

          e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
          }
        else
          {
          // Looks jaggy, like a retro game console:

          e.Graphics.InterpolationMode  = InterpolationMode.NearestNeighbor;
          }
        }

      // Draw either unscaled (at scale 1) or zoomed (all other scales) :

      if (ScaleSz > 1) { e.Graphics.DrawImage(Bmp_x1, GUTTER_SZ, GUTTER_SZ, Bmp_x1.Width * ScaleSz, Bmp_x1.Height * ScaleSz); }
      else             { e.Graphics.DrawImageUnscaled(Bmp_x1, GUTTER_SZ, GUTTER_SZ); }

      // Grid lines stop at the edge of the cells actually used, so none are drawn in the empty
      // area past the end of the map.
      int pixelWidth  = ColumnCount_Used*ScaledTileWidth;
      int pixelHeight = RowCount_Used*ScaledTileHeight;

      int pos;

      // Draw cells:
      
      if (btn_CellGrid.Checked)
        {
        // Lines start one cell in, so no line is drawn on the outer left or top edge.
        pos = ScaledTileWidth;

        while (pos < pixelWidth)
          {
          e.Graphics.DrawLine(PenGridCell, GUTTER_SZ + pos, GUTTER_SZ, GUTTER_SZ + pos, GUTTER_SZ + pixelHeight);
          pos += ScaledTileWidth;
          }

        pos = ScaledTileHeight;

        while (pos < pixelHeight)
          {
          e.Graphics.DrawLine(PenGridCell, GUTTER_SZ, GUTTER_SZ + pos, GUTTER_SZ + pixelWidth, GUTTER_SZ + pos);
          pos += ScaledTileHeight;
          }
        }

      // Determine draw position upper left:

      int drawX = GUTTER_SZ + (Proj.Map.SelPointA.X - scrb_X.Value)*ScaledTileWidth - 1;
      int drawY = GUTTER_SZ + (Proj.Map.SelPointA.Y - scrb_Y.Value)*ScaledTileHeight - 1;

      if (btn_Selector.Checked)
        {
        // Two vertical bars frame the left and right sides of corner A's cell; the +2 places the
        // right bar just past the cell edge.
        e.Graphics.DrawLine(PenBox, drawX, drawY + 1, drawX, drawY + ScaledTileHeight);                          // Left part
        e.Graphics.DrawLine(PenBox, drawX + ScaledTileWidth + 2, drawY + 1, drawX + ScaledTileWidth + 2, drawY + ScaledTileHeight); // Right part
        }

      }

    #endregion

    #region Picture Box - Mouse

    /// <summary>
    /// Updates the cursor and status text, paints while a button is held with a brush tool, and
    /// drags the view in pan mode. Selector, flood fill and picker do nothing here; they act only
    /// on button press.
    /// </summary>
    private void pbox_Main_MouseMove(object sender, MouseEventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      bool UpdateNeeded = false;
      int remX = 0;
      int remY = 0;

      // Cursor

      if (btn_Pan.Checked)
        {
        pbox_Main.Cursor = Cursors.SizeAll;
        }
	  else
		{
		pbox_Main.Cursor = Cursors.Default;
		}

      // Selected Char:

      uint brush;

      // The brush is the selected tile when the project has tiles, otherwise the selected char.
      if (Proj.Tiles != null) { brush = (uint)Proj.Tiles.Cs; }
      else                    { brush = (uint)Proj.Chars.Cs; }

      // Cell Location:

      bool b = (e.X >= GUTTER_SZ && e.X < pbox_Main.Width && e.Y >= GUTTER_SZ && e.Y < pbox_Main.Height);
      int mapCol = (int)((e.X - GUTTER_SZ) / ScaledTileWidth) + scrb_X.Value;
      int mapRow = (int)((e.Y - GUTTER_SZ) / ScaledTileHeight) + scrb_Y.Value;
      bool inBounds = (mapCol >= 0 && mapCol < Proj.Map.GetWidth() && mapRow >= 0 && mapRow < Proj.Map.GetHeight());

      // Status Bar:

      if (b && inBounds != false)
        {
        if (btn_Pan.Checked) { statLab1.Text = ""; }
        else
          {
          int cell = Proj.Map.GetCell(mapCol, mapRow);

          statLab1.Text = "(" + mapCol.ToString() + "," + mapRow.ToString() + ")";

          if (Proj.Tiles == null)
            {
            statLab1.Text += " = Char " + cell.ToString();
            statLab1.Text += " ($" + cell.ToString("X2") + ")";
            }
          else
            {
            statLab1.Text += " = Tile " + cell.ToString();
            statLab1.Text += " ($" + cell.ToString("X2");
            // The cell value is used as an index into Proj.Tiles.Items to show that tile's name
            // and tag.
            statLab1.Text += ", Name = \"" + Proj.Tiles.Items[cell].Name + "\"";
            statLab1.Text += ", Tag = " + Proj.Tiles.Items[cell].Tag.ToString() + ")";
            }

          if (btn_Selector.Checked)
            {
            // Area is the size of the rectangle spanned by corners A and B.
            SOLDENIA.SOLDENIA_Rect selectRect = new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB);
            statLab1.Text += " | Area = " + selectRect.Width.ToString() + "x" + selectRect.Height.ToString();
            }
          }
        }
      else
        {
        statLab1.Text = "";
        } 

      // Mouse Buttons:

      if (btn_Brush1.Checked)
        {
        if (b)
          {
          if (inBounds)
            {
            if (e.Button == MouseButtons.Left)
              {
              // Only a true result from SetCell triggers a redraw and marks the stroke for an undo
              // snapshot.
              if (Proj.Map.SetCell(mapCol, mapRow, brush)) { UpdateNeeded = true; SnapshotOnButtonUp = true; }
              }
            else if (e.Button == MouseButtons.Right)
              {
              // Right button erases to the map's space value.
              if (Proj.Map.SetCell(mapCol, mapRow, Proj.Map.SpaceValue)) { UpdateNeeded = true; SnapshotOnButtonUp = true; }
              }
            }
          }
        }

      if (btn_Brush2.Checked)
        {
        if (b)
          {
          if (inBounds)
            {
            if (e.Button == MouseButtons.Left)
              {
              // Brush 2 sets a plus shape of five cells; neighbours beyond the map edge are passed
              // to SetCell unchanged.
              Proj.Map.SetCell(mapCol, mapRow, brush);
              Proj.Map.SetCell(mapCol - 1, mapRow, brush);
              Proj.Map.SetCell(mapCol + 1, mapRow, brush);
              Proj.Map.SetCell(mapCol, mapRow - 1, brush);
              Proj.Map.SetCell(mapCol, mapRow + 1, brush);

              UpdateNeeded = true; SnapshotOnButtonUp = true;
              }
            else if (e.Button == MouseButtons.Right)
              {
              Proj.Map.SetCell(mapCol, mapRow, Proj.Map.SpaceValue);
              Proj.Map.SetCell(mapCol - 1, mapRow, Proj.Map.SpaceValue);
              Proj.Map.SetCell(mapCol + 1, mapRow, Proj.Map.SpaceValue);
              Proj.Map.SetCell(mapCol, mapRow - 1, Proj.Map.SpaceValue);
              Proj.Map.SetCell(mapCol, mapRow + 1, Proj.Map.SpaceValue);

              UpdateNeeded = true; SnapshotOnButtonUp = true;
              }
            }
          }
        }


      if (btn_Pan.Checked)
        {
        // Pan mouse-drag mode, left button:

        if (e.Button == MouseButtons.Left)
          {
          // Pan the map underneath the button, in whole cells; leftover pixels carry into the
          // next move:

          int chgX = (PanClick_X - e.X) / ScaledTileWidth;
          int chgY = (PanClick_Y - e.Y) / ScaledTileHeight;
          remX = (PanClick_X - e.X) % ScaledTileWidth;
          remY = (PanClick_Y - e.Y) % ScaledTileHeight;

          int newScrbXVal = scrb_X.Value + chgX;
          int newScrbYVal = scrb_Y.Value + chgY;

          // Clamp to 0 and the reachable limit first, because assigning a scroll bar Value outside
          // Minimum..Maximum throws.
          if      (newScrbXVal < 0                                                 ) { newScrbXVal = 0; }
          else if (newScrbXVal > scrb_X.Maximum - scrb_X.LargeChange + 1) { newScrbXVal = scrb_X.Maximum - scrb_X.LargeChange + 1; }

          if      (newScrbYVal < 0                                                 ) { newScrbYVal = 0; }
          else if (newScrbYVal > scrb_Y.Maximum - scrb_Y.LargeChange + 1) { newScrbYVal = scrb_Y.Maximum - scrb_Y.LargeChange + 1; }

          // Setting Value raises ValueChanged, which clips and redraws, so UpdateNeeded is not set
          // for panning.
          scrb_X.Value = newScrbXVal;
          scrb_Y.Value = newScrbYVal;
          }
        }

      // Later times:

      PanClick_X = e.X + remX;
      PanClick_Y = e.Y + remY;
      if (UpdateNeeded) { UpdateImage(); }
      }

    /// <summary>
    /// Applies the single-click action of the active tool at the clicked cell, then flags every
    /// form for refresh. Clicks in the gutter, outside the box or past the map end are ignored.
    /// </summary>
    private void pbox_Main_MouseDown(object sender, MouseEventArgs e)
      {
      // Do anything relevant to the cursor:

      statusStrip1.Focus();

      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      bool UpdateNeeded = false;

      // Selected Char:

      uint brush;

      if (Proj.Tiles != null) { brush = (uint)Proj.Tiles.Cs; }
      else                    { brush = (uint)Proj.Chars.Cs; }

      // In Range?

      if (e.X >= GUTTER_SZ && e.X < pbox_Main.Width && e.Y >= GUTTER_SZ && e.Y < pbox_Main.Height)
        {
        // Where?

        int mapCol = (int)((e.X - GUTTER_SZ) / ScaledTileWidth) + scrb_X.Value;
        int mapRow = (int)((e.Y - GUTTER_SZ) / ScaledTileHeight) + scrb_Y.Value;

        if (mapCol >= 0 && mapCol < Proj.Map.GetWidth() && mapRow >= 0 && mapRow < Proj.Map.GetHeight())
          {
          // Remember :

          int restoreVal = Proj.Map.GetCell(mapCol, mapRow);

          // Activity :

          if (btn_Selector.Checked)
            {
            // Selector: Left-Click sets selection, Left+Shift+Click extends selection :

            if (e.Button == MouseButtons.Left)
              {
              // Shift moves only corner B to extend the selection; a plain click collapses both
              // corners onto the cell. ClipSelectors then keeps the corners within the map.
              if ((ModifierKeys & Keys.Shift) == Keys.Shift) { Proj.Map.SelPointB.X = mapCol; Proj.Map.SelPointB.Y = mapRow; }
              else { Proj.Map.SelPointA.X = Proj.Map.SelPointB.X = mapCol; Proj.Map.SelPointA.Y = Proj.Map.SelPointB.Y = mapRow; }
              Proj.Map.ClipSelectors();

              UpdateNeeded = true;
              }
            }

          if (btn_Brush1.Checked)
            {
            // Brush 1 (1x1 cell only):

            if (e.Button == MouseButtons.Left)
              {
              // The press itself paints, so a click without movement still changes the cell;
              // MouseMove continues the stroke while the button stays down.
              Proj.Map.SetCell(mapCol, mapRow, brush);

              UpdateNeeded = true; SnapshotOnButtonUp = true;
              }
            else if (e.Button == MouseButtons.Right)
              {
              Proj.Map.SetCell(mapCol, mapRow, Proj.Map.SpaceValue);

              UpdateNeeded = true; SnapshotOnButtonUp = true;
              }
            }

          if (btn_Brush2.Checked)
            {
            // Brush 2 (five cells can be covered at once):

            if (e.Button == MouseButtons.Left)
              {
              Proj.Map.SetCell(mapCol, mapRow, brush);
              Proj.Map.SetCell(mapCol - 1, mapRow, brush);
              Proj.Map.SetCell(mapCol + 1, mapRow, brush);
              Proj.Map.SetCell(mapCol, mapRow - 1, brush);
              Proj.Map.SetCell(mapCol, mapRow + 1, brush);

              UpdateNeeded = true; SnapshotOnButtonUp = true;
              }
            else if (e.Button == MouseButtons.Right)
              {
              Proj.Map.SetCell(mapCol, mapRow, Proj.Map.SpaceValue);
              Proj.Map.SetCell(mapCol - 1, mapRow, Proj.Map.SpaceValue);
              Proj.Map.SetCell(mapCol + 1, mapRow, Proj.Map.SpaceValue);
              Proj.Map.SetCell(mapCol, mapRow - 1, Proj.Map.SpaceValue);
              Proj.Map.SetCell(mapCol, mapRow + 1, Proj.Map.SpaceValue);

              UpdateNeeded = true; SnapshotOnButtonUp = true;
              }
            }

          if (btn_Flood.Checked)
            {
            // Fill (= Flood Fill) :

            // Left = current brush, Right = space value.

            if (e.Button == MouseButtons.Left)
              {
              // Left fills with the brush, right with the space value; both mark an undo snapshot
              // for button release.
              Proj.Map.FloodFill(mapCol, mapRow, (uint)restoreVal, brush);

              UpdateNeeded = true; SnapshotOnButtonUp = true;
              }
            else if (e.Button == MouseButtons.Right)
              {
              Proj.Map.FloodFill(mapCol, mapRow, (uint)restoreVal, Proj.Map.SpaceValue);

              UpdateNeeded = true; SnapshotOnButtonUp = true;
              }
            }

          if (btn_Picker.Checked)
            {
            // Left Click = pick brush, Right Click = pick space value.

            if (e.Button == MouseButtons.Left)
              {
              // Cs, Ca and Cb are set together, so the current brush and the selected range both
              // collapse to the picked value.
              if (Proj.Tiles != null) { Proj.Tiles.Cs = Proj.Tiles.Ca = Proj.Tiles.Cb = restoreVal; }
              else { Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = restoreVal; }
              }
            else if (e.Button == MouseButtons.Right)
              {
              // The map's space value and the item set's space item are set together so
              // right-button erasing and the other windows agree.
              Proj.Map.SpaceValue = (uint)restoreVal;
              if(Proj.Tiles != null) { Proj.Tiles.SpaceItem = restoreVal; } else { Proj.Chars.SpaceItem = restoreVal; }
              }
            }

          // The middle button picks the brush whatever tool is active.
          if (e.Button == MouseButtons.Middle)
            {
            if (Proj.Tiles != null) { Proj.Tiles.Cs = Proj.Tiles.Ca = Proj.Tiles.Cb = restoreVal; }
            else { Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = restoreVal; }
            }

          // Display changes and inform other forms:

          if (UpdateNeeded) { UpdateImage(); }

		  // Set for every in-bounds click, including picks that draw nothing here, so other
		  // windows show a changed brush.
		  Proj.FormRequests.Rqst_UpdateAllForms = true;
          }
        }
      }

    /// <summary>
    /// Takes at most one undo snapshot per press. With no undo recorder the flag stays set, and the
    /// main form is asked to refresh in either case.
    /// </summary>
    private void pbox_Main_MouseUp(object sender, MouseEventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      
      // Handle activities that require a snapshot to be taken:

      if (SnapshotOnButtonUp)
        {
        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); SnapshotOnButtonUp = false; }
        Proj.FormRequests.Rqst_UpdateMainForm = true;
        }
      }

    private void pbox_Main_MouseLeave(object sender, EventArgs e)
      {
      // Remove status text:

      statLab1.Text = "Ready";
      }

    #endregion

    #region Form - Mouse Wheel

    /// <summary>
    /// Standard wheels report 120 per notch, so one notch up gives delta 1; smaller deltas round to
    /// zero. With Ctrl held the zoom changes by delta within 1..10, otherwise the view scrolls up
    /// by delta rows, and a move that would leave the reachable range is ignored.
    /// </summary>
    private void Form_CP_MapEdit_MouseWheel(object sender, MouseEventArgs e)
      {
      int delta = e.Delta / 120;    // Divide by Mouse-Wheel Detent.

      if ((ModifierKeys & Keys.Control) == Keys.Control) 
        {
        // Zoom with CTRL key:

        int newScaleSz = ScaleSz + delta;
        if (newScaleSz >= SCALE_MIN && newScaleSz <= SCALE_MAX) { ScaleSz = newScaleSz; UpdateImage(); UpdateForm();}
        }
      else
        {
        // Just scroll otherwise:

        int newScrbYVal = scrb_Y.Value - delta;
        if (newScrbYVal >= 0 && newScrbYVal <= scrb_Y.Maximum - scrb_Y.LargeChange + 1) { scrb_Y.Value = scrb_Y.Value - delta; }
        }
      }

    #endregion
    #region ClientSizeChanged

    /// <summary>
    /// The picture box follows the client area, so metrics and render are refreshed first and the
    /// scroll bar page sizes then use the new usable counts.
    /// </summary>
    private void Form_CP_MapEdit_ClientSizeChanged(object sender, EventArgs e)
      {
      UpdateImage();
      ConfigureScrollBars(false);
      }

    #endregion

    #region Scroll bars

    /// <summary>
    /// ClipScrollBars may set Value again, re-entering this handler with an in-range value before
    /// the redraw.
    /// </summary>
    private void scrb_X_ValueChanged(object sender, EventArgs e)
      {
      ClipScrollBars();
      UpdateImage();
      }

    private void scrb_Y_ValueChanged(object sender, EventArgs e)
      {
      ClipScrollBars();
      UpdateImage();
      }

    #endregion

    #region Checkboxes

    /// <summary>
    /// With CheckOnClick a click on the active tool unchecks it; forcing Checked back on keeps the
    /// tool active, so some tool always stays selected.
    /// </summary>
    private void btn_Pan_Click(object sender, EventArgs e)
      {
      btn_Pan.Checked = true;
      statusStrip1.Focus();
      }

    private void btn_Selector_Click(object sender, EventArgs e)
      {
      btn_Selector.Checked = true;
      statusStrip1.Focus();
      }

    private void btn_Brush1_Click(object sender, EventArgs e)
      {
      btn_Brush1.Checked = true;
      statusStrip1.Focus();
      }

    private void btn_Brush2_Click(object sender, EventArgs e)
      {
      btn_Brush2.Checked = true;
      statusStrip1.Focus();
      }

    private void btn_Flood_Click(object sender, EventArgs e)
      {
      btn_Flood.Checked = true;
      statusStrip1.Focus();
      }

    private void btn_Picker_Click(object sender, EventArgs e)
      {
      btn_Picker.Checked = true;
      statusStrip1.Focus();
      }

    /// <summary>
    /// Each tool button unchecks the other five when it turns on, forming a radio group. Their
    /// handlers see Checked false and do nothing, so there is no cascade. Redraw and menu refresh
    /// follow because the selector marker and command availability depend on the mode.
    /// </summary>
    private void btn_Pan_CheckedChanged(object sender, EventArgs e)
      {
      if (btn_Pan.Checked) // (Force user to keep at least one on). 
        {
        btn_Selector.Checked = false;
        btn_Brush1.Checked = false; 
        btn_Brush2.Checked = false; 
        btn_Flood.Checked = false;
        btn_Picker.Checked = false;

        UpdateImage(); 
        UpdateForm();
        }
      }

    private void btn_Selector_CheckedChanged(object sender, EventArgs e)
      {
      if (btn_Selector.Checked)
        {
        btn_Pan.Checked = false;
        btn_Brush1.Checked = false; 
        btn_Brush2.Checked = false; 
        btn_Flood.Checked = false;
        btn_Picker.Checked = false;

        UpdateImage(); 
        UpdateForm();
        }
      }

    private void btn_Brush1_CheckedChanged(object sender, EventArgs e)
      {
      if (btn_Brush1.Checked)
        {
        btn_Pan.Checked = false;
        btn_Selector.Checked = false;
        btn_Brush2.Checked = false;
        btn_Flood.Checked = false;
        btn_Picker.Checked = false;

        UpdateImage();
        UpdateForm();
        }
      }

    private void btn_Brush2_CheckedChanged(object sender, EventArgs e)
      {
      if (btn_Brush2.Checked)
        {
        btn_Pan.Checked = false;
        btn_Selector.Checked = false;
        btn_Brush1.Checked = false;
        btn_Flood.Checked = false;
        btn_Picker.Checked = false;

        UpdateImage();
        UpdateForm();
        }
      }

    private void btn_Flood_CheckedChanged(object sender, EventArgs e)
      {
      if (btn_Flood.Checked)
        {
        btn_Pan.Checked = false;
        btn_Selector.Checked = false;
        btn_Brush1.Checked = false;
        btn_Brush2.Checked = false;
        btn_Picker.Checked = false;

        UpdateImage();
        UpdateForm();
        }
      }

    private void btn_Picker_CheckedChanged(object sender, EventArgs e)
      {
      if (btn_Picker.Checked)
        {
        btn_Pan.Checked = false;
        btn_Selector.Checked = false;
        btn_Brush1.Checked = false;
        btn_Brush2.Checked = false;
        btn_Flood.Checked = false;

        UpdateImage();
        UpdateForm();
        }
      }

    /// <summary>
    /// Blur, shades and grid only change how the map is drawn, so a redraw is enough.
    /// </summary>
    private void btn_Blur_CheckedChanged(object sender, EventArgs e)
      {
      UpdateImage();
      }

    private void btn_Shades_CheckedChanged(object sender, EventArgs e)
      {
      UpdateImage();
      }

    private void btn_CellGrid_CheckedChanged(object sender, EventArgs e)
      {
      UpdateImage();
      }

    #endregion

    #region Toolbar buttons

    /// <summary>
    /// Resizes the window first; ClientSizeChanged then also rerenders before the explicit update
    /// calls.
    /// </summary>
    private void btn_4025_Click(object sender, EventArgs e)
      {
      ResetSize();
      UpdateImage();
      UpdateForm();
      }

    /// <summary>
    /// UpdateForm runs first and recomputes metrics for the new scale before UpdateImage renders.
    /// </summary>
    private void btn_ZoomOut_Click(object sender, EventArgs e)
      {
      if (ScaleSz > 1) { ScaleSz -= 1; UpdateForm(); UpdateImage(); }
      }

    private void btn_ZoomIn_Click(object sender, EventArgs e)
      {
      if (ScaleSz < SCALE_MAX) { ScaleSz += 1; UpdateForm(); UpdateImage(); }
      }

    #endregion

    #region Menus

    /// <summary>
    /// Corner B is placed on the last column and row, then clipped; only the main form is asked to
    /// refresh.
    /// </summary>
    private void mnu_SelectAll_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      // Select whole map:

      Proj.Map.SelPointA.X = 0;
      Proj.Map.SelPointA.Y = 0;
      Proj.Map.SelPointB.X = Proj.Map.GetWidth() - 1;
      Proj.Map.SelPointB.Y = Proj.Map.GetHeight() - 1;
      Proj.Map.ClipSelectors();

      // Show selection:

      UpdateImage();

      // Inform other windows:

      Proj.FormRequests.Rqst_UpdateMainForm = true;
      }

    /// <summary>
    /// Crops the map to the A–B rectangle; the redraw, size update and undo step happen only when
    /// Crop reports success.
    /// </summary>
    private void mnu_Crop_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      if (Proj.Map.Crop(new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB)))
        {
        UpdateImage();
        UpdateForm();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    /// <summary>
    /// Corners are clipped first so the rectangle lies within the map. The removed region goes to
    /// the copy store and SaveMapToTempFile, then the map is redrawn and an undo step recorded.
    /// Public so it can be invoked from outside this form.
    /// </summary>
    public void mnu_Cut_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null || Copier == null) { return; }
      if (Proj.Map == null) { return; }

      Proj.Map.ClipSelectors();

      Copier.MapRegion = Proj.Map.Cut(new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB));
      Copier.SaveMapToTempFile();
      UpdateImage();

      if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateAllForms = true; }
      }

    /// <summary>
    /// Same as cut but leaves the map unchanged, so there is no redraw or undo step.
    /// </summary>
    public void mnu_Copy_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null || Copier == null) { return; }
      if (Proj.Map == null) { return; }

      Proj.Map.ClipSelectors();

      Copier.MapRegion = Proj.Map.Copy(new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB));
      Copier.SaveMapToTempFile();

      Proj.FormRequests.Rqst_UpdateAllForms = true;
      }

    /// <summary>
    /// Pastes the copy store's region with its top-left at corner A, then selects the pasted area.
    /// Invalid references are warned about first and corrected afterwards.
    /// </summary>
    public void mnu_Paste_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null || Copier == null) { return; }
      if (Proj.Map == null || Copier.MapRegion == null) { return; }

      // Reality check :

      int maxValue;

      // The largest valid cell value is the item count minus one; 256 chars give 255.
      if (Proj.Tiles != null) { maxValue = Proj.Tiles.GetCount() - 1; }
      else                    { maxValue = Proj.Chars.GetCount() - 1; }

      // Only a warning: pasting proceeds, and CorrectDataMax handles values above maxValue
      // afterwards.
      if (Copier.MapRegion.ContainsGreaterThan((uint)maxValue))
        {
        MessageBox.Show("The data to be pasted contains references that are not valid for this project, these will be set to zero after pasting.", 
          AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

      // Paste :

      if (Proj.Map.Paste(Copier.MapRegion, Proj.Map.SelPointA.X, Proj.Map.SelPointA.Y))
        {
        // Post-processing :

        Proj.Map.CorrectDataMax(maxValue);

        // A 4×3 region pasted at (10,5) gives corner B at (13,7); ClipSelectors pulls it back if
        // that lies past the map edge.
        Proj.Map.SelPointB.X = Proj.Map.SelPointA.X + Copier.MapRegion.GetWidth() - 1;
        Proj.Map.SelPointB.Y = Proj.Map.SelPointA.Y + Copier.MapRegion.GetHeight() - 1;
        Proj.Map.ClipSelectors();

        UpdateImage();
        UpdateForm();

        // Snapshot :

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    #endregion

    #region Transform Menus

    /// <summary>
    /// One value per command routed through TransformSelectedRegion.
    /// </summary>
    private enum TransformOps { Clear, ScrollUp, ScrollDown, ScrollLeft, ScrollRight, FlipLR, FlipTB, ReflectLR, ReflectTB }

    /// <summary>
    /// Works on the selection when Selector mode is on and the selection covers more than one cell;
    /// otherwise it works on the whole map, so a single-cell selection counts as none. Redraw and
    /// an undo step follow only when the map method reports a change.
    /// </summary>
    private void TransformSelectedRegion(TransformOps op)
      {
      SOLDENIA.SOLDENIA_Rect defRect, usrRect;

      bool updateNeeded = false;

      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      defRect = new SOLDENIA.SOLDENIA_Rect(0, 0, Proj.Map.GetWidth(), Proj.Map.GetHeight());

      // Get Region :

      if (btn_Selector.Checked)
        {
        usrRect = new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB);
        if (usrRect.GetArea() > 1) { defRect = usrRect; }
        }

      // Transform :

      switch (op)
        {
        case TransformOps.Clear          : updateNeeded |= Proj.Map.Clear(defRect);                    break;
        case TransformOps.ScrollUp       : updateNeeded |= Proj.Map.ScrollUp(defRect, true);           break;
        case TransformOps.ScrollDown     : updateNeeded |= Proj.Map.ScrollDown(defRect, true);         break;
        case TransformOps.ScrollLeft     : updateNeeded |= Proj.Map.ScrollLeft(defRect, true);         break;
        case TransformOps.ScrollRight    : updateNeeded |= Proj.Map.ScrollRight(defRect, true);        break;
        case TransformOps.FlipLR         : updateNeeded |= Proj.Map.FlipLR(defRect);                   break;
        case TransformOps.FlipTB         : updateNeeded |= Proj.Map.FlipTB(defRect);                   break;
        case TransformOps.ReflectLR      : updateNeeded |= Proj.Map.ReflectLR(defRect);                break;
        case TransformOps.ReflectTB      : updateNeeded |= Proj.Map.ReflectTB(defRect);                break;
        }


      // See results :

      if (updateNeeded)
        {
        UpdateImage();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    /// <summary>
    /// Each toolbar twin in toolStrip2 shares these handlers with its menu item.
    /// </summary>
    private void mnu_Clear_Click(object sender, EventArgs e) { TransformSelectedRegion(TransformOps.Clear); }
    public void mnu_ScrollUp_Click(object sender, EventArgs e) { TransformSelectedRegion(TransformOps.ScrollUp); }
    public void mnu_ScrollDown_Click(object sender, EventArgs e) { TransformSelectedRegion(TransformOps.ScrollDown); }
    public void mnu_ScrollLeft_Click(object sender, EventArgs e) { TransformSelectedRegion(TransformOps.ScrollLeft); }
    public void mnu_ScrollRight_Click(object sender, EventArgs e) { TransformSelectedRegion(TransformOps.ScrollRight); }
    public void mnu_FlipLR_Click(object sender, EventArgs e) { TransformSelectedRegion(TransformOps.FlipLR); }
    public void mnu_FlipTB_Click(object sender, EventArgs e) { TransformSelectedRegion(TransformOps.FlipTB); }
    public void mnu_ReflectLR_Click(object sender, EventArgs e) { TransformSelectedRegion(TransformOps.ReflectLR); }
    public void mnu_ReflectTB_Click(object sender, EventArgs e) { TransformSelectedRegion(TransformOps.ReflectTB); }

    #endregion

    #region Fill Menus

    /// <summary>
    /// The fill commands use the A–B rectangle directly, without the whole-map fallback of
    /// TransformSelectedRegion; this one fills it with the current brush.
    /// </summary>
    private void mnu_FillWithCurrent_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      uint fillChar;

      if (Proj.Tiles != null) { fillChar = (uint)Proj.Tiles.Cs; }
      else { fillChar = (uint)Proj.Chars.Cs; }

      if (Proj.Map.Fill(new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), fillChar))
        {
        UpdateImage();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    /// <summary>
    /// Incremental fill starting at value 0, with the last valid item as the upper limit passed to
    /// FillInc.
    /// </summary>
    private void mnu_FillFromZero_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      uint rangeMax;      // Reality checked based on current brush set.

      if (Proj.Tiles != null) { rangeMax = ((uint)Proj.Tiles.GetCount() - 1); }
      else { rangeMax = ((uint)Proj.Chars.GetCount() - 1); }

      if (Proj.Map.FillInc(new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), 0, rangeMax))
        {
        UpdateImage();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    /// <summary>
    /// Incremental fill starting at the current brush, with the same upper limit.
    /// </summary>
    private void mnu_FillFromCurrent_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      uint firstChar, rangeMax;   // Reality checked based on current brush set.

      if (Proj.Tiles != null) { firstChar = (uint)Proj.Tiles.Cs; rangeMax = ((uint)Proj.Tiles.GetCount() - 1); }
      else { firstChar = (uint)Proj.Chars.Cs; rangeMax = ((uint)Proj.Chars.GetCount() - 1); }

      if (Proj.Map.FillInc(new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), firstChar, rangeMax))
        {
        UpdateImage();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    /// <summary>
    /// Random values across every valid item, 0 to count minus one.
    /// </summary>
    private void mnu_FillWithRandom_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      uint rangeMax;

      if (Proj.Tiles != null) { rangeMax = ((uint)Proj.Tiles.GetCount() - 1); }
      else { rangeMax = ((uint)Proj.Chars.GetCount() - 1); }

      if (Proj.Map.FillRandom(new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), 0, rangeMax))
        {
        UpdateImage();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    /// <summary>
    /// Random values limited to the selected range Ca..Cb of the item set.
    /// </summary>
    private void mnu_FillWithRandomSelected_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      uint rangeMin, rangeMax;

      if (Proj.Tiles != null) { rangeMin = (uint)Proj.Tiles.Ca; rangeMax = (uint)Proj.Tiles.Cb; }
      else { rangeMin = (uint)Proj.Chars.Ca; rangeMax = (uint)Proj.Chars.Cb; }

      if (Proj.Map.FillRandom(new SOLDENIA.SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), rangeMin, rangeMax))
        {
        UpdateImage();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    #endregion

    #region Brush Menus

    /// <summary>
    /// Steps the selection in the tile set when one exists, otherwise in the char set; refresh is
    /// requested only when the call reports a change.
    /// </summary>
    private void mnu_PrevBrush_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }

      // Work :

      if (Proj.Tiles != null) { if (Proj.Tiles.SelectPrevious()) { Proj.FormRequests.Rqst_UpdateAllForms = true; } }
      else
        {
        if (Proj.Chars.SelectPrevious()) { Proj.FormRequests.Rqst_UpdateAllForms = true; }
        }
      }

    private void mnu_NextBrush_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }

      // Work :

      if (Proj.Tiles != null) { if (Proj.Tiles.SelectNext()) { Proj.FormRequests.Rqst_UpdateAllForms = true; } }
      else
        {
        if (Proj.Chars.SelectNext()) { Proj.FormRequests.Rqst_UpdateAllForms = true; }
        }
      }

    #endregion

    #region Insert/Delete Menus

    /// <summary>
    /// Row and column commands act at corner A's row or column. UpdateForm follows because the map
    /// size shown in the boxes and the scroll ranges change.
    /// </summary>
    private void mnu_InsertBlankRow_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      // Edit and see :

      if (Proj.Map.InsertBlankRow(Proj.Map.SelPointA.Y))
        {
        UpdateImage();
        UpdateForm();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    private void mnu_InsertBlankColumn_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      // Edit :

      if (Proj.Map.InsertBlankColumn(Proj.Map.SelPointA.X))
        {
        UpdateImage();
        UpdateForm();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    private void mnu_DeleteRow_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      // Edit :

      if (Proj.Map.DeleteRow(Proj.Map.SelPointA.Y))
        {
        UpdateImage();
        UpdateForm();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    private void mnu_DeleteColumn_Click(object sender, EventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }
      
      // Edit :

      if (Proj.Map.DeleteColumn(Proj.Map.SelPointA.X))
        {
        UpdateImage();
        UpdateForm();

        if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); Proj.FormRequests.Rqst_UpdateMainForm = true; }
        }
      }

    #endregion

    #region TBoxes : Set Dimensions

    /// <summary>
    /// Every key starts suppressed and is let through only if listed below; a Shift, Alt or Ctrl
    /// combination returns early while still suppressed. Digits reach the KeyPress handlers, which
    /// act on Enter.
    /// </summary>
    private void tbox_KeyDown_DecInt(object sender, KeyEventArgs e)
      {
      int kval = e.KeyValue;
      e.SuppressKeyPress = true;

      // To be safe. Not catching some keys like Win but whatever.

      if (e.Shift || e.Alt || e.Control) { return; }

      // Handled in KeyPress event below:

      if (kval >= 48 && kval <= 57) { e.SuppressKeyPress = false; }    // Numbers

      // Generic edit keys for any Text box position :

      if (kval == 8 || kval == 46) { e.SuppressKeyPress = false; }     // Backspace & Delete
      if (kval == 37 || kval == 39) { e.SuppressKeyPress = false; }    // Arrow Left & Arrow Right

      // Confirm entry :

      if (kval == 13) { e.SuppressKeyPress = false; }                  // Return key
      }

    /// <summary>
    /// On Enter the text is parsed and checked against 1..MapMaxWidth, and the map is resized
    /// keeping its height. UpdateForm runs whatever the outcome and writes the actual width back,
    /// so entries such as 0 or an out-of-range number simply revert.
    /// </summary>
    private void tbox_Width_KeyPress(object sender, KeyPressEventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      // Handler :

      if (e.KeyChar == '\r')
        {
        int newWidth;

        if (int.TryParse(tbox_Width.Text, out newWidth))
          {
          if (newWidth >= 1 && newWidth <= CHARS.CP_Project.MapMaxWidth)
            {
            if (Proj.Map.Resize(newWidth, Proj.Map.GetHeight()))
              {
              UpdateImage();
              if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); }
              Proj.FormRequests.Rqst_UpdateAllForms = true;
              }
            }
          }
        UpdateForm();
        }
      }

    /// <summary>
    /// Same as the width box, for 1..MapMaxHeight and keeping the current width.
    /// </summary>
    private void tbox_Height_KeyPress(object sender, KeyPressEventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      // Handler :

      if (e.KeyChar == '\r')
        {
        int newHeight;

        if (int.TryParse(tbox_Height.Text, out newHeight))
          {
          if (newHeight >= 1 && newHeight <= CHARS.CP_Project.MapMaxHeight)
            {
            if (Proj.Map.Resize(Proj.Map.GetWidth(), newHeight))
              {
              UpdateImage();
              if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); }
              Proj.FormRequests.Rqst_UpdateAllForms = true;
              }
            }
          }
        UpdateForm();
        }
      }


    #endregion

    #region Status Strip :

    private void statusStrip1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
      
      }

    private void statusStrip1_KeyPress(object sender, KeyPressEventArgs e)
      {
      
      }

    /// <summary>
    /// The first Space press saves the active tool and switches to pan. The null check stops
    /// auto-repeated KeyDown events from saving pan itself as the tool to return to.
    /// </summary>
    private void statusStrip1_KeyDown(object sender, KeyEventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      e.Handled = false;

      // Editing Mode Revert:

      if (e.KeyCode == Keys.Space && RevertToButton == null)
        {
        if (btn_Pan.Checked) { RevertToButton = btn_Pan; }
        if (btn_Selector.Checked) { RevertToButton = btn_Selector; }
        if (btn_Brush1.Checked) { RevertToButton = btn_Brush1; }
        if (btn_Brush2.Checked) { RevertToButton = btn_Brush2; }
        if (btn_Flood.Checked) { RevertToButton = btn_Flood; }
        if (btn_Picker.Checked) { RevertToButton = btn_Picker; }

        btn_Pan.Checked = true;
        pbox_Main.Cursor = Cursors.SizeAll;
        }
      }


    /// <summary>
    /// Releasing Space restores the saved tool; the cursor goes back to the default unless pan was
    /// the saved tool.
    /// </summary>
    private void statusStrip1_KeyUp(object sender, KeyEventArgs e)
      {
      // TRAP :

      if (Proj == null) { return; }

      // Editing Mode Revert:

      if (e.KeyCode == Keys.Space && RevertToButton != null)
        {
        RevertToButton.Checked = true;

        if (RevertToButton != btn_Pan) { pbox_Main.Cursor = Cursors.Default; }
        RevertToButton = null;
        }
      }

    #endregion

    #region Utility Functions

    #region Debugging & Misc

    /// <summary>
    /// Diagnostic flags and counter; the constructor sets them off and zero.
    /// </summary>
    private bool DebugScrollBars;
    private bool DebugRendering;
    private int DebugRenderCount;

    #endregion

    #region Section : Scroll Bars

    /// <summary>
    /// Keeps corner A's row in view: if it is above the view it becomes the top row; if it is
    /// beyond the second-last usable row the view scrolls to put it in the second-last used row.
    /// Example: 10 rows used, value 0, y = 12 gives value 4, showing rows 4..13.
    /// </summary>
    private void ScrollToCursor()
      {
      // TRAP :

      if (Proj == null) { return; }
      if (Proj.Map == null) { return; }

      int y = Proj.Map.SelPointA.Y;

      if (y < scrb_Y.Value)
        {
        scrb_Y.Value = y;
        return;
        }

      if (y > scrb_Y.Value + RowCount_Useable - 2)
        {
        if (y - RowCount_Used + 2 <= scrb_Y.Maximum)
          {
          scrb_Y.Value = y - RowCount_Used + 2;
          return;
          }
        else
          {
          scrb_Y.Value = scrb_Y.Maximum;
          }
        }
      }

    /// <summary>
    /// Pages by one less than the used rows so one row stays visible as overlap; with 20 rows used,
    /// value 0 becomes 19. The result is limited to Maximum.
    /// </summary>
    private void ScrollPageDown()
      {
      int newVal = scrb_Y.Value + RowCount_Used - 1;

      if (newVal <= scrb_Y.Maximum) { scrb_Y.Value = newVal; }
      else { scrb_Y.Value = scrb_Y.Maximum; }
      }

    /// <summary>
    /// Same step upward, limited to Minimum.
    /// </summary>
    private void ScrollPageUp()
      {
      int newVal = scrb_Y.Value - RowCount_Used + 1;

      if (newVal >= scrb_Y.Minimum) { scrb_Y.Value = newVal; }
      else { scrb_Y.Value = scrb_Y.Minimum; }
      }

    #endregion

    /// <summary>
    /// Disposes the designer's components container, then runs the base form's cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null)) { components.Dispose(); }

      base.Dispose(disposing);
      }

    #endregion

    }

  #endregion

  }
