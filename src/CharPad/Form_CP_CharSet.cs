/*
 * Shows a project's character images as a zoomable, vertically scrolled grid and lets the user
 * select, reorder, transform, cut, copy and paste them. Drawing runs in three steps:
 * GetRenderingMetrics works out the scaled cell size and how many columns and rows fit, MakeImage
 * asks the renderer for a bitmap of only the visible rows starting at the scroll bar's row, and
 * the Paint handler stretches that bitmap by ScaleSz and draws the grid and markers on top. Edits
 * work on Proj.Chars through its Ca..Cb range and its Cs item. After a successful change a handler
 * adjusts tile or map data, records an undo step, redraws and sets Rqst_UpdateAllForms so the
 * other forms refresh. UpdateForm keeps the quantity box, status text, scroll range and menu
 * enabled states in step with the char count and display mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nordevan.Chars;


namespace CharPad
{
	/// <summary>
	/// A tool window sharing one project, copy store and renderer with its owner. Its own menu
	/// strip stays hidden, and its single Chars menu is set up to merge into another strip.
	/// </summary>
	public class Form_CP_CharSet : Form
	{
		//----------------------------------------
		// Constants
		//----------------------------------------

		const int SCALE_MIN = 2;
		/// <summary>
		/// Zoom factors. Each step adds 8 screen pixels to each side of a character cell, so zoom 2
		/// gives 16x16 cells and zoom 10 gives 80x80.
		/// </summary>
		const int SCALE_MAX = 10;
		/// <summary>
		/// ResetControls and ResetSize both start from this zoom.
		/// </summary>
		const int SCALE_DEF = 2;

		/// <summary>
		/// The bitmap, the grid lines and the mouse hit tests are all offset by this many pixels
		/// from the panel's top-left corner.
		/// </summary>
		const int GUTTER_SZ = 3; // padding around graph view panel so can see selection AND still use scrollbar
		/// <summary>
		/// Used only by ResetSize, which adds it on top of the space for 16 cells plus the gutter.
		/// </summary>
		const int SLACK_SZ = 10; // how much to initialise Width and Height beyond the east~west

		//----------------------------------------
		// Enumerations
		//----------------------------------------

		private enum TransformOps
		{
			/// <summary>
			/// Each value selects one per-character method in TransformSelectedChars's switch.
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
			/// <summary>
			/// The swap values pass index pairs to SwapMulticolours in name order: SwapChrMc1
			/// passes (3, 1), SwapChrBgr passes (3, 0), SwapMc1Mc2 passes (1, 2).
			/// </summary>
			SwapChrMc1,
			SwapChrMc2,
			SwapChrBgr,
			SwapMc1Mc2,
			SwapMc1Bgr,
			SwapMc2Bgr,
			Negative
		}

		//----------------------------------------
		// Variables - Private
		//----------------------------------------

		private IContainer components;

		/// <summary>
		/// Drawing surface. It is anchored on all four sides, so it grows with the form, and its
		/// size drives the column and row counts.
		/// </summary>
		private PictureBox pbox_Main;
		/// <summary>
		/// Value is the index of the first visible character row, not a pixel offset. MakeImage,
		/// the paint markers and the mouse hit tests all add or subtract it.
		/// </summary>
		private VScrollBar scrb_Y;

		private StatusStrip statusStrip1;
		private ToolStripStatusLabel statusLabel1;
		private ToolStripStatusLabel statusLabel2;

		private ToolStrip toolStrip_Main;
		private ToolStripButton btn_Shades;
		private ToolStripButton btn_Grid;
		private ToolStripButton btn_Blur;
		private ToolStripButton btn_ZoomOut;
		private ToolStripButton btn_ZoomIn;
		private ToolStripLabel tslbl_Quantity;
		private ToolStripTextBox tbox_Quantity;

		private MenuStrip menuStrip1;
		private ToolStripMenuItem mnu_EDIT;
		private ToolStripMenuItem mnu_SelectAll;
		private ToolStripMenuItem mnu_Crop;
		private ToolStripMenuItem mnu_ReverseOrder;
		private ToolStripMenuItem mnu_CYCLERANGE;
		private ToolStripMenuItem mnu_CycleBackward;
		private ToolStripMenuItem mnu_CycleForward;
		private ToolStripMenuItem mnu_PASTE;
		private ToolStripMenuItem mnu_PasteInsert;
		private ToolStripMenuItem mnu_PasteOver;
		private ToolStripMenuItem mnu_PasteAppend;
		private ToolStripMenuItem mnu_Clear;
		private ToolStripMenuItem mnu_Cut;
		private ToolStripMenuItem mnu_Copy;
		private ToolStripMenuItem mnu_SCROLL;
		private ToolStripMenuItem mnu_ScrollUp;
		private ToolStripMenuItem mnu_ScrollDown;
		private ToolStripMenuItem mnu_ScrollLeft;
		private ToolStripMenuItem mnu_ScrollRight;
		private ToolStripMenuItem mnu_InsertBlank;
		private ToolStripMenuItem mnu_Delete;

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

		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripSeparator toolStripSeparator12;

		private ToolStripMenuItem mnu_NextImage;
		private ToolStripMenuItem mnu_PrevImage;
		private ToolStripSeparator toolStripSeparator6;

		private ToolStripMenuItem mnu_ASSIGNCOLOURS;
		private ToolStripMenuItem mnu_AssignColoursRandom;
		private ToolStripMenuItem mnu_AssignColoursInc;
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
		private ToolStripSeparator toolStripSeparator1;


		//----------------------------------------
		// Variables - Public
		//----------------------------------------

		public ToolStrip toolStrip2; // to allow it to be programmatically merged with form owner's toolstrip

		//----------------------------------------
		// Variables - Private Non-Control
		//----------------------------------------

		private String AppName;
		/// <summary>
		/// Shared project data. It may be null, and every handler except the previous and next
		/// image handlers checks it (and Proj.Chars) before use.
		/// </summary>
		private CP_Project Proj;
		/// <summary>
		/// Shared copy store. When it is null, cut, copy and paste are disabled and their handlers
		/// return early.
		/// </summary>
		private CP_CopyStore Copier;
		private CP_Renderer Rend;
		/// <summary>
		/// Bitmap of the visible rows only. It stays null until MakeImage succeeds, and Paint draws
		/// nothing while it is null.
		/// </summary>
		private Bitmap Bmp;
		/// <summary>
		/// Current zoom. The zoom buttons and the Ctrl+wheel handler keep it within
		/// SCALE_MIN..SCALE_MAX.
		/// </summary>
		private int ScaleSz;
		private Pen PenGrid;
		/// <summary>
		/// Paint reuses this pen and sets its colour to red for the space-item marker and to yellow
		/// for the Cs marker before each use.
		/// </summary>
		private Pen PenBox;
		/// <summary>
		/// ScaleSz * 8, filled in by GetRenderingMetrics. Paint and the mouse handlers rely on it
		/// being current.
		/// </summary>
		private int ScaledCharWidth;
		private int ScaledCharHeight;
		private int ColumnCount_Useable;  // how many character-images will fit in horizontally
		private int RowCountUseable;      // how many character-rows will fit in vertically
		private int RowCount_Ideal;       // how many character-rows the project actually has (may be more than Usable)

		//-------------------------------------------------------------------------

		protected override void Dispose( bool disposing )
		{
			// Clean up any resources being used.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose( );
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Runs before menu shortcuts are matched. Returning false here stops the Delete key from
		/// reaching mnu_Delete's shortcut, so the key acts on the text box instead.
		/// </summary>
		protected override bool ProcessCmdKey (
			ref Message msg,
			Keys keyData )
		{
			// Delete typed in the Quantity box edits the box; it is not the Delete menu shortcut.
			if( tbox_Quantity.Focused && keyData == Keys.Delete )
				return false;

			return base.ProcessCmdKey( ref msg, keyData );
		}

		//----------------------------------------
		// Designer Code
		//----------------------------------------

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent( )
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CP_CharSet));
			this.pbox_Main = new System.Windows.Forms.PictureBox();
			this.scrb_Y = new System.Windows.Forms.VScrollBar();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip_Main = new System.Windows.Forms.ToolStrip();
			this.btn_Blur = new System.Windows.Forms.ToolStripButton();
			this.btn_Shades = new System.Windows.Forms.ToolStripButton();
			this.btn_Grid = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomOut = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.tslbl_Quantity = new System.Windows.Forms.ToolStripLabel();
			this.tbox_Quantity = new System.Windows.Forms.ToolStripTextBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnu_EDIT = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Crop = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ReverseOrder = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_CYCLERANGE = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_CycleBackward = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_CycleForward = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_InsertBlank = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Clear = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Cut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PASTE = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PasteInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PasteOver = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PasteAppend = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_SCROLL = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollUp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollDown = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollRight = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FLIP = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FlipLR = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FlipTB = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_REFLECT = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ReflectLR = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ReflectTB = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_COLOURSWAP = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapChrMc1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapChrMc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapChrBgr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapMc1Mc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapMc1Bgr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapMc2Bgr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Negative = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ASSIGNCOLOURS = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_AssignColoursInc = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_AssignColoursRandom = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_PrevImage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_NextImage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Cut = new System.Windows.Forms.ToolStripButton();
			this.btn_Copy = new System.Windows.Forms.ToolStripButton();
			this.btn_Paste = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_ScrollUp = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollDown = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollLeft = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollRight = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_FlipLR = new System.Windows.Forms.ToolStripButton();
			this.btn_FlipTB = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_ReflectLR = new System.Windows.Forms.ToolStripButton();
			this.btn_ReflectTB = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.toolStrip_Main.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbox_Main
			// 
			this.pbox_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_Main.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_Main.Location = new System.Drawing.Point(0, 30);
			this.pbox_Main.Name = "pbox_Main";
			this.pbox_Main.Size = new System.Drawing.Size(450, 320);
			this.pbox_Main.TabIndex = 0;
			this.pbox_Main.TabStop = false;
			this.pbox_Main.MouseLeave += new System.EventHandler(this.pbox_Main_MouseLeave);
			this.pbox_Main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseMove);
			this.pbox_Main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseDown);
			this.pbox_Main.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Main_Paint);
			// 
			// scrb_Y
			// 
			this.scrb_Y.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_Y.LargeChange = 5;
			this.scrb_Y.Location = new System.Drawing.Point(450, 30);
			this.scrb_Y.Maximum = 9;
			this.scrb_Y.Name = "scrb_Y";
			this.scrb_Y.Size = new System.Drawing.Size(16, 320);
			this.scrb_Y.TabIndex = 2;
			this.scrb_Y.ValueChanged += new System.EventHandler(this.scrb_Y_ValueChanged);
			// 
			// statusStrip1
			// 
			this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1,
            this.statusLabel2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 356);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(469, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// statusLabel1
			// 
			this.statusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.statusLabel1.Name = "statusLabel1";
			this.statusLabel1.Size = new System.Drawing.Size(38, 17);
			this.statusLabel1.Text = "Ready";
			this.statusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// statusLabel2
			// 
			this.statusLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.statusLabel2.Name = "statusLabel2";
			this.statusLabel2.Size = new System.Drawing.Size(416, 17);
			this.statusLabel2.Spring = true;
			this.statusLabel2.Text = "0 Bytes | Zoom x10";
			this.statusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// toolStrip_Main
			// 
			this.toolStrip_Main.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Blur,
            this.btn_Shades,
            this.btn_Grid,
            this.btn_ZoomOut,
            this.btn_ZoomIn,
            this.toolStripSeparator12,
            this.tslbl_Quantity,
            this.tbox_Quantity});
			this.toolStrip_Main.Location = new System.Drawing.Point(0, 0);
			this.toolStrip_Main.Name = "toolStrip_Main";
			this.toolStrip_Main.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip_Main.Size = new System.Drawing.Size(469, 27);
			this.toolStrip_Main.TabIndex = 19;
			this.toolStrip_Main.Text = "toolStrip1";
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
			this.btn_Shades.Name = "btn_Shades";
			this.btn_Shades.Size = new System.Drawing.Size(24, 24);
			this.btn_Shades.Text = "Material Vision (On/Off)";
			this.btn_Shades.CheckedChanged += new System.EventHandler(this.btn_Shades_CheckedChanged);
			// 
			// btn_Grid
			// 
			this.btn_Grid.Checked = true;
			this.btn_Grid.CheckOnClick = true;
			this.btn_Grid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_Grid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Grid.Image = ((System.Drawing.Image)(resources.GetObject("btn_Grid.Image")));
			this.btn_Grid.Name = "btn_Grid";
			this.btn_Grid.Size = new System.Drawing.Size(24, 24);
			this.btn_Grid.Text = "Grid (On/Off)";
			this.btn_Grid.CheckedChanged += new System.EventHandler(this.btn_Grid_CheckedChanged);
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
			this.btn_ZoomIn.Click += new System.EventHandler(this.btn_ZoomIn_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(6, 27);
			// 
			// tslbl_Quantity
			// 
			this.tslbl_Quantity.Name = "tslbl_Quantity";
			this.tslbl_Quantity.Size = new System.Drawing.Size(49, 24);
			this.tslbl_Quantity.Text = "Quantity";
			// 
			// tbox_Quantity
			// 
			this.tbox_Quantity.CausesValidation = false;
			this.tbox_Quantity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbox_Quantity.MaxLength = 6;
			this.tbox_Quantity.Name = "tbox_Quantity";
			this.tbox_Quantity.Size = new System.Drawing.Size(50, 27);
			this.tbox_Quantity.Text = "256";
			this.tbox_Quantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbox_Quantity_KeyDown);
			this.tbox_Quantity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbox_Quantity_KeyPress);
			// 
			// menuStrip1
			// 
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_EDIT});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.menuStrip1.Size = new System.Drawing.Size(469, 24);
			this.menuStrip1.TabIndex = 21;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// mnu_EDIT
			// 
			this.mnu_EDIT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_SelectAll,
            this.toolStripSeparator7,
            this.mnu_Crop,
            this.mnu_ReverseOrder,
            this.mnu_CYCLERANGE,
            this.toolStripSeparator2,
            this.mnu_InsertBlank,
            this.mnu_Delete,
            this.toolStripSeparator3,
            this.mnu_Clear,
            this.mnu_Cut,
            this.mnu_Copy,
            this.mnu_PASTE,
            this.toolStripSeparator4,
            this.mnu_SCROLL,
            this.mnu_FLIP,
            this.mnu_REFLECT,
            this.toolStripSeparator5,
            this.mnu_COLOURSWAP,
            this.mnu_Negative,
            this.mnu_ASSIGNCOLOURS,
            this.toolStripSeparator6,
            this.mnu_PrevImage,
            this.mnu_NextImage});
			this.mnu_EDIT.Name = "mnu_EDIT";
			this.mnu_EDIT.Size = new System.Drawing.Size(47, 20);
			this.mnu_EDIT.Text = "Chars";
			// 
			// mnu_SelectAll
			// 
			this.mnu_SelectAll.Name = "mnu_SelectAll";
			this.mnu_SelectAll.Size = new System.Drawing.Size(152, 26);
			this.mnu_SelectAll.Text = "Select All";
			this.mnu_SelectAll.Click += new System.EventHandler(this.mnu_SelectAll_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(149, 6);
			// 
			// mnu_Crop
			// 
			this.mnu_Crop.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Crop.Image")));
			this.mnu_Crop.Name = "mnu_Crop";
			this.mnu_Crop.Size = new System.Drawing.Size(152, 26);
			this.mnu_Crop.Text = "Crop";
			this.mnu_Crop.Click += new System.EventHandler(this.mnu_Crop_Click);
			// 
			// mnu_ReverseOrder
			// 
			this.mnu_ReverseOrder.Name = "mnu_ReverseOrder";
			this.mnu_ReverseOrder.Size = new System.Drawing.Size(152, 26);
			this.mnu_ReverseOrder.Text = "Reverse Order";
			this.mnu_ReverseOrder.Click += new System.EventHandler(this.mnu_ReverseOrder_Click);
			// 
			// mnu_CYCLERANGE
			// 
			this.mnu_CYCLERANGE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_CycleBackward,
            this.mnu_CycleForward});
			this.mnu_CYCLERANGE.Name = "mnu_CYCLERANGE";
			this.mnu_CYCLERANGE.Size = new System.Drawing.Size(152, 26);
			this.mnu_CYCLERANGE.Text = "Cycle Range";
			// 
			// mnu_CycleBackward
			// 
			this.mnu_CycleBackward.Name = "mnu_CycleBackward";
			this.mnu_CycleBackward.Size = new System.Drawing.Size(149, 22);
			this.mnu_CycleBackward.Text = "Cycle Backward";
			this.mnu_CycleBackward.Click += new System.EventHandler(this.mnu_CycleBackward_Click);
			// 
			// mnu_CycleForward
			// 
			this.mnu_CycleForward.Name = "mnu_CycleForward";
			this.mnu_CycleForward.Size = new System.Drawing.Size(149, 22);
			this.mnu_CycleForward.Text = "Cycle Forward";
			this.mnu_CycleForward.Click += new System.EventHandler(this.mnu_CycleForward_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
			// 
			// mnu_InsertBlank
			// 
			this.mnu_InsertBlank.Name = "mnu_InsertBlank";
			this.mnu_InsertBlank.Size = new System.Drawing.Size(152, 26);
			this.mnu_InsertBlank.Text = "Insert Blank";
			this.mnu_InsertBlank.Click += new System.EventHandler(this.mnu_InsertBlank_Click);
			// 
			// mnu_Delete
			// 
			this.mnu_Delete.Name = "mnu_Delete";
			this.mnu_Delete.Size = new System.Drawing.Size(152, 26);
			this.mnu_Delete.Text = "Delete";
			this.mnu_Delete.Click += new System.EventHandler(this.mnu_Delete_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
			// 
			// mnu_Clear
			// 
			this.mnu_Clear.Name = "mnu_Clear";
			this.mnu_Clear.Size = new System.Drawing.Size(152, 26);
			this.mnu_Clear.Text = "Clear";
			this.mnu_Clear.Click += new System.EventHandler(this.mnu_Clear_Click);
			// 
			// mnu_Cut
			// 
			this.mnu_Cut.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Cut.Image")));
			this.mnu_Cut.Name = "mnu_Cut";
			this.mnu_Cut.Size = new System.Drawing.Size(152, 26);
			this.mnu_Cut.Text = "Cut";
			this.mnu_Cut.Click += new System.EventHandler(this.mnu_Cut_Click);
			// 
			// mnu_Copy
			// 
			this.mnu_Copy.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Copy.Image")));
			this.mnu_Copy.Name = "mnu_Copy";
			this.mnu_Copy.Size = new System.Drawing.Size(152, 26);
			this.mnu_Copy.Text = "Copy";
			this.mnu_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
			// 
			// mnu_PASTE
			// 
			this.mnu_PASTE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_PasteInsert,
            this.mnu_PasteOver,
            this.mnu_PasteAppend});
			this.mnu_PASTE.Image = ((System.Drawing.Image)(resources.GetObject("mnu_PASTE.Image")));
			this.mnu_PASTE.Name = "mnu_PASTE";
			this.mnu_PASTE.Size = new System.Drawing.Size(152, 26);
			this.mnu_PASTE.Text = "Paste";
			// 
			// mnu_PasteInsert
			// 
			this.mnu_PasteInsert.Name = "mnu_PasteInsert";
			this.mnu_PasteInsert.Size = new System.Drawing.Size(158, 22);
			this.mnu_PasteInsert.Text = "Paste (insert)";
			this.mnu_PasteInsert.Click += new System.EventHandler(this.mnu_PasteInsert_Click);
			// 
			// mnu_PasteOver
			// 
			this.mnu_PasteOver.Name = "mnu_PasteOver";
			this.mnu_PasteOver.Size = new System.Drawing.Size(158, 22);
			this.mnu_PasteOver.Text = "Paste (overwrite)";
			this.mnu_PasteOver.Click += new System.EventHandler(this.mnu_PasteOver_Click);
			// 
			// mnu_PasteAppend
			// 
			this.mnu_PasteAppend.Name = "mnu_PasteAppend";
			this.mnu_PasteAppend.Size = new System.Drawing.Size(158, 22);
			this.mnu_PasteAppend.Text = "Paste (append)";
			this.mnu_PasteAppend.Click += new System.EventHandler(this.mnu_PasteAppend_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
			// 
			// mnu_SCROLL
			// 
			this.mnu_SCROLL.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ScrollUp,
            this.mnu_ScrollDown,
            this.mnu_ScrollLeft,
            this.mnu_ScrollRight});
			this.mnu_SCROLL.Name = "mnu_SCROLL";
			this.mnu_SCROLL.Size = new System.Drawing.Size(152, 26);
			this.mnu_SCROLL.Text = "Scroll";
			// 
			// mnu_ScrollUp
			// 
			this.mnu_ScrollUp.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollUp.Image")));
			this.mnu_ScrollUp.Name = "mnu_ScrollUp";
			this.mnu_ScrollUp.Size = new System.Drawing.Size(133, 26);
			this.mnu_ScrollUp.Text = "Scroll Up";
			this.mnu_ScrollUp.Click += new System.EventHandler(this.mnu_ScrollUp_Click);
			// 
			// mnu_ScrollDown
			// 
			this.mnu_ScrollDown.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollDown.Image")));
			this.mnu_ScrollDown.Name = "mnu_ScrollDown";
			this.mnu_ScrollDown.Size = new System.Drawing.Size(133, 26);
			this.mnu_ScrollDown.Text = "Scroll Down";
			this.mnu_ScrollDown.Click += new System.EventHandler(this.mnu_ScrollDown_Click);
			// 
			// mnu_ScrollLeft
			// 
			this.mnu_ScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollLeft.Image")));
			this.mnu_ScrollLeft.Name = "mnu_ScrollLeft";
			this.mnu_ScrollLeft.Size = new System.Drawing.Size(133, 26);
			this.mnu_ScrollLeft.Text = "Scroll Left";
			this.mnu_ScrollLeft.Click += new System.EventHandler(this.mnu_ScrollLeft_Click);
			// 
			// mnu_ScrollRight
			// 
			this.mnu_ScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollRight.Image")));
			this.mnu_ScrollRight.Name = "mnu_ScrollRight";
			this.mnu_ScrollRight.Size = new System.Drawing.Size(133, 26);
			this.mnu_ScrollRight.Text = "Scroll Right";
			this.mnu_ScrollRight.Click += new System.EventHandler(this.mnu_ScrollRight_Click);
			// 
			// mnu_FLIP
			// 
			this.mnu_FLIP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_FlipLR,
            this.mnu_FlipTB});
			this.mnu_FLIP.Name = "mnu_FLIP";
			this.mnu_FLIP.Size = new System.Drawing.Size(152, 26);
			this.mnu_FLIP.Text = "Flip";
			// 
			// mnu_FlipLR
			// 
			this.mnu_FlipLR.Image = ((System.Drawing.Image)(resources.GetObject("mnu_FlipLR.Image")));
			this.mnu_FlipLR.Name = "mnu_FlipLR";
			this.mnu_FlipLR.Size = new System.Drawing.Size(165, 26);
			this.mnu_FlipLR.Text = "Flip Left to Right";
			this.mnu_FlipLR.Click += new System.EventHandler(this.mnu_FlipLR_Click);
			// 
			// mnu_FlipTB
			// 
			this.mnu_FlipTB.Image = ((System.Drawing.Image)(resources.GetObject("mnu_FlipTB.Image")));
			this.mnu_FlipTB.Name = "mnu_FlipTB";
			this.mnu_FlipTB.Size = new System.Drawing.Size(165, 26);
			this.mnu_FlipTB.Text = "Flip Top to Bottom";
			this.mnu_FlipTB.Click += new System.EventHandler(this.mnu_FlipTB_Click);
			// 
			// mnu_REFLECT
			// 
			this.mnu_REFLECT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ReflectLR,
            this.mnu_ReflectTB});
			this.mnu_REFLECT.Name = "mnu_REFLECT";
			this.mnu_REFLECT.Size = new System.Drawing.Size(152, 26);
			this.mnu_REFLECT.Text = "Reflect";
			// 
			// mnu_ReflectLR
			// 
			this.mnu_ReflectLR.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ReflectLR.Image")));
			this.mnu_ReflectLR.Name = "mnu_ReflectLR";
			this.mnu_ReflectLR.Size = new System.Drawing.Size(183, 26);
			this.mnu_ReflectLR.Text = "Reflect Left to Right";
			this.mnu_ReflectLR.Click += new System.EventHandler(this.mnu_ReflectLR_Click);
			// 
			// mnu_ReflectTB
			// 
			this.mnu_ReflectTB.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ReflectTB.Image")));
			this.mnu_ReflectTB.Name = "mnu_ReflectTB";
			this.mnu_ReflectTB.Size = new System.Drawing.Size(183, 26);
			this.mnu_ReflectTB.Text = "Reflect Top to Bottom";
			this.mnu_ReflectTB.Click += new System.EventHandler(this.mnu_ReflectTB_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
			// 
			// mnu_COLOURSWAP
			// 
			this.mnu_COLOURSWAP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_SwapChrMc1,
            this.mnu_SwapChrMc2,
            this.mnu_SwapChrBgr,
            this.mnu_SwapMc1Mc2,
            this.mnu_SwapMc1Bgr,
            this.mnu_SwapMc2Bgr});
			this.mnu_COLOURSWAP.Name = "mnu_COLOURSWAP";
			this.mnu_COLOURSWAP.Size = new System.Drawing.Size(152, 26);
			this.mnu_COLOURSWAP.Text = "Colour Swap";
			// 
			// mnu_SwapChrMc1
			// 
			this.mnu_SwapChrMc1.Name = "mnu_SwapChrMc1";
			this.mnu_SwapChrMc1.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapChrMc1.Text = "Char, Mc #1";
			this.mnu_SwapChrMc1.Click += new System.EventHandler(this.mnu_SwapChrMc1_Click);
			// 
			// mnu_SwapChrMc2
			// 
			this.mnu_SwapChrMc2.Name = "mnu_SwapChrMc2";
			this.mnu_SwapChrMc2.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapChrMc2.Text = "Char, Mc #2";
			this.mnu_SwapChrMc2.Click += new System.EventHandler(this.mnu_SwapChrMc2_Click);
			// 
			// mnu_SwapChrBgr
			// 
			this.mnu_SwapChrBgr.Name = "mnu_SwapChrBgr";
			this.mnu_SwapChrBgr.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapChrBgr.Text = "Char, Bg";
			this.mnu_SwapChrBgr.Click += new System.EventHandler(this.mnu_SwapChrBgr_Click);
			// 
			// mnu_SwapMc1Mc2
			// 
			this.mnu_SwapMc1Mc2.Name = "mnu_SwapMc1Mc2";
			this.mnu_SwapMc1Mc2.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapMc1Mc2.Text = "Mc #1, Mc #2";
			this.mnu_SwapMc1Mc2.Click += new System.EventHandler(this.mnu_SwapMc1Mc2_Click);
			// 
			// mnu_SwapMc1Bgr
			// 
			this.mnu_SwapMc1Bgr.Name = "mnu_SwapMc1Bgr";
			this.mnu_SwapMc1Bgr.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapMc1Bgr.Text = "Mc #1, Bg";
			this.mnu_SwapMc1Bgr.Click += new System.EventHandler(this.mnu_SwapMc1Bgr_Click);
			// 
			// mnu_SwapMc2Bgr
			// 
			this.mnu_SwapMc2Bgr.Name = "mnu_SwapMc2Bgr";
			this.mnu_SwapMc2Bgr.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapMc2Bgr.Text = "Mc #2, Bg";
			this.mnu_SwapMc2Bgr.Click += new System.EventHandler(this.mnu_SwapMc2Bgr_Click);
			// 
			// mnu_Negative
			// 
			this.mnu_Negative.Name = "mnu_Negative";
			this.mnu_Negative.Size = new System.Drawing.Size(152, 26);
			this.mnu_Negative.Text = "Negative";
			this.mnu_Negative.Click += new System.EventHandler(this.mnu_Negative_Click);
			// 
			// mnu_ASSIGNCOLOURS
			// 
			this.mnu_ASSIGNCOLOURS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_AssignColoursInc,
            this.mnu_AssignColoursRandom});
			this.mnu_ASSIGNCOLOURS.Name = "mnu_ASSIGNCOLOURS";
			this.mnu_ASSIGNCOLOURS.Size = new System.Drawing.Size(152, 26);
			this.mnu_ASSIGNCOLOURS.Text = "Assign Colours";
			// 
			// mnu_AssignColoursInc
			// 
			this.mnu_AssignColoursInc.Name = "mnu_AssignColoursInc";
			this.mnu_AssignColoursInc.Size = new System.Drawing.Size(273, 22);
			this.mnu_AssignColoursInc.Text = "Assign Colours (incremental from current)";
			this.mnu_AssignColoursInc.Click += new System.EventHandler(this.mnu_AssignColoursInc_Click);
			// 
			// mnu_AssignColoursRandom
			// 
			this.mnu_AssignColoursRandom.Name = "mnu_AssignColoursRandom";
			this.mnu_AssignColoursRandom.Size = new System.Drawing.Size(273, 22);
			this.mnu_AssignColoursRandom.Text = "Assign Colours (random)";
			this.mnu_AssignColoursRandom.Click += new System.EventHandler(this.mnu_AssignColoursRandom_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(149, 6);
			// 
			// mnu_PrevImage
			// 
			this.mnu_PrevImage.Name = "mnu_PrevImage";
			this.mnu_PrevImage.ShortcutKeyDisplayString = "";
			this.mnu_PrevImage.Size = new System.Drawing.Size(152, 26);
			this.mnu_PrevImage.Text = "Previous Image";
			this.mnu_PrevImage.Click += new System.EventHandler(this.mnu_PrevImage_Click);
			// 
			// mnu_NextImage
			// 
			this.mnu_NextImage.Name = "mnu_NextImage";
			this.mnu_NextImage.ShortcutKeyDisplayString = "";
			this.mnu_NextImage.Size = new System.Drawing.Size(152, 26);
			this.mnu_NextImage.Text = "Next Image";
			this.mnu_NextImage.Click += new System.EventHandler(this.mnu_NextImage_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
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
			this.toolStrip2.Location = new System.Drawing.Point(0, 27);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip2.Size = new System.Drawing.Size(469, 27);
			this.toolStrip2.TabIndex = 22;
			this.toolStrip2.Text = "toolStrip2";
			this.toolStrip2.Visible = false;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_Cut
			// 
			this.btn_Cut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Cut.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cut.Image")));
			this.btn_Cut.ImageTransparentColor = System.Drawing.Color.Magenta;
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
			this.btn_Copy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_Copy.Name = "btn_Copy";
			this.btn_Copy.Size = new System.Drawing.Size(24, 24);
			this.btn_Copy.Text = "Copy";
			this.btn_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
			// 
			// btn_Paste
			// 
			this.btn_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Paste.Image = ((System.Drawing.Image)(resources.GetObject("btn_Paste.Image")));
			this.btn_Paste.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_Paste.Name = "btn_Paste";
			this.btn_Paste.Size = new System.Drawing.Size(24, 24);
			this.btn_Paste.Text = "Paste";
			this.btn_Paste.Click += new System.EventHandler(this.mnu_PasteInsert_Click);
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripSeparator16.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_ScrollUp
			// 
			this.btn_ScrollUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollUp.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollUp.Image")));
			this.btn_ScrollUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ScrollUp.Name = "btn_ScrollUp";
			this.btn_ScrollUp.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollUp.Text = "Scroll Up";
			this.btn_ScrollUp.Click += new System.EventHandler(this.mnu_ScrollUp_Click);
			// 
			// btn_ScrollDown
			// 
			this.btn_ScrollDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollDown.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollDown.Image")));
			this.btn_ScrollDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ScrollDown.Name = "btn_ScrollDown";
			this.btn_ScrollDown.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollDown.Text = "Scroll Down";
			this.btn_ScrollDown.Click += new System.EventHandler(this.mnu_ScrollDown_Click);
			// 
			// btn_ScrollLeft
			// 
			this.btn_ScrollLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollLeft.Image")));
			this.btn_ScrollLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ScrollLeft.Name = "btn_ScrollLeft";
			this.btn_ScrollLeft.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollLeft.Text = "Scroll Left";
			this.btn_ScrollLeft.Click += new System.EventHandler(this.mnu_ScrollLeft_Click);
			// 
			// btn_ScrollRight
			// 
			this.btn_ScrollRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollRight.Image")));
			this.btn_ScrollRight.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ScrollRight.Name = "btn_ScrollRight";
			this.btn_ScrollRight.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollRight.Text = "Scroll Right";
			this.btn_ScrollRight.Click += new System.EventHandler(this.mnu_ScrollRight_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_FlipLR
			// 
			this.btn_FlipLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_FlipLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipLR.Image")));
			this.btn_FlipLR.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_FlipLR.Name = "btn_FlipLR";
			this.btn_FlipLR.Size = new System.Drawing.Size(24, 24);
			this.btn_FlipLR.Text = "Flip Left to Right";
			this.btn_FlipLR.Click += new System.EventHandler(this.mnu_FlipLR_Click);
			// 
			// btn_FlipTB
			// 
			this.btn_FlipTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_FlipTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipTB.Image")));
			this.btn_FlipTB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_FlipTB.Name = "btn_FlipTB";
			this.btn_FlipTB.Size = new System.Drawing.Size(24, 24);
			this.btn_FlipTB.Text = "Flip Top to Bottom";
			this.btn_FlipTB.Click += new System.EventHandler(this.mnu_FlipTB_Click);
			// 
			// toolStripSeparator18
			// 
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.toolStripSeparator18.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_ReflectLR
			// 
			this.btn_ReflectLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ReflectLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectLR.Image")));
			this.btn_ReflectLR.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ReflectLR.Name = "btn_ReflectLR";
			this.btn_ReflectLR.Size = new System.Drawing.Size(24, 24);
			this.btn_ReflectLR.Text = "Reflect Left to Right";
			this.btn_ReflectLR.Click += new System.EventHandler(this.mnu_ReflectLR_Click);
			// 
			// btn_ReflectTB
			// 
			this.btn_ReflectTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ReflectTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectTB.Image")));
			this.btn_ReflectTB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ReflectTB.Name = "btn_ReflectTB";
			this.btn_ReflectTB.Size = new System.Drawing.Size(24, 24);
			this.btn_ReflectTB.Text = "Reflect Top to Bottom";
			this.btn_ReflectTB.Click += new System.EventHandler(this.mnu_ReflectTB_Click);
			// 
			// Form_CP_CharSet
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(469, 378);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.toolStrip_Main);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.scrb_Y);
			this.Controls.Add(this.pbox_Main);
			this.Controls.Add(this.menuStrip1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(128, 160);
			this.Name = "Form_CP_CharSet";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Character Set";
			this.ClientSizeChanged += new System.EventHandler(this.Form_CP_CharSet_ClientSizeChanged);
			this.Activated += new System.EventHandler(this.Form_CP_CharSet_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_CP_CharSet_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip_Main.ResumeLayout(false);
			this.toolStrip_Main.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		//----------------------------------------
		// Constructor
		//----------------------------------------

		public Form_CP_CharSet (
			Form owner,
			String appName,
			CP_Project project,
			CP_CopyStore copier,
			CP_Renderer renderer )
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent( );

			//
			// Variable Initialisation and Autoshow tweaking
			//

			this.DoubleBuffered = true;

			// Setting Owner ties this tool window to the main form it was created for.
			this.Owner  = owner;
			this.AppName = appName;
			this.Proj = project;
			this.Copier = copier;
			this.Rend = renderer;

			// Shortcuts are set here rather than in the designer. Plain Delete is the one that
			// ProcessCmdKey filters while the quantity box has focus.
			this.mnu_SelectAll.ShortcutKeys = Keys.Control | Keys.A;
			this.mnu_InsertBlank.ShortcutKeys = Keys.Insert;
			this.mnu_Delete.ShortcutKeys = Keys.Delete;
			this.mnu_Clear.ShortcutKeys = Keys.Control | Keys.Delete;
			this.mnu_Cut.ShortcutKeys = Keys.Control | Keys.X;
			this.mnu_Copy.ShortcutKeys = Keys.Control | Keys.C;
			this.mnu_PasteInsert.ShortcutKeys = Keys.Control | Keys.V;
			this.mnu_PasteOver.ShortcutKeys = Keys.Control | Keys.Shift | Keys.V;
			this.mnu_PasteAppend.ShortcutKeys = Keys.Control | Keys.Alt | Keys.V;
			this.mnu_ScrollUp.ShortcutKeys = Keys.Control | Keys.U;
			this.mnu_ScrollDown.ShortcutKeys = Keys.Control | Keys.D;
			this.mnu_ScrollLeft.ShortcutKeys = Keys.Control | Keys.L;
			this.mnu_ScrollRight.ShortcutKeys = Keys.Control | Keys.R;
			this.mnu_FlipLR.ShortcutKeys = Keys.Control | Keys.F;
			this.mnu_FlipTB.ShortcutKeys = Keys.Control | Keys.G;
			this.mnu_ReflectLR.ShortcutKeys = Keys.Control | Keys.H;
			this.mnu_ReflectTB.ShortcutKeys = Keys.Control | Keys.J;
			this.mnu_Negative.ShortcutKeys = Keys.Control | Keys.N | Keys.Shift;
			this.mnu_CycleBackward.ShortcutKeys = Keys.Control | Keys.Shift | Keys.B;
			this.mnu_CycleForward.ShortcutKeys = Keys.Control | Keys.Shift | Keys.F;
			// Ctrl+Left and Ctrl+Right step to the previous or next image through
			// Proj.Chars.SelectPrevious and SelectNext.
			this.mnu_PrevImage.ShortcutKeys = Keys.Control | Keys.Left;
			this.mnu_NextImage.ShortcutKeys = Keys.Control | Keys.Right;

			this.menuStrip1.Visible = false; // don't know my form's Show state
			this.menuStrip1.AllowMerge = true;

			// When the strips are merged, Insert at MergeIndex 9 places the Chars menu as the
			// tenth item of the target strip.
			this.menuStrip1.Items[ 0 ].MergeAction = MergeAction.Insert;
			this.menuStrip1.Items[ 0 ].MergeIndex = 9;
			// The item is made visible even though its own strip is hidden, so the merged copy
			// shows up.
			this.menuStrip1.Items[ 0 ].Visible = true;

			// The renderer's grid colour is cast to int for Color.FromArgb. The panel background
			// and the dashed grid pen share this colour.
			this.pbox_Main.BackColor = Color.FromArgb( ( int )Rend.COLR_GRID1 );
			this.PenGrid = new Pen( Color.FromArgb( ( int )Rend.COLR_GRID1 ) );
			this.PenGrid.Width = 1.0f;
			this.PenGrid.DashStyle = DashStyle.Dash;

			this.PenBox = new Pen( Color.Red );
			this.PenBox.Width = 3.0f;
			this.PenBox.DashStyle = DashStyle.Solid;

			// Paint draws nothing until the first UpdateImage produces a bitmap.
			this.Bmp = null;

			//
			// View Initialisation
			//

			ResetControls();
			// The order matters: ResetControls sets ScaleSz, ResetSize sizes the form to fit, and
			// UpdateImage then computes the metrics that UpdateForm's scroll bar setup relies on.
			ResetSize();
			UpdateImage();
			UpdateForm();

			//
			// Hook up events that might occur too early during construction if done in Designer
			//

			this.MouseWheel += new MouseEventHandler( Form_CP_CharSet_MouseWheel );
		}

		//----------------------------------------
		// Event Handlers - Form
		//----------------------------------------

		private void Form_CP_CharSet_FormClosing (
			object sender,
			FormClosingEventArgs e )
		{
			// Only a user close is turned into a hide, which keeps the form and its view settings
			// for the next show. Closes for any other reason, such as the application exiting, go
			// ahead.
			e.Cancel = false;

			if( e.CloseReason == CloseReason.UserClosing )
			{
				e.Cancel = true;
				this.Hide();

				if( Proj != null )
				{
					// Hiding this window asks the other forms to refresh.
					Proj.FormRequests.Rqst_UpdateAllForms = true;
				}
			}
		}

		/// <summary>
		/// Moves focus to the status strip each time the window is activated, so later key presses
		/// are not swallowed by a text control.
		/// </summary>
		private void Form_CP_CharSet_Activated (
			object sender,
			EventArgs e )
		{
			// Give focus to a control we can see and isn't part of text producing subsystem.
			// This was necessary because the project dropped keydown events after using a
			// menu (eg File Open) and then pressing Ctrl+key shortcuts.

			// Assume subform is visible since it is being activated
			statusStrip1.Focus();
		}

		//----------------------------------------
		// Methods - View Management
		//----------------------------------------

		public void ResetControls()
		{
			// Restores zoom 2, grid on, shades and blur off. Each Checked value that actually
			// changes raises CheckedChanged, and that handler redraws.
			ScaleSz = SCALE_DEF;

			btn_Grid.Checked = true;
			btn_Shades.Checked = false;
			btn_Blur.Checked = false;

			// THIS MUST BE CALLED BEFORE ConfigureScrollBar!
			scrb_Y.Value = scrb_Y.Minimum;

			// Recomputes the scroll range for the new zoom and the reset scroll position.
			UpdateForm();
		}

		public void ResetSize()
		{
			// Keeps the window frame and toolbars as they are and resizes the panel to 8 * 2 * 16
			// + 3 + 10 = 269 pixels, which fits 16 cells at default zoom. For example, with the
			// panel at 450 the form width becomes Width - 450 + 269.
			this.Width  = this.Width  - pbox_Main.Width  + ( 1 << 3 ) * SCALE_DEF * 16 + GUTTER_SZ + SLACK_SZ;
			this.Height = this.Height - pbox_Main.Height + ( 1 << 3 ) * SCALE_DEF * 16 + GUTTER_SZ + SLACK_SZ;
		}

		/// <summary>
		/// Returns false and leaves the previous metrics in place when there is no project or
		/// charset. UpdateImage ignores this result.
		/// </summary>
		private bool GetRenderingMetrics()
		{
			// Can't do anything without a project and captured charset.
			if( Proj == null )
				return false;

			if( Proj.Chars == null )
				return false;

			// The minimum multiplication is calculated as 8x8 char image at 2x zoom == 16x16 display area.
			// Increasing multiplication is also increasing by 8 pixels (of the character) in each dimension.
			ScaledCharWidth  = ScaleSz << 3;
			// Cells are square, so both sides use the same value. Zoom 2 gives 16 pixels and zoom
			// 10 gives 80 pixels.
			ScaledCharHeight = ScaleSz << 3;

			// How many character columns can be fitted into panel width.
			// Fitting at least one column if panel is too narrow which will extend the view beyond panel's right edge.
			ColumnCount_Useable = ( pbox_Main.Width - GUTTER_SZ ) / ScaledCharWidth;
			// Columns use floor division, so a partial column is never drawn. Example at zoom 2
			// with a 269-pixel panel: (269 - 3) / 16 = 16 columns.
			if( ColumnCount_Useable == 0 )
				ColumnCount_Useable = 1;

			// How many character rows can be fitted into panel height.
			// Fitting at least one row if panel is too short which will extend the view beyond panel's bottom edge.
			RowCountUseable = ( pbox_Main.Height - GUTTER_SZ ) / ScaledCharHeight;
			// Rows round up, so a partly visible last row is still drawn. With a 269-pixel height:
			// 266 / 16 = 16 remainder 10, giving 17 rows.
			if( ( pbox_Main.Height - GUTTER_SZ ) % ScaledCharHeight != 0 )
				RowCountUseable++;
			if( RowCountUseable == 0 )
				RowCountUseable = 1;

			// How many character rows there are in project. IDEAL means no rounding due to panel dimensions.
			RowCount_Ideal = Proj.Chars.GetCount() / ColumnCount_Useable;
			if( Proj.Chars.GetCount() % ColumnCount_Useable != 0 )
				RowCount_Ideal++;
			
			return true;
		}

		/// <summary>
		/// Pass false only when GetRenderingMetrics has just run, as in ClientSizeChanged after
		/// UpdateImage.
		/// </summary>
		private void ConfigureScrollBar( bool refreshMetrics )
		{
			if( refreshMetrics )
			{
				GetRenderingMetrics();
			}

			scrb_Y.Minimum = 0;
			// A WinForms scroll bar can only be moved up to Maximum - LargeChange + 1. With 19
			// project rows and 17 visible rows, the highest top row is 19 - 17 + 1 = 3.
			scrb_Y.Maximum = RowCount_Ideal;
			scrb_Y.SmallChange = 1;
			scrb_Y.LargeChange = RowCountUseable;

			// The range can shrink when the user zooms in, resizes the form or removes characters.
			// Without this clip, Value could point past the reachable top row.
			ClipScrollBar();
		}

		private void ClipScrollBar()
		{
			// Check that current value can scroll to the end of charset
			if( scrb_Y.Value > scrb_Y.Maximum - scrb_Y.LargeChange + 1 )
			{
				// Assigning Value raises ValueChanged, which calls this method again. The second
				// call finds Value in range and changes nothing.
				scrb_Y.Value = scrb_Y.Maximum - scrb_Y.LargeChange + 1;
			}
		}

		/// <summary>
		/// Writes the scroll bar's current range and step settings into the window title.
		/// </summary>
		private void ShowScrollBarInfo()
		{
			this.Text = String.Format( "Min:{0}, Max:{1}, Value:{2}, SmCh:{3}, LgCh:{4}",
				scrb_Y.Minimum,
				scrb_Y.Maximum,
				scrb_Y.Value,
				scrb_Y.SmallChange,
				scrb_Y.LargeChange
				);
		}

		public void UpdateForm()
		{
			// Anything referencing possibly null data structures should
			// be enabled/disabled but we have no expectation that the
			// form be set visible
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			// Chars.GetCount() drives the quantity text, the byte count and the enabled states
			// below.
			int A = Proj.Chars.GetCount();

			// Passing true recomputes the metrics, so the scroll range matches the current count
			// and zoom.
			ConfigureScrollBar( true );

			tbox_Quantity.Text = A.ToString();
			// Each character takes 8 bytes, so 256 chars shows "2048 Bytes".
			this.statusLabel2.Text = ( A << 3 ).ToString() + " Bytes";
			this.statusLabel2.Text += " | Zoom x" + ScaleSz.ToString();

			// Select All, Crop and Delete need at least two characters. Insert Blank stays
			// available until CP_Project.CharImageMaxCount is reached.
			mnu_SelectAll.Enabled = ( A > 1 );
			mnu_Crop.Enabled      = ( A > 1 );
			mnu_InsertBlank.Enabled = ( A < CP_Project.CharImageMaxCount );
			mnu_Delete.Enabled      = ( A > 1 );

			mnu_Cut.Enabled          = ( Copier == null ? false : true );
			btn_Cut.Enabled          = ( Copier == null ? false : true );
			mnu_Copy.Enabled         = ( Copier == null ? false : true );
			btn_Copy.Enabled         = ( Copier == null ? false : true );

			mnu_PasteInsert.Enabled  = false;
			btn_Paste.Enabled        = false;
			mnu_PasteOver.Enabled    = false;
			mnu_PasteAppend.Enabled  = false;
			if( Copier != null )
			{
				mnu_PasteInsert.Enabled  = ( Copier.Chars == null ? false : true );
				btn_Paste.Enabled        = ( Copier.Chars == null ? false : true );
				mnu_PasteOver.Enabled    = ( Copier.Chars == null ? false : true );
				// Paste append is turned off in ECM mode, and mnu_PasteAppend_Click also returns
				// early in that mode.
				mnu_PasteAppend.Enabled  = ( Copier.Chars == null        ? false :
				                           ( Proj.Settings.DisplayMode == DisplayModes.ECM ? false : true ) );
			}

			// Colour swaps are offered only in MCM display mode, and colour assignment only when
			// colours are stored per character.
			mnu_COLOURSWAP.Enabled  = ( Proj.Settings.DisplayMode == DisplayModes.MCM ? true : false );

			mnu_ASSIGNCOLOURS.Enabled = ( Proj.Settings.ColouringMethod == ColouringMethods.PerChar );

			// Reversing and cycling need a range of at least two characters, meaning Ca must
			// differ from Cb.
			mnu_ReverseOrder.Enabled = ( Proj.Chars.Ca == Proj.Chars.Cb ? false : true );
			mnu_CycleBackward.Enabled = ( Proj.Chars.Ca == Proj.Chars.Cb ? false : true );
			mnu_CycleForward.Enabled = ( Proj.Chars.Ca == Proj.Chars.Cb ? false : true );
		}

		//----------------------------------------
		// Methods - Rendering
		//----------------------------------------

		public void UpdateImage()
		{
			// Metrics must come first because MakeImage uses the column and row counts. Refresh
			// then repaints the panel immediately.
			GetRenderingMetrics( );
			MakeImage();
			pbox_Main.Refresh( );
		}

		private bool MakeImage()
		{
			// Can't do anything without a project, renderer
			// and captured charset.
			if( Proj == null || Rend == null )
				return false;

			if( Proj.Chars == null )
				return false;

			// Requests the visible rows starting at the scroll bar's top row. Paint stretches the
			// result by ScaleSz, so the bitmap is used at one bitmap pixel per character pixel.
			Bmp = Rend.DrawCharsetRegion( Proj, ColumnCount_Useable, RowCountUseable, scrb_Y.Value, true, btn_Shades.Checked );
			if( Bmp == null )
				return false;

			return true;
		}

		//----------------------------------------
		// Event Handlers - Graphics
		//----------------------------------------

		private void pbox_Main_Paint (
			object sender,
			PaintEventArgs e )
		{
			if( Bmp == null )
				return;

			// SourceCopy with nearest-neighbour interpolation keeps the enlarged pixels as sharp
			// blocks. PixelOffsetMode.Half stops the scaled image from shifting by half a source
			// pixel.
			e.Graphics.SmoothingMode     = SmoothingMode.None;
			e.Graphics.CompositingMode   = CompositingMode.SourceCopy;
			e.Graphics.CompositingQuality= CompositingQuality.HighSpeed;
			e.Graphics.PixelOffsetMode   = PixelOffsetMode.Half;
			if( btn_Blur.Checked )
			{
				e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
			}
			else
			{
				e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
			}

			// We want the bitmap point at (0,0) to appear at the screen at (GUTTER_SZ,GUTTER_SZ)
			e.Graphics.DrawImage( Bmp, GUTTER_SZ, GUTTER_SZ, Bmp.Width * ScaleSz, Bmp.Height * ScaleSz );

			int X;
			int Y;

			if( btn_Grid.Checked )
			{
				// Vertical grid lines start one cell in from the gutter and repeat every cell. At
				// zoom 2 they fall at x = 19, 35, 51 and so on.
				X = GUTTER_SZ + ScaledCharWidth;
				while( X < pbox_Main.Width )
				{
					e.Graphics.DrawLine( PenGrid, X, GUTTER_SZ, X, pbox_Main.Height );
					X += ScaledCharWidth;
				}

				Y = GUTTER_SZ + ScaledCharHeight;
				while( Y < pbox_Main.Height )
				{
					e.Graphics.DrawLine( PenGrid, GUTTER_SZ, Y, pbox_Main.Width, Y );
					Y += ScaledCharHeight;
				}
			}

			// The red marker shows SpaceItem as lines along the top and bottom of its cell. The
			// yellow Cs marker below draws only the left and right sides, so the two marks form a
			// box when they share a cell.
			PenBox.Color = Color.FromArgb( 255, 0, 0 );

			// The row is made relative to the scroll position, so it can fall outside the panel
			// when that item is scrolled out of view.
			Y = Proj.Chars.SpaceItem / ColumnCount_Useable - scrb_Y.Value;
			X = Proj.Chars.SpaceItem % ColumnCount_Useable;

			// The -1 puts the 3-pixel pen just outside the cell edge. Example: SpaceItem 20 in 16
			// columns with scroll 0 gives column 4, row 1, and at zoom 2 that makes X1 = 3 + 64 -
			// 1 = 66 and Y1 = 3 + 16 - 1 = 18.
			int X1 = GUTTER_SZ + ( X * ScaledCharWidth )     - 1;
			int Y1 = GUTTER_SZ + ( Y * ScaledCharHeight )    - 1;

			e.Graphics.DrawLine( PenBox, X1,                   Y1,                    X1+ScaledCharWidth+1, Y1 );
			e.Graphics.DrawLine( PenBox, X1,                   Y1+ScaledCharHeight+2, X1+ScaledCharWidth+1, Y1+ScaledCharHeight+2 );

			PenBox.Color = Color.FromArgb( 255, 255, 0 );

			// The same row and column arithmetic as the red marker, applied to Cs.
			Y = Proj.Chars.Cs / ColumnCount_Useable - scrb_Y.Value;
			X = Proj.Chars.Cs % ColumnCount_Useable;

			X1 = GUTTER_SZ + ( X *ScaledCharWidth)     - 1;
			Y1 = GUTTER_SZ + ( Y * ScaledCharHeight )  - 1;

			e.Graphics.DrawLine( PenBox, X1,                   Y1+1,                  X1,                    Y1+ScaledCharHeight  );
			e.Graphics.DrawLine( PenBox, X1+ScaledCharWidth+2, Y1+1,                  X1+ScaledCharWidth+2,  Y1+ScaledCharHeight  );
		}

		private void pbox_Main_MouseMove (
			object sender,
			MouseEventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			// is the mouse over the image
			if( ( e.X >= GUTTER_SZ ) && ( e.X < pbox_Main.Width ) &&
				( e.Y >= GUTTER_SZ ) && ( e.Y < pbox_Main.Height ) )
			{
				// Converts the pixel position to a cell, then adds the scroll position to get an
				// absolute row.
				int X = ( e.X - GUTTER_SZ ) / ScaledCharWidth;
				int Y = ( e.Y - GUTTER_SZ ) / ScaledCharHeight + scrb_Y.Value;

				// The panel can be wider than the full columns, and a point in the leftover strip
				// matches no character.
				if( X < ColumnCount_Useable )
				{
					int I = Y * ColumnCount_Useable + X;

					if( I < Proj.Chars.GetCount() )
					{
						// Shows the index in decimal and in two-digit hex, for example "Char 20
						// ($14)".
						statusLabel1.Text = "Char " + I.ToString() + " ($" + I.ToString( "X2" ) + ")";
					}
					else
					{
						statusLabel1.Text = "";
					}
				}
				else
				{
					statusLabel1.Text = "";
				}
			}
			else
			{
				statusLabel1.Text = "";
			}
		}

		private void pbox_Main_MouseDown (
			object sender,
			MouseEventArgs e )
		{
			// Assume subform is visible since it is being clicked
			statusStrip1.Focus();

			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			// is the mouse over the image
			if( ( e.X >= GUTTER_SZ ) && ( e.X < pbox_Main.Width ) &&
				( e.Y >= GUTTER_SZ ) && ( e.Y < pbox_Main.Height ) )
			{
				int X = ( e.X - GUTTER_SZ ) / ScaledCharWidth;
				int Y = ( e.Y - GUTTER_SZ ) / ScaledCharHeight + scrb_Y.Value;

				if( X < ColumnCount_Useable )
				{
					int I = Y * ColumnCount_Useable + X;

					if( I < Proj.Chars.GetCount() )
					{
						//
						// Capture character selection range.
						//

						if( e.Button == MouseButtons.Left )
						{
							// Shift-click extends the range from Cs toward the click, whatever Ca
							// and Cb were. With Cs = 10, clicking 4 gives 4..10, and clicking 15
							// gives 10..15.
							if( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
							{
								// Extend range in direction appropriate for where cursor currently is...
								if( I < Proj.Chars.Cs )
								{
									Proj.Chars.Ca = I;
									Proj.Chars.Cb = Proj.Chars.Cs;
								}
								else
								{
									Proj.Chars.Cb = I;
									Proj.Chars.Ca = Proj.Chars.Cs;
								}
								// ...irrespective of where the anchor is (Cs) or where the original selection range
								// started out (Ca and Cb). In any case if I is in the LHS or RHS of Cs then just
								// extend the range in that direction.
							}
							else if( ( Control.ModifierKeys & Keys.Control ) == Keys.Control )
							{
								// Ctrl-click swaps the Cs character with the clicked one, then
								// selects the clicked position. It is the only mouse action here
								// that records an undo step.
								CP_ProjectPowerTools.Chars_SafeSwap( Proj, Proj.Chars.Cs, I );
								Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = I;

								if( Proj.UndoRecorder != null )
								{
									Proj.UndoRecorder.Add();
								}
							}
							else
							{
								Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.Cb = I;
							}
						}

						//
						// Set space item.
						//

						if( e.Button == MouseButtons.Right )
						{
							// Right-click sets SpaceItem. The map's space value is also set, but
							// only when there are no tiles.
							Proj.Chars.SpaceItem = I;

							// Tiles and Map share the radio button because it's really a colour and a character
							// and you can use them on Map (tiles are always just character selection) ... but
							// only one colour for map.

							if( Proj.Tiles == null && Proj.Map != null )
							{
								Proj.Map.SpaceValue = ( uint )I;
							}
						}

						// Runs for any button over a valid character, including buttons that
						// change nothing.
						UpdateImage();
						Proj.FormRequests.Rqst_UpdateAllForms = true;
					}
				}
			}
		}

		private void pbox_Main_MouseLeave (
			object sender,
			EventArgs e )
		{
			statusLabel1.Text = "Ready";
		}

		//----------------------------------------
		// Event Handlers - Graphics
		//----------------------------------------

		private void Form_CP_CharSet_MouseWheel (
			object sender,
			MouseEventArgs e )
		{
			// Each wheel notch gives a Delta of 120, so D is the signed number of notches. With
			// Ctrl held, rolling forward zooms in.
			int D = e.Delta / 120;
			if( ( Control.ModifierKeys & Keys.Control ) == Keys.Control )
			{
				// zoom
				int T;
				T = ScaleSz + D;
				if( T >= SCALE_MIN && T <= SCALE_MAX )
				{
					ScaleSz = T;
					UpdateImage();
					UpdateForm();
				}
			}
			else
			{
				// scroll
				int T = scrb_Y.Value - D;
				if( T >= scrb_Y.Minimum && T <= scrb_Y.Maximum - scrb_Y.LargeChange + 1 )
				{
					// Setting Value raises ValueChanged, and that handler redraws.
					scrb_Y.Value -= D;
				}
			}
		}

		private void Form_CP_CharSet_ClientSizeChanged (
			object sender,
			EventArgs e )
		{
			//
			// Resized to here.
			//

			UpdateImage();
			// UpdateImage has just recomputed the metrics, so they are reused here. If the clip
			// changes Value, ValueChanged redraws once more.
			ConfigureScrollBar( false );
		}

		private void scrb_Y_ValueChanged (
			object sender,
			EventArgs e )
		{
			// Clips first, so MakeImage never asks for a top row beyond the reachable end.
			ClipScrollBar();
			UpdateImage();
		}

		private void btn_Shades_CheckedChanged (
			object sender,
			EventArgs e )
		{
			UpdateImage();
		}

		private void btn_Grid_CheckedChanged (
			object sender,
			EventArgs e )
		{
			UpdateImage();
		}

		private void btn_Blur_CheckedChanged (
			object sender,
			EventArgs e )
		{
			UpdateImage();
		}

		private void btn_ZoomOut_Click (
			object sender,
			EventArgs e )
		{
			// UpdateForm recomputes the metrics and clips the scroll bar before UpdateImage
			// renders at the new zoom.
			if( ScaleSz > SCALE_MIN )
			{
				ScaleSz--;
				UpdateForm();
				UpdateImage();
			}
		}

		private void btn_ZoomIn_Click (
			object sender,
			EventArgs e )
		{
			if( ScaleSz < SCALE_MAX )
			{
				ScaleSz++;
				UpdateForm();
				UpdateImage();
			}
		}

		//----------------------------------------
		// Event Handlers - Control
		//----------------------------------------

		private void tbox_Quantity_KeyDown (
			object sender,
			KeyEventArgs e )
		{
			// Filters keys by virtual-key code. Only the top-row digits 0..9 (48..57), Backspace,
			// Left, Right, Delete and Enter reach the box. Numpad digits and any key with Shift,
			// Alt or Ctrl are suppressed.
			int kv = ( int )e.KeyValue;

			if( e.Shift || e.Alt || e.Control )
			{
				e.SuppressKeyPress = true;
				return;
			}

			e.SuppressKeyPress = true;

			// if number
			if( kv >= 48 && kv <= 57 )
			{
				e.SuppressKeyPress = false;
			}

			// if backspace
			if( kv == 0x08 )
			{
				e.SuppressKeyPress = false;
			}

			// if left/right cursor key or delete
			if( kv == 0x25 || kv == 0x27 || kv == 0x2E )
			{
				e.SuppressKeyPress = false;
			}

			// if enter
			if( kv == 0x0D )
			{
				e.SuppressKeyPress = false;
			}
		}

		private void tbox_Quantity_KeyPress (
			object sender,
			KeyPressEventArgs e )
		{
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			// The count is applied only on Enter. Text that does not parse, or a Resize that
			// fails, is simply replaced by the real count when UpdateForm runs.
			if( e.KeyChar == '\r' )
			{
				int I;
				if( int.TryParse( tbox_Quantity.Text, out I ) )
				{
					if( Proj.Chars.Resize( I ) )
					{
						// After a successful resize, Proj.CorrectDataMax runs before the redraw
						// and the undo step.
						Proj.CorrectDataMax();
						UpdateImage();		// Must refresh display
						if( Proj.UndoRecorder != null )
						{
							Proj.UndoRecorder.Add();
						}
						Proj.FormRequests.Rqst_UpdateAllForms = true;
					}
				}

				UpdateForm();
			}
		}

		//----------------------------------------
		// Event Handlers - Menu and ToolStrip
		//----------------------------------------

		private void mnu_SelectAll_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			// Only the range changes here. Cs stays where it was.
			Proj.Chars.Ca = 0;
			Proj.Chars.Cb = Proj.Chars.GetCount() - 1;

			UpdateImage();
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		private void mnu_Crop_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			// The range is saved before Crop runs, and the same values are passed to the tile or
			// map correction. Tiles take priority: map data is corrected only when there are no
			// tiles.
			int C1 = Proj.Chars.Ca;
			int C2 = Proj.Chars.Cb;

			if( Proj.Chars.Crop( C1, C2, Proj.Settings.DisplayMode == DisplayModes.ECM ) )
			{
				if( Proj.Tiles != null )
				{
					Proj.Tiles.CorrectDataCrop( C1, C2 );
				}
				else if( Proj.Map != null )
				{
					Proj.Map.CorrectDataCrop( C1, C2 );
				}

				UpdateImage();
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
				}
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		private void mnu_ReverseOrder_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			// Reverse and the two cycle handlers pass the current Ca..Cb range. Undo and the
			// update request happen only when the call reports success.
			if( Proj.Chars.ReverseOrder( Proj.Chars.Ca, Proj.Chars.Cb ) )
			{
				UpdateImage();
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
				}
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		private void mnu_CycleBackward_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			if( Proj.Chars.CycleRangeBackward( Proj.Chars.Ca, Proj.Chars.Cb ) )
			{
				UpdateImage();
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
				}
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		private void mnu_CycleForward_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			if( Proj.Chars.CycleRangeForward( Proj.Chars.Ca, Proj.Chars.Cb ) )
			{
				UpdateImage();
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
				}
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		private void mnu_InsertBlank_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			// Inserts one blank at Cs, and the tile or map data is shifted by one at the same
			// index.
			if( Proj.Chars.InsertBlanks( Proj.Chars.Cs, 1, Proj.Settings.DisplayMode == DisplayModes.ECM ) )
			{
				if( Proj.Tiles != null )
				{
					Proj.Tiles.CorrectDataInsertion( Proj.Chars.Cs, 1, Proj.Settings.DisplayMode == DisplayModes.ECM );
				}
				else if( Proj.Map != null )
				{
					Proj.Map.CorrectDataInsertion( Proj.Chars.Cs, 1, Proj.Settings.DisplayMode == DisplayModes.ECM );
				}

				UpdateImage();
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
				}
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		private void mnu_Delete_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			int C1 = Proj.Chars.Ca;
			int C2 = Proj.Chars.Cb;

			if( Proj.Chars.Delete( C1, C2, Proj.Settings.DisplayMode == DisplayModes.ECM ) )
			{
				if( Proj.Tiles != null )
				{
					Proj.Tiles.CorrectDataDeletion( C1, C2, Proj.Settings.DisplayMode == DisplayModes.ECM );
				}
				else if( Proj.Map != null )
				{
					Proj.Map.CorrectDataDeletion( C1, C2, Proj.Settings.DisplayMode == DisplayModes.ECM );
				}

				// After a successful delete, the selection collapses to the old start of the
				// range.
				Proj.Chars.Cs = Proj.Chars.Cb = Proj.Chars.Ca;
				UpdateImage();
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
				}
			}

			// Other forms are asked to refresh even when the delete did not succeed.
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		public void mnu_Cut_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do without project or copy store
			if( Proj == null )
				return;

			if( Copier == null )
				return;

			if( Proj.Chars == null )
				return;

			int C1 = Proj.Chars.Ca;
			int C2 = Proj.Chars.Cb;

			// Cut returns the removed characters, or null when nothing was cut. Only a non-null
			// result replaces the copy store and is saved to the temp file.
			CP_CharImageArray cut = Proj.Chars.Cut( C1, C2, Proj.Settings.DisplayMode == DisplayModes.ECM );
			if( cut != null )
			{
				Copier.Chars = cut;
				Copier.SaveCharsToTempFile( );

				if( Proj.Tiles != null )
				{
					Proj.Tiles.CorrectDataDeletion( C1, C2, Proj.Settings.DisplayMode == DisplayModes.ECM );
				}
				else if( Proj.Map != null )
				{
					Proj.Map.CorrectDataDeletion( C1, C2, Proj.Settings.DisplayMode == DisplayModes.ECM );
				}

				Proj.Chars.Cs = Proj.Chars.Cb = Proj.Chars.Ca;
				UpdateImage();
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
				}
			}

			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		public void mnu_Copy_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do without project or copy store
			if( Proj == null )
				return;

			if( Copier == null )
				return;

			if( Proj.Chars == null )
				return;

			// The copy store is replaced by whatever Copy returns. UpdateForm then enables paste
			// only when that result is non-null.
			Copier.Chars = Proj.Chars.Copy( Proj.Chars.Ca, Proj.Chars.Cb, Proj.Settings.DisplayMode == DisplayModes.ECM );
			Copier.SaveCharsToTempFile();

			// The update request lets the forms refresh their paste menus for the new copy store
			// contents.
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		public void mnu_PasteInsert_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			// nothing to do if no copybuffer
			if( Copier == null )
				return;

			if( Proj.Chars == null )
				return;

			if( Copier.Chars == null )
				return;

			// The characters are inserted at Cs, and the tile or map data is shifted by the number
			// of pasted characters.
			bool ecmMode = Proj.Settings.DisplayMode == DisplayModes.ECM;
			Proj.Chars.PasteInsert( Copier.Chars, Proj.Chars.Cs, ecmMode );

			if( Proj.Tiles != null )
			{
				Proj.Tiles.CorrectDataInsertion( Proj.Chars.Cs, Copier.Chars.GetCount(), ecmMode );
			}
			else if( Proj.Map != null )
			{
				Proj.Map.CorrectDataInsertion( Proj.Chars.Cs, Copier.Chars.GetCount(), ecmMode );
			}

			// Outside ECM the pasted block becomes the selection. Pasting 3 characters at Cs = 10
			// selects 10..12. In ECM mode the selection is left unchanged.
			if( !ecmMode )
			{
				// Auto select resulting items
				Proj.Chars.Ca = Proj.Chars.Cs;
				Proj.Chars.Cb = Proj.Chars.Ca + Copier.Chars.GetCount( ) - 1;
			}

			UpdateImage();
			if( Proj.UndoRecorder != null )
			{
				Proj.UndoRecorder.Add();
			}
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		private void mnu_PasteOver_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			// nothing to do if no copybuffer
			if( Copier == null )
				return;

			if( Proj.Chars == null )
				return;

			if( Copier.Chars == null )
				return;

			// Overwrites the characters starting at Cs. Pasting 3 characters at Cs = 10 selects
			// 10..12, and no tile or map correction is made.
			Proj.Chars.PasteOver( Copier.Chars, Proj.Chars.Cs, Proj.Settings.DisplayMode == DisplayModes.ECM );

			// Auto select resulting items
			Proj.Chars.Ca = Proj.Chars.Cs;
			Proj.Chars.Cb = Proj.Chars.Ca + Copier.Chars.GetCount( ) - 1;

			UpdateImage();
			if( Proj.UndoRecorder != null )
			{
				Proj.UndoRecorder.Add();
			}
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		private void mnu_PasteAppend_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			// nothing to do if no copybuffer
			if( Copier == null )
				return;

			if( Proj.Chars == null )
				return;

			if( Copier.Chars == null )
				return;

			if( Proj.Settings.DisplayMode == DisplayModes.ECM )
				return;

			Proj.Chars.PasteAppend( Copier.Chars );

			// Auto select resulting items
			Proj.Chars.Cs = Proj.Chars.Ca = Proj.Chars.GetCount( ) - Copier.Chars.GetCount( );
			Proj.Chars.Cb = Proj.Chars.GetCount( ) - 1;

			UpdateImage();
			if( Proj.UndoRecorder != null )
			{
				Proj.UndoRecorder.Add();
			}
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		//----

		private void TransformSelectedChars( TransformOps op )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			int C1 = Proj.Chars.Ca;
			int C2 = Proj.Chars.Cb;

			// This is the tile view's current item, or 0 when there are no tiles. It is passed to
			// CharAppearsMulticolour for each character.
			int Cs = ( Proj.Tiles != null ? Proj.Tiles.Cs : 0 );

			bool isMcm;
			// Results are ORed together, so one change anywhere in the range causes a single
			// redraw and a single undo step for the whole operation. The loop covers Ca..Cb
			// inclusive and does not run at all when Ca > Cb.
			bool anyChange = false;
			for( int i = C1; i <= C2; i++ )
			{
				// Only the horizontal operations (scroll left or right, flip LR, reflect LR)
				// receive the multicolour flag.
				isMcm = CP_ProjectPowerTools.CharAppearsMulticolour( Proj, i, Cs );

				switch( op )
				{
				case TransformOps.Clear :
					anyChange |= Proj.Chars.Items[ i ].Clear( );
					break;

				case TransformOps.ScrollUp :
					anyChange |= Proj.Chars.Items[ i ].ScrollUp( );
					break;

				case TransformOps.ScrollDown :
					anyChange |= Proj.Chars.Items[ i ].ScrollDown( );
					break;

				case TransformOps.ScrollLeft :
					anyChange |= Proj.Chars.Items[ i ].ScrollLeft( isMcm );
					break;

				case TransformOps.ScrollRight :
					anyChange |= Proj.Chars.Items[ i ].ScrollRight( isMcm );
					break;

				case TransformOps.FlipLR :
					anyChange |= Proj.Chars.Items[ i ].FlipLR( isMcm );
					break;

				case TransformOps.FlipTB :
					anyChange |= Proj.Chars.Items[ i ].FlipTB( );
					break;

				case TransformOps.ReflectLR :
					anyChange |= Proj.Chars.Items[ i ].ReflectLR( isMcm );
					break;

				case TransformOps.ReflectTB :
					anyChange |= Proj.Chars.Items[ i ].ReflectTB( );
					break;

				case TransformOps.SwapChrMc1 :
					anyChange |= Proj.Chars.Items[ i ].SwapMulticolours( 3, 1 );
					break;

				case TransformOps.SwapChrMc2 :
					anyChange |= Proj.Chars.Items[ i ].SwapMulticolours( 3, 2 );
					break;

				case TransformOps.SwapChrBgr :
					anyChange |= Proj.Chars.Items[ i ].SwapMulticolours( 3, 0 );
					break;

				case TransformOps.SwapMc1Mc2 :
					anyChange |= Proj.Chars.Items[ i ].SwapMulticolours( 1, 2 );
					break;

				case TransformOps.SwapMc1Bgr :
					anyChange |= Proj.Chars.Items[ i ].SwapMulticolours( 1, 0 );
					break;

				case TransformOps.SwapMc2Bgr :
					anyChange |= Proj.Chars.Items[ i ].SwapMulticolours( 2, 0 );
					break;

				case TransformOps.Negative :
					anyChange |= Proj.Chars.Items[ i ].Negative( );
					break;
				}
			}

			if( anyChange )
			{
				UpdateImage();
				if( Proj.UndoRecorder != null )
				{
					Proj.UndoRecorder.Add();
				}
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		private void mnu_Clear_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.Clear );
		}

		//----

		public void mnu_ScrollUp_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.ScrollUp );
		}

		public void mnu_ScrollDown_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.ScrollDown );
		}

		public void mnu_ScrollLeft_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.ScrollLeft );
		}

		public void mnu_ScrollRight_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.ScrollRight );
		}

		//----

		public void mnu_FlipLR_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.FlipLR );
		}

		public void mnu_FlipTB_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.FlipTB );
		}

		//----

		public void mnu_ReflectLR_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.ReflectLR );
		}

		public void mnu_ReflectTB_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.ReflectTB );
		}

		//----

		private void mnu_SwapChrMc1_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.SwapChrMc1 );
		}

		private void mnu_SwapChrMc2_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.SwapChrMc2 );
		}

		private void mnu_SwapChrBgr_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.SwapChrBgr );
		}

		//----

		private void mnu_SwapMc1Mc2_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.SwapMc1Mc2 );
		}

		private void mnu_SwapMc1Bgr_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.SwapMc1Bgr );
		}

		private void mnu_SwapMc2Bgr_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.SwapMc2Bgr );
		}

		//----

		private void mnu_Negative_Click (
			object sender,
			EventArgs e )
		{
			TransformSelectedChars( TransformOps.Negative );
		}

		//------

		private void mnu_AssignColoursInc_Click (
			object sender,
			EventArgs e )
		{
			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			// Colours count up from the colour of the Cs character and wrap at 16. With a start
			// colour of 14 and a four-character range, the results are 14, 15, 0, 1.
			byte A = Proj.Chars.Items[Proj.Chars.Cs].Colour;
			for( int i = Proj.Chars.Ca; i <= Proj.Chars.Cb; i++ )
			{
				Proj.Chars.Items[i].Colour = ( byte )( A++ & 0x0F );
			}

			UpdateImage();
			if( Proj.UndoRecorder != null )
			{
				Proj.UndoRecorder.Add();
			}
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		private void mnu_AssignColoursRandom_Click (
			object sender,
			EventArgs e )
		{
			// Next(16) returns 0..15, the same range the incremental version produces after
			// masking with 0x0F.
			Random Rnd = new Random();

			// nothing to do if no project data
			if( Proj == null )
				return;

			if( Proj.Chars == null )
				return;

			for( int i = Proj.Chars.Ca; i <= Proj.Chars.Cb; i++ )
			{
				Proj.Chars.Items[i].Colour = ( byte )Rnd.Next( 16 );
			}

			UpdateImage();
			if( Proj.UndoRecorder != null )
			{
				Proj.UndoRecorder.Add();
			}
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		//----

		private void mnu_PrevImage_Click (
			object sender,
			EventArgs e )
		{
			// Unlike the other handlers, this one does not check Proj or Chars for null. It also
			// does not redraw here; it only sets the request flag when the selection moved.
			if( Proj.Chars.SelectPrevious( ) )
			{
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		private void mnu_NextImage_Click (
			object sender,
			EventArgs e )
		{
			if( Proj.Chars.SelectNext( ) )
			{
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
	}
}
