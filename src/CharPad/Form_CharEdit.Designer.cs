namespace CharPad
{
	partial class Form_CharEdit
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CharEdit));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statLab1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statLab2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.pbox_Main = new System.Windows.Forms.PictureBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btn_Pen1 = new System.Windows.Forms.ToolStripButton();
			this.btn_Pen2 = new System.Windows.Forms.ToolStripButton();
			this.btn_Flood = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Grid = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomOut = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomIn = new System.Windows.Forms.ToolStripButton();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnu_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Clear = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PasteOver = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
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
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_ColourSwap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PixelSwapChrMc1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PixelSwapChrMc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PixelSwapChrBgr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PixelSwapMc1Mc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PixelSwapMc1Bgr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PixelSwapMc2Bgr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Negative = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_PrevImage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_NextImage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Copy = new System.Windows.Forms.ToolStripButton();
			this.btn_Paste = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_ScrollUp = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollDown = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollLeft = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollRight = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_FlipLR = new System.Windows.Forms.ToolStripButton();
			this.btn_FlipTB = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_ReflectLR = new System.Windows.Forms.ToolStripButton();
			this.btn_ReflectTB = new System.Windows.Forms.ToolStripButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statLab1,
            this.statLab2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 303);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(461, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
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
			this.statLab2.Size = new System.Drawing.Size(408, 17);
			this.statLab2.Spring = true;
			this.statLab2.Text = "#0 | Zoom x16";
			this.statLab2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pbox_Main
			// 
			this.pbox_Main.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_Main.Location = new System.Drawing.Point(0, 0);
			this.pbox_Main.Name = "pbox_Main";
			this.pbox_Main.Size = new System.Drawing.Size(192, 192);
			this.pbox_Main.TabIndex = 2;
			this.pbox_Main.TabStop = false;
			this.pbox_Main.MouseLeave += new System.EventHandler(this.pbox_Main_MouseLeave);
			this.pbox_Main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseMove);
			this.pbox_Main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseDown);
			this.pbox_Main.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Main_Paint);
			this.pbox_Main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseUp);
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Pen1,
            this.btn_Pen2,
            this.btn_Flood,
            this.toolStripSeparator4,
            this.btn_Grid,
            this.btn_ZoomOut,
            this.btn_ZoomIn});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(461, 27);
			this.toolStrip1.TabIndex = 23;
			this.toolStrip1.Text = "toolStrip";
			// 
			// btn_Pen1
			// 
			this.btn_Pen1.Checked = true;
			this.btn_Pen1.CheckOnClick = true;
			this.btn_Pen1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_Pen1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pen1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pen1.Image")));
			this.btn_Pen1.Name = "btn_Pen1";
			this.btn_Pen1.Size = new System.Drawing.Size(24, 24);
			this.btn_Pen1.Text = "Pen : Size 1";
			this.btn_Pen1.Click += new System.EventHandler(this.btn_Pen1_Click);
			// 
			// btn_Pen2
			// 
			this.btn_Pen2.CheckOnClick = true;
			this.btn_Pen2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pen2.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pen2.Image")));
			this.btn_Pen2.Name = "btn_Pen2";
			this.btn_Pen2.Size = new System.Drawing.Size(24, 24);
			this.btn_Pen2.Text = "Pen : Size 2";
			this.btn_Pen2.Click += new System.EventHandler(this.btn_Pen2_Click);
			// 
			// btn_Flood
			// 
			this.btn_Flood.CheckOnClick = true;
			this.btn_Flood.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Flood.Image = ((System.Drawing.Image)(resources.GetObject("btn_Flood.Image")));
			this.btn_Flood.Name = "btn_Flood";
			this.btn_Flood.Size = new System.Drawing.Size(24, 24);
			this.btn_Flood.Text = "Flood Fill";
			this.btn_Flood.Click += new System.EventHandler(this.btn_Flood_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 27);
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
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Edit});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(461, 24);
            this.menuStrip1.TabIndex = 24;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // mnu_Edit
            // 
            this.mnu_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.mnu_Clear,
            this.mnu_Copy,
            this.mnu_PasteOver,
            this.toolStripSeparator2,
            this.mnu_Scroll,
            this.mnu_Flip,
            this.mnu_Reflect,
            this.toolStripSeparator3,
            this.mnu_ColourSwap,
            this.mnu_Negative,
            this.toolStripSeparator9,
            this.mnu_PrevImage,
            this.mnu_NextImage});
            this.mnu_Edit.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.mnu_Edit.Name = "mnu_Edit";
            this.mnu_Edit.Size = new System.Drawing.Size(37, 20);
            this.mnu_Edit.Text = "Edit";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(196, 6);
            // 
            // mnu_Clear
            // 
            this.mnu_Clear.Name = "mnu_Clear";
            this.mnu_Clear.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.mnu_Clear.Size = new System.Drawing.Size(199, 22);
            this.mnu_Clear.Text = "Clear";
            this.mnu_Clear.Click += new System.EventHandler(this.mnu_Clear_Click);
            // 
            // mnu_Copy
            // 
            this.mnu_Copy.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Copy.Image")));
            this.mnu_Copy.Name = "mnu_Copy";
            this.mnu_Copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnu_Copy.Size = new System.Drawing.Size(199, 22);
            this.mnu_Copy.Text = "Copy";
            this.mnu_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
            // 
            // mnu_PasteOver
            // 
            this.mnu_PasteOver.Image = ((System.Drawing.Image)(resources.GetObject("mnu_PasteOver.Image")));
            this.mnu_PasteOver.Name = "mnu_PasteOver";
            this.mnu_PasteOver.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnu_PasteOver.Size = new System.Drawing.Size(199, 22);
            this.mnu_PasteOver.Text = "Paste";
            this.mnu_PasteOver.Click += new System.EventHandler(this.mnu_PasteOver_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(196, 6);
            // 
            // mnu_Scroll
            // 
            this.mnu_Scroll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ScrollUp,
            this.mnu_ScrollDown,
            this.mnu_ScrollLeft,
            this.mnu_ScrollRight});
            this.mnu_Scroll.Name = "mnu_Scroll";
            this.mnu_Scroll.Size = new System.Drawing.Size(199, 22);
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
            this.mnu_Flip.Size = new System.Drawing.Size(199, 22);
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
            this.mnu_Reflect.Size = new System.Drawing.Size(199, 22);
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(196, 6);
            // 
            // mnu_ColourSwap
            // 
            this.mnu_ColourSwap.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_PixelSwapChrMc1,
            this.mnu_PixelSwapChrMc2,
            this.mnu_PixelSwapChrBgr,
            this.mnu_PixelSwapMc1Mc2,
            this.mnu_PixelSwapMc1Bgr,
            this.mnu_PixelSwapMc2Bgr});
            this.mnu_ColourSwap.Name = "mnu_ColourSwap";
            this.mnu_ColourSwap.Size = new System.Drawing.Size(199, 22);
            this.mnu_ColourSwap.Text = "Colour Swap";
            // 
            // mnu_PixelSwapChrMc1
            // 
            this.mnu_PixelSwapChrMc1.Name = "mnu_PixelSwapChrMc1";
            this.mnu_PixelSwapChrMc1.Size = new System.Drawing.Size(209, 22);
            this.mnu_PixelSwapChrMc1.Text = "Char colour, Multi-colour 1";
            this.mnu_PixelSwapChrMc1.Click += new System.EventHandler(this.mnu_PixelSwapChrMc1_Click);
            // 
            // mnu_PixelSwapChrMc2
            // 
            this.mnu_PixelSwapChrMc2.Name = "mnu_PixelSwapChrMc2";
            this.mnu_PixelSwapChrMc2.Size = new System.Drawing.Size(209, 22);
            this.mnu_PixelSwapChrMc2.Text = "Char colour, Multi-colour 2";
            this.mnu_PixelSwapChrMc2.Click += new System.EventHandler(this.mnu_PixelSwapChrMc2_Click);
            // 
            // mnu_PixelSwapChrBgr
            // 
            this.mnu_PixelSwapChrBgr.Name = "mnu_PixelSwapChrBgr";
            this.mnu_PixelSwapChrBgr.Size = new System.Drawing.Size(209, 22);
            this.mnu_PixelSwapChrBgr.Text = "Char colour, Background";
            this.mnu_PixelSwapChrBgr.Click += new System.EventHandler(this.mnu_PixelSwapChrBgr_Click);
            // 
            // mnu_PixelSwapMc1Mc2
            // 
            this.mnu_PixelSwapMc1Mc2.Name = "mnu_PixelSwapMc1Mc2";
            this.mnu_PixelSwapMc1Mc2.Size = new System.Drawing.Size(209, 22);
            this.mnu_PixelSwapMc1Mc2.Text = "Multi-colour 1, Multi-colour 2";
            this.mnu_PixelSwapMc1Mc2.Click += new System.EventHandler(this.mnu_PixelSwapMc1Mc2_Click);
            // 
            // mnu_PixelSwapMc1Bgr
            // 
            this.mnu_PixelSwapMc1Bgr.Name = "mnu_PixelSwapMc1Bgr";
            this.mnu_PixelSwapMc1Bgr.Size = new System.Drawing.Size(209, 22);
            this.mnu_PixelSwapMc1Bgr.Text = "Multi-colour 1, Background";
            this.mnu_PixelSwapMc1Bgr.Click += new System.EventHandler(this.mnu_PixelSwapMc1Bgr_Click);
            // 
            // mnu_PixelSwapMc2Bgr
            // 
            this.mnu_PixelSwapMc2Bgr.Name = "mnu_PixelSwapMc2Bgr";
            this.mnu_PixelSwapMc2Bgr.Size = new System.Drawing.Size(209, 22);
            this.mnu_PixelSwapMc2Bgr.Text = "Multi-colour 2, Background";
            this.mnu_PixelSwapMc2Bgr.Click += new System.EventHandler(this.mnu_PixelSwapMc2Bgr_Click);
            // 
            // mnu_Negative
            // 
            this.mnu_Negative.Name = "mnu_Negative";
            this.mnu_Negative.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.N)));
            this.mnu_Negative.Size = new System.Drawing.Size(199, 22);
            this.mnu_Negative.Text = "Negative";
            this.mnu_Negative.Click += new System.EventHandler(this.mnu_Negative_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(196, 6);
            // 
            // mnu_PrevImage
            // 
            this.mnu_PrevImage.Name = "mnu_PrevImage";
            this.mnu_PrevImage.ShortcutKeyDisplayString = "←";
            this.mnu_PrevImage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left)));
            this.mnu_PrevImage.Size = new System.Drawing.Size(199, 22);
            this.mnu_PrevImage.Text = "Previous Image";
            this.mnu_PrevImage.Click += new System.EventHandler(this.mnu_PrevImage_Click);
            // 
            // mnu_NextImage
            // 
            this.mnu_NextImage.Name = "mnu_NextImage";
            this.mnu_NextImage.ShortcutKeyDisplayString = "→";
            this.mnu_NextImage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right)));
            this.mnu_NextImage.Size = new System.Drawing.Size(199, 22);
            this.mnu_NextImage.Text = "Next Image";
            this.mnu_NextImage.Click += new System.EventHandler(this.mnu_NextImage_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator5,
            this.btn_Copy,
            this.btn_Paste,
            this.toolStripSeparator6,
            this.btn_ScrollUp,
            this.btn_ScrollDown,
            this.btn_ScrollLeft,
            this.btn_ScrollRight,
            this.toolStripSeparator7,
            this.btn_FlipLR,
            this.btn_FlipTB,
            this.toolStripSeparator8,
            this.btn_ReflectLR,
            this.btn_ReflectTB});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip2.Size = new System.Drawing.Size(461, 25);
            this.toolStrip2.TabIndex = 25;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStrip2.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_Copy
            // 
            this.btn_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Copy.Image = ((System.Drawing.Image)(resources.GetObject("btn_Copy.Image")));
            this.btn_Copy.Name = "btn_Copy";
            this.btn_Copy.Size = new System.Drawing.Size(24, 22);
            this.btn_Copy.Text = "Copy";
            this.btn_Copy.ToolTipText = "Copy";
            this.btn_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
            // 
            // btn_Paste
            // 
            this.btn_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Paste.Image = ((System.Drawing.Image)(resources.GetObject("btn_Paste.Image")));
            this.btn_Paste.Name = "btn_Paste";
            this.btn_Paste.Size = new System.Drawing.Size(24, 22);
            this.btn_Paste.Text = "Paste";
            this.btn_Paste.ToolTipText = "Paste";
            this.btn_Paste.Click += new System.EventHandler(this.mnu_PasteOver_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_ScrollUp
            // 
            this.btn_ScrollUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ScrollUp.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollUp.Image")));
            this.btn_ScrollUp.Name = "btn_ScrollUp";
            this.btn_ScrollUp.Size = new System.Drawing.Size(24, 22);
            this.btn_ScrollUp.Text = "Scroll Up";
            this.btn_ScrollUp.ToolTipText = "Scroll Up";
            this.btn_ScrollUp.Click += new System.EventHandler(this.mnu_ScrollUp_Click);
            // 
            // btn_ScrollDown
            // 
            this.btn_ScrollDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ScrollDown.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollDown.Image")));
            this.btn_ScrollDown.Name = "btn_ScrollDown";
            this.btn_ScrollDown.Size = new System.Drawing.Size(24, 22);
            this.btn_ScrollDown.Text = "Scroll Down";
            this.btn_ScrollDown.ToolTipText = "Scroll Down";
            this.btn_ScrollDown.Click += new System.EventHandler(this.mnu_ScrollDown_Click);
            // 
            // btn_ScrollLeft
            // 
            this.btn_ScrollLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollLeft.Image")));
            this.btn_ScrollLeft.Name = "btn_ScrollLeft";
            this.btn_ScrollLeft.Size = new System.Drawing.Size(24, 22);
            this.btn_ScrollLeft.Text = "Scroll Left";
            this.btn_ScrollLeft.ToolTipText = "Scroll Left";
            this.btn_ScrollLeft.Click += new System.EventHandler(this.mnu_ScrollLeft_Click);
            // 
            // btn_ScrollRight
            // 
            this.btn_ScrollRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollRight.Image")));
            this.btn_ScrollRight.Name = "btn_ScrollRight";
            this.btn_ScrollRight.Size = new System.Drawing.Size(24, 22);
            this.btn_ScrollRight.Text = "Scroll Right";
            this.btn_ScrollRight.ToolTipText = "Scroll Right";
            this.btn_ScrollRight.Click += new System.EventHandler(this.mnu_ScrollRight_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_FlipLR
            // 
            this.btn_FlipLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_FlipLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipLR.Image")));
            this.btn_FlipLR.Name = "btn_FlipLR";
            this.btn_FlipLR.Size = new System.Drawing.Size(24, 22);
            this.btn_FlipLR.Text = "Flip Left to Right";
            this.btn_FlipLR.ToolTipText = "Flip Left to Right";
            this.btn_FlipLR.Click += new System.EventHandler(this.mnu_FlipLR_Click);
            // 
            // btn_FlipTB
            // 
            this.btn_FlipTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_FlipTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipTB.Image")));
            this.btn_FlipTB.Name = "btn_FlipTB";
            this.btn_FlipTB.Size = new System.Drawing.Size(24, 22);
            this.btn_FlipTB.Text = "Flip Top to Bottom";
            this.btn_FlipTB.ToolTipText = "Flip Top to Bottom";
            this.btn_FlipTB.Click += new System.EventHandler(this.mnu_FlipTB_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_ReflectLR
            // 
            this.btn_ReflectLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ReflectLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectLR.Image")));
            this.btn_ReflectLR.Name = "btn_ReflectLR";
            this.btn_ReflectLR.Size = new System.Drawing.Size(24, 22);
            this.btn_ReflectLR.Text = "Reflect Left to Right";
            this.btn_ReflectLR.Click += new System.EventHandler(this.mnu_ReflectLR_Click);
            // 
            // btn_ReflectTB
            // 
            this.btn_ReflectTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ReflectTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectTB.Image")));
            this.btn_ReflectTB.Name = "btn_ReflectTB";
            this.btn_ReflectTB.Size = new System.Drawing.Size(24, 22);
            this.btn_ReflectTB.Text = "Reflect Top to Bottom";
            this.btn_ReflectTB.Click += new System.EventHandler(this.mnu_ReflectTB_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Controls.Add(this.pbox_Main);
            this.panel1.Location = new System.Drawing.Point(4, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(452, 267);
            this.panel1.TabIndex = 26;
            // 
            // Form_CharEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(461, 325);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(128, 160);
            this.Name = "Form_CharEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Character Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_CharEdit_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.StatusStrip      statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statLab1;
		private System.Windows.Forms.ToolStripStatusLabel statLab2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox            pbox_Main;
		private System.Windows.Forms.MenuStrip         menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem     mnu_Edit;
		private System.Windows.Forms.ToolStripMenuItem         mnu_Clear;
		private System.Windows.Forms.ToolStripMenuItem         mnu_Copy;
		private System.Windows.Forms.ToolStripMenuItem         mnu_PasteOver;
		private System.Windows.Forms.ToolStripMenuItem         mnu_Scroll;
		private System.Windows.Forms.ToolStripMenuItem         mnu_ScrollUp;
		private System.Windows.Forms.ToolStripMenuItem         mnu_ScrollDown;
		private System.Windows.Forms.ToolStripMenuItem         mnu_ScrollLeft;
		private System.Windows.Forms.ToolStripMenuItem         mnu_ScrollRight;
		private System.Windows.Forms.ToolStripMenuItem         mnu_Flip;
		private System.Windows.Forms.ToolStripMenuItem         mnu_FlipLR;
		private System.Windows.Forms.ToolStripMenuItem         mnu_FlipTB;
		private System.Windows.Forms.ToolStripMenuItem         mnu_Reflect;
		private System.Windows.Forms.ToolStripMenuItem         mnu_ReflectLR;
		private System.Windows.Forms.ToolStripMenuItem         mnu_ReflectTB;
		private System.Windows.Forms.ToolStripMenuItem         mnu_Negative;
		private System.Windows.Forms.ToolStripMenuItem         mnu_ColourSwap;
		private System.Windows.Forms.ToolStripMenuItem             mnu_PixelSwapChrMc1;
		private System.Windows.Forms.ToolStripMenuItem             mnu_PixelSwapChrMc2;
		private System.Windows.Forms.ToolStripMenuItem             mnu_PixelSwapChrBgr;
		private System.Windows.Forms.ToolStripMenuItem             mnu_PixelSwapMc1Mc2;
		private System.Windows.Forms.ToolStripMenuItem             mnu_PixelSwapMc1Bgr;
		private System.Windows.Forms.ToolStripMenuItem             mnu_PixelSwapMc2Bgr;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btn_Pen1;
		private System.Windows.Forms.ToolStripButton btn_Pen2;
		private System.Windows.Forms.ToolStripButton btn_Flood;
		private System.Windows.Forms.ToolStripButton btn_Grid;
		private System.Windows.Forms.ToolStripButton btn_ZoomOut;
		private System.Windows.Forms.ToolStripButton btn_ZoomIn;
		public  System.Windows.Forms.ToolStrip       toolStrip2;
		private System.Windows.Forms.ToolStripButton      btn_Copy;
		private System.Windows.Forms.ToolStripButton      btn_Paste;
		private System.Windows.Forms.ToolStripButton      btn_ScrollUp;
		private System.Windows.Forms.ToolStripButton      btn_ScrollDown;
		private System.Windows.Forms.ToolStripButton      btn_ScrollLeft;
		private System.Windows.Forms.ToolStripButton      btn_ScrollRight;
		private System.Windows.Forms.ToolStripButton      btn_FlipLR;
		private System.Windows.Forms.ToolStripButton      btn_FlipTB;
		private System.Windows.Forms.ToolStripButton      btn_ReflectLR;
		private System.Windows.Forms.ToolStripButton      btn_ReflectTB;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnu_NextImage;
        private System.Windows.Forms.ToolStripMenuItem mnu_PrevImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
	}
}
