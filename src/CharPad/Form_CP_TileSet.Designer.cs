#pragma warning disable CS1591
#pragma warning disable CS0168
#pragma warning disable CS0219
#pragma warning disable CS0114

namespace CharPad
{
    partial class Form_CP_TileSet
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CP_TileSet));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statLab1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statLab2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbox_Main = new System.Windows.Forms.PictureBox();
            this.scrb_Y = new System.Windows.Forms.VScrollBar();
            this.toolStrip_Main = new System.Windows.Forms.ToolStrip();
            this.btn_Blur = new System.Windows.Forms.ToolStripButton();
            this.btn_Shades = new System.Windows.Forms.ToolStripButton();
            this.btn_Grid = new System.Windows.Forms.ToolStripButton();
            this.btn_ZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btn_ZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslbl_Quantity = new System.Windows.Forms.ToolStripLabel();
            this.tbox_Quantity = new System.Windows.Forms.ToolStripTextBox();
            this.tslbl_Size = new System.Windows.Forms.ToolStripLabel();
            this.cbox_TileSizes = new System.Windows.Forms.ToolStripComboBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnu_EDIT = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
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
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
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
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_COLOURSWAP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SwapChrMc1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SwapChrMc2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SwapChrBgr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SwapMc1Mc2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SwapMc1Bgr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SwapMc2Bgr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Negative = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_NAMETAG = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ResetName = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ResetTag = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ResetNameAndTag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_NameToLowerCase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_NameToUpperCase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_NameToTitleCase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_PrevTile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_NextTile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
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
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_ReflectLR = new System.Windows.Forms.ToolStripButton();
            this.btn_ReflectTB = new System.Windows.Forms.ToolStripButton();
            this.mnu_CYCLERANGE = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_CycleBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_CycleForward = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ReverseOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Crop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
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
            this.statusStrip1.Location = new System.Drawing.Point(0, 316);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(490, 22);
            this.statusStrip1.TabIndex = 0;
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
            this.statLab2.Size = new System.Drawing.Size(437, 17);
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
            this.pbox_Main.Size = new System.Drawing.Size(470, 280);
            this.pbox_Main.TabIndex = 2;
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
            this.scrb_Y.Location = new System.Drawing.Point(470, 30);
            this.scrb_Y.Maximum = 9;
            this.scrb_Y.Name = "scrb_Y";
            this.scrb_Y.Size = new System.Drawing.Size(16, 280);
            this.scrb_Y.TabIndex = 3;
            this.scrb_Y.ValueChanged += new System.EventHandler(this.scrb_Y_ValueChanged);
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
            this.toolStripSeparator1,
            this.tslbl_Quantity,
            this.tbox_Quantity,
            this.tslbl_Size,
            this.cbox_TileSizes});
            this.toolStrip_Main.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_Main.Name = "toolStrip_Main";
            this.toolStrip_Main.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip_Main.Size = new System.Drawing.Size(490, 27);
            this.toolStrip_Main.TabIndex = 8;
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
            this.btn_Shades.ToolTipText = "Material Vision (On/Off)";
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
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
            this.tbox_Quantity.MaxLength = 5;
            this.tbox_Quantity.Name = "tbox_Quantity";
            this.tbox_Quantity.Size = new System.Drawing.Size(50, 27);
            this.tbox_Quantity.Text = "256";
            this.tbox_Quantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbox_Quantity_KeyDown);
            this.tbox_Quantity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbox_Quantity_KeyPress);
            // 
            // tslbl_Size
            // 
            this.tslbl_Size.Name = "tslbl_Size";
            this.tslbl_Size.Size = new System.Drawing.Size(26, 24);
            this.tslbl_Size.Text = "Size";
            // 
            // cbox_TileSizes
            // 
            this.cbox_TileSizes.AutoSize = false;
            this.cbox_TileSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbox_TileSizes.DropDownWidth = 60;
            this.cbox_TileSizes.MaxLength = 6;
            this.cbox_TileSizes.Name = "cbox_TileSizes";
            this.cbox_TileSizes.Size = new System.Drawing.Size(100, 21);
            this.cbox_TileSizes.SelectedIndexChanged += new System.EventHandler(this.cbox_Size_SelectedIndexChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_EDIT});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(490, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // mnu_EDIT
            // 
            this.mnu_EDIT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_SelectAll,
            this.toolStripSeparator4,
            this.mnu_Crop,
            this.mnu_ReverseOrder,
            this.mnu_CYCLERANGE,
            this.toolStripSeparator18,
            this.mnu_InsertBlank,
            this.mnu_Delete,
            this.toolStripSeparator3,
            this.mnu_Clear,
            this.mnu_Cut,
            this.mnu_Copy,
            this.mnu_PASTE,
            this.toolStripSeparator8,
            this.mnu_SCROLL,
            this.mnu_FLIP,
            this.mnu_REFLECT,
            this.toolStripSeparator2,
            this.mnu_COLOURSWAP,
            this.mnu_Negative,
            this.toolStripSeparator12,
            this.mnu_NAMETAG,
            this.toolStripSeparator7,
            this.mnu_PrevTile,
            this.mnu_NextTile});
            this.mnu_EDIT.Name = "mnu_EDIT";
            this.mnu_EDIT.Size = new System.Drawing.Size(40, 20);
            this.mnu_EDIT.Text = "Tiles";
            // 
            // mnu_SelectAll
            // 
            this.mnu_SelectAll.Name = "mnu_SelectAll";
            this.mnu_SelectAll.Size = new System.Drawing.Size(149, 26);
            this.mnu_SelectAll.Text = "Select All";
            this.mnu_SelectAll.Click += new System.EventHandler(this.mnu_SelectAll_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(146, 6);
            // 
            // mnu_InsertBlank
            // 
            this.mnu_InsertBlank.Name = "mnu_InsertBlank";
            this.mnu_InsertBlank.Size = new System.Drawing.Size(149, 26);
            this.mnu_InsertBlank.Text = "Insert Blank";
            this.mnu_InsertBlank.Click += new System.EventHandler(this.mnu_InsertBlank_Click);
            // 
            // mnu_Delete
            // 
            this.mnu_Delete.Name = "mnu_Delete";
            this.mnu_Delete.Size = new System.Drawing.Size(149, 26);
            this.mnu_Delete.Text = "Delete";
            this.mnu_Delete.Click += new System.EventHandler(this.mnu_Delete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(146, 6);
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
            // mnu_PASTE
            // 
            this.mnu_PASTE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_PasteInsert,
            this.mnu_PasteOver,
            this.mnu_PasteAppend});
            this.mnu_PASTE.Image = ((System.Drawing.Image)(resources.GetObject("mnu_PASTE.Image")));
            this.mnu_PASTE.Name = "mnu_PASTE";
            this.mnu_PASTE.Size = new System.Drawing.Size(149, 26);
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
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(146, 6);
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(146, 6);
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
            this.mnu_COLOURSWAP.Size = new System.Drawing.Size(149, 26);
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
            this.mnu_Negative.Size = new System.Drawing.Size(149, 26);
            this.mnu_Negative.Text = "Negative";
            this.mnu_Negative.Click += new System.EventHandler(this.mnu_Negative_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(146, 6);
            // 
            // mnu_NAMETAG
            // 
            this.mnu_NAMETAG.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ResetName,
            this.mnu_ResetTag,
            this.mnu_ResetNameAndTag,
            this.toolStripSeparator13,
            this.mnu_NameToLowerCase,
            this.mnu_NameToUpperCase,
            this.mnu_NameToTitleCase});
            this.mnu_NAMETAG.Name = "mnu_NAMETAG";
            this.mnu_NAMETAG.Size = new System.Drawing.Size(149, 26);
            this.mnu_NAMETAG.Text = "Name/Tag";
            // 
            // mnu_ResetName
            // 
            this.mnu_ResetName.Name = "mnu_ResetName";
            this.mnu_ResetName.Size = new System.Drawing.Size(174, 22);
            this.mnu_ResetName.Text = "Reset Name";
            this.mnu_ResetName.Click += new System.EventHandler(this.mnu_ResetName_Click);
            // 
            // mnu_ResetTag
            // 
            this.mnu_ResetTag.Name = "mnu_ResetTag";
            this.mnu_ResetTag.Size = new System.Drawing.Size(174, 22);
            this.mnu_ResetTag.Text = "Reset Tag";
            this.mnu_ResetTag.Click += new System.EventHandler(this.mnu_ResetTag_Click);
            // 
            // mnu_ResetNameAndTag
            // 
            this.mnu_ResetNameAndTag.Name = "mnu_ResetNameAndTag";
            this.mnu_ResetNameAndTag.Size = new System.Drawing.Size(174, 22);
            this.mnu_ResetNameAndTag.Text = "Reset Name and Tag";
            this.mnu_ResetNameAndTag.Click += new System.EventHandler(this.mnu_ResetNameAndTag_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(171, 6);
            // 
            // mnu_NameToLowerCase
            // 
            this.mnu_NameToLowerCase.Name = "mnu_NameToLowerCase";
            this.mnu_NameToLowerCase.Size = new System.Drawing.Size(174, 22);
            this.mnu_NameToLowerCase.Text = "Name to Lower Case";
            this.mnu_NameToLowerCase.Click += new System.EventHandler(this.mnu_NameToLowerCase_Click);
            // 
            // mnu_NameToUpperCase
            // 
            this.mnu_NameToUpperCase.Name = "mnu_NameToUpperCase";
            this.mnu_NameToUpperCase.Size = new System.Drawing.Size(174, 22);
            this.mnu_NameToUpperCase.Text = "Name to Upper Case";
            this.mnu_NameToUpperCase.Click += new System.EventHandler(this.mnu_NameToUpperCase_Click);
            // 
            // mnu_NameToTitleCase
            // 
            this.mnu_NameToTitleCase.Name = "mnu_NameToTitleCase";
            this.mnu_NameToTitleCase.Size = new System.Drawing.Size(174, 22);
            this.mnu_NameToTitleCase.Text = "Name to Title Case";
            this.mnu_NameToTitleCase.Click += new System.EventHandler(this.mnu_NameToTitleCase_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(146, 6);
            // 
            // mnu_PrevTile
            // 
            this.mnu_PrevTile.Name = "mnu_PrevTile";
            this.mnu_PrevTile.ShortcutKeyDisplayString = "";
            this.mnu_PrevTile.Size = new System.Drawing.Size(149, 26);
            this.mnu_PrevTile.Text = "Previous Tile";
            this.mnu_PrevTile.Click += new System.EventHandler(this.mnu_PrevTile_Click);
            // 
            // mnu_NextTile
            // 
            this.mnu_NextTile.Name = "mnu_NextTile";
            this.mnu_NextTile.Size = new System.Drawing.Size(149, 26);
            this.mnu_NextTile.Text = "Next Tile";
            this.mnu_NextTile.Click += new System.EventHandler(this.mnu_NextTile_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.toolStripSeparator5,
            this.btn_ReflectLR,
            this.btn_ReflectTB});
            this.toolStrip2.Location = new System.Drawing.Point(0, 27);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip2.Size = new System.Drawing.Size(490, 27);
            this.toolStrip2.TabIndex = 10;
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
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 27);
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
            // mnu_CYCLERANGE
            // 
            this.mnu_CYCLERANGE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_CycleBackward,
            this.mnu_CycleForward});
            this.mnu_CYCLERANGE.Name = "mnu_CYCLERANGE";
            this.mnu_CYCLERANGE.Size = new System.Drawing.Size(149, 26);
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
            // mnu_ReverseOrder
            // 
            this.mnu_ReverseOrder.Name = "mnu_ReverseOrder";
            this.mnu_ReverseOrder.Size = new System.Drawing.Size(149, 26);
            this.mnu_ReverseOrder.Text = "Reverse Order";
            this.mnu_ReverseOrder.Click += new System.EventHandler(this.mnu_ReverseOrder_Click);
            // 
            // mnu_Crop
            // 
            this.mnu_Crop.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Crop.Image")));
            this.mnu_Crop.Name = "mnu_Crop";
            this.mnu_Crop.Size = new System.Drawing.Size(149, 26);
            this.mnu_Crop.Text = "Crop";
            this.mnu_Crop.Click += new System.EventHandler(this.mnu_Crop_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(146, 6);
            // 
            // Form_CP_TileSet
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(490, 338);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip_Main);
            this.Controls.Add(this.scrb_Y);
            this.Controls.Add(this.pbox_Main);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(128, 160);
            this.Name = "Form_CP_TileSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Tile Set";
            this.ClientSizeChanged += new System.EventHandler(this.Form_CP_TileSet_ClientSizeChanged);
            this.Activated += new System.EventHandler(this.Form_CP_TileSet_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_CP_TileSet_FormClosing);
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

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statLab1;
        private System.Windows.Forms.ToolStripStatusLabel statLab2;
        private System.Windows.Forms.PictureBox pbox_Main;
        private System.Windows.Forms.VScrollBar scrb_Y;
        private System.Windows.Forms.ToolStrip toolStrip_Main;
        private System.Windows.Forms.ToolStripButton btn_Shades;
        private System.Windows.Forms.ToolStripButton btn_Grid;
        private System.Windows.Forms.ToolStripButton btn_Blur;
        private System.Windows.Forms.ToolStripButton btn_ZoomOut;
        private System.Windows.Forms.ToolStripButton btn_ZoomIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslbl_Quantity;
        private System.Windows.Forms.ToolStripTextBox tbox_Quantity;
        private System.Windows.Forms.ToolStripLabel tslbl_Size;
        private System.Windows.Forms.ToolStripComboBox cbox_TileSizes;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnu_EDIT;
        private System.Windows.Forms.ToolStripMenuItem mnu_SelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem mnu_InsertBlank;
        private System.Windows.Forms.ToolStripMenuItem mnu_Delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnu_Clear;
        private System.Windows.Forms.ToolStripMenuItem mnu_Cut;
        private System.Windows.Forms.ToolStripMenuItem mnu_Copy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnu_SCROLL;
        private System.Windows.Forms.ToolStripMenuItem mnu_ScrollUp;
        private System.Windows.Forms.ToolStripMenuItem mnu_ScrollDown;
        private System.Windows.Forms.ToolStripMenuItem mnu_ScrollLeft;
        private System.Windows.Forms.ToolStripMenuItem mnu_ScrollRight;
        private System.Windows.Forms.ToolStripMenuItem mnu_FLIP;
        private System.Windows.Forms.ToolStripMenuItem mnu_FlipLR;
        private System.Windows.Forms.ToolStripMenuItem mnu_FlipTB;
        private System.Windows.Forms.ToolStripMenuItem mnu_REFLECT;
        private System.Windows.Forms.ToolStripMenuItem mnu_ReflectLR;
        private System.Windows.Forms.ToolStripMenuItem mnu_ReflectTB;
        private System.Windows.Forms.ToolStripMenuItem mnu_Negative;
        private System.Windows.Forms.ToolStripMenuItem mnu_COLOURSWAP;
        private System.Windows.Forms.ToolStripMenuItem mnu_SwapChrMc1;
        private System.Windows.Forms.ToolStripMenuItem mnu_SwapChrMc2;
        private System.Windows.Forms.ToolStripMenuItem mnu_SwapChrBgr;
        private System.Windows.Forms.ToolStripMenuItem mnu_SwapMc1Mc2;
        private System.Windows.Forms.ToolStripMenuItem mnu_SwapMc1Bgr;
        private System.Windows.Forms.ToolStripMenuItem mnu_SwapMc2Bgr;
        private System.Windows.Forms.ToolStripMenuItem mnu_ReverseOrder;
        private System.Windows.Forms.ToolStripMenuItem mnu_CYCLERANGE;
        private System.Windows.Forms.ToolStripMenuItem mnu_CycleBackward;
        private System.Windows.Forms.ToolStripMenuItem mnu_CycleForward;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnu_Crop;
        private System.Windows.Forms.ToolStripMenuItem mnu_PASTE;
        private System.Windows.Forms.ToolStripMenuItem mnu_PasteInsert;
        private System.Windows.Forms.ToolStripMenuItem mnu_PasteOver;
        private System.Windows.Forms.ToolStripMenuItem mnu_PasteAppend;
        private System.Windows.Forms.ToolStripMenuItem mnu_NextTile;
        private System.Windows.Forms.ToolStripMenuItem mnu_PrevTile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem mnu_NAMETAG;
        private System.Windows.Forms.ToolStripMenuItem mnu_ResetNameAndTag;
        private System.Windows.Forms.ToolStripMenuItem mnu_ResetName;
        private System.Windows.Forms.ToolStripMenuItem mnu_ResetTag;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem mnu_NameToLowerCase;
        private System.Windows.Forms.ToolStripMenuItem mnu_NameToUpperCase;
        private System.Windows.Forms.ToolStripMenuItem mnu_NameToTitleCase;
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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btn_ReflectLR;
        private System.Windows.Forms.ToolStripButton btn_ReflectTB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        public System.Windows.Forms.ToolStrip toolStrip2;
    }
}
