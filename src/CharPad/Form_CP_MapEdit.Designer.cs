namespace CharPad
{
  partial class Form_CP_MapEdit
    {
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    private void InitializeComponent()
      {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CP_MapEdit));
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.statLab1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.statLab2 = new System.Windows.Forms.ToolStripStatusLabel();
      this.pbox_Main = new System.Windows.Forms.PictureBox();
      this.scrb_X = new System.Windows.Forms.HScrollBar();
      this.scrb_Y = new System.Windows.Forms.VScrollBar();
      this.toolStrip_Main = new System.Windows.Forms.ToolStrip();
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
      this.mnu_EDIT = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_Crop = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_FILL = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_FillWithCurrent = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_FillFromZero = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_FillFromCurrent = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_FillWithRandom = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_FillWithRandomSelected = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
      this.mnu_INSERT = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_InsertBlankRow = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_InsertBlankColumn = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_DELETE = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_DeleteRow = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_DeleteColumn = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.mnu_Clear = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_Cut = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_Copy = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_Paste = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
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
      this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
      this.mnu_PrevBrush = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu_NextBrush = new System.Windows.Forms.ToolStripMenuItem();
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
      this.statusStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).BeginInit();
      this.toolStrip_Main.SuspendLayout();
      this.menuStrip1.SuspendLayout();
      this.toolStrip2.SuspendLayout();
      this.SuspendLayout();
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statLab1,
            this.statLab2});
      this.statusStrip1.Location = new System.Drawing.Point(0, 354);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(650, 22);
      this.statusStrip1.TabIndex = 1;
      this.statusStrip1.Text = "statusStrip1";
      this.statusStrip1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.statusStrip1_KeyDown);
      this.statusStrip1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.statusStrip1_PreviewKeyDown);
      this.statusStrip1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.statusStrip1_KeyPress);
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
      this.statLab2.Size = new System.Drawing.Size(597, 17);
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
      this.pbox_Main.Location = new System.Drawing.Point(0, 30);
      this.pbox_Main.Name = "pbox_Main";
      this.pbox_Main.Size = new System.Drawing.Size(630, 300);
      this.pbox_Main.TabIndex = 2;
      this.pbox_Main.TabStop = false;
      this.pbox_Main.MouseLeave += new System.EventHandler(this.pbox_Main_MouseLeave);
      this.pbox_Main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseMove);
      this.pbox_Main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseDown);
      this.pbox_Main.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Main_Paint);
      this.pbox_Main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseUp);
      // 
      // scrb_X
      // 
      this.scrb_X.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.scrb_X.LargeChange = 5;
      this.scrb_X.Location = new System.Drawing.Point(0, 330);
      this.scrb_X.Maximum = 9;
      this.scrb_X.Name = "scrb_X";
      this.scrb_X.Size = new System.Drawing.Size(630, 16);
      this.scrb_X.TabIndex = 3;
      this.scrb_X.ValueChanged += new System.EventHandler(this.scrb_X_ValueChanged);
      // 
      // scrb_Y
      // 
      this.scrb_Y.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.scrb_Y.LargeChange = 5;
      this.scrb_Y.Location = new System.Drawing.Point(630, 30);
      this.scrb_Y.Maximum = 9;
      this.scrb_Y.Name = "scrb_Y";
      this.scrb_Y.Size = new System.Drawing.Size(16, 300);
      this.scrb_Y.TabIndex = 4;
      this.scrb_Y.ValueChanged += new System.EventHandler(this.scrb_Y_ValueChanged);
      // 
      // toolStrip_Main
      // 
      this.toolStrip_Main.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.toolStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
      this.toolStrip_Main.Location = new System.Drawing.Point(0, 0);
      this.toolStrip_Main.Name = "toolStrip_Main";
      this.toolStrip_Main.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      this.toolStrip_Main.Size = new System.Drawing.Size(650, 27);
      this.toolStrip_Main.TabIndex = 12;
      this.toolStrip_Main.Text = "toolStrip";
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
      this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_EDIT});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      this.menuStrip1.Size = new System.Drawing.Size(650, 24);
      this.menuStrip1.TabIndex = 13;
      this.menuStrip1.Text = "menuStrip1";
      this.menuStrip1.Visible = false;
      // 
      // mnu_EDIT
      // 
      this.mnu_EDIT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_SelectAll,
            this.mnu_Crop,
            this.mnu_FILL,
            this.toolStripSeparator12,
            this.mnu_INSERT,
            this.mnu_DELETE,
            this.toolStripSeparator2,
            this.mnu_Clear,
            this.mnu_Cut,
            this.mnu_Copy,
            this.mnu_Paste,
            this.toolStripSeparator3,
            this.mnu_SCROLL,
            this.mnu_FLIP,
            this.mnu_REFLECT,
            this.toolStripSeparator11,
            this.mnu_PrevBrush,
            this.mnu_NextBrush});
      this.mnu_EDIT.Name = "mnu_EDIT";
      this.mnu_EDIT.Size = new System.Drawing.Size(39, 20);
      this.mnu_EDIT.Text = "Map";
      // 
      // mnu_SelectAll
      // 
      this.mnu_SelectAll.Name = "mnu_SelectAll";
      this.mnu_SelectAll.Size = new System.Drawing.Size(149, 26);
      this.mnu_SelectAll.Text = "Select All";
      this.mnu_SelectAll.Click += new System.EventHandler(this.mnu_SelectAll_Click);
      // 
      // mnu_Crop
      // 
      this.mnu_Crop.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Crop.Image")));
      this.mnu_Crop.Name = "mnu_Crop";
      this.mnu_Crop.Size = new System.Drawing.Size(149, 26);
      this.mnu_Crop.Text = "Crop";
      this.mnu_Crop.Click += new System.EventHandler(this.mnu_Crop_Click);
      // 
      // mnu_FILL
      // 
      this.mnu_FILL.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_FillWithCurrent,
            this.mnu_FillFromZero,
            this.mnu_FillFromCurrent,
            this.mnu_FillWithRandom,
            this.mnu_FillWithRandomSelected});
      this.mnu_FILL.Image = ((System.Drawing.Image)(resources.GetObject("mnu_FILL.Image")));
      this.mnu_FILL.Name = "mnu_FILL";
      this.mnu_FILL.Size = new System.Drawing.Size(149, 26);
      this.mnu_FILL.Text = "Fill";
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
      this.toolStripSeparator12.Size = new System.Drawing.Size(146, 6);
      // 
      // mnu_INSERT
      // 
      this.mnu_INSERT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_InsertBlankRow,
            this.mnu_InsertBlankColumn});
      this.mnu_INSERT.Name = "mnu_INSERT";
      this.mnu_INSERT.Size = new System.Drawing.Size(149, 26);
      this.mnu_INSERT.Text = "Insert";
      // 
      // mnu_InsertBlankRow
      // 
      this.mnu_InsertBlankRow.Name = "mnu_InsertBlankRow";
      this.mnu_InsertBlankRow.Size = new System.Drawing.Size(169, 22);
      this.mnu_InsertBlankRow.Text = "Insert Blank Row";
      this.mnu_InsertBlankRow.Click += new System.EventHandler(this.mnu_InsertBlankRow_Click);
      // 
      // mnu_InsertBlankColumn
      // 
      this.mnu_InsertBlankColumn.Name = "mnu_InsertBlankColumn";
      this.mnu_InsertBlankColumn.Size = new System.Drawing.Size(169, 22);
      this.mnu_InsertBlankColumn.Text = "Insert Blank Column";
      this.mnu_InsertBlankColumn.Click += new System.EventHandler(this.mnu_InsertBlankColumn_Click);
      // 
      // mnu_DELETE
      // 
      this.mnu_DELETE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_DeleteRow,
            this.mnu_DeleteColumn});
      this.mnu_DELETE.Name = "mnu_DELETE";
      this.mnu_DELETE.Size = new System.Drawing.Size(149, 26);
      this.mnu_DELETE.Text = "Delete";
      // 
      // mnu_DeleteRow
      // 
      this.mnu_DeleteRow.Name = "mnu_DeleteRow";
      this.mnu_DeleteRow.Size = new System.Drawing.Size(143, 22);
      this.mnu_DeleteRow.Text = "Delete Row";
      this.mnu_DeleteRow.Click += new System.EventHandler(this.mnu_DeleteRow_Click);
      // 
      // mnu_DeleteColumn
      // 
      this.mnu_DeleteColumn.Name = "mnu_DeleteColumn";
      this.mnu_DeleteColumn.Size = new System.Drawing.Size(143, 22);
      this.mnu_DeleteColumn.Text = "Delete Column";
      this.mnu_DeleteColumn.Click += new System.EventHandler(this.mnu_DeleteColumn_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(146, 6);
      // 
      // mnu_Clear
      // 
      this.mnu_Clear.Name = "mnu_Clear";
      this.mnu_Clear.Size = new System.Drawing.Size(149, 26);
      this.mnu_Clear.Text = "Clear";
      this.mnu_Clear.Click += new System.EventHandler(this.mnu_Clear_Click);
      // 
      // mnu_Cut
      // 
      this.mnu_Cut.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Cut.Image")));
      this.mnu_Cut.Name = "mnu_Cut";
      this.mnu_Cut.Size = new System.Drawing.Size(149, 26);
      this.mnu_Cut.Text = "Cut";
      this.mnu_Cut.Click += new System.EventHandler(this.mnu_Cut_Click);
      // 
      // mnu_Copy
      // 
      this.mnu_Copy.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Copy.Image")));
      this.mnu_Copy.Name = "mnu_Copy";
      this.mnu_Copy.Size = new System.Drawing.Size(149, 26);
      this.mnu_Copy.Text = "Copy";
      this.mnu_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
      // 
      // mnu_Paste
      // 
      this.mnu_Paste.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Paste.Image")));
      this.mnu_Paste.Name = "mnu_Paste";
      this.mnu_Paste.Size = new System.Drawing.Size(149, 26);
      this.mnu_Paste.Text = "Paste";
      this.mnu_Paste.Click += new System.EventHandler(this.mnu_Paste_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(146, 6);
      // 
      // mnu_SCROLL
      // 
      this.mnu_SCROLL.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ScrollUp,
            this.mnu_ScrollDown,
            this.mnu_ScrollLeft,
            this.mnu_ScrollRight});
      this.mnu_SCROLL.Name = "mnu_SCROLL";
      this.mnu_SCROLL.Size = new System.Drawing.Size(149, 26);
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
      this.mnu_FLIP.Size = new System.Drawing.Size(149, 26);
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
      this.mnu_REFLECT.Size = new System.Drawing.Size(149, 26);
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
      // toolStripSeparator11
      // 
      this.toolStripSeparator11.Name = "toolStripSeparator11";
      this.toolStripSeparator11.Size = new System.Drawing.Size(146, 6);
      // 
      // mnu_PrevBrush
      // 
      this.mnu_PrevBrush.Name = "mnu_PrevBrush";
      this.mnu_PrevBrush.Size = new System.Drawing.Size(149, 26);
      this.mnu_PrevBrush.Text = "Previous Brush";
      this.mnu_PrevBrush.Click += new System.EventHandler(this.mnu_PrevBrush_Click);
      // 
      // mnu_NextBrush
      // 
      this.mnu_NextBrush.Name = "mnu_NextBrush";
      this.mnu_NextBrush.Size = new System.Drawing.Size(149, 26);
      this.mnu_NextBrush.Text = "Next Brush";
      this.mnu_NextBrush.Click += new System.EventHandler(this.mnu_NextBrush_Click);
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
      this.toolStrip2.Size = new System.Drawing.Size(650, 27);
      this.toolStrip2.TabIndex = 14;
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
      this.btn_Paste.Click += new System.EventHandler(this.mnu_Paste_Click);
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
      // Form_CP_MapEdit
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(650, 376);
      this.Controls.Add(this.toolStrip2);
      this.Controls.Add(this.toolStrip_Main);
      this.Controls.Add(this.scrb_Y);
      this.Controls.Add(this.scrb_X);
      this.Controls.Add(this.pbox_Main);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.menuStrip1);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip1;
      this.MinimumSize = new System.Drawing.Size(128, 160);
      this.Name = "Form_CP_MapEdit";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Map Editor";
      this.ClientSizeChanged += new System.EventHandler(this.Form_CP_MapEdit_ClientSizeChanged);
      this.Activated += new System.EventHandler(this.Form_CP_MapEdit_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_CP_MapEdit_FormClosing);
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).EndInit();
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

    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel statLab1;
    private System.Windows.Forms.ToolStripStatusLabel statLab2;
    private System.Windows.Forms.PictureBox pbox_Main;
    private System.Windows.Forms.HScrollBar scrb_X;
    private System.Windows.Forms.VScrollBar scrb_Y;
    private System.Windows.Forms.ToolStrip toolStrip_Main;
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
    private System.Windows.Forms.ToolStripMenuItem mnu_EDIT;
    private System.Windows.Forms.ToolStripMenuItem mnu_SelectAll;
    private System.Windows.Forms.ToolStripMenuItem mnu_Clear;
    private System.Windows.Forms.ToolStripMenuItem mnu_Cut;
    private System.Windows.Forms.ToolStripMenuItem mnu_Copy;
    private System.Windows.Forms.ToolStripMenuItem mnu_Paste;
    private System.Windows.Forms.ToolStripMenuItem mnu_SCROLL;
    private System.Windows.Forms.ToolStripMenuItem mnu_ScrollUp;
    private System.Windows.Forms.ToolStripMenuItem mnu_ScrollDown;
    private System.Windows.Forms.ToolStripMenuItem mnu_ScrollLeft;
    private System.Windows.Forms.ToolStripMenuItem mnu_ScrollRight;
    private System.Windows.Forms.ToolStripMenuItem mnu_FLIP;
    private System.Windows.Forms.ToolStripMenuItem mnu_FlipLR;
    private System.Windows.Forms.ToolStripMenuItem mnu_FlipTB;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem mnu_Crop;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripMenuItem mnu_REFLECT;
    private System.Windows.Forms.ToolStripMenuItem mnu_ReflectLR;
    private System.Windows.Forms.ToolStripMenuItem mnu_ReflectTB;
    private System.Windows.Forms.ToolStripMenuItem mnu_FILL;
    private System.Windows.Forms.ToolStripMenuItem mnu_FillFromZero;
    private System.Windows.Forms.ToolStripMenuItem mnu_FillFromCurrent;
    private System.Windows.Forms.ToolStripMenuItem mnu_FillWithCurrent;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    private System.Windows.Forms.ToolStripMenuItem mnu_PrevBrush;
    private System.Windows.Forms.ToolStripMenuItem mnu_NextBrush;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
    private System.Windows.Forms.ToolStripMenuItem mnu_INSERT;
    private System.Windows.Forms.ToolStripMenuItem mnu_InsertBlankColumn;
    private System.Windows.Forms.ToolStripMenuItem mnu_InsertBlankRow;
    private System.Windows.Forms.ToolStripMenuItem mnu_DELETE;
    private System.Windows.Forms.ToolStripMenuItem mnu_DeleteRow;
    private System.Windows.Forms.ToolStripMenuItem mnu_DeleteColumn;
    private System.Windows.Forms.ToolStripTextBox tbox_Width;
    private System.Windows.Forms.ToolStripMenuItem mnu_FillWithRandom;
    private System.Windows.Forms.ToolStripMenuItem mnu_FillWithRandomSelected;
    private System.Windows.Forms.ToolStripButton btn_Cut;
    private System.Windows.Forms.ToolStripButton btn_Copy;
    private System.Windows.Forms.ToolStripButton btn_Paste;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
    private System.Windows.Forms.ToolStripButton btn_ScrollUp;
    private System.Windows.Forms.ToolStripButton btn_ScrollDown;
    private System.Windows.Forms.ToolStripButton btn_ScrollLeft;
    private System.Windows.Forms.ToolStripButton btn_ScrollRight;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
    private System.Windows.Forms.ToolStripButton btn_FlipLR;
    private System.Windows.Forms.ToolStripButton btn_FlipTB;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
    private System.Windows.Forms.ToolStripButton btn_ReflectLR;
    private System.Windows.Forms.ToolStripButton btn_ReflectTB;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    public System.Windows.Forms.ToolStrip toolStrip2;
    }
  }
