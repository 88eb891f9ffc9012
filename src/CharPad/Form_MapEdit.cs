/*
 * Edits the project's map of character or tile cells in a zoomable, scrollable view. Each refresh
 * runs in a fixed order: GetRenderingMetrics turns the zoom, cell size and picture box size into
 * window and map counts, MakeImage asks the renderer for an unscaled bitmap of just the visible
 * cells, and the Paint handler stretches that bitmap by ScaleSz and draws the cell grid and
 * selection box on top. Mouse handlers translate pixel positions into map cells through the same
 * metrics and the scroll bar values, which count whole cells. Any change to the map raises the
 * project's request flags. Changes are recorded in the undo recorder, either straight away for
 * menu operations or once per mouse stroke through SnapshotOnButtonUp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Nordevan;
using Nordevan.Chars;

namespace CharPad
{
	/// <summary>
	/// The toolbar buttons Pan, Selector, Brush1, Brush2, Flood and Picker act as one exclusive
	/// tool choice, and the mouse handlers branch on whichever is checked. Menu operations act on
	/// the rectangle between the map's SelPointA and SelPointB.
	/// </summary>
	public class Form_MapEdit : Form
	{
		/// <summary>
		/// Zoom factor bounds: each character is drawn 8 * ScaleSz pixels square, so the range
		/// gives 8 to 80 pixels per character.
		/// </summary>
		private const int SCALE_MIN = 1;
		private const int SCALE_MAX = 10;
		private const int SCALE_DEF	= 2;
		
		private const int FORM_SLACK = 1; // Allows form to be resized without additional border around pbox
	
		// Form controls //

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statLab1;
		private System.Windows.Forms.ToolStripStatusLabel statLab2;
		private System.Windows.Forms.PictureBox pbox_Main;
		private System.Windows.Forms.HScrollBar scrb_ScrollX;
		private System.Windows.Forms.VScrollBar scrb_ScrollY;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btn_Selector;
		private System.Windows.Forms.ToolStripButton btn_Brush1;
		private System.Windows.Forms.ToolStripButton btn_Brush2;
		private System.Windows.Forms.ToolStripButton btn_Flood;
		private System.Windows.Forms.ToolStripButton btn_Picker;
		private System.Windows.Forms.ToolStripButton btn_Pan;
		private System.Windows.Forms.ToolStripButton btn_Shades;
		private System.Windows.Forms.ToolStripButton btn_CellGrid;
		private System.Windows.Forms.ToolStripButton btn_Blur;
		private System.Windows.Forms.ToolStripButton btn_4025;
		private System.Windows.Forms.ToolStripButton btn_ZoomOut;
		private System.Windows.Forms.ToolStripButton btn_ZoomIn;
		private System.Windows.Forms.ToolStripLabel lab_Width;
		private System.Windows.Forms.ToolStripLabel lab_Height;
		private System.Windows.Forms.ToolStripTextBox tbox_Height;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnu_Edit;
		private System.Windows.Forms.ToolStripMenuItem mnu_SelectAll;
		private System.Windows.Forms.ToolStripMenuItem mnu_Clear;
		private System.Windows.Forms.ToolStripMenuItem mnu_Cut;
		private System.Windows.Forms.ToolStripMenuItem mnu_Copy;
		private System.Windows.Forms.ToolStripMenuItem mnu_Paste;
		private System.Windows.Forms.ToolStripMenuItem mnu_Scroll;
		private System.Windows.Forms.ToolStripMenuItem mnu_ScrollUp;
		private System.Windows.Forms.ToolStripMenuItem mnu_ScrollDown;
		private System.Windows.Forms.ToolStripMenuItem mnu_ScrollLeft;
		private System.Windows.Forms.ToolStripMenuItem mnu_ScrollRight;
		private System.Windows.Forms.ToolStripMenuItem mnu_Flip;
		private System.Windows.Forms.ToolStripMenuItem mnu_FlipLR;
		private System.Windows.Forms.ToolStripMenuItem mnu_FlipTB;
		private System.Windows.Forms.ToolStripButton btn_Cut;
		private System.Windows.Forms.ToolStripButton btn_Copy;
		private System.Windows.Forms.ToolStripButton btn_Paste;
		private System.Windows.Forms.ToolStripButton btn_ScrollUp;
		private System.Windows.Forms.ToolStripButton btn_ScrollDown;
		private System.Windows.Forms.ToolStripButton btn_ScrollLeft;
		private System.Windows.Forms.ToolStripButton btn_ScrollRight;
		private System.Windows.Forms.ToolStripButton btn_FlipLR;
		private System.Windows.Forms.ToolStripButton btn_FlipTB;
		public System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem mnu_Crop;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton btn_ReflectLR;
		private System.Windows.Forms.ToolStripButton btn_ReflectTB;
		private System.Windows.Forms.ToolStripMenuItem mnu_Reflect;
		private System.Windows.Forms.ToolStripMenuItem mnu_ReflectLR;
		private System.Windows.Forms.ToolStripMenuItem mnu_ReflectTB;
		private System.Windows.Forms.ToolStripMenuItem mnu_Fill;
		private System.Windows.Forms.ToolStripMenuItem mnu_FillFromZero;
		private System.Windows.Forms.ToolStripMenuItem mnu_FillFromCurrent;
		private System.Windows.Forms.ToolStripMenuItem mnu_FillWithCurrent;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem mnu_PrevBrush;
		private System.Windows.Forms.ToolStripMenuItem mnu_NextBrush;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem mnu_Insert;
		private System.Windows.Forms.ToolStripMenuItem mnu_InsertBlankColumn;
		private System.Windows.Forms.ToolStripMenuItem mnu_InsertBlankRow;
		private System.Windows.Forms.ToolStripMenuItem mnu_Delete;
		private System.Windows.Forms.ToolStripMenuItem mnu_DeleteRow;
		private System.Windows.Forms.ToolStripMenuItem mnu_DeleteColumn;
		private System.Windows.Forms.ToolStripTextBox tbox_Width;
		private System.Windows.Forms.ToolStripMenuItem mnu_FillWithRandom;
		private System.Windows.Forms.ToolStripMenuItem mnu_FillWithRandomSelected;

		// private properties //

		// Project objects //
		
		private CP_Project		Proj;
		private CP_CopyStore	Copier;
		private CP_Renderer		Rend;
		/// <summary>
		/// Only this field is public among the project objects, so owning code can reach the flexi
		/// grid settings held here.
		/// </summary>
		public	CP_FlexiGrid	FlexiGrid;

		// Drawing objects //
		
		private	Bitmap	Image;
		/// <summary>
		/// Current zoom factor, kept within SCALE_MIN..SCALE_MAX by the zoom buttons and the
		/// Ctrl+wheel handler, and reset to SCALE_DEF by ResetControls.
		/// </summary>
		private int		ScaleSz;

		/// <summary>
		/// Created in the constructor. PenGridCell draws the dashed cell grid and PenBox draws the
		/// yellow selection outline.
		/// </summary>
		private Pen		PenGridCell;
		private Pen		PenGridFlexi;
		private Pen		PenBox;
		
		/// <summary>
		/// The last mouse position seen by MouseMove, adjusted by the leftover pan remainder, so
		/// that the next move can compute a drag delta.
		/// </summary>
		private	int		Px;
		private	int		Py;
		
		/// <summary>
		/// Pixel size of one map cell at the current zoom, filled in by GetRenderingMetrics. A map
		/// cell is one tile when the project has tiles, and one character otherwise.
		/// </summary>
		private	int		ScaledCharWidthPx;
		private int		ScaledCharHeightPx;
		private int		ScaledTileWidthPx;
		private int		ScaledTileHeightPx;

		// Window -> Map Data, Visibility Logic Variables //

		private	int		VisibleWinCols;
		/// <summary>
		/// VisibleWin counts the cells the window can show, including a partly visible one.
		/// VisibleMap limits that to the cells actually left in the map past the scroll position.
		/// Obscured is the scroll range that becomes each scroll bar's Maximum.
		/// </summary>
		private	int		VisibleWinRows;
		private	int		VisibleMapCols;
		private	int		VisibleMapRows;
		private	int		ObscuredMapCols;
		private	int		ObscuredMapRows;

		// Undo/Redo //

		private bool	SnapshotOnButtonUp;

		// Temporary pan tool //

		private ToolStripButton revertToButton;
		
		// Form Defined Operations //
		
		protected override void Dispose( bool disposing )
		{
			// components is only disposed when Dispose is called explicitly, not from a finaliser,
			// and the base form then releases its own resources.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the controls, menus and event wiring. The scroll bars get LargeChange 1 so that
		/// one unit equals one map cell. The second tool strip's buttons reuse the mnu_ click
		/// handlers. Both menuStrip1 and toolStrip2 start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_MapEdit));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statLab1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statLab2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.pbox_Main = new System.Windows.Forms.PictureBox();
			this.scrb_ScrollX = new System.Windows.Forms.HScrollBar();
			this.scrb_ScrollY = new System.Windows.Forms.VScrollBar();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btn_Pan = new System.Windows.Forms.ToolStripButton();
			this.btn_Selector = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Brush1 = new System.Windows.Forms.ToolStripButton();
			this.btn_Brush2 = new System.Windows.Forms.ToolStripButton();
			this.btn_Flood = new System.Windows.Forms.ToolStripButton();
			this.btn_Picker = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Blur = new System.Windows.Forms.ToolStripButton();
			this.btn_Shades = new System.Windows.Forms.ToolStripButton();
			this.btn_CellGrid = new System.Windows.Forms.ToolStripButton();
			this.btn_4025 = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomOut = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.lab_Width = new System.Windows.Forms.ToolStripLabel();
			this.tbox_Width = new System.Windows.Forms.ToolStripTextBox();
			this.lab_Height = new System.Windows.Forms.ToolStripLabel();
			this.tbox_Height = new System.Windows.Forms.ToolStripTextBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnu_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Crop = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Fill = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FillWithCurrent = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FillFromZero = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FillFromCurrent = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FillWithRandom = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FillWithRandomSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Insert = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_InsertBlankRow = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_InsertBlankColumn = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_DeleteRow = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_DeleteColumn = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Clear = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Cut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Paste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Scroll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollUp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollDown = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollRight = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Flip = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FlipLR = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FlipTB = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Reflect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ReflectLR = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ReflectTB = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_PrevBrush = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_NextBrush = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Cut = new System.Windows.Forms.ToolStripButton();
			this.btn_Copy = new System.Windows.Forms.ToolStripButton();
			this.btn_Paste = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_ScrollUp = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollDown = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollLeft = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollRight = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_FlipLR = new System.Windows.Forms.ToolStripButton();
			this.btn_FlipTB = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_ReflectLR = new System.Windows.Forms.ToolStripButton();
			this.btn_ReflectTB = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statLab1,
            this.statLab2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 364);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(662, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			this.statusStrip1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.statusStrip1_KeyDown);
			this.statusStrip1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.statusStrip1_PreviewKeyDown);
			this.statusStrip1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.statusStrip1_KeyUp);
			// 
			// statLab1
			// 
			this.statLab1.Name = "statLab1";
			this.statLab1.Size = new System.Drawing.Size(38, 17);
			this.statLab1.Text = "Ready";
			this.statLab1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// statLab2
			// 
			this.statLab2.Name = "statLab2";
			this.statLab2.Size = new System.Drawing.Size(609, 17);
			this.statLab2.Spring = true;
			this.statLab2.Text = "1000 Cells | Zoom x2";
			this.statLab2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pbox_Main
			// 
			this.pbox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_Main.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_Main.Location = new System.Drawing.Point(4, 28);
			this.pbox_Main.Name = "pbox_Main";
			this.pbox_Main.Size = new System.Drawing.Size(638, 313);
			this.pbox_Main.TabIndex = 2;
			this.pbox_Main.TabStop = false;
			this.pbox_Main.MouseLeave += new System.EventHandler(this.pbox_Main_MouseLeave);
			this.pbox_Main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseMove);
			this.pbox_Main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseDown);
			this.pbox_Main.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Main_Paint);
			this.pbox_Main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseUp);
			// 
			// scrb_ScrollX
			// 
			this.scrb_ScrollX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_ScrollX.LargeChange = 1;
			this.scrb_ScrollX.Location = new System.Drawing.Point(4, 341);
			this.scrb_ScrollX.Name = "scrb_ScrollX";
			this.scrb_ScrollX.Size = new System.Drawing.Size(638, 16);
			this.scrb_ScrollX.TabIndex = 3;
			this.scrb_ScrollX.ValueChanged += new System.EventHandler(this.scrb_ScrollX_ValueChanged);
			// 
			// scrb_ScrollY
			// 
			this.scrb_ScrollY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_ScrollY.LargeChange = 1;
			this.scrb_ScrollY.Location = new System.Drawing.Point(642, 28);
			this.scrb_ScrollY.Name = "scrb_ScrollY";
			this.scrb_ScrollY.Size = new System.Drawing.Size(16, 313);
			this.scrb_ScrollY.TabIndex = 4;
			this.scrb_ScrollY.ValueChanged += new System.EventHandler(this.scrb_ScrollY_ValueChanged);
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Pan,
            this.btn_Selector,
            this.toolStripSeparator9,
            this.btn_Brush1,
            this.btn_Brush2,
            this.btn_Flood,
            this.btn_Picker,
            this.toolStripSeparator4,
            this.btn_Blur,
            this.btn_Shades,
            this.btn_CellGrid,
            this.btn_4025,
            this.btn_ZoomOut,
            this.btn_ZoomIn,
            this.toolStripSeparator5,
            this.lab_Width,
            this.tbox_Width,
            this.lab_Height,
            this.tbox_Height});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(662, 27);
			this.toolStrip1.TabIndex = 12;
			this.toolStrip1.Text = "toolStrip";
			// 
			// btn_Pan
			// 
			this.btn_Pan.Checked = true;
			this.btn_Pan.CheckOnClick = true;
			this.btn_Pan.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_Pan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pan.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pan.Image")));
			this.btn_Pan.Name = "btn_Pan";
			this.btn_Pan.Size = new System.Drawing.Size(24, 24);
			this.btn_Pan.Text = "Pan";
			this.btn_Pan.CheckedChanged += new System.EventHandler(this.btn_Pan_CheckedChanged);
			this.btn_Pan.Click += new System.EventHandler(this.btn_Pan_Click);
			// 
			// btn_Selector
			// 
			this.btn_Selector.CheckOnClick = true;
			this.btn_Selector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Selector.Image = ((System.Drawing.Image)(resources.GetObject("btn_Selector.Image")));
			this.btn_Selector.Name = "btn_Selector";
			this.btn_Selector.Size = new System.Drawing.Size(24, 24);
			this.btn_Selector.Text = "Selector";
			this.btn_Selector.CheckedChanged += new System.EventHandler(this.btn_Selector_CheckedChanged);
			this.btn_Selector.Click += new System.EventHandler(this.btn_Selector_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_Brush1
			// 
			this.btn_Brush1.CheckOnClick = true;
			this.btn_Brush1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Brush1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Brush1.Image")));
			this.btn_Brush1.Name = "btn_Brush1";
			this.btn_Brush1.Size = new System.Drawing.Size(24, 24);
			this.btn_Brush1.Text = "Brush : Size 1";
			this.btn_Brush1.CheckedChanged += new System.EventHandler(this.btn_Brush1_CheckedChanged);
			this.btn_Brush1.Click += new System.EventHandler(this.btn_Brush1_Click);
			// 
			// btn_Brush2
			// 
			this.btn_Brush2.CheckOnClick = true;
			this.btn_Brush2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Brush2.Image = ((System.Drawing.Image)(resources.GetObject("btn_Brush2.Image")));
			this.btn_Brush2.Name = "btn_Brush2";
			this.btn_Brush2.Size = new System.Drawing.Size(24, 24);
			this.btn_Brush2.Text = "Brush : Size 2";
			this.btn_Brush2.CheckedChanged += new System.EventHandler(this.btn_Brush2_CheckedChanged);
			this.btn_Brush2.Click += new System.EventHandler(this.btn_Brush2_Click);
			// 
			// btn_Flood
			// 
			this.btn_Flood.CheckOnClick = true;
			this.btn_Flood.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Flood.Image = ((System.Drawing.Image)(resources.GetObject("btn_Flood.Image")));
			this.btn_Flood.Name = "btn_Flood";
			this.btn_Flood.Size = new System.Drawing.Size(24, 24);
			this.btn_Flood.Text = "Flood Fill";
			this.btn_Flood.CheckedChanged += new System.EventHandler(this.btn_Flood_CheckedChanged);
			this.btn_Flood.Click += new System.EventHandler(this.btn_Flood_Click);
			// 
			// btn_Picker
			// 
			this.btn_Picker.CheckOnClick = true;
			this.btn_Picker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Picker.Image = ((System.Drawing.Image)(resources.GetObject("btn_Picker.Image")));
			this.btn_Picker.Name = "btn_Picker";
			this.btn_Picker.Size = new System.Drawing.Size(24, 24);
			this.btn_Picker.Text = "Picker";
			this.btn_Picker.CheckedChanged += new System.EventHandler(this.btn_Picker_CheckedChanged);
			this.btn_Picker.Click += new System.EventHandler(this.btn_Picker_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_Blur
			// 
			this.btn_Blur.CheckOnClick = true;
			this.btn_Blur.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Blur.Image = ((System.Drawing.Image)(resources.GetObject("btn_Blur.Image")));
			this.btn_Blur.Name = "btn_Blur";
			this.btn_Blur.Size = new System.Drawing.Size(24, 24);
			this.btn_Blur.Text = "Blur (On/Off)";
			this.btn_Blur.CheckedChanged += new System.EventHandler(this.btn_Blur_CheckedChanged);
			// 
			// btn_Shades
			// 
			this.btn_Shades.CheckOnClick = true;
			this.btn_Shades.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Shades.Image = ((System.Drawing.Image)(resources.GetObject("btn_Shades.Image")));
			this.btn_Shades.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btn_Shades.Name = "btn_Shades";
			this.btn_Shades.Size = new System.Drawing.Size(24, 24);
			this.btn_Shades.Text = "Material Vision (On/Off)";
			this.btn_Shades.ToolTipText = "Material Vision (On/Off)";
			this.btn_Shades.CheckedChanged += new System.EventHandler(this.btn_Shades_CheckedChanged);
			// 
			// btn_CellGrid
			// 
			this.btn_CellGrid.Checked = true;
			this.btn_CellGrid.CheckOnClick = true;
			this.btn_CellGrid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_CellGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_CellGrid.Image = ((System.Drawing.Image)(resources.GetObject("btn_CellGrid.Image")));
			this.btn_CellGrid.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.btn_CellGrid.Name = "btn_CellGrid";
			this.btn_CellGrid.Size = new System.Drawing.Size(24, 24);
			this.btn_CellGrid.Text = "Cell Grid (On/Off)";
			this.btn_CellGrid.CheckedChanged += new System.EventHandler(this.btn_CellGrid_CheckedChanged);
			// 
			// btn_4025
			// 
			this.btn_4025.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_4025.Image = ((System.Drawing.Image)(resources.GetObject("btn_4025.Image")));
			this.btn_4025.Name = "btn_4025";
			this.btn_4025.Size = new System.Drawing.Size(24, 24);
			this.btn_4025.Text = "Resize Window : 40 x 25 Chars";
			this.btn_4025.Click += new System.EventHandler(this.btn_4025_Click);
			// 
			// btn_ZoomOut
			// 
			this.btn_ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btn_ZoomOut.Image")));
			this.btn_ZoomOut.Name = "btn_ZoomOut";
			this.btn_ZoomOut.Size = new System.Drawing.Size(24, 24);
			this.btn_ZoomOut.Text = "Zoom Out";
			this.btn_ZoomOut.Click += new System.EventHandler(this.btn_ZoomOut_Click);
			// 
			// btn_ZoomIn
			// 
			this.btn_ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btn_ZoomIn.Image")));
			this.btn_ZoomIn.Name = "btn_ZoomIn";
			this.btn_ZoomIn.Size = new System.Drawing.Size(24, 24);
			this.btn_ZoomIn.Text = "Zoom In";
			this.btn_ZoomIn.ToolTipText = "Zoom In";
			this.btn_ZoomIn.Click += new System.EventHandler(this.btn_ZoomIn_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 27);
			// 
			// lab_Width
			// 
			this.lab_Width.Name = "lab_Width";
			this.lab_Width.Size = new System.Drawing.Size(35, 24);
			this.lab_Width.Text = "Width";
			// 
			// tbox_Width
			// 
			this.tbox_Width.MaxLength = 5;
			this.tbox_Width.Name = "tbox_Width";
			this.tbox_Width.Size = new System.Drawing.Size(40, 27);
			this.tbox_Width.Text = "100";
			this.tbox_Width.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbox_KeyDown_DecInt);
			this.tbox_Width.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbox_Width_KeyPress);
			// 
			// lab_Height
			// 
			this.lab_Height.Name = "lab_Height";
			this.lab_Height.Size = new System.Drawing.Size(38, 24);
			this.lab_Height.Text = "Height";
			// 
			// tbox_Height
			// 
			this.tbox_Height.MaxLength = 5;
			this.tbox_Height.Name = "tbox_Height";
			this.tbox_Height.Size = new System.Drawing.Size(40, 27);
			this.tbox_Height.Text = "100";
			this.tbox_Height.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbox_KeyDown_DecInt);
			this.tbox_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbox_Height_KeyPress);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Edit});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.menuStrip1.Size = new System.Drawing.Size(662, 24);
			this.menuStrip1.TabIndex = 13;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// mnu_Edit
			// 
			this.mnu_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.mnu_SelectAll,
            this.mnu_Crop,
            this.mnu_Fill,
            this.toolStripSeparator12,
            this.mnu_Insert,
            this.mnu_Delete,
            this.toolStripSeparator2,
            this.mnu_Clear,
            this.mnu_Cut,
            this.mnu_Copy,
            this.mnu_Paste,
            this.toolStripSeparator3,
            this.mnu_Scroll,
            this.mnu_Flip,
            this.mnu_Reflect,
            this.toolStripSeparator11,
            this.mnu_PrevBrush,
            this.mnu_NextBrush});
			this.mnu_Edit.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.mnu_Edit.Name = "mnu_Edit";
			this.mnu_Edit.Size = new System.Drawing.Size(37, 20);
			this.mnu_Edit.Text = "Edit";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
			// 
			// mnu_SelectAll
			// 
			this.mnu_SelectAll.Name = "mnu_SelectAll";
			this.mnu_SelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.mnu_SelectAll.Size = new System.Drawing.Size(196, 22);
			this.mnu_SelectAll.Text = "Select All";
			this.mnu_SelectAll.Click += new System.EventHandler(this.mnu_SelectAll_Click);
			// 
			// mnu_Crop
			// 
			this.mnu_Crop.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Crop.Image")));
			this.mnu_Crop.Name = "mnu_Crop";
			this.mnu_Crop.Size = new System.Drawing.Size(196, 22);
			this.mnu_Crop.Text = "Crop";
			this.mnu_Crop.Click += new System.EventHandler(this.mnu_Crop_Click);
			// 
			// mnu_Fill
			// 
			this.mnu_Fill.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_FillWithCurrent,
            this.mnu_FillFromZero,
            this.mnu_FillFromCurrent,
            this.mnu_FillWithRandom,
            this.mnu_FillWithRandomSelected});
			this.mnu_Fill.Name = "mnu_Fill";
			this.mnu_Fill.Size = new System.Drawing.Size(196, 22);
			this.mnu_Fill.Text = "Fill";
			// 
			// mnu_FillWithCurrent
			// 
			this.mnu_FillWithCurrent.Name = "mnu_FillWithCurrent";
			this.mnu_FillWithCurrent.Size = new System.Drawing.Size(238, 22);
			this.mnu_FillWithCurrent.Text = "Fill (with current)";
			this.mnu_FillWithCurrent.Click += new System.EventHandler(this.mnu_FillWithCurrent_Click);
			// 
			// mnu_FillFromZero
			// 
			this.mnu_FillFromZero.Name = "mnu_FillFromZero";
			this.mnu_FillFromZero.Size = new System.Drawing.Size(238, 22);
			this.mnu_FillFromZero.Text = "Fill (incremental, from zero)";
			this.mnu_FillFromZero.Click += new System.EventHandler(this.mnu_FillFromZero_Click);
			// 
			// mnu_FillFromCurrent
			// 
			this.mnu_FillFromCurrent.Name = "mnu_FillFromCurrent";
			this.mnu_FillFromCurrent.Size = new System.Drawing.Size(238, 22);
			this.mnu_FillFromCurrent.Text = "Fill (incremental, from current)";
			this.mnu_FillFromCurrent.Click += new System.EventHandler(this.mnu_FillFromCurrent_Click);
			// 
			// mnu_FillWithRandom
			// 
			this.mnu_FillWithRandom.Name = "mnu_FillWithRandom";
			this.mnu_FillWithRandom.Size = new System.Drawing.Size(238, 22);
			this.mnu_FillWithRandom.Text = "Fill (random, from available range)";
			this.mnu_FillWithRandom.Click += new System.EventHandler(this.mnu_FillWithRandom_Click);
			// 
			// mnu_FillWithRandomSelected
			// 
			this.mnu_FillWithRandomSelected.Name = "mnu_FillWithRandomSelected";
			this.mnu_FillWithRandomSelected.Size = new System.Drawing.Size(238, 22);
			this.mnu_FillWithRandomSelected.Text = "Fill (random, from selected range)";
			this.mnu_FillWithRandomSelected.Click += new System.EventHandler(this.mnu_FillWithRandomSelected_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(193, 6);
			// 
			// mnu_Insert
			// 
			this.mnu_Insert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_InsertBlankRow,
            this.mnu_InsertBlankColumn});
			this.mnu_Insert.Name = "mnu_Insert";
			this.mnu_Insert.Size = new System.Drawing.Size(196, 22);
			this.mnu_Insert.Text = "Insert";
			// 
			// mnu_InsertBlankRow
			// 
			this.mnu_InsertBlankRow.Name = "mnu_InsertBlankRow";
			this.mnu_InsertBlankRow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.R)));
			this.mnu_InsertBlankRow.Size = new System.Drawing.Size(204, 22);
			this.mnu_InsertBlankRow.Text = "Insert Blank Row";
			this.mnu_InsertBlankRow.Click += new System.EventHandler(this.mnu_InsertBlankRow_Click);
			// 
			// mnu_InsertBlankColumn
			// 
			this.mnu_InsertBlankColumn.Name = "mnu_InsertBlankColumn";
			this.mnu_InsertBlankColumn.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
			this.mnu_InsertBlankColumn.Size = new System.Drawing.Size(204, 22);
			this.mnu_InsertBlankColumn.Text = "Insert Blank Column";
			this.mnu_InsertBlankColumn.Click += new System.EventHandler(this.mnu_InsertBlankColumn_Click);
			// 
			// mnu_Delete
			// 
			this.mnu_Delete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_DeleteRow,
            this.mnu_DeleteColumn});
			this.mnu_Delete.Name = "mnu_Delete";
			this.mnu_Delete.Size = new System.Drawing.Size(196, 22);
			this.mnu_Delete.Text = "Delete";
			// 
			// mnu_DeleteRow
			// 
			this.mnu_DeleteRow.Name = "mnu_DeleteRow";
			this.mnu_DeleteRow.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.R)));
			this.mnu_DeleteRow.Size = new System.Drawing.Size(203, 22);
			this.mnu_DeleteRow.Text = "Delete Row";
			this.mnu_DeleteRow.Click += new System.EventHandler(this.mnu_DeleteRow_Click);
			// 
			// mnu_DeleteColumn
			// 
			this.mnu_DeleteColumn.Name = "mnu_DeleteColumn";
			this.mnu_DeleteColumn.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.C)));
			this.mnu_DeleteColumn.Size = new System.Drawing.Size(203, 22);
			this.mnu_DeleteColumn.Text = "Delete Column";
			this.mnu_DeleteColumn.Click += new System.EventHandler(this.mnu_DeleteColumn_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(193, 6);
			// 
			// mnu_Clear
			// 
			this.mnu_Clear.Name = "mnu_Clear";
			this.mnu_Clear.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
			this.mnu_Clear.Size = new System.Drawing.Size(196, 22);
			this.mnu_Clear.Text = "Clear";
			this.mnu_Clear.Click += new System.EventHandler(this.mnu_Clear_Click);
			// 
			// mnu_Cut
			// 
			this.mnu_Cut.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Cut.Image")));
			this.mnu_Cut.Name = "mnu_Cut";
			this.mnu_Cut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.mnu_Cut.Size = new System.Drawing.Size(196, 22);
			this.mnu_Cut.Text = "Cut";
			this.mnu_Cut.Click += new System.EventHandler(this.mnu_Cut_Click);
			// 
			// mnu_Copy
			// 
			this.mnu_Copy.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Copy.Image")));
			this.mnu_Copy.Name = "mnu_Copy";
			this.mnu_Copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.mnu_Copy.Size = new System.Drawing.Size(196, 22);
			this.mnu_Copy.Text = "Copy";
			this.mnu_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
			// 
			// mnu_Paste
			// 
			this.mnu_Paste.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Paste.Image")));
			this.mnu_Paste.Name = "mnu_Paste";
			this.mnu_Paste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.mnu_Paste.Size = new System.Drawing.Size(196, 22);
			this.mnu_Paste.Text = "Paste";
			this.mnu_Paste.Click += new System.EventHandler(this.mnu_Paste_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(193, 6);
			// 
			// mnu_Scroll
			// 
			this.mnu_Scroll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ScrollUp,
            this.mnu_ScrollDown,
            this.mnu_ScrollLeft,
            this.mnu_ScrollRight});
			this.mnu_Scroll.Name = "mnu_Scroll";
			this.mnu_Scroll.Size = new System.Drawing.Size(196, 22);
			this.mnu_Scroll.Text = "Scroll";
			// 
			// mnu_ScrollUp
			// 
			this.mnu_ScrollUp.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollUp.Image")));
			this.mnu_ScrollUp.Name = "mnu_ScrollUp";
			this.mnu_ScrollUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.mnu_ScrollUp.Size = new System.Drawing.Size(168, 22);
			this.mnu_ScrollUp.Text = "Scroll Up";
			this.mnu_ScrollUp.Click += new System.EventHandler(this.mnu_ScrollUp_Click);
			// 
			// mnu_ScrollDown
			// 
			this.mnu_ScrollDown.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollDown.Image")));
			this.mnu_ScrollDown.Name = "mnu_ScrollDown";
			this.mnu_ScrollDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.mnu_ScrollDown.Size = new System.Drawing.Size(168, 22);
			this.mnu_ScrollDown.Text = "Scroll Down";
			this.mnu_ScrollDown.Click += new System.EventHandler(this.mnu_ScrollDown_Click);
			// 
			// mnu_ScrollLeft
			// 
			this.mnu_ScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollLeft.Image")));
			this.mnu_ScrollLeft.Name = "mnu_ScrollLeft";
			this.mnu_ScrollLeft.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
			this.mnu_ScrollLeft.Size = new System.Drawing.Size(168, 22);
			this.mnu_ScrollLeft.Text = "Scroll Left";
			this.mnu_ScrollLeft.Click += new System.EventHandler(this.mnu_ScrollLeft_Click);
			// 
			// mnu_ScrollRight
			// 
			this.mnu_ScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollRight.Image")));
			this.mnu_ScrollRight.Name = "mnu_ScrollRight";
			this.mnu_ScrollRight.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.mnu_ScrollRight.Size = new System.Drawing.Size(168, 22);
			this.mnu_ScrollRight.Text = "Scroll Right";
			this.mnu_ScrollRight.Click += new System.EventHandler(this.mnu_ScrollRight_Click);
			// 
			// mnu_Flip
			// 
			this.mnu_Flip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_FlipLR,
            this.mnu_FlipTB});
			this.mnu_Flip.Name = "mnu_Flip";
			this.mnu_Flip.Size = new System.Drawing.Size(196, 22);
			this.mnu_Flip.Text = "Flip";
			// 
			// mnu_FlipLR
			// 
			this.mnu_FlipLR.Image = ((System.Drawing.Image)(resources.GetObject("mnu_FlipLR.Image")));
			this.mnu_FlipLR.Name = "mnu_FlipLR";
			this.mnu_FlipLR.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.L)));
			this.mnu_FlipLR.Size = new System.Drawing.Size(195, 22);
			this.mnu_FlipLR.Text = "Flip Left to Right";
			this.mnu_FlipLR.Click += new System.EventHandler(this.mnu_FlipLR_Click);
			// 
			// mnu_FlipTB
			// 
			this.mnu_FlipTB.Image = ((System.Drawing.Image)(resources.GetObject("mnu_FlipTB.Image")));
			this.mnu_FlipTB.Name = "mnu_FlipTB";
			this.mnu_FlipTB.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T)));
			this.mnu_FlipTB.Size = new System.Drawing.Size(195, 22);
			this.mnu_FlipTB.Text = "Flip Top to Bottom";
			this.mnu_FlipTB.Click += new System.EventHandler(this.mnu_FlipTB_Click);
			// 
			// mnu_Reflect
			// 
			this.mnu_Reflect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ReflectLR,
            this.mnu_ReflectTB});
			this.mnu_Reflect.Name = "mnu_Reflect";
			this.mnu_Reflect.Size = new System.Drawing.Size(196, 22);
			this.mnu_Reflect.Text = "Reflect";
			// 
			// mnu_ReflectLR
			// 
			this.mnu_ReflectLR.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ReflectLR.Image")));
			this.mnu_ReflectLR.Name = "mnu_ReflectLR";
			this.mnu_ReflectLR.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.L)));
			this.mnu_ReflectLR.Size = new System.Drawing.Size(247, 22);
			this.mnu_ReflectLR.Text = "Reflect Left to Right";
			this.mnu_ReflectLR.Click += new System.EventHandler(this.mnu_ReflectLR_Click);
			// 
			// mnu_ReflectTB
			// 
			this.mnu_ReflectTB.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ReflectTB.Image")));
			this.mnu_ReflectTB.Name = "mnu_ReflectTB";
			this.mnu_ReflectTB.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.T)));
			this.mnu_ReflectTB.Size = new System.Drawing.Size(247, 22);
			this.mnu_ReflectTB.Text = "Reflect Top to Bottom";
			this.mnu_ReflectTB.Click += new System.EventHandler(this.mnu_ReflectTB_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(193, 6);
			// 
			// mnu_PrevBrush
			// 
			this.mnu_PrevBrush.Name = "mnu_PrevBrush";
			this.mnu_PrevBrush.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
			this.mnu_PrevBrush.Size = new System.Drawing.Size(196, 22);
			this.mnu_PrevBrush.Text = "Previous Brush";
			this.mnu_PrevBrush.Click += new System.EventHandler(this.mnu_PrevBrush_Click);
			// 
			// mnu_NextBrush
			// 
			this.mnu_NextBrush.Name = "mnu_NextBrush";
			this.mnu_NextBrush.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
			this.mnu_NextBrush.Size = new System.Drawing.Size(196, 22);
			this.mnu_NextBrush.Text = "Next Brush";
			this.mnu_NextBrush.Click += new System.EventHandler(this.mnu_NextBrush_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator6,
            this.btn_Cut,
            this.btn_Copy,
            this.btn_Paste,
            this.toolStripSeparator7,
            this.btn_ScrollUp,
            this.btn_ScrollDown,
            this.btn_ScrollLeft,
            this.btn_ScrollRight,
            this.toolStripSeparator8,
            this.btn_FlipLR,
            this.btn_FlipTB,
            this.toolStripSeparator10,
            this.btn_ReflectLR,
            this.btn_ReflectTB});
			this.toolStrip2.Location = new System.Drawing.Point(0, 27);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip2.Size = new System.Drawing.Size(662, 27);
			this.toolStrip2.TabIndex = 14;
			this.toolStrip2.Text = "toolStrip2";
			this.toolStrip2.Visible = false;
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_Cut
			// 
			this.btn_Cut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Cut.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cut.Image")));
			this.btn_Cut.Name = "btn_Cut";
			this.btn_Cut.Size = new System.Drawing.Size(24, 24);
			this.btn_Cut.Text = "Cut";
			this.btn_Cut.ToolTipText = "Cut";
			this.btn_Cut.Click += new System.EventHandler(this.mnu_Cut_Click);
			// 
			// btn_Copy
			// 
			this.btn_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Copy.Image = ((System.Drawing.Image)(resources.GetObject("btn_Copy.Image")));
			this.btn_Copy.Name = "btn_Copy";
			this.btn_Copy.Size = new System.Drawing.Size(24, 24);
			this.btn_Copy.Text = "Copy";
			this.btn_Copy.ToolTipText = "Copy";
			this.btn_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
			// 
			// btn_Paste
			// 
			this.btn_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Paste.Image = ((System.Drawing.Image)(resources.GetObject("btn_Paste.Image")));
			this.btn_Paste.Name = "btn_Paste";
			this.btn_Paste.Size = new System.Drawing.Size(24, 24);
			this.btn_Paste.Text = "Paste";
			this.btn_Paste.ToolTipText = "Paste";
			this.btn_Paste.Click += new System.EventHandler(this.mnu_Paste_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_ScrollUp
			// 
			this.btn_ScrollUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollUp.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollUp.Image")));
			this.btn_ScrollUp.Name = "btn_ScrollUp";
			this.btn_ScrollUp.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollUp.Text = "Scroll Up";
			this.btn_ScrollUp.ToolTipText = "Scroll Up";
			this.btn_ScrollUp.Click += new System.EventHandler(this.mnu_ScrollUp_Click);
			// 
			// btn_ScrollDown
			// 
			this.btn_ScrollDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollDown.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollDown.Image")));
			this.btn_ScrollDown.Name = "btn_ScrollDown";
			this.btn_ScrollDown.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollDown.Text = "Scroll Down";
			this.btn_ScrollDown.ToolTipText = "Scroll Down";
			this.btn_ScrollDown.Click += new System.EventHandler(this.mnu_ScrollDown_Click);
			// 
			// btn_ScrollLeft
			// 
			this.btn_ScrollLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollLeft.Image")));
			this.btn_ScrollLeft.Name = "btn_ScrollLeft";
			this.btn_ScrollLeft.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollLeft.Text = "Scroll Left";
			this.btn_ScrollLeft.ToolTipText = "Scroll Left";
			this.btn_ScrollLeft.Click += new System.EventHandler(this.mnu_ScrollLeft_Click);
			// 
			// btn_ScrollRight
			// 
			this.btn_ScrollRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollRight.Image")));
			this.btn_ScrollRight.Name = "btn_ScrollRight";
			this.btn_ScrollRight.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollRight.Text = "Scroll Right";
			this.btn_ScrollRight.ToolTipText = "Scroll Right";
			this.btn_ScrollRight.Click += new System.EventHandler(this.mnu_ScrollRight_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_FlipLR
			// 
			this.btn_FlipLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_FlipLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipLR.Image")));
			this.btn_FlipLR.Name = "btn_FlipLR";
			this.btn_FlipLR.Size = new System.Drawing.Size(24, 24);
			this.btn_FlipLR.Text = "Flip Left to Right";
			this.btn_FlipLR.ToolTipText = "Flip Left to Right";
			this.btn_FlipLR.Click += new System.EventHandler(this.mnu_FlipLR_Click);
			// 
			// btn_FlipTB
			// 
			this.btn_FlipTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_FlipTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipTB.Image")));
			this.btn_FlipTB.Name = "btn_FlipTB";
			this.btn_FlipTB.Size = new System.Drawing.Size(24, 24);
			this.btn_FlipTB.Text = "Flip Top to Bottom";
			this.btn_FlipTB.ToolTipText = "Flip Top to Bottom";
			this.btn_FlipTB.Click += new System.EventHandler(this.mnu_FlipTB_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_ReflectLR
			// 
			this.btn_ReflectLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ReflectLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectLR.Image")));
			this.btn_ReflectLR.Name = "btn_ReflectLR";
			this.btn_ReflectLR.Size = new System.Drawing.Size(24, 24);
			this.btn_ReflectLR.Text = "Reflect Left to Right";
			this.btn_ReflectLR.Click += new System.EventHandler(this.mnu_ReflectLR_Click);
			// 
			// btn_ReflectTB
			// 
			this.btn_ReflectTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ReflectTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectTB.Image")));
			this.btn_ReflectTB.Name = "btn_ReflectTB";
			this.btn_ReflectTB.Size = new System.Drawing.Size(24, 24);
			this.btn_ReflectTB.Text = "Reflect Top to Bottom";
			this.btn_ReflectTB.Click += new System.EventHandler(this.mnu_ReflectTB_Click);
			// 
			// Form_MapEdit
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(662, 386);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.scrb_ScrollY);
			this.Controls.Add(this.scrb_ScrollX);
			this.Controls.Add(this.pbox_Main);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(128, 160);
			this.Name = "Form_MapEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Map Editor";
			this.ClientSizeChanged += new System.EventHandler(this.Form_MapEdit_ClientSizeChanged);
			this.Activated += new System.EventHandler(this.Form_MapEdit_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_MapEdit_FormClosing);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public Form_MapEdit(CP_Project project, CP_CopyStore copier, CP_Renderer renderer, CP_FlexiGrid flexiGrid)
		{
			// Controls must exist before any field below touches them.
			InitializeComponent();

			// Assign external parameters //
			
			Proj		= project;
			Copier		= copier;
			Rend		= renderer;
			FlexiGrid	= flexiGrid;
			
			// Initialise graphics objects //
			
			pbox_Main.BackColor	= Color.FromArgb((int)Rend.COLR_GRID1);
			
			// The picture box background and the grid pen share the renderer's grid colour, so any
			// area beyond the map's edge shows in that colour.
			PenGridCell	= new Pen( Color.FromArgb((int)Rend.COLR_GRID1) );
			PenGridCell.Width = 1.0f;
			PenGridCell.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			
			PenGridFlexi = new Pen( Color.FromArgb((int)FlexiGrid.LineColourARGB) );
			PenGridFlexi.Width = FlexiGrid.LineWidthPx;
			PenGridFlexi.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			
			PenBox = new Pen( Color.FromArgb(255, 255, 0) );
			PenBox.Width = 2.0f;
			PenBox.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			
			// Start //

			ResetControls();
			
			// SnapshotOnButtonUp is set by brush and flood edits and is cleared in MouseUp once
			// the stroke has been recorded as a single undo step.
			SnapshotOnButtonUp	= false;
			
			UpdateImage();
			// UpdateImage runs first because UpdateForm copies the scroll maxima that
			// GetRenderingMetrics computes.
			UpdateForm();
			
			this.MouseWheel += new MouseEventHandler(Form_MapEdit_MouseWheel);
		}

		private void Form_MapEdit_MouseWheel(object sender, MouseEventArgs e)
		{
			// One wheel notch gives a Delta of 120, so delta is the signed notch count, for
			// example -1 for one notch toward the user.
			int delta = e.Delta / 120;
			int newValue;

			if( (ModifierKeys & Keys.Control) == Keys.Control )
			{
				newValue = ScaleSz + delta;
				
				// A step that would leave the range is ignored rather than clamped. At zoom 10,
				// for instance, a further zoom-in notch does nothing.
				if( newValue >= SCALE_MIN && newValue <= SCALE_MAX )
				{
					ScaleSz = newValue;
				
					UpdateImage();
					UpdateForm();
				}
			}
			else
			{
				newValue = scrb_ScrollY.Value - delta;
				
				// Wheeling down (negative delta) raises the scroll value. A step past either end
				// is dropped, because assigning an out-of-range Value to a scroll bar throws.
				if( newValue >= scrb_ScrollY.Minimum && newValue <= scrb_ScrollY.Maximum )
				{
					scrb_ScrollY.Value -= delta;
				}
			}
		}

		/// <summary>
		/// When the user closes the window it is only hidden and the close is cancelled, so the
		/// same form instance can be shown again. Closes for other reasons, such as the application
		/// exiting, go ahead.
		/// </summary>
		private void Form_MapEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			if( e.CloseReason == CloseReason.UserClosing )
			{
				e.Cancel = true;
				
				this.Hide();
				
				if( Proj != null )
				{
					Proj.Rqst_UpdateMainForm = true;
				}
			}
			else
			{
				e.Cancel = false;
			}
		}
		
		private void Form_MapEdit_Activated(object sender, EventArgs e)
		{
			// Focus is parked on the status strip because its KeyDown and KeyUp handlers implement
			// the Space-held temporary pan.
			statusStrip1.Focus();
		}

		// Function used by mainform en masse reset //
		
		public void ResetControls()
		{
			// Setting the scroll values to 0 raises ValueChanged, and with it a redraw, only when
			// they were not already 0.
			ScaleSz = SCALE_DEF;
			
			scrb_ScrollX.Value = 0;
			scrb_ScrollY.Value = 0;
			
			btn_CellGrid.Checked	= true;
			btn_Shades.Checked		= false;
			btn_Blur.Checked		= false;
			
			UpdateForm();
		}
		
		// Function used to restore default form size //

		public void ResetSize()
		{
			// The form's size minus the picture box size is the fixed chrome of toolbars, scroll
			// bars and borders. Adding a target size gives a 640x400 pixel view whatever the zoom,
			// because the picture box is anchored on all four sides.
			this.Width	= this.Width - pbox_Main.Width + 640 + FORM_SLACK;
			this.Height	= this.Height - pbox_Main.Height + 400 + FORM_SLACK;
		}
		
		// Update widow-map-tile data, then image-visible window //
			
		private bool GetRenderingMetrics()
		{
			// An early false return leaves every metric field at its previous value, and
			// UpdateImage ignores the result.
			if( Proj					== null ) { return false; }
			if( Proj.Chars				== null ) { return false; }
			if( Proj.Map				== null ) { return false; }
			
			int mapWidth		= Proj.Map.Width;
			int mapHeight		= Proj.Map.Height;

			int tileWidth;
			int tileHeight;
			if( Proj.Tiles != null )
			{
				tileWidth  = Proj.Tiles.Width;
				tileHeight = Proj.Tiles.Height;
			}
			else
			{
				// Without tiles each map cell is a single character, so a cell is 1x1 characters.
				tileWidth  = tileHeight = 1;
			}

			// Shifting by 3 multiplies by 8, the character size in pixels. For example, ScaleSz 2
			// gives 16 px per character, and with 4x4-character tiles 64 px per cell.
			ScaledCharWidthPx  = ScaleSz << 3;
			ScaledCharHeightPx = ScaleSz << 3;
			ScaledTileWidthPx  = ScaledCharWidthPx * tileWidth;
			ScaledTileHeightPx = ScaledCharHeightPx * tileHeight;

			// Rounded up to count a partly visible cell. For example, a 638 px wide box with 16 px
			// cells gives 638 / 16 = 39 with remainder 14, so 40 columns.
			VisibleWinCols = pbox_Main.Width / ScaledTileWidthPx;
			VisibleWinRows = pbox_Main.Height / ScaledTileHeightPx;
			
			if( pbox_Main.Width  % ScaledTileWidthPx  != 0 ) { VisibleWinCols++; }
			if( pbox_Main.Height % ScaledTileHeightPx != 0 ) { VisibleWinRows++; }
			
			// Near the right or bottom edge, fewer map cells remain than the window can show. For
			// example, map width 100, scroll 70 and 40 window columns give VisibleMapCols = 30.
			if( VisibleWinCols > mapWidth - scrb_ScrollX.Value ) { VisibleMapCols = mapWidth - scrb_ScrollX.Value; }
			else{ VisibleMapCols = VisibleWinCols; }
			
			if( VisibleWinRows > mapHeight - scrb_ScrollY.Value ) { VisibleMapRows = mapHeight - scrb_ScrollY.Value; }
			else{ VisibleMapRows = VisibleWinRows; }
			
			// The +1 lets the final column scroll fully into view when the last window column is
			// only partial. For example, 100 - 40 + 1 = 61: at scroll 61, columns 61..99 fill the
			// 39 whole window columns. The value is floored at 0 when the map is smaller than the
			// window.
			ObscuredMapCols = mapWidth - VisibleWinCols + 1;
			ObscuredMapRows = mapHeight - VisibleWinRows + 1;
			
			if( ObscuredMapCols < 0 ) { ObscuredMapCols = 0; }
			if( ObscuredMapRows < 0 ) { ObscuredMapRows = 0; }
			
			return true;
		}
		
		// Update status and button content //
		
		public void UpdateForm()
		{
			// Refreshes the size boxes, scroll maxima and status text, then sets which menu items
			// and buttons are enabled for the current tool.
			if( Proj 			== null ) { return; }
			if( Proj.Map		== null ) { return; }
			
			tbox_Width.Text = Proj.Map.Width.ToString();
			tbox_Height.Text = Proj.Map.Height.ToString();

			// These come from the most recent GetRenderingMetrics call, so callers refresh the
			// metrics first.
			scrb_ScrollX.Maximum	= ObscuredMapCols;
			scrb_ScrollY.Maximum	= ObscuredMapRows;
			
			statLab2.Text = ( Proj.Map.Width * Proj.Map.Height ).ToString() + " Cells";
			statLab2.Text += " | Zoom x" + ScaleSz.ToString();

			// Disable some menu items.
			mnu_SelectAll.Enabled = false;
			mnu_Crop.Enabled = false;
			mnu_Fill.Enabled = false;
			mnu_Insert.Enabled = false;
			mnu_Delete.Enabled = false;
			mnu_Clear.Enabled = false;
			mnu_Cut.Enabled = false;
			mnu_Copy.Enabled = false;
			mnu_Paste.Enabled = false;

			// Disable some shortcut buttons.
			btn_Cut.Enabled = false;
			btn_Copy.Enabled = false;
			btn_Paste.Enabled = false;

			// Edit operations other than scroll, flip, reflect and brush stepping are enabled only
			// while the Selector tool is active, since they act on the selection.
			if (btn_Selector.Checked)
			{
				// A map of only one cell leaves Select All and Crop disabled.
				if( Proj.Map.Width * Proj.Map.Height > 1 )
				{
					mnu_SelectAll.Enabled = true;
					mnu_Crop.Enabled = true;
				}
				else
				{
					mnu_SelectAll.Enabled = false;
					mnu_Crop.Enabled = false;
				}

				mnu_Fill.Enabled = true;
				mnu_Insert.Enabled = true;
				mnu_Delete.Enabled = true;
				mnu_Clear.Enabled = true;
				mnu_Cut.Enabled = true;
				mnu_Copy.Enabled = true;

				btn_Cut.Enabled = true;
				btn_Copy.Enabled = true;

				// Paste is offered only once a map region has been stored in the copy store by a
				// Cut or Copy.
				bool copierHasContents = false;
				if( Copier != null)
				{
					if (Copier.MapRegion != null)
					{
						copierHasContents = true;
					}
				}
				
				if( copierHasContents == true )
				{
					mnu_Paste.Enabled = true;
					btn_Paste.Enabled = true;
				}
				else
				{
					mnu_Paste.Enabled = false;
					btn_Paste.Enabled = false;
				}
			}
		}

		// Update cached image-based representation of the map. //
		
		public void UpdateImage() 
		{
			// The order matters: the metrics size the bitmap MakeImage requests, and Refresh then
			// repaints synchronously using that new bitmap.
			GetRenderingMetrics();
			MakeImage();
			
			pbox_Main.Refresh();
		}
		
		private bool MakeImage()
		{
			if( Proj == null ) { return false; }
			if( Rend == null ) { return false; }
			
			bool selectors;
			if(btn_Selector.Checked) { selectors = true; }
			else { selectors = false; }
			
			bool shades;
			if(btn_Shades.Checked) { shades = true; }
			else { shades = false; }
			
			// The renderer is asked for exactly the window's cell count, starting at the scroll
			// position. The selector flag and the shades (material vision) flag are passed through
			// from the toolbar.
			Image = Rend.DrawMapRegion(Proj, VisibleWinCols, VisibleWinRows, scrb_ScrollX.Value, scrb_ScrollY.Value, selectors, shades);
			if( Image == null) { return false; }
			
			return true;
		}
	
		// Form events and routines //
		
		private void pbox_Main_Paint(object sender, PaintEventArgs e)
		{
			// Paint can fire before the first image exists, so every required object is checked
			// first.
			if( Proj			== null ) { return; }
			if( Proj.Map		== null ) { return; }
			if( Image			== null ) { return; }
			
			// Fire on all four cylinders, captain !
			
			e.Graphics.SmoothingMode			= System.Drawing.Drawing2D.SmoothingMode.None;
			e.Graphics.CompositingMode			= System.Drawing.Drawing2D.CompositingMode.SourceCopy;
			e.Graphics.CompositingQuality	= System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			e.Graphics.PixelOffsetMode			= System.Drawing.Drawing2D.PixelOffsetMode.Half;
			
			// The cached bitmap is at 1x and is stretched by ScaleSz below. Blur selects bilinear
			// smoothing for that stretch, and otherwise nearest neighbour keeps hard pixel edges.
			if( btn_Blur.Checked == true )
			{
				e.Graphics.InterpolationMode	= System.Drawing.Drawing2D.InterpolationMode.Bilinear;
			}
			else
			{
				e.Graphics.InterpolationMode	= System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			}
			
			// Draw //
			
			e.Graphics.DrawImage( Image, 0, 0, Image.Width * ScaleSz, Image.Height * ScaleSz );
			
			int i;
			int j;
			
			// Grid lines stop at the edge of the map's visible cells, not at the window edge, so
			// nothing is drawn over the background beyond the map.
			int gCellLimitX		= VisibleMapCols * ScaledTileWidthPx;
			int gCellLimitY		= VisibleMapRows * ScaledTileHeightPx;
			
			// The loops start one cell in and stop before the limit, so only interior lines are
			// drawn. With 3 visible columns of 16 px, lines appear at x = 16 and 32.
			if(btn_CellGrid.Checked == true)
			{
				// Vertical cell grid
				for(i = ScaledTileWidthPx; i < gCellLimitX; i += ScaledTileWidthPx)
				{
					e.Graphics.DrawLine( PenGridCell, i, 0, i, gCellLimitY );
				}
				// Horizontal cell grid
				for(j = ScaledTileHeightPx; j < gCellLimitY; j += ScaledTileHeightPx)
				{
					e.Graphics.DrawLine( PenGridCell, 0, j, gCellLimitX, j );
				}
			}
			
			if(btn_Selector.Checked == true)
			{
				// The box marks SelPointA's cell, converted to pixels relative to the scroll
				// position, and may land off-screen when that cell is scrolled out of view.
				i = (Proj.Map.SelPointA.X - scrb_ScrollX.Value) * ScaledTileWidthPx;
				j = (Proj.Map.SelPointA.Y - scrb_ScrollY.Value) * ScaledTileHeightPx;
				// With a 2 px pen, shrinking the origin by 1 and growing the size by 1 centres the
				// outline on the cell border rather than inside the cell.
				e.Graphics.DrawRectangle( PenBox, i - 1, j - 1, ScaledTileWidthPx + 1, ScaledTileHeightPx + 1);
			}
		}

		private void Form_MapEdit_ClientSizeChanged(object sender, EventArgs e)
		{
			// A resize changes how many cells fit, so the metrics and scroll ranges are recomputed
			// before redrawing.
			GetRenderingMetrics();
			
			scrb_ScrollX.Maximum	= ObscuredMapCols;
			scrb_ScrollY.Maximum	= ObscuredMapRows;
			
			UpdateImage();
		}
		
		/// <summary>
		/// Handles hover status text, drag painting for both brushes, and the pan drag. Px and Py
		/// are updated on every move, so each pan step measures from the last event.
		/// </summary>
		private void pbox_Main_MouseMove(object sender, MouseEventArgs e)
		{
			if( Proj 			== null ) { return; }
			if( Proj.Map		== null ) { return; }
			
			int	mx;
			int my;
			uint brushValBase;
			int editCell;
			int dx;
			int	dy;
			int	nx;
			int	ny;
			// Pan remainders default to 0, so when not panning Px and Py simply follow the mouse.
			int	remX = 0;
			int	remY = 0;
			
			bool bRedraw = false;
			
			if(btn_Pan.Checked == true) { pbox_Main.Cursor = Cursors.SizeAll; }
			else { pbox_Main.Cursor = Cursors.Default; }
			
			// The brush value is the current selection (Cs) of the tile set if present, otherwise
			// of the character set.
			if( Proj.Tiles == null )
			{
				brushValBase = (uint)Proj.Chars.Cs;
			}
			else
			{
				brushValBase = (uint)Proj.Tiles.Cs;
			}
			
			// Is mouse in window area bounded by the pbox_Main?

			bool showCoords	= false;
			// During a drag the mouse can leave the box and report negative or oversized
			// coordinates. Integer division truncates toward zero, so for example -5 / 16 = 0,
			// which would wrongly map to column 0 without this check.
			if( e.X >= 0 && e.X < pbox_Main.Width && e.Y >= 0 && e.Y < pbox_Main.Height )
			{
				showCoords = true;
			}
			
			// Converts pixels to map cells. For example, x = 70 with 16 px cells and scroll 10
			// gives cell 70 / 16 + 10 = 14.
			mx = (e.X / ScaledTileWidthPx) + scrb_ScrollX.Value;
			my = (e.Y / ScaledTileHeightPx) + scrb_ScrollY.Value;
			
			// Is the mouse over the map itself ?
			bool overMap = false;
			if( mx >= 0 && mx < Proj.Map.Width && my >= 0 && my < Proj.Map.Height )
			{
				overMap = true;
			}
			
			// Hover features //
			
			if( showCoords == true && overMap == true )
			{
				if( btn_Pan.Checked == true )
				{
					statLab1.Text = "";
				}
				else
				{
					// The hover text shows the cell's value in decimal and as two-digit hex, plus
					// the tile's name and tag when the map holds tiles.
					editCell =  Proj.Map.GetCell(mx, my);
					statLab1.Text = "(" + mx.ToString() + "," + my.ToString() + ")";
					if( Proj.Tiles == null )
					{
						statLab1.Text += " = Char " + editCell.ToString();
						statLab1.Text += " ($" + editCell.ToString("X2") + ")";
					}
					else
					{
						statLab1.Text += " = Tile " + editCell.ToString();
						statLab1.Text += " ($" + editCell.ToString("X2");
						statLab1.Text += ", Name = \"" + Proj.Tiles.Items[editCell].Name + "\"";
						statLab1.Text += ", Tag = " + Proj.Tiles.Items[editCell].Tag.ToString() + ")";
					}
					
					if(btn_Selector.Checked == true)
					{
						// While selecting, the hover text also shows the size of the rectangle
						// spanned by the two selection points.
						SOLDENIA_Rect selected = new SOLDENIA_Rect( Proj.Map.SelPointA, Proj.Map.SelPointB );
						statLab1.Text += " | Area = " + selected.Width.ToString() + "x" + selected.Height.ToString();
					}
				}
			}
			else
			{
				statLab1.Text = "";
			}
			
			// Change data on single-click-drag... //
			
			if( btn_Brush1.Checked == true )
			{
				// Painting during a move requires the mouse to be both inside the box and over a
				// real map cell.
				if( showCoords == true && overMap == true )
				{
					if(e.Button == MouseButtons.Left)
					{
						// A redraw is requested only when SetCell reports true, so dragging over
						// cells that already hold the value does not re-render.
						if( Proj.Map.SetCell(mx, my, brushValBase) == true )
						{
							bRedraw = true;
							SnapshotOnButtonUp = true;
						}
					}
					else if(e.Button == MouseButtons.Right)
					{
						if( Proj.Map.SetCell(mx, my, Proj.Map.SpaceValue) == true )
						{
							bRedraw = true;
							SnapshotOnButtonUp = true;
						}
					}
				}
			}
			
			if( btn_Brush2.Checked == true )
			{
				if( showCoords == true && overMap == true )
				{
					if(e.Button == MouseButtons.Left)
					{
						// The five-cell plus shape is written without checking results. Cells
						// beyond the map edge are passed to SetCell as they are, and a redraw is
						// always requested.
						Proj.Map.SetCell(mx, my, brushValBase);
						Proj.Map.SetCell(mx - 1, my, brushValBase);
						Proj.Map.SetCell(mx + 1, my, brushValBase);
						Proj.Map.SetCell(mx, my - 1, brushValBase);
						Proj.Map.SetCell(mx, my + 1, brushValBase);
						bRedraw = true;
						SnapshotOnButtonUp = true;
					}
					else if(e.Button == MouseButtons.Right)
					{
						Proj.Map.SetCell(mx, my, Proj.Map.SpaceValue);
						Proj.Map.SetCell(mx - 1, my, Proj.Map.SpaceValue);
						Proj.Map.SetCell(mx + 1, my, Proj.Map.SpaceValue);
						Proj.Map.SetCell(mx, my - 1, Proj.Map.SpaceValue);
						Proj.Map.SetCell(mx, my + 1, Proj.Map.SpaceValue);
						bRedraw = true;
						SnapshotOnButtonUp = true;
					}
				}
			}
			
			// Support Pan Tool //
			
			if( btn_Pan.Checked == true )
			{
				if(e.Button == MouseButtons.Left)
				{
					// The drag delta, in whole cells, is added to the scroll position; leftover
					// pixels carry into the next move. The result is clamped because assigning a
					// scrollbar Value out of range throws.
					dx = (Px - e.X) / ScaledTileWidthPx;
					dy = (Py - e.Y) / ScaledTileHeightPx;
					// The remainder keeps the part of the drag too small for a whole cell. For
					// example, with 16 px cells Px = 100 and e.X = 70 give dx = 1 and remX = 14,
					// so Px becomes 84 and the next move counts from there.
					remX = (Px - e.X) % ScaledTileWidthPx;
					remY = (Py - e.Y) % ScaledTileHeightPx;
					
					nx = scrb_ScrollX.Value + dx;
					ny = scrb_ScrollY.Value + dy;
					
					if(nx < 0) { nx = 0; }
					if(nx > scrb_ScrollX.Maximum) { nx =  scrb_ScrollX.Maximum; }
					if(ny < 0) { ny = 0; }
					if(ny > scrb_ScrollY.Maximum) { ny =  scrb_ScrollY.Maximum; }
					
					scrb_ScrollX.Value = nx;
					scrb_ScrollY.Value = ny;
				}
			}
			
			// Adding the remainder back stores a virtual last position, so small moves add up
			// instead of being lost.
			Px = e.X + remX;
			Py = e.Y + remY;
			
			if( bRedraw == true ) { UpdateImage(); }
		}

		private void pbox_Main_MouseDown(object sender, MouseEventArgs e)
		{
			// Clicking the map moves keyboard focus to the status strip so that the Space key
			// toggles panning.
			statusStrip1.Focus();
			
			if( Proj			== null ) { return; }
			if( Proj.Map		== null ) { return; }
			
			int mx;
			int my;
			uint brushValBase;
			int editCell;
			
			bool bRedraw = false;
	
			// Calculate Base Value // 
			
			if( Proj.Tiles == null )
			{
				brushValBase = (uint)Proj.Chars.Cs;
			}
			else
			{
				brushValBase = (uint)Proj.Tiles.Cs;
			}
			
			// The same pixel-to-cell conversion as in MouseMove, so a click and a drag address the
			// same cell.
			mx = (e.X / ScaledTileWidthPx) + scrb_ScrollX.Value;
			my = (e.Y / ScaledTileHeightPx) + scrb_ScrollY.Value;
			
			// Is the mouse over the map itself ?
			if( mx >= 0 && mx < Proj.Map.Width && my >= 0 && my < Proj.Map.Height )
			{
				editCell = Proj.Map.GetCell(mx, my);
				
				if( btn_Selector.Checked == true )
				{
					if(e.Button == MouseButtons.Left)
					{
						// Shift+click moves only SelPointB to extend the selection. A plain click
						// collapses both points onto the clicked cell.
						if( (ModifierKeys & Keys.Shift) == Keys.Shift )
						{
							Proj.Map.SelPointB.X = mx;
							Proj.Map.SelPointB.Y = my;
						}
						else
						{
							Proj.Map.SelPointA.X = Proj.Map.SelPointB.X = mx;
							Proj.Map.SelPointA.Y = Proj.Map.SelPointB.Y = my;
						}
						
						// ClipSelectors runs after every change to the selection points, before
						// they are used for drawing or for region operations.
						Proj.Map.ClipSelectors();
						bRedraw = true;
					}
				}
				
				//==============//
				// Brush Tool 1 //
				//==============//

				if( btn_Brush1.Checked == true )
				{
					if(e.Button == MouseButtons.Left)
					{
						Proj.Map.SetCell(mx, my, brushValBase);
						bRedraw = true;
						SnapshotOnButtonUp = true;
					}
					else if(e.Button == MouseButtons.Right)
					{
						Proj.Map.SetCell(mx, my, Proj.Map.SpaceValue);
						bRedraw = true;
						SnapshotOnButtonUp = true;
					}
					else if(e.Button == MouseButtons.Middle)
					{
						// The middle button picks the clicked value as the current brush. It sets
						// the current item and both range ends Ca and Cb to that value.
						if( Proj.Tiles != null)
						{
							Proj.Tiles.Cs = Proj.Tiles.Ca = Proj.Tiles.Cb = editCell;
						}
						else
						{
							Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = editCell;
						}
					}
				}
				
				//==============//
				// Brush Tool 2 //
				//==============//

				if( btn_Brush2.Checked == true )
				{
					if(e.Button == MouseButtons.Left)
					{
						Proj.Map.SetCell(mx, my, brushValBase);
						Proj.Map.SetCell(mx - 1, my, brushValBase);
						Proj.Map.SetCell(mx + 1, my, brushValBase);
						Proj.Map.SetCell(mx, my - 1, brushValBase);
						Proj.Map.SetCell(mx, my + 1, brushValBase);
						bRedraw = true;
						SnapshotOnButtonUp = true;
					}
					else if(e.Button == MouseButtons.Right)
					{
						Proj.Map.SetCell(mx, my, Proj.Map.SpaceValue);
						Proj.Map.SetCell(mx - 1, my, Proj.Map.SpaceValue);
						Proj.Map.SetCell(mx + 1, my, Proj.Map.SpaceValue);
						Proj.Map.SetCell(mx, my - 1, Proj.Map.SpaceValue);
						Proj.Map.SetCell(mx, my + 1, Proj.Map.SpaceValue);
						bRedraw = true;
						SnapshotOnButtonUp = true;
					}
					else if(e.Button == MouseButtons.Middle)
					{
						if( Proj.Tiles != null)
						{
							Proj.Tiles.Cs = Proj.Tiles.Ca = Proj.Tiles.Cb = editCell;
						}
						else
						{
							Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = editCell;
						}
					}
				}
				
				//==================//
				// Flood Fill Tool  //
				//==================//

				if( btn_Flood.Checked == true )
				{
					if(e.Button == MouseButtons.Left)
					{
						// The fill starts at the clicked cell. It receives the cell's current
						// value as the value to replace and either the brush value or the space
						// value as the new one.
						Proj.Map.FloodFill(mx, my, (uint)editCell, brushValBase);
						bRedraw = true;
						SnapshotOnButtonUp = true;
					}
					else if(e.Button == MouseButtons.Right)
					{
						Proj.Map.FloodFill(mx, my, (uint)editCell, Proj.Map.SpaceValue);
						bRedraw = true;
						SnapshotOnButtonUp = true;
					}
					else if(e.Button == MouseButtons.Middle)
					{
						if( Proj.Tiles != null)
						{
							Proj.Tiles.Cs = Proj.Tiles.Ca = Proj.Tiles.Cb = editCell;
						}
						else
						{
							Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = editCell;
						}
					}	
				}

				//===============//
				// Picker Tool 1 //
				//===============//

				if( btn_Picker.Checked == true )
				{
					if(e.Button == MouseButtons.Left)
					{
						if( Proj.Tiles != null)
						{
							Proj.Tiles.Cs = Proj.Tiles.Ca = Proj.Tiles.Cb = editCell;
						}
						else
						{
							Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = editCell;
						}
					}
					else if(e.Button == MouseButtons.Right)
					{
						// A right click with the picker makes the clicked value the erase value,
						// which right-button brushes and flood fills then write.
						Proj.Map.SpaceValue = (uint)editCell;
						if( Proj.Tiles != null)
						{
							Proj.Tiles.SpaceItem = editCell;
						}
						else
						{
							Proj.Chars.SpaceItem = editCell;
						}
					}
				}
				
				// [end] //
				
				if( bRedraw == true )
				{
					UpdateImage();
				}
				
				// Raised for every click over the map, including selection and picker clicks that
				// change only project state outside the map.
				Proj.Rqst_UpdateAllForms = true;
			}
		}

		private void pbox_Main_MouseUp(object sender, MouseEventArgs e)
		{
			if( Proj == null ) { return; }
			
			// One undo entry per mouse stroke: every SetCell during the drag is covered by this
			// single Add when the button is released.
			if( SnapshotOnButtonUp == true )
			{
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
					// The flag stays set when there is no recorder, so a later release would try
					// again.
					SnapshotOnButtonUp = false;
				}
				
				Proj.Rqst_UpdateMainForm = true;
			}
		}

		private void pbox_Main_MouseLeave(object sender, EventArgs e)
		{
			statLab1.Text = "Ready";
		}
		
		/// <summary>
		/// Scroll bar values are the top-left map cell, so any change re-renders the visible
		/// window.
		/// </summary>
		private void scrb_ScrollX_ValueChanged(object sender, EventArgs e)
		{
			UpdateImage();
		}

		private void scrb_ScrollY_ValueChanged(object sender, EventArgs e)
		{
			UpdateImage();
		}
		
		// Tool buttons and shortcuts //
		
		private void btn_Pan_Click(object sender, EventArgs e)			{ btn_Pan.Checked = true; statusStrip1.Focus(); }	
		/// <summary>
		/// With CheckOnClick, clicking a checked tool would uncheck it. Each click handler
		/// therefore forces Checked back to true so that exactly one tool stays active, then
		/// returns focus to the status strip for keyboard panning.
		/// </summary>
		private void btn_Selector_Click(object sender, EventArgs e) 	{ btn_Selector.Checked = true; statusStrip1.Focus(); }
		private void btn_Brush1_Click(object sender, EventArgs e)		{ btn_Brush1.Checked = true; statusStrip1.Focus(); }
		private void btn_Brush2_Click(object sender, EventArgs e)		{ btn_Brush2.Checked = true; statusStrip1.Focus(); }
		private void btn_Flood_Click(object sender, EventArgs e)		{ btn_Flood.Checked = true; statusStrip1.Focus(); }
		private void btn_Picker_Click(object sender, EventArgs e)		{ btn_Picker.Checked = true; statusStrip1.Focus(); }
		private void btn_TextEntry_Click(object sender, EventArgs e) 	{ }
		
		/// <summary>
		/// Each tool's CheckedChanged unchecks the other tools when it becomes checked. Their own
		/// handlers then fire with Checked false and do nothing, so the cascade ends there.
		/// </summary>
		private void btn_Pan_CheckedChanged(object sender, EventArgs e)
		{
			if(btn_Pan.Checked)
			{
				btn_Selector.Checked = false;
				btn_Brush1.Checked = false;
				btn_Brush2.Checked = false;
				btn_Flood.Checked = false;
				btn_Picker.Checked = false;

				// Both refreshes are needed: the image shows selector marks only in Selector mode,
				// and the enabled menu items depend on the active tool.
				UpdateImage();
				UpdateForm();
			}
		}
		
		private void btn_Selector_CheckedChanged(object sender, EventArgs e)
		{
			if(btn_Selector.Checked)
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
			if(btn_Brush1.Checked)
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
			if(btn_Brush2.Checked)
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
			if(btn_Flood.Checked)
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
			if(btn_Picker.Checked)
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
		
		private void btn_TextEntry_CheckedChanged(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Shades and the cell grid both affect only the picture, so a redraw is enough.
		/// </summary>
		private void btn_Shades_CheckedChanged(object sender, EventArgs e)
		{
			UpdateImage();
		}
		
		private void btn_CellGrid_CheckedChanged(object sender, EventArgs e)
		{
			UpdateImage();
		}
		
		private void btn_FlexiGrid_CheckedChanged(object sender, EventArgs e)
		{
			UpdateImage();
		}
		
		private void btn_Blur_CheckedChanged(object sender, EventArgs e)
		{
			UpdateImage();
		}
		
		private void btn_4025_Click(object sender, EventArgs e)
		{
			// Sizes the view to 40x25 characters at the current zoom. At ScaleSz 2 that is 320 * 2
			// = 640 by 200 * 2 = 400 pixels, plus the slack.
			this.Width	= this.Width - pbox_Main.Width + ( 8 * 40 ) * ScaleSz + FORM_SLACK;
			this.Height	= this.Height - pbox_Main.Height + ( 8 * 25 ) * ScaleSz + FORM_SLACK;
			
			UpdateImage();
			UpdateForm();
		}
		
		private void btn_ZoomOut_Click(object sender, EventArgs e)
		{
			// Stepping stops at the bound rather than wrapping, and nothing is redrawn when no
			// step happens.
			if(ScaleSz > SCALE_MIN)
			{
				ScaleSz--;
				
				UpdateImage();
				UpdateForm();
			}
		}

		private void btn_ZoomIn_Click(object sender, EventArgs e)
		{
			if(ScaleSz < SCALE_MAX)
			{
				ScaleSz++;
				
				UpdateImage();
				UpdateForm();
			}
		}

		// Transformation Methods //

		private enum TransformOps
		{
			Clear,
			ScrollUp,
			ScrollDown,
			ScrollLeft,
			ScrollRight,
			FlipLR,
			FlipTB,
			ReflectLR,
			ReflectTB
		}
		
		/// <summary>
		/// Spans the selection from cell (0,0) to the last cell. For example, a 100x50 map gives
		/// SelPointB = (99,49).
		/// </summary>
		private void mnu_SelectAll_Click(object sender, EventArgs e)
		{
			// The all-important point variables
			Proj.Map.SelPointA.X = 0;
			Proj.Map.SelPointA.Y = 0;
			Proj.Map.SelPointB.X = Proj.Map.Width - 1;
			Proj.Map.SelPointB.Y = Proj.Map.Height - 1;
			Proj.Map.ClipSelectors();

			// Cause a refresh to all the tools ...
			UpdateImage();
			Proj.Rqst_UpdateMainForm = true;
		}

		private void mnu_Crop_Click(object sender, EventArgs e)
		{
			if (Proj == null) { return; }
			if (Proj.Map == null) { return; }

			// Crop cells [not yet added to copystore by my design]
			bool cropComplete = Proj.Map.Crop(new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB));
			// Refreshes and undo happen only when Crop reports success. UpdateForm is needed
			// because the map size, scroll ranges and size boxes change.
			if (cropComplete)
			{
				UpdateImage();
				UpdateForm();

				// Record undo //

				if (Proj.UndoRecorder != null)
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}

		/// <summary>
		/// Stores the removed region in the copy store and writes it to a temporary file through
		/// SaveMapToTempFile, then redraws and records undo because the map changed.
		/// </summary>
		private void mnu_Cut_Click(object sender, EventArgs e)
		{
			if (Proj == null || Copier == null) { return; }
			if (Proj.Map == null) { return; }
			
			// Cut cells and store in copier //
			
			Proj.Map.ClipSelectors();
			// The selection is clipped first, so the rectangle passed to Cut lies within the map.
			Copier.MapRegion = Proj.Map.Cut(new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB));
			
			Copier.SaveMapToTempFile();

			// Force redraw //
			
			UpdateImage();
			
			// Record undo //
			
			if( Proj.UndoRecorder != null)
			{
				Proj.UndoRecorder.Add();
				Proj.Rqst_UpdateMainForm = true;
			}
		}
		
		/// <summary>
		/// Same as Cut but leaves the map unchanged, so no redraw or undo entry is made.
		/// </summary>
		private void mnu_Copy_Click(object sender, EventArgs e)
		{
			if( Proj == null || Copier == null ) { return; }
			if( Proj.Map == null ) { return; }
			
			// Copy from map and store in copier //
			
			Proj.Map.ClipSelectors(); // Probably Redundant but cheap and won't hurt //
			Copier.MapRegion = Proj.Map.Copy( new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB) );

			Copier.SaveMapToTempFile();
			
			// Cause a refresh to all the tools ...
			Proj.Rqst_UpdateMainForm = true;
		}
		
		/// <summary>
		/// Pastes the stored region with its top-left at SelPointA, then selects the pasted area.
		/// </summary>
		private void mnu_Paste_Click(object sender, EventArgs e)
		{
			int currMaxTileIndex;
			bool pasteComplete;

			if (Proj == null || Copier == null)
			{
				return;
			}
			if (Proj.Map == null || Copier.MapRegion == null)
			{
				return;
			}

			//
			// Check if Pasting data exceeds current tile bounds, direct it to current tilemax index.
			//

			if (Proj.Tiles != null)
			{
				// The highest valid index is one less than the tile or character count. For
				// example, 256 characters give 255.
				currMaxTileIndex = Proj.Tiles.Count - 1;
			}
			else
			{
				currMaxTileIndex = Proj.Chars.Count - 1;
			}

			// The warning only informs: the paste still goes ahead, and CorrectDataMax below
			// handles out-of-range values afterwards.
			if (Copier.MapRegion.ContainsGreaterThan((uint)currMaxTileIndex))
			{
				MessageBox.Show("The data to be pasted contains references that are not valid for this project, these will be set to zero after pasting.", "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			//
			// Paste it now then make the pasted region the selection
			//

			pasteComplete = Proj.Map.Paste(Copier.MapRegion, Proj.Map.SelPointA.X, Proj.Map.SelPointA.Y);
			if (pasteComplete)
			{
				// Runs only after a successful paste. Per the warning text, values above
				// currMaxTileIndex end up as zero.
				Proj.Map.CorrectDataMax(currMaxTileIndex);

				// The new selection covers the pasted block. For example, SelPointA (5,3) and a
				// 4x2 region give SelPointB (8,4), which is then clipped to the map.
				Proj.Map.SelPointB.X = Proj.Map.SelPointA.X + Copier.MapRegion.Width - 1;
				Proj.Map.SelPointB.Y = Proj.Map.SelPointA.Y + Copier.MapRegion.Height - 1;
				Proj.Map.ClipSelectors();
				
				// Cause a refresh to all the tools ...
				
				UpdateImage();
				UpdateForm();
				
				// Record undo //
				
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}

		// General purpose helper to perform above operations //
		private void TransformSelectedRegion(TransformOps op)
		{
			// Shared by Clear and the scroll, flip and reflect commands. It picks the target
			// rectangle, runs one map operation, and refreshes and records undo only when that
			// operation reports a change.
			SOLDENIA_Rect selection;
			bool transformPerformed = false;

			if (Proj == null) { return; }
			if (Proj.Map == null) { return; }

			// With the Selector tool the operation is limited to the selection. With any other
			// tool a rectangle built from the map's full width and height is used.
			if (btn_Selector.Checked)
			{
				selection = new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB);
			}
			else
			{
				selection = new SOLDENIA_Rect(0, 0, Proj.Map.Width, Proj.Map.Height);
			}

			// Perform //

			switch (op)
			{
				case TransformOps.Clear:
					// The |= keeps transformPerformed true once it is set, so the check below
					// depends only on the result of the map call.
					transformPerformed |= Proj.Map.Clear(selection);
					break;

				case TransformOps.ScrollUp:
					transformPerformed |= Proj.Map.ScrollUp(selection, true);
					break;

				case TransformOps.ScrollDown:
					transformPerformed |= Proj.Map.ScrollDown(selection, true);
					break;

				case TransformOps.ScrollLeft:
					transformPerformed |= Proj.Map.ScrollLeft(selection, true);
					break;

				case TransformOps.ScrollRight:
					transformPerformed |= Proj.Map.ScrollRight(selection, true);
					break;

				case TransformOps.FlipLR:
					transformPerformed |= Proj.Map.FlipLR(selection);
					break;

				case TransformOps.FlipTB:
					transformPerformed |= Proj.Map.FlipTB(selection);
					break;

				case TransformOps.ReflectLR:
					transformPerformed |= Proj.Map.ReflectLR(selection);
					break;

				case TransformOps.ReflectTB:
					transformPerformed |= Proj.Map.ReflectTB(selection);
					break;
			}

			// Without a reported change there is no redraw and no undo entry, so operations that
			// do nothing leave the undo history untouched.
			if (transformPerformed == true)
			{
				UpdateImage();
				
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}
		

		
		/// <summary>
		/// Each of these handlers is also wired to the matching button on the second tool strip.
		/// </summary>
		private void mnu_Clear_Click(object sender, EventArgs e)
		{
			TransformSelectedRegion(TransformOps.Clear);
		}
		
		private void mnu_ScrollUp_Click(object sender, EventArgs e)
		{
			TransformSelectedRegion(TransformOps.ScrollUp);
		}

		private void mnu_ScrollDown_Click(object sender, EventArgs e)
		{
			TransformSelectedRegion(TransformOps.ScrollDown);
		}

		private void mnu_ScrollLeft_Click(object sender, EventArgs e)
		{
			TransformSelectedRegion(TransformOps.ScrollLeft);
		}

		private void mnu_ScrollRight_Click(object sender, EventArgs e)
		{
			TransformSelectedRegion(TransformOps.ScrollRight);
		}

		private void mnu_FlipLR_Click(object sender, EventArgs e)
		{
			TransformSelectedRegion(TransformOps.FlipLR);
		}

		private void mnu_FlipTB_Click(object sender, EventArgs e)
		{
			TransformSelectedRegion(TransformOps.FlipTB);
		}

		private void mnu_ReflectLR_Click(object sender, EventArgs e)
		{
			TransformSelectedRegion(TransformOps.ReflectLR);
		}

		private void mnu_ReflectTB_Click(object sender, EventArgs e)
		{
			TransformSelectedRegion(TransformOps.ReflectTB);
		}


		/// <summary>
		/// Writes the current brush value into every selected cell.
		/// </summary>
		private void mnu_FillWithCurrent_Click(object sender, EventArgs e)
		{
			uint fillVal;

			if (Proj == null) { return; }
			if (Proj.Map == null) { return; }

			if (Proj.Tiles != null)
			{
				fillVal = (uint)Proj.Tiles.Cs;
			}
			else
			{
				fillVal = (uint)Proj.Chars.Cs;
			}

			// All the Fill commands follow the same pattern: redraw and record undo only when the
			// map reports that the fill was done.
			if (Proj.Map.Fill(new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), fillVal))
			{
				UpdateImage();

				if (Proj.UndoRecorder != null)
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}

		/// <summary>
		/// Incremental fill with values starting at 0 and bounded by the last valid index.
		/// </summary>
		private void mnu_FillFromZero_Click(object sender, EventArgs e)
		{
			uint fillEnd;

			if (Proj == null) { return; }
			if (Proj.Map == null) { return; }

			if (Proj.Tiles != null)
			{
				fillEnd = (uint)(Proj.Tiles.Count - 1);
			}
			else
			{
				fillEnd = (uint)(Proj.Chars.Count - 1);
			}

			if (Proj.Map.FillInc(new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), 0, fillEnd))
			{
				UpdateImage();

				if (Proj.UndoRecorder != null)
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}

		/// <summary>
		/// Like the fill from zero, but starting at the current selection Cs.
		/// </summary>
		private void mnu_FillFromCurrent_Click(object sender, EventArgs e)
		{
			uint fillEnd;
			uint fillStart;

			if (Proj == null) { return; }
			if (Proj.Map == null) { return; }

			if (Proj.Tiles != null)
			{
				fillStart = (uint)Proj.Tiles.Cs;
				fillEnd = (uint)(Proj.Tiles.Count - 1);
			}
			else
			{
				fillStart = (uint)Proj.Chars.Cs;
				fillEnd = (uint)(Proj.Chars.Count - 1);
			}

			if (Proj.Map.FillInc(new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), fillStart, fillEnd))
			{
				UpdateImage();

				if (Proj.UndoRecorder != null)
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}

		/// <summary>
		/// Random fill drawn from the whole valid range, 0 to count - 1.
		/// </summary>
		private void mnu_FillWithRandom_Click(object sender, EventArgs e)
		{
			uint fillMax;

			if (Proj == null) { return; }
			if (Proj.Map == null) { return; }

			if (Proj.Tiles != null)
			{
				fillMax = (uint)(Proj.Tiles.Count - 1);
			}
			else
			{
				fillMax = (uint)(Proj.Chars.Count - 1);
			}

			if (Proj.Map.FillRandom(new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), 0, fillMax))
			{
				UpdateImage();

				if (Proj.UndoRecorder != null)
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}

		private void mnu_FillWithRandomSelected_Click(object sender, EventArgs e)
		{
			uint rndMin;
			uint rndMax;
			
			if (Proj == null) { return; }
			if (Proj.Map == null) { return; }

			if (Proj.Tiles != null)
			{
				// The selected range runs from Ca to Cb. These are set together by the
				// middle-button pick, and at other times by code outside this form.
				rndMin = (uint)Proj.Tiles.Ca;
				rndMax = (uint)Proj.Tiles.Cb;
			}
			else
			{
				rndMin = (uint)Proj.Chars.Ca;
				rndMax = (uint)Proj.Chars.Cb;
			}

			if (Proj.Map.FillRandom(new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB), rndMin, rndMax))
			{
				UpdateImage();
				
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}
		
		/// <summary>
		/// Moves the current brush to the previous item. All forms are asked to refresh only when
		/// the selection actually moved.
		/// </summary>
		private void mnu_PrevBrush_Click(object sender, EventArgs e)
		{
			if( Proj.Tiles != null )
			{
				if( Proj.Tiles.SelectPrevious() ) { Proj.Rqst_UpdateAllForms = true; }
			}
			else
			{
				if( Proj.Chars.SelectPrevious() ) { Proj.Rqst_UpdateAllForms = true; }
			}
		}

		private void mnu_NextBrush_Click(object sender, EventArgs e)
		{
			if( Proj.Tiles != null )
			{
				if( Proj.Tiles.SelectNext() ) { Proj.Rqst_UpdateAllForms = true; }
			}
			else
			{
				if( Proj.Chars.SelectNext() ) { Proj.Rqst_UpdateAllForms = true; }
			}
		}

		private void mnu_InsertBlankRow_Click(object sender, EventArgs e)
		{
			// Insert and delete act at the row or column of SelPointA. UpdateForm follows because
			// the map dimensions change.
			if( Proj.Map.InsertBlankRow(Proj.Map.SelPointA.Y) )
			{
				UpdateImage();
				UpdateForm();
				
				// Record undo //
				
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}

		private void mnu_InsertBlankColumn_Click(object sender, EventArgs e)
		{
			if( Proj.Map.InsertBlankColumn(Proj.Map.SelPointA.X) )
			{
				UpdateImage();
				UpdateForm();
				
				// Record undo //
				
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}

		private void mnu_DeleteRow_Click(object sender, EventArgs e)
		{
			if( Proj.Map.DeleteRow(Proj.Map.SelPointA.Y) )
			{
				UpdateImage();
				UpdateForm();
				
				// Record undo //
				
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}

		private void mnu_DeleteColumn_Click(object sender, EventArgs e)
		{
			if( Proj.Map.DeleteColumn(Proj.Map.SelPointA.X) )
			{
				UpdateImage();
				UpdateForm();
				
				// Record undo //
				
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
					Proj.Rqst_UpdateMainForm = true;
				}
			}
		}
		
		//

		private void tbox_KeyDown_DecInt(object sender, KeyEventArgs e)
		{
			// Acts as a whitelist for the width and height boxes: every key is suppressed unless
			// it is a top-row digit, Backspace, Delete, Left, Right or Enter.
			int keyValue = (int)e.KeyValue;

			e.SuppressKeyPress = true;
			// Any modifier key suppresses the key, so Shift, Ctrl and Alt combinations never reach
			// the box.
			if (e.Shift || e.Alt || e.Control) { return; }

			// 0 - 9 //
			if (keyValue >= (int)Keys.D0 && keyValue <= (int)Keys.D9) { e.SuppressKeyPress = false; }
			// Backspace and Delete //
			if (keyValue == (int)Keys.Back || keyValue == (int)Keys.Delete) { e.SuppressKeyPress = false; }
			// Arrows //
			if (keyValue == (int)Keys.Left || keyValue == (int)Keys.Right) { e.SuppressKeyPress = false; }
			// Enter
			if (keyValue == (int)Keys.Enter) { e.SuppressKeyPress = false; }
		}

		private void tbox_Width_KeyPress(object sender, KeyPressEventArgs e)
		{
			int val;

			// Enter arrives here as '\r' and commits the width. Other characters only edit the
			// text.
			if (e.KeyChar == '\r')
			{
				// Values outside 1..8192, and text that does not parse, are ignored.
				if (int.TryParse(tbox_Width.Text, out val) && val >= 1 && val <= 8192)
				{
					if (Proj.Map.Resize(val, Proj.Map.Height))
					{
						UpdateImage();

						// Record undo //

						if (Proj.UndoRecorder != null)
						{
							Proj.UndoRecorder.Add();
							Proj.Rqst_UpdateMainForm = true;
						}
					}
				}
				// Runs even when the value was rejected or the resize failed, so the box is
				// rewritten with the map's actual width.
				UpdateForm();
			}
		}

		/// <summary>
		/// Same commit logic as the width box, applied to the height.
		/// </summary>
		private void tbox_Height_KeyPress(object sender, KeyPressEventArgs e)
		{
			int val;

			if (e.KeyChar == '\r')
			{
				if (int.TryParse(tbox_Height.Text, out val) && val >= 1 && val <= 8192)
				{
					if (Proj.Map.Resize(Proj.Map.Width, val))
					{
						UpdateImage();

						// Record undo //

						if (Proj.UndoRecorder != null)
						{
							Proj.UndoRecorder.Add();
							Proj.Rqst_UpdateMainForm = true;
						}
					}
				}
				UpdateForm();
			}
		}
		
		// Keyboard support for shortcut button pressing //
		
		private void statusStrip1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{	}
		
		// Temporary pan tool activation //
		
		private void statusStrip1_KeyDown(object sender, KeyEventArgs e)
		{
			// While Space is held, the Pan tool replaces the active tool, and KeyUp restores it.
			e.Handled = false;
			
			// Checking revertToButton for null ignores auto-repeated KeyDown events. Without it,
			// the second repeat would record btn_Pan as the tool to return to.
			if( e.KeyCode == Keys.Space && revertToButton == null )
			{
				// Only one tool is checked at a time, so at most one of these assignments runs.
				if( btn_Pan.Checked == true )		{ revertToButton = btn_Pan; }
				if( btn_Selector.Checked == true )	{ revertToButton = btn_Selector; }
				if( btn_Brush1.Checked == true )	{ revertToButton = btn_Brush1; }
				if( btn_Brush2.Checked == true )	{ revertToButton = btn_Brush2; }
				if( btn_Flood.Checked == true )		{ revertToButton = btn_Flood; }
				if( btn_Picker.Checked == true )	{ revertToButton = btn_Picker; }

				btn_Pan.Checked = true;
				pbox_Main.Cursor = Cursors.SizeAll;
			}
		}
		
		// Temporary pan tool deactivation //
		
		private void statusStrip1_KeyUp(object sender, KeyEventArgs e)
		{
			if( Proj == null ) { return; }
			
			if( e.KeyCode == Keys.Space && revertToButton != null )
			{
				// Checking the saved button fires its CheckedChanged, which unchecks Pan again.
				revertToButton.Checked = true;
				// The cursor is reset here because MouseMove, which sets it otherwise, may not run
				// until the mouse moves.
				if( revertToButton != btn_Pan ){ pbox_Main.Cursor = Cursors.Default; }
				
				revertToButton = null;
			}
		}
		
		// Scrolling support for cursor keys //
			
	
		private void ScrollToCursor()
		{
			// Keeps SelPointA's row in view. A row above the top becomes the top row, and a row
			// past the next-to-last visible row is scrolled to that position.
			if( Proj.Map.SelPointA.Y < scrb_ScrollY.Value )
			{
				scrb_ScrollY.Value = Proj.Map.SelPointA.Y;
			}
			else if( Proj.Map.SelPointA.Y > scrb_ScrollY.Value + VisibleMapRows - 2 )
			{
				// For example, with 20 visible rows, scroll value 5 and cursor row 30: 30 > 5 +
				// 18, so the value becomes 30 - 20 + 2 = 12 and row 30 sits at position 18 of
				// 0..19. The result is capped at Maximum.
				if( Proj.Map.SelPointA.Y  - VisibleMapRows + 2 <= scrb_ScrollY.Maximum )
				{
					scrb_ScrollY.Value = Proj.Map.SelPointA.Y  - VisibleMapRows + 2;
				}
				else
				{
					scrb_ScrollY.Value = scrb_ScrollY.Maximum;
				}
			}
		}

		private void ScrollPageDown()
		{
			// Pages by one row less than the visible rows, so one row stays on screen. For
			// example, value 0 with 20 rows moves to 19, capped at Maximum.
			int ff = scrb_ScrollY.Value + VisibleMapRows - 1;
			
			if( ff <= scrb_ScrollY.Maximum )
			{
				scrb_ScrollY.Value = ff;
			}
			else
			{
				scrb_ScrollY.Value = scrb_ScrollY.Maximum;
			}
		}

		private void ScrollPageUp()
		{
			// The mirror of ScrollPageDown. For example, value 30 with 20 rows moves to 11,
			// floored at Minimum.
			int ff = scrb_ScrollY.Value - VisibleMapRows + 1;
			
			if( ff >= scrb_ScrollY.Minimum )
			{
				scrb_ScrollY.Value = ff;
			}
			else
			{
				scrb_ScrollY.Value = scrb_ScrollY.Minimum;
			}
		}
	}
}
