/*
 * Displays the project's tile set as a zoomable, vertically scrolled grid and applies the Tiles
 * menu's edits to it. Every redraw goes through UpdateImage. GetRenderingMetrics works out tile
 * pixel sizes and how many columns and rows fit the picture box. MakeImage asks the renderer for a
 * bitmap of just the visible rows, and the Paint handler stretches it by ScaleSz and adds the grid
 * and the two tile markers. UpdateForm recomputes the scroll range, status text, size and quantity
 * controls and menu enablement from the project, and edits read the selection from Proj.Tiles (Cs
 * current, Ca..Cb range). After each edit that succeeds the form redraws, adds an undo step when a
 * recorder exists and raises Proj.FormRequests.Rqst_UpdateAllForms; outside ECM display mode, cut,
 * paste and most transforms first require decompressed data and work through the CP_XTile types.
 */
#pragma warning disable CS1591

using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Nordevan.Chars;

namespace CharPad
{
    public partial class Form_CP_TileSet : Form
    {
		//====================================
		private enum TransformOps
		{
			/// <summary>
			/// The first nine operations have a case on both paths of TransformSelectedTiles; the
			/// colour swaps and Negative have a case only on the CP_XTile path, so on the direct
			/// tile-item path they change nothing.
			/// </summary>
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
			Negative
		}
		//====================================
		private const int SCALE_MIN = 1;
		/// <summary>
		/// Highest zoom, and also the largest tile width and height offered in the size list; the
		/// index arithmetic in UpdateForm and cbox_Size_SelectedIndexChanged is built on this
		/// value.
		/// </summary>
		private const int SCALE_MAX = 10;
		/// <summary>
		/// Zoom that ResetControls restores.
		/// </summary>
		private const int SCALE_DEF = 2;
		/// <summary>
		/// Pixel margin left of and above the tile image; drawing offsets and mouse hit tests all
		/// subtract it.
		/// </summary>
		private const int GUTTER_SZ = 3;
		/// <summary>
		/// Extra pixels ResetSize leaves around the picture box beyond the image and the gutter.
		/// </summary>
		private const int SLACK_SZ = 10;
		//====================================
		private string AppName;
		/// <summary>
		/// Shared objects passed in by the owner and kept for the form's life; Copier may be null,
		/// which disables cut, copy and paste in UpdateForm and makes those handlers return at
		/// once.
		/// </summary>
		private CP_Project Proj;
		private CP_CopyStore Copier;
		private CP_Renderer Rend;
		/// <summary>
		/// Last bitmap from the renderer; Paint stretches it by ScaleSz and draws nothing while it
		/// is null.
		/// </summary>
		private Bitmap Bmp;
		//====================================
		private int ScaleSz;
		/// <summary>
		/// When false, a change of the size list's selection only refreshes the form; UpdateForm
		/// clears it while it sets the selection from the project, so that no resize prompt
		/// appears.
		/// </summary>
		private bool ConfirmSizeChange;
		/// <summary>
		/// The grid pen uses the renderer's grid colour, which the constructor also gives the
		/// picture box background.
		/// </summary>
		private Pen PenGrid;
		private Pen PenBox;
		//------------------------------------
		private int ScaledCharWidth = 0;
		/// <summary>
		/// Cached by GetRenderingMetrics and read by Paint, the mouse handlers and
		/// ConfigureScrollBar; they are only as current as the last call to it.
		/// </summary>
		private int ScaledCharHeight = 0;
		private int ScaledTileWidth = 0;
		private int ScaledTileHeight = 0;
		/// <summary>
		/// Columns that fit fully (at least one), rows that fit counting a partly visible last row,
		/// and rows the whole set needs at that column count.
		/// </summary>
		private int ColumnCount_Useable = 0;
		private int RowCount_Useable = 0;
		private int RowCount_Ideal = 0;
		//====================================
		public Form_CP_TileSet(Form owner, string appName, CP_Project project, CP_CopyStore copier, CP_Renderer renderer)
		{
			// The owner set below keeps this tool window in front of the owner form.
			InitializeComponent();
			//----
			this.DoubleBuffered = true;
			Owner = owner;
			//--------------------------------
			AppName = appName;
			Proj = project;
			Copier = copier;
			Rend = renderer;
			//--------------------------------
			mnu_SelectAll.ShortcutKeys = Keys.A | Keys.Control;
			// Plain Delete and Insert are shortcuts too; ProcessCmdKey lets Delete through to the
			// Quantity box while that box has focus.
			mnu_InsertBlank.ShortcutKeys = Keys.Insert;
			mnu_Delete.ShortcutKeys = Keys.Delete;
			mnu_Clear.ShortcutKeys = Keys.Control | Keys.Delete;
			mnu_Cut.ShortcutKeys = Keys.Control | Keys.X;
			mnu_Copy.ShortcutKeys = Keys.Control | Keys.C;
			mnu_PasteInsert.ShortcutKeys = Keys.Control | Keys.V;
			mnu_PasteOver.ShortcutKeys = Keys.Control | Keys.Shift | Keys.V;
			mnu_PasteAppend.ShortcutKeys = Keys.Control | Keys.Alt | Keys.V;
			mnu_ScrollUp.ShortcutKeys = Keys.Control | Keys.U;
			mnu_ScrollDown.ShortcutKeys = Keys.Control | Keys.D;
			mnu_ScrollLeft.ShortcutKeys = Keys.Control | Keys.L;
			mnu_ScrollRight.ShortcutKeys = Keys.Control | Keys.R;
			mnu_FlipLR.ShortcutKeys = Keys.Control | Keys.F;
			mnu_FlipTB.ShortcutKeys = Keys.Control | Keys.G;
			mnu_ReflectLR.ShortcutKeys = Keys.Control | Keys.H;
			mnu_ReflectTB.ShortcutKeys = Keys.Control | Keys.J;
			mnu_Negative.ShortcutKeys = Keys.Control | Keys.Shift | Keys.N;
			mnu_CycleBackward.ShortcutKeys = Keys.Control | Keys.Shift | Keys.B;
			mnu_CycleForward.ShortcutKeys = Keys.Control | Keys.Shift | Keys.F;
			mnu_PrevTile.ShortcutKeys = Keys.Control | Keys.Left;
			mnu_NextTile.ShortcutKeys = Keys.Control | Keys.Right;
			mnu_ResetNameAndTag.ShortcutKeys = Keys.Control | Keys.Shift | Keys.R;
			//--------------------------------
			this.menuStrip1.Visible = false;
			this.menuStrip1.AllowMerge = true;
			this.menuStrip1.Items[0].MergeAction = MergeAction.Insert;
			this.menuStrip1.Items[0].MergeIndex = 9;
			this.menuStrip1.Items[0].Visible = true;
			//--------------------------------
			pbox_Main.BackColor = Color.FromArgb((int)(Rend.COLR_GRID1));
			PenGrid = new Pen(Color.FromArgb((int)(Rend.COLR_GRID1)));
			PenGrid.Width = 1;
			PenGrid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			//----
			PenBox = new Pen(Color.Red);
			PenBox.Width = 3;
			PenBox.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			//--------------------------------
			cbox_TileSizes.Items.Clear();
			// Lists every width x height from 1 to SCALE_MAX except 1 x 1, 99 entries in
			// width-major order: 1 x 2 is index 0, 2 x 1 is index 9 and 2 x 2 is index 10.
			for (int ts_x = 1; ts_x <= SCALE_MAX; ts_x++)
			{
				for (int ts_y = 1; ts_y <= SCALE_MAX; ts_y++)
				{
					if (ts_x == 1 && ts_y == 1) continue;
					cbox_TileSizes.Items.Add(ts_x.ToString() + " x " + ts_y.ToString());
				}
			}
			//--------------------------------
			ConfirmSizeChange = true;
			Bmp = null;
			//--------------------------------
			ResetControls();
			UpdateImage();
			UpdateForm();
			//--------------------------------
			this.MouseWheel += new MouseEventHandler(Form_CP_TileSet_MouseWheel);
		}
		//========================================
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Delete typed in the Quantity box edits the box; it is not the Delete menu shortcut.
			if (tbox_Quantity.Focused && keyData == Keys.Delete) return false;
			return base.ProcessCmdKey(ref msg, keyData);
		}
		//========================================
		private void Form_CP_TileSet_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A close by the user becomes a hide, so the form and its settings survive to be shown
			// again; other close reasons, such as the owner closing, go ahead.
			e.Cancel = false;
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
				if (Proj != null)
				{
					Proj.FormRequests.Rqst_UpdateAllForms = true;
				}
			}
		}
		/// <summary>
		/// On activation, focus moves to the status strip rather than the Quantity box; MouseDown
		/// does the same on each click in the picture box.
		/// </summary>
		private void Form_CP_TileSet_Activated(object sender, EventArgs e)
		{
			statusStrip1.Focus();
		}
		//========================================
		public void ResetControls()
		{
			// Restores the zoom, the view toggles and the top scroll position, then refreshes.
			// Setting a Checked value to a new value raises its CheckedChanged handler, and each
			// of those handlers redraws.
			ScaleSz = SCALE_DEF;
			//----
			btn_Grid.Checked = true;
			btn_Shades.Checked = false;
			btn_Blur.Checked = false;
			//----
			scrb_Y.Value = scrb_Y.Minimum;
			//----
			UpdateForm();
		}
		/// <summary>
		/// Resizes the window so that the picture box becomes 512 + 3 + 10 = 525 by 192 + 3 + 10 =
		/// 205 pixels. The window keeps its current border and toolbar overhead, and the picture
		/// box's anchors pass the change on to it.
		/// </summary>
		public void ResetSize()
		{
			Width = Width - pbox_Main.Width + 512 + GUTTER_SZ + SLACK_SZ;
			Height = Height - pbox_Main.Height + 192 + GUTTER_SZ + SLACK_SZ;
		}
		//========================================
		private bool GetRenderingMetrics()
		{
			// Without a project, character set or tile set it returns false and leaves the cached
			// metrics as they were.
			if (Proj == null) return false;
			if (Proj.Chars == null || Proj.Tiles == null) return false;
			//----
			ScaledCharWidth = ScaleSz * 8;
			ScaledCharHeight = ScaleSz * 8;
			//----
			ScaledTileWidth = ScaledCharWidth * Proj.Tiles.GetWidth();
			ScaledTileHeight = ScaledCharHeight * Proj.Tiles.GetHeight();
			//----
			ColumnCount_Useable = ((pbox_Main.Width - GUTTER_SZ) / ScaledTileWidth);
			// A window narrower than one tile still lays out one column, so later divisions by the
			// column count never divide by zero.
			if (ColumnCount_Useable == 0) ColumnCount_Useable = 1;
			//----
			RowCount_Useable = ((pbox_Main.Height - GUTTER_SZ) / ScaledTileHeight);
			// A partly visible bottom row is counted, so the renderer draws it and the mouse
			// handlers accept clicks on it.
			if (((pbox_Main.Height - GUTTER_SZ) % ScaledTileHeight) != 0) RowCount_Useable++;
			if (RowCount_Useable == 0) RowCount_Useable = 1;
			//----
			RowCount_Ideal = (Proj.Tiles.GetCount() / ColumnCount_Useable);
			if ((Proj.Tiles.GetCount() % ColumnCount_Useable) != 0) RowCount_Ideal++;
			//----
			return true;
		}
		/// <summary>
		/// Pass false when the metrics have just been refreshed, as ClientSizeChanged does right
		/// after UpdateImage.
		/// </summary>
		private void ConfigureScrollBar(bool refreshMetrics)
		{
			if (refreshMetrics) GetRenderingMetrics();
			//----
			scrb_Y.Minimum = 0;
			// Maximum is the total row count and LargeChange the visible row count, so the thumb's
			// size shows the visible share; the example above gives Maximum 19 and LargeChange 9.
			scrb_Y.Maximum = RowCount_Ideal;
			//----
			scrb_Y.SmallChange = 1;
			scrb_Y.LargeChange = RowCount_Useable;
			//----
			ClipScrollBar();
		}
		private void ClipScrollBar()
		{
			// On a WinForms scroll bar the highest value a user can reach is Maximum - LargeChange
			// + 1, which is 11 with Maximum 19 and LargeChange 9. A larger leftover value, from a
			// bigger set or a smaller window, is pulled back to it. When the view is taller than
			// the set, the value is held at Minimum.
			int maxValue = scrb_Y.Maximum - scrb_Y.LargeChange + 1;
			if (maxValue < scrb_Y.Minimum) maxValue = scrb_Y.Minimum;
			if (scrb_Y.Value > maxValue)
			{
				scrb_Y.Value = maxValue;
			}
		}
		/// <summary>
		/// Writes the scroll bar's range, value and step sizes into the window title, replacing the
		/// caption.
		/// </summary>
		private void ShowScrollBarInfo()
		{
			this.Text =
				"Min:" + scrb_Y.Minimum.ToString() +
				", Max:" + scrb_Y.Maximum.ToString() +
				", Value:" + scrb_Y.Value.ToString() +
				", SmCh:" + scrb_Y.SmallChange.ToString() +
				", LgCh:" + scrb_Y.LargeChange.ToString();
		}
		//========================================
		public void UpdateForm()
		{
			// Without a project or a tile set, nothing is refreshed.
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			int tc = Proj.Tiles.GetCount();
			int tw = Proj.Tiles.GetWidth();
			int th = Proj.Tiles.GetHeight();
			//----
			ConfigureScrollBar(true);
			//----
			statLab2.Text = (tc * (tw * th)).ToString() + " Cells";
			// Below, the size list index reverses the constructor's ordering, so 2 x 3 gives (1 *
			// 10 + 2) - 1 = 11, and 1 x 1 has no entry and gives -1, which leaves nothing
			// selected. That change runs the selection handler, which only calls UpdateForm again
			// because ConfirmSizeChange is off; setting the same index a second time raises no
			// event, so it stops there.
			statLab2.Text += " | Zoom x" + ScaleSz.ToString();
			//----
			tbox_Quantity.Text = tc.ToString();
			//----
			ConfirmSizeChange = false;
			//----
			cbox_TileSizes.SelectedIndex = (((tw - 1) * SCALE_MAX) + (th - 1)) - 1;
			//----
			ConfirmSizeChange = true;
			//----
			mnu_SelectAll.Enabled = (tc > 1);
			// Select All and Crop need more than one tile; Insert Blank stops at 65536 tiles, the
			// same upper limit the Quantity box accepts.
			mnu_Crop.Enabled = (tc > 1);
			//----
			mnu_InsertBlank.Enabled = (tc < 65536);
			mnu_Delete.Enabled = (tc > 1);
			//----
			mnu_Cut.Enabled = (Copier != null);
			mnu_Copy.Enabled = (Copier != null);
			// Paste starts disabled and is enabled below only when the clipboard store holds the
			// kind of data the current display mode pastes: Tiles in ECM, XTiles in the other
			// modes.
			mnu_PasteInsert.Enabled = false;
			mnu_PasteOver.Enabled = false;
			mnu_PasteAppend.Enabled = false;
			btn_Cut.Enabled = (Copier != null);
			btn_Copy.Enabled = (Copier != null);
			btn_Paste.Enabled = false;
			if (Copier != null)
			{
				if (Proj.Settings.DisplayMode != DisplayModes.ECM)
				{
					mnu_PasteInsert.Enabled= (Copier.XTiles != null);
					mnu_PasteOver.Enabled = (Copier.XTiles != null);
					mnu_PasteAppend.Enabled = (Copier.XTiles != null);
					btn_Paste.Enabled = (Copier.XTiles != null);
				}
				else
				{
					mnu_PasteInsert.Enabled = (Copier.Tiles != null);
					mnu_PasteOver.Enabled = (Copier.Tiles != null);
					mnu_PasteAppend.Enabled = (Copier.Tiles != null);
					btn_Paste.Enabled = (Copier.Tiles != null);
				}
			}
			// The range operations need Ca and Cb to differ; Colour Swap is enabled only in MCM
			// display mode.
			mnu_ReverseOrder.Enabled = (Proj.Tiles.Ca != Proj.Tiles.Cb);
			mnu_CycleBackward.Enabled = (Proj.Tiles.Ca != Proj.Tiles.Cb);
			mnu_CycleForward.Enabled = (Proj.Tiles.Ca != Proj.Tiles.Cb);
			//----
			mnu_COLOURSWAP.Enabled = (Proj.Settings.DisplayMode == DisplayModes.MCM);
		}
		public void UpdateImage()
		{
			// Recomputes the metrics, rebuilds the bitmap from the current scroll position and
			// repaints at once with Refresh.
			GetRenderingMetrics();
			MakeImage();
			pbox_Main.Refresh();
		}
		//========================================
		private bool MakeImage()
		{
			// Renders only ColumnCount_Useable by RowCount_Useable tiles, starting at row
			// scrb_Y.Value, so the bitmap's size follows the window and not the set;
			// btn_Shades.Checked is passed as the last flag.
			if (Proj == null || Rend == null) return false;
			if (Proj.Tiles == null) return false;
			//--------------------------------
			Bmp = Rend.DrawTilesetRegion(
				Proj,			// Project
				ColumnCount_Useable,			// # of columns
				RowCount_Useable,			// # of rows
				scrb_Y.Value,	// First row
				true,
				btn_Shades.Checked);
			// A null result leaves Bmp null, and Paint then draws nothing.
			if (Bmp == null) return false;
			return true;
		}
		//========================================
		private void pbox_Main_Paint(object sender, PaintEventArgs e)
		{
			if(Proj == null || Bmp == null) return;
			if (Proj.Tiles == null) return;
			//------------------------------------
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
			e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			if(btn_Blur.Checked)
			{
				e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
			}
			else
			{
				e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			}
			//------------------------------------
			e.Graphics.DrawImage(Bmp,
				GUTTER_SZ, GUTTER_SZ,
				Bmp.Width * ScaleSz, Bmp.Height * ScaleSz);
			//------------------------------------
			int x;
			int y;
			//------------------------------------
			if (btn_Grid.Checked)
			{
				// Vertical lines fall on tile boundaries, the first one a full tile past the
				// gutter, and run to the edge of the box, with 32-pixel tiles at x = 35, 67, 99
				// and so on; horizontal lines follow the same pattern.
				x = (ScaledTileWidth + GUTTER_SZ);
				while (x < pbox_Main.Width)
				{
					e.Graphics.DrawLine(PenGrid, x, GUTTER_SZ, x, pbox_Main.Height);
					x += ScaledTileWidth;
				}
				y = (ScaledTileHeight + GUTTER_SZ);
				while (y < pbox_Main.Height)
				{
					e.Graphics.DrawLine(PenGrid, GUTTER_SZ, y, pbox_Main.Width, y);
					y += ScaledTileHeight;
				}
			}
			//------------------------------------
			int px;
			int py;
			//------------------------------------
			// Draw space item
			//------------------------------------
			PenBox.Color = Color.FromArgb(255, 0, 0);
			//----
			y = (Proj.Tiles.SpaceItem / ColumnCount_Useable) - scrb_Y.Value;
			// The space tile's place comes from its index. With 14 columns and scroll 2, tile 40
			// sits in row 40 / 14 - 2 = 0 and column 40 % 14 = 12. A tile scrolled out of view
			// gets a position off the canvas, so its marker is simply not seen.
			x = (Proj.Tiles.SpaceItem % ColumnCount_Useable);
			//----
			px = GUTTER_SZ + (x * ScaledTileWidth) - 1;
			// The -1 places the marker one pixel outside the tile. The space tile gets red lines
			// above and below it, and the current tile gets yellow lines to its left and right, so
			// both markers stay visible when they are the same tile.
			py = GUTTER_SZ + (y * ScaledTileHeight) - 1;
			//----
			e.Graphics.DrawLine(PenBox, px, py, px + ScaledTileWidth + 1, py);
			e.Graphics.DrawLine(PenBox, px, py + ScaledTileHeight + 2, px + ScaledTileWidth + 1, py + ScaledTileHeight + 2);
			//------------------------------------
			// Draw current item
			//------------------------------------
			PenBox.Color = Color.FromArgb(255, 255, 0);
			//----
			y = (Proj.Tiles.Cs / ColumnCount_Useable) - scrb_Y.Value;
			// The same position arithmetic, for the current tile Cs.
			x = (Proj.Tiles.Cs % ColumnCount_Useable);
			//----
			px = GUTTER_SZ + (x * ScaledTileWidth) - 1;
			py = GUTTER_SZ + (y * ScaledTileHeight) - 1;
			//----
			e.Graphics.DrawLine(PenBox, px, py + 1, px, py + ScaledTileHeight);
			e.Graphics.DrawLine(PenBox, px + ScaledTileWidth + 2, py + 1, px + ScaledTileWidth + 2, py + ScaledTileHeight);
		}
		//========================================
		private void pbox_Main_MouseMove(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			if (e.X >= GUTTER_SZ && e.X < pbox_Main.Width && e.Y >= GUTTER_SZ && e.Y < pbox_Main.Height)
			{
				// Pixel to grid: (x - 3) / tile width gives the column, and the row is offset by
				// the scroll value. With 32-pixel tiles, scroll 2 and the pointer at (70, 40),
				// that gives column 2 and row 1 + 2 = 3, so index 3 * 14 + 2 = 44.
				int clx = (e.X - GUTTER_SZ) / ScaledTileWidth;		// Index X
				int cly = ((e.Y - GUTTER_SZ) / ScaledTileHeight) + scrb_Y.Value;	// Index Y
				//--------------------------------
				if (clx < ColumnCount_Useable)
				{
					int cix = (cly * ColumnCount_Useable) + clx;
					if (cix < Proj.Tiles.GetCount())
					{
						statLab1.Text = ("Tile " + cix.ToString());
						// X2 pads to at least two hex digits; indexes above 255 print with as many
						// digits as they need.
						statLab1.Text += " ($" + cix.ToString("X2") + ")";
						statLab1.Text += " : Name = \"" + Proj.Tiles.Items[cix].Name + "\"";
						statLab1.Text += ", Tag = " + Proj.Tiles.Items[cix].Tag.ToString();
					}
					else
					{
						statLab1.Text = "";
					}
				}
				else
				{
					statLab1.Text = "";
				}
			}
			else
			{
				statLab1.Text = "";
			}
		}
		/// <summary>
		/// A left click selects one tile, and Shift+left makes a range between the current tile and
		/// the clicked one. Ctrl+left swaps the current tile with the clicked one and follows it
		/// there, and a right click sets the space tile.
		/// </summary>
		private void pbox_Main_MouseDown(object sender, MouseEventArgs e)
		{
			// Focus leaves the Quantity box on any click, even one outside the tiles.
			statusStrip1.Focus();
			//----
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//--------------------------------
			if (e.X >= GUTTER_SZ && e.X < pbox_Main.Width && e.Y >= GUTTER_SZ && e.Y < pbox_Main.Height)
			{
				int clx = (e.X - GUTTER_SZ) / ScaledTileWidth;		// Index X
				int cly = ((e.Y - GUTTER_SZ) / ScaledTileHeight) + scrb_Y.Value;	// Index Y
				//-------------------------
				if (clx < ColumnCount_Useable)
				{
					int cix = (cly * ColumnCount_Useable) + clx;
					if (cix < Proj.Tiles.GetCount())
					{
						if (e.Button == MouseButtons.Left)
						{
							if ((ModifierKeys & Keys.Shift) == Keys.Shift)
							{
								// Ca..Cb always runs low to high: a click before Cs becomes the
								// start, any other click becomes the end, and Cs itself is kept;
								// clicking Cs gives a one-tile range.
								if (cix < Proj.Tiles.Cs)
								{
									Proj.Tiles.Ca = cix;
									Proj.Tiles.Cb = Proj.Tiles.Cs;
								}
								else
								{
									Proj.Tiles.Cb = cix;
									Proj.Tiles.Ca = Proj.Tiles.Cs;
								}
							}
							else if ((ModifierKeys & Keys.Control) == Keys.Control)
							{
								// Only the swap is recorded for undo; plain and Shift selections
								// change no tile data.
								CP_ProjectPowerTools.Tiles_SafeSwap(Proj, Proj.Tiles.Cs, cix);
								Proj.Tiles.Cs = Proj.Tiles.Ca = Proj.Tiles.Cb = cix;
								if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
							}
							else
							{
								Proj.Tiles.Cs = Proj.Tiles.Ca = Proj.Tiles.Cb = cix;
							}
						}
						else if (e.Button == MouseButtons.Right)
						{
							// When a map exists, the index is also written to Proj.Map.SpaceValue,
							// so the two stay equal.
							Proj.Tiles.SpaceItem = cix;
							if (Proj.Map != null) Proj.Map.SpaceValue = (uint)cix;
						}
						//--------------------------------
						UpdateImage();
						// Any click on an existing tile redraws and raises the refresh request,
						// even when nothing changed.
						Proj.FormRequests.Rqst_UpdateAllForms = true;
					}
				}
			}
		}
		private void pbox_Main_MouseLeave(object sender, EventArgs e)
		{
			statLab1.Text = "Ready";
		}
		//========================================
		private void Form_CP_TileSet_MouseWheel(object sender, MouseEventArgs e)
		{
			// One wheel notch is 120 delta units, and turning the wheel away from the user gives
			// positive counts; integer division drops a fine-grained delta below 120 to zero,
			// which does nothing.
			int dc = e.Delta / 120;
			//-----
			if ((ModifierKeys & Keys.Control) == Keys.Control)
			{
				// Ctrl+wheel zooms by the notch count; a step that would leave the range 1..10 is
				// dropped whole rather than clamped.
				int sc = ScaleSz + dc;
				if (sc >= SCALE_MIN && sc <= SCALE_MAX)
				{
					ScaleSz = sc;
					UpdateImage();
					UpdateForm();
				}
			}
			else
			{
				// Without Ctrl the view scrolls one row per notch, upward for positive counts. It
				// moves only if the new value stays within Minimum..(Maximum - LargeChange + 1),
				// so a two-notch move one row from either end does nothing.
				int nv = scrb_Y.Value - dc;
				if (nv >= scrb_Y.Minimum && nv <= (scrb_Y.Maximum - scrb_Y.LargeChange + 1))
				{
					scrb_Y.Value -= dc;
				}
			}
		}
		private void Form_CP_TileSet_ClientSizeChanged(object sender, EventArgs e)
		{
			// UpdateImage refreshes the metrics for the new size, so ConfigureScrollBar can reuse
			// them.
			UpdateImage();
			ConfigureScrollBar(false);
		}
		private void scrb_Y_ValueChanged(object sender, EventArgs e)
		{
			// Clipping may set Value again and re-enter this handler; the nested call finds the
			// value in range and only redraws.
			ClipScrollBar();
			UpdateImage();
		}
		//========================================
		private void cbox_Size_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			int tsf = cbox_TileSizes.SelectedIndex + 1;
			int tns_x = (tsf / SCALE_MAX) + 1;
			int tns_y = (tsf % SCALE_MAX) + 1;
			//----
			if (ConfirmSizeChange)
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("The project's tile size is about to change.");
				sb.Append("\r\n\r\n");
				sb.Append("This operation may cause loss of existing tile data.");
				sb.Append("\r\n\r\n");
				sb.Append("Proceed?");
				if (MessageBox.Show(sb.ToString(), AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					// Resize runs only after the user agrees; in every case UpdateForm below
					// resets the list to the project's actual size.
					if (Proj.Tiles.Resize(tns_x, tns_y))
					{
						UpdateImage();
						if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
						Proj.FormRequests.Rqst_UpdateAllForms = true;
					}
				}
			}
			UpdateForm();
		}
		//========================================
		private void tbox_Quantity_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyValue is the key code, so 48 to 57 are the main-row digit keys, 8 is Backspace,
			// 37 and 39 are Left and Right, 46 is Delete and 13 is Enter; number-pad digits have
			// other codes and are blocked.
			int key = e.KeyValue;
			//----
			if (e.Shift || e.Alt || e.Control)
			{
				e.SuppressKeyPress = true;
				return;
			}
			// Only digits, Backspace, Left/Right, Delete and Enter pass. Any modifier blocks the key,
			// which also blocks pasting with Ctrl+V.
			e.SuppressKeyPress = true;
			if (key >= 48 && key <= 57) e.SuppressKeyPress = false;
			if (key == 8) e.SuppressKeyPress = false;
			if (key == 37 || key == 39 || key == 46) e.SuppressKeyPress = false;
			if (key == 13) e.SuppressKeyPress = false;
		}
		/// <summary>
		/// Enter applies the typed quantity; any other character is left to the text box.
		/// </summary>
		private void tbox_Quantity_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			if (e.KeyChar == 13)
			{
				int val;
				// Accepts 1 to 65536 tiles; text that doesn't parse or is out of range changes
				// nothing, and UpdateForm then rewrites the box with the real count.
				if (int.TryParse(tbox_Quantity.Text, out val) && val >= 1 && val <= 65536)
				{
					if (Proj.Tiles.Resize(val))
					{
						// The project-wide CorrectDataMax follows a successful count change and
						// comes before the undo step is added.
						Proj.CorrectDataMax();
						UpdateImage();
						if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
						Proj.FormRequests.Rqst_UpdateAllForms = true;
					}
				}
				UpdateForm();
			}
		}
		//========================================
		private bool OfferDecompression()
		{
			// Returns true only when the user agrees and Proj.Decompress succeeds. Callers ignore
			// the result and test AreDecompressed again, so a refusal makes their operation do
			// nothing.
			if (Proj == null) return false;
			if (Proj.Tiles == null) return false;
			//----
			StringBuilder sb = new StringBuilder();
			sb.Append("This operation requires that the project's character and tile set data be decompressed.");
			sb.Append("\r\n\r\n");
			sb.Append("Decompression will cause any unused characters to be lost.");
			sb.Append("\r\n\r\n");
			sb.Append("Proceed?");
			if (MessageBox.Show(sb.ToString(), AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				if (Proj.Decompress())
				{
					UpdateImage();
					if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
					Proj.FormRequests.Rqst_UpdateAllForms = true;
					return true;
				}
			}
			return false;
		}
		//========================================
		private void btn_Blur_CheckedChanged(object sender, EventArgs e)
		{
			// Each view toggle just rebuilds and repaints: Shades changes the rendered bitmap,
			// while Blur and Grid only change what Paint does with it.
			UpdateImage();
		}
		private void btn_Shades_CheckedChanged(object sender, EventArgs e)
		{
			UpdateImage();
		}
		private void btn_Grid_CheckedChanged(object sender, EventArgs e)
		{
			UpdateImage();
		}
		/// <summary>
		/// The zoom buttons step one level within 1..10, refreshing the status text and scroll
		/// range before the redraw.
		/// </summary>
		private void btn_ZoomOut_Click(object sender, EventArgs e)
		{
			if (ScaleSz > SCALE_MIN)
			{
				ScaleSz--;
				UpdateForm();
				UpdateImage();
			}
		}
		private void btn_ZoomIn_Click(object sender, EventArgs e)
		{
			if (ScaleSz < SCALE_MAX)
			{
				ScaleSz++;
				UpdateForm();
				UpdateImage();
			}
		}
		//========================================
		private void mnu_SelectAll_Click(object sender, EventArgs e)
		{
			// Selects 0..count-1 without moving the current tile Cs.
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			Proj.Tiles.Ca = 0;
			Proj.Tiles.Cb = (Proj.Tiles.GetCount() - 1);
			UpdateImage();
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}
		/// <summary>
		/// Keeps only tiles Ca..Cb; if a map exists, it is corrected with the same bounds before
		/// the redraw and the undo step.
		/// </summary>
		private void mnu_Crop_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			int min = Proj.Tiles.Ca;
			int max = Proj.Tiles.Cb;
			//----
			if (Proj.Tiles.Crop(min, max))
			{
				if (Proj.Map != null) Proj.Map.CorrectDataCrop(min, max);
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		/// <summary>
		/// Reverse and the two cycle operations act on Ca..Cb and leave the selection as it is.
		/// </summary>
		private void mnu_ReverseOrder_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			if (Proj.Tiles.ReverseOrder(Proj.Tiles.Ca, Proj.Tiles.Cb))
			{
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		private void mnu_CycleBackward_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			if (Proj.Tiles.CycleRangeBackward(Proj.Tiles.Ca, Proj.Tiles.Cb))
			{
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		private void mnu_CycleForward_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			if (Proj.Tiles.CycleRangeForward(Proj.Tiles.Ca, Proj.Tiles.Cb))
			{
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		//========================================
		private void mnu_InsertBlank_Click(object sender, EventArgs e)
		{
			// Inserts one blank tile at Cs and, when a map exists, corrects it for one insertion
			// at that index.
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			if (Proj.Tiles.InsertBlanks(Proj.Tiles.Cs, 1))
			{
				if (Proj.Map != null) Proj.Map.CorrectDataInsertion(Proj.Tiles.Cs, 1, false);
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		/// <summary>
		/// Removes Ca..Cb and corrects the map for the same range. The selection and the current
		/// tile then collapse onto index Ca.
		/// </summary>
		private void mnu_Delete_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			int min = Proj.Tiles.Ca;
			int max = Proj.Tiles.Cb;
			//----
			if (Proj.Tiles.Delete(min, max))
			{
				if (Proj.Map != null) Proj.Map.CorrectDataDeletion(min, max, false);
				Proj.Tiles.Cs = Proj.Tiles.Cb = Proj.Tiles.Ca;
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		/// <summary>
		/// In ECM, Cut moves Ca..Cb from the tile list into Copier.Tiles and corrects the map.
		/// Other modes need decompressed data, take the tiles out through CP_XTileTools.FetchDelete
		/// and also save them to a temp file.
		/// </summary>
		public void mnu_Cut_Click(object sender, EventArgs e)
		{
			if (Proj == null || Copier == null) return;
			if (Proj.Tiles == null) return;
			//----
			bool install = false;
			//----
			if (Proj.Settings.DisplayMode == DisplayModes.ECM)
			{
				int min = Proj.Tiles.Ca;
				int max = Proj.Tiles.Cb;
				//----
				if ((Copier.Tiles = Proj.Tiles.Cut(min, max)) != null)
				{
					if (Proj.Map != null) Proj.Map.CorrectDataDeletion(min, max, false);
					install = true;
				}
			}
			else
			{
				// If the user refuses decompression, the second test fails and nothing is cut.
				if (!Proj.Tiles.AreDecompressed()) OfferDecompression();
				if (Proj.Tiles.AreDecompressed())
				{
					CP_XTileArray cut = CP_XTileTools.FetchDelete(Proj, Proj.Tiles.Ca, Proj.Tiles.Cb);
					if (cut != null)
					{
						Copier.XTiles = cut;
						Copier.SaveTilesToTempFile();
						install = true;
					}
				}
			}
			//----
			if (install)
			{
				// After either kind of cut, the selection and the current tile collapse onto Ca.
				Proj.Tiles.Cs = Proj.Tiles.Cb = Proj.Tiles.Ca;
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		/// <summary>
		/// Copy changes no project data, so no undo step is added. ECM fills Copier.Tiles and the
		/// other modes fill Copier.XTiles, which matches what UpdateForm checks for Paste. Outside
		/// ECM no decompression is asked for, and the copy is also saved to a temp file.
		/// </summary>
		public void mnu_Copy_Click(object sender, EventArgs e)
		{
			if (Proj == null || Copier == null) return;
			if (Proj.Tiles == null) return;
			//----
			if (Proj.Settings.DisplayMode == DisplayModes.ECM)
			{
				Copier.Tiles = Proj.Tiles.Copy(Proj.Tiles.Ca, Proj.Tiles.Cb);
			}
			else
			{
				Copier.XTiles = new CP_XTileArray(Proj, Proj.Tiles.Ca, Proj.Tiles.Cb, false);
				Copier.SaveTilesToTempFile();
			}
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}
		/// <summary>
		/// Inserts the clipboard tiles at Cs and selects them: with Cs at 10 and 3 tiles, Ca..Cb
		/// becomes 10..12. The clipboard's tile width and height must equal the project's, or a
		/// warning is shown and nothing changes.
		/// </summary>
		public void mnu_PasteInsert_Click(object sender, EventArgs e)
		{
			if (Proj == null || Copier == null) return;
			if (Proj.Tiles == null) return;
			//----
			bool install = false;
			//----
			if (Proj.Settings.DisplayMode == DisplayModes.ECM)
			{
				if (Copier.Tiles == null) return;
				//----
				if (Copier.Tiles.GetWidth() != Proj.Tiles.GetWidth() || Copier.Tiles.GetHeight() != Proj.Tiles.GetHeight())
				{
					MessageBox.Show("The size of the tile(s) in the clipboard do not match this project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				//----
				if (Proj.Tiles.PasteInsert(Copier.Tiles, Proj.Tiles.Cs))
				{
					// In ECM, the map is corrected for the inserted count at Cs before the
					// selection moves.
					if(Proj.Map != null) Proj.Map.CorrectDataInsertion(Proj.Tiles.Cs, Copier.Tiles.GetCount(), false);
					Proj.Tiles.Ca = Proj.Tiles.Cs;
					Proj.Tiles.Cb = Proj.Tiles.Ca + Copier.Tiles.GetCount() - 1;
					install = true;
				}
			}
			else
			{
				if (Copier.XTiles == null) return;
				//----
				if (Copier.XTiles.GetWidth() != Proj.Tiles.GetWidth() || Copier.XTiles.GetHeight() != Proj.Tiles.GetHeight())
				{
					MessageBox.Show("The size of the tile(s) in the clipboard do not match this project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				//----
				if (!Proj.Tiles.AreDecompressed()) OfferDecompression();
				if (Proj.Tiles.AreDecompressed())
				{
					if (CP_XTileTools.InstallInsert(Proj, Copier.XTiles, Proj.Tiles.Cs))
					{
						Proj.Tiles.Ca = Proj.Tiles.Cs;
						Proj.Tiles.Cb = Proj.Tiles.Ca + Copier.XTiles.GetCount() - 1;
						install = true;
					}
				}
			}
			//----
			if (install)
			{
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		/// <summary>
		/// Overwrites tiles from Cs onward with the clipboard tiles; afterwards Cb is set count - 1
		/// past Ca, while Ca and Cs keep their values.
		/// </summary>
		private void mnu_PasteOver_Click(object sender, EventArgs e)
		{
			if (Proj == null || Copier == null) return;
			if (Proj.Tiles == null) return;
			//----
			bool install = false;
			//----
			if (Proj.Settings.DisplayMode == DisplayModes.ECM)
			{
				if (Copier.Tiles == null) return;
				//----
				if (Copier.Tiles.GetWidth() != Proj.Tiles.GetWidth() || Copier.Tiles.GetHeight() != Proj.Tiles.GetHeight())
				{
					MessageBox.Show("The size of the tile(s) in the clipboard do not match this project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				//----
				if (Proj.Tiles.PasteOver(Copier.Tiles, Proj.Tiles.Cs))
				{
					Proj.Tiles.Cb = Proj.Tiles.Ca + Copier.Tiles.GetCount() - 1;
					install = true;
				}
			}
			else
			{
				if (Copier.XTiles == null) return;
				//----
				if (Copier.XTiles.GetWidth() != Proj.Tiles.GetWidth() || Copier.XTiles.GetHeight() != Proj.Tiles.GetHeight())
				{
					MessageBox.Show("The size of the tile(s) in the clipboard do not match this project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				//----
				if (!Proj.Tiles.AreDecompressed()) OfferDecompression();
				if (Proj.Tiles.AreDecompressed())
				{
					if (CP_XTileTools.InstallOver(Proj, Copier.XTiles, Proj.Tiles.Cs))
					{
						Proj.Tiles.Cb = Proj.Tiles.Ca + Copier.XTiles.GetCount() - 1;
						install = true;
					}
				}
			}
			//----
			if (install)
			{
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		/// <summary>
		/// Adds the clipboard tiles after the last tile and selects the new tail: 100 tiles plus 4
		/// pasted gives Cs = Ca = 100 and Cb = 103.
		/// </summary>
		private void mnu_PasteAppend_Click(object sender, EventArgs e)
		{
			if (Proj == null || Copier == null) return;
			if (Proj.Tiles == null) return;
			//----
			bool install = false;
			//----
			if (Proj.Settings.DisplayMode == DisplayModes.ECM)
			{
				if (Copier.Tiles == null) return;
				//----
				if (Copier.Tiles.GetWidth() != Proj.Tiles.GetWidth() || Copier.Tiles.GetHeight() != Proj.Tiles.GetHeight())
				{
					MessageBox.Show("The size of the tile(s) in the clipboard do not match this project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				//----
				if (Proj.Tiles.PasteAppend(Copier.Tiles))
				{
					Proj.Tiles.Cs = Proj.Tiles.Ca = (Proj.Tiles.GetCount() - Copier.Tiles.GetCount());
					Proj.Tiles.Cb = (Proj.Tiles.GetCount() - 1);
					install = true;
				}
			}
			else
			{
				if (Copier.XTiles == null) return;
				//----
				if (Copier.XTiles.GetWidth() != Proj.Tiles.GetWidth() || Copier.XTiles.GetHeight() != Proj.Tiles.GetHeight())
				{
					MessageBox.Show("The size of the tile(s) in the clipboard do not match this project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				//----
				if (!Proj.Tiles.AreDecompressed()) OfferDecompression();
				if (Proj.Tiles.AreDecompressed())
				{
					if (CP_XTileTools.InstallAppend(Proj, Copier.XTiles))
					{
						Proj.Tiles.Cs = Proj.Tiles.Ca = (Proj.Tiles.GetCount() - Copier.XTiles.GetCount());
						Proj.Tiles.Cb = (Proj.Tiles.GetCount() - 1);
						install = true;
					}
				}
			}
			//----
			if (install)
			{
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		//========================================
		private void TransformSelectedTiles(TransformOps op)
		{
			// Applies one operation to every tile in Ca..Cb. Because install |= stays true once
			// any call returns true, one undo step is added if any tile reports a change.
			if (Proj == null) return;
			if (Proj.Tiles == null) return;
			//----
			int min = Proj.Tiles.Ca;
			int max = Proj.Tiles.Cb;
			//----
			bool install = false;
			//----
			if (ModifierKeys == Keys.Shift || Proj.Settings.DisplayMode == DisplayModes.ECM)
			{
				// Shift held alone, or ECM mode, edits the tile items directly with no
				// decompression. The equality test sends Shift combined with Ctrl or Alt, as in
				// the Ctrl+Shift+N shortcut for Negative, down the other path.
				for (int tileNdx = min; tileNdx <= max; tileNdx++)
				{
					switch (op)
					{
						case TransformOps.Clear:
							install |= Proj.Tiles.Items[tileNdx].Clear();
							break;
						case TransformOps.ScrollUp:
							install |= Proj.Tiles.Items[tileNdx].ScrollUp(true);
							break;
						case TransformOps.ScrollDown:
							install |= Proj.Tiles.Items[tileNdx].ScrollDown(true);
							break;
						case TransformOps.ScrollLeft:
							install |= Proj.Tiles.Items[tileNdx].ScrollLeft(true);
							break;
						case TransformOps.ScrollRight:
							install |= Proj.Tiles.Items[tileNdx].ScrollRight(true);
							break;
						case TransformOps.FlipLR:
							install |= Proj.Tiles.Items[tileNdx].FlipLR();
							break;
						case TransformOps.FlipTB:
							install |= Proj.Tiles.Items[tileNdx].FlipTB();
							break;
						case TransformOps.ReflectLR:
							install |= Proj.Tiles.Items[tileNdx].ReflectLR();
							break;
						case TransformOps.ReflectTB:
							install |= Proj.Tiles.Items[tileNdx].ReflectTB();
							break;
					}
				}
			}
			else
			{
				// Otherwise the data must be decompressed first; a refusal leaves install false,
				// and nothing is redrawn.
				if (!Proj.Tiles.AreDecompressed()) OfferDecompression();
				if (Proj.Tiles.AreDecompressed())
				{
					for (int tileNdx = min; tileNdx <= max; tileNdx++)
					{
						// One CP_XTile per index; the horizontal scrolls, FlipLR and ReflectLR
						// take Proj.Settings, and the vertical operations do not.
						CP_XTile xt = new CP_XTile(Proj, tileNdx, true);
						if (xt != null)
						{
							switch (op)
							{
								case TransformOps.Clear:
									install |= xt.Clear();
									break;
								case TransformOps.ScrollUp:
									install |= xt.ScrollUp();
									break;
								case TransformOps.ScrollDown:
									install |= xt.ScrollDown();
									break;
								case TransformOps.ScrollLeft:
									install |= xt.ScrollLeft(Proj.Settings);
									break;
								case TransformOps.ScrollRight:
									install |= xt.ScrollRight(Proj.Settings);
									break;
								case TransformOps.FlipLR:
									install |= xt.FlipLR(Proj.Settings);
									break;
								case TransformOps.FlipTB:
									install |= xt.FlipTB();
									break;
								case TransformOps.ReflectLR:
									install |= xt.ReflectLR(Proj.Settings);
									break;
								case TransformOps.ReflectTB:
									install |= xt.ReflectTB();
									break;
								case TransformOps.SwapChrMc1:
									// SwapMulticolours takes two colour slots; these menu entries
									// map Char to 3, Mc #1 to 1, Mc #2 to 2 and Bg to 0.
									install |= xt.SwapMulticolours(3, 1);
									break;
								case TransformOps.SwapChrMc2:
									install |= xt.SwapMulticolours(3, 2);
									break;
								case TransformOps.SwapChrBgr:
									install |= xt.SwapMulticolours(3, 0);
									break;
								case TransformOps.SwapMc1Mc2:
									install |= xt.SwapMulticolours(1, 2);
									break;
								case TransformOps.SwapMc1Bgr:
									install |= xt.SwapMulticolours(1, 0);
									break;
								case TransformOps.SwapMc2Bgr:
									install |= xt.SwapMulticolours(2, 0);
									break;
								case TransformOps.Negative:
									install |= xt.Negative();
									break;
							}
						}
					}
				}
			}
			//----
			if (install)
			{
				UpdateImage();
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		//========================================
		private void mnu_Clear_Click(object sender, EventArgs e)
		{
			// Each handler below passes one operation to TransformSelectedTiles; the scroll, flip
			// and reflect handlers also serve the matching toolbar buttons.
			TransformSelectedTiles(TransformOps.Clear);
		}
		public void mnu_ScrollUp_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.ScrollUp);
		}
		public void mnu_ScrollDown_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.ScrollDown);
		}
		public void mnu_ScrollLeft_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.ScrollLeft);
		}
		public void mnu_ScrollRight_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.ScrollRight);
		}
		public void mnu_FlipLR_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.FlipLR);
		}
		public void mnu_FlipTB_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.FlipTB);
		}
		public void mnu_ReflectLR_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.ReflectLR);
		}
		public void mnu_ReflectTB_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.ReflectTB);
		}
		private void mnu_SwapChrMc1_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.SwapChrMc1);
		}
		private void mnu_SwapChrMc2_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.SwapChrMc2);
		}
		private void mnu_SwapChrBgr_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.SwapChrBgr);
		}
		private void mnu_SwapMc1Mc2_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.SwapMc1Mc2);
		}
		private void mnu_SwapMc1Bgr_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.SwapMc1Bgr);
		}
		private void mnu_SwapMc2Bgr_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.SwapMc2Bgr);
		}
		private void mnu_Negative_Click(object sender, EventArgs e)
		{
			TransformSelectedTiles(TransformOps.Negative);
		}
		//========================================
		private void mnu_PrevTile_Click(object sender, EventArgs e)
		{
			// Moves the current tile with SelectPrevious and raises the refresh request only when
			// it reports a move.
			if (Proj == null) return;
			if (Proj.Tiles.SelectPrevious())
			{
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		private void mnu_NextTile_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Tiles.SelectNext())
			{
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
		//========================================
		private void mnu_ResetName_Click(object sender, EventArgs e)
		{
			// Each name and tag action runs over Ca..Cb inclusive and adds an undo step whether or
			// not anything changed.
			if (Proj == null) return;
			//----
			for (int nd = Proj.Tiles.Ca; nd <= Proj.Tiles.Cb; nd++)
			{
				Proj.Tiles.Items[nd].ResetName();
			}
			//----
			if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}
		private void mnu_ResetTag_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			//----
			for (int nd = Proj.Tiles.Ca; nd <= Proj.Tiles.Cb; nd++)
			{
				Proj.Tiles.Items[nd].ResetTag();
			}
			//----
			if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}
		private void mnu_ResetNameAndTag_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			//----
			for (int nd = Proj.Tiles.Ca; nd <= Proj.Tiles.Cb; nd++)
			{
				Proj.Tiles.Items[nd].ResetName();
				Proj.Tiles.Items[nd].ResetTag();
			}
			//----
			if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}
		//========================================
		private void mnu_NameToLowerCase_Click(object sender, EventArgs e)
		{
			// The case changes apply to names only, over Ca..Cb, and always add an undo step.
			if (Proj == null) return;
			//----
			for (int nd = Proj.Tiles.Ca; nd <= Proj.Tiles.Cb; nd++)
			{
				Proj.Tiles.Items[nd].NameToLowerCase();
			}
			//----
			if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}
		private void mnu_NameToUpperCase_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			//----
			for (int nd = Proj.Tiles.Ca; nd <= Proj.Tiles.Cb; nd++)
			{
				Proj.Tiles.Items[nd].NameToUpperCase();
			}
			//----
			if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}
		private void mnu_NameToTitleCase_Click(object sender, EventArgs e)
		{
			if (Proj == null) return;
			//----
			for (int nd = Proj.Tiles.Ca; nd <= Proj.Tiles.Cb; nd++)
			{
				Proj.Tiles.Items[nd].NameToTitleCase();
			}
			//----
			if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}
		//========================================
    }
}
