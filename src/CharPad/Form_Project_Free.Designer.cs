namespace CharPad
{
    partial class Form_Project_Free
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Project_Free));
            this.gbox_Colours = new System.Windows.Forms.GroupBox();
            this.pbox_Colours = new System.Windows.Forms.PictureBox();
            this.rdo_ColourMc2 = new System.Windows.Forms.RadioButton();
            this.rdo_ColourMc1 = new System.Windows.Forms.RadioButton();
            this.rdo_ColourChr = new System.Windows.Forms.RadioButton();
            this.rdo_ColourBgr = new System.Windows.Forms.RadioButton();
            this.pnl_ColourMc2 = new System.Windows.Forms.Panel();
            this.pnl_ColourMc1 = new System.Windows.Forms.Panel();
            this.pnl_ColourChr = new System.Windows.Forms.Panel();
            this.pnl_ColourBgr = new System.Windows.Forms.Panel();
            this.gbox_Materials = new System.Windows.Forms.GroupBox();
            this.pbox_Materials = new System.Windows.Forms.PictureBox();
            this.gbox_MultiColourMode = new System.Windows.Forms.GroupBox();
            this.rdo_MulticolourOff = new System.Windows.Forms.RadioButton();
            this.rdo_MulticolourOn = new System.Windows.Forms.RadioButton();
            this.gbox_ColouringMethod = new System.Windows.Forms.GroupBox();
            this.rdo_ColouringPerChar = new System.Windows.Forms.RadioButton();
            this.rdo_ColouringPerTile = new System.Windows.Forms.RadioButton();
            this.rdo_ColouringPerMap = new System.Windows.Forms.RadioButton();
            this.gbox_TileSystem = new System.Windows.Forms.GroupBox();
            this.rdo_TileSystemOff = new System.Windows.Forms.RadioButton();
            this.rdo_TileSystemOn = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);

            this.gbox_Colours.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.pbox_Colours)).BeginInit();
            this.gbox_Materials.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.pbox_Materials)).BeginInit();
            this.gbox_MultiColourMode.SuspendLayout();
            this.gbox_ColouringMethod.SuspendLayout();
            this.gbox_TileSystem.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbox_Colours
            // 
            this.gbox_Colours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbox_Colours.Controls.Add(this.pbox_Colours);
            this.gbox_Colours.Controls.Add(this.rdo_ColourMc2);
            this.gbox_Colours.Controls.Add(this.rdo_ColourMc1);
            this.gbox_Colours.Controls.Add(this.rdo_ColourChr);
            this.gbox_Colours.Controls.Add(this.rdo_ColourBgr);
            this.gbox_Colours.Controls.Add(this.pnl_ColourMc2);
            this.gbox_Colours.Controls.Add(this.pnl_ColourMc1);
            this.gbox_Colours.Controls.Add(this.pnl_ColourChr);
            this.gbox_Colours.Controls.Add(this.pnl_ColourBgr);
            this.gbox_Colours.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbox_Colours.Location = new System.Drawing.Point(5, 5);
            this.gbox_Colours.Name = "gbox_Colours";
            this.gbox_Colours.Size = new System.Drawing.Size(181, 160);
            this.gbox_Colours.TabIndex = 0;
            this.gbox_Colours.TabStop = false;
            this.gbox_Colours.Text = "Colours";
            // 
            // pbox_Colours
            // 
            this.pbox_Colours.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pbox_Colours.Location = new System.Drawing.Point(10, 110);
            this.pbox_Colours.Name = "pbox_Colours";
            this.pbox_Colours.Size = new System.Drawing.Size(160, 32);
            this.pbox_Colours.TabIndex = 8;
            this.pbox_Colours.TabStop = false;
            this.pbox_Colours.MouseLeave += new System.EventHandler(this.pbox_Colours_MouseLeave);
            this.pbox_Colours.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_Colours_MouseMove);
            this.pbox_Colours.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_Colours_MouseDown);
            this.pbox_Colours.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Colours_Paint);
            // 
            // rdo_ColourMc2
            // 
            this.rdo_ColourMc2.AutoSize = true;
            this.rdo_ColourMc2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourMc2.Location = new System.Drawing.Point(30, 80);
            this.rdo_ColourMc2.Name = "rdo_ColourMc2";
            this.rdo_ColourMc2.Size = new System.Drawing.Size(55, 17);
            this.rdo_ColourMc2.TabIndex = 3;
            this.rdo_ColourMc2.Text = "Mc #2";
            this.rdo_ColourMc2.UseVisualStyleBackColor = true;
            this.rdo_ColourMc2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourMc2_MouseDown);
            // 
            // rdo_ColourMc1
            // 
            this.rdo_ColourMc1.AutoSize = true;
            this.rdo_ColourMc1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourMc1.Location = new System.Drawing.Point(30, 60);
            this.rdo_ColourMc1.Name = "rdo_ColourMc1";
            this.rdo_ColourMc1.Size = new System.Drawing.Size(55, 17);
            this.rdo_ColourMc1.TabIndex = 2;
            this.rdo_ColourMc1.Text = "Mc #1";
            this.rdo_ColourMc1.UseVisualStyleBackColor = true;
            this.rdo_ColourMc1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourMc1_MouseDown);
            // 
            // rdo_ColourChr
            // 
            this.rdo_ColourChr.AutoSize = true;
            this.rdo_ColourChr.Checked = true;
            this.rdo_ColourChr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourChr.Location = new System.Drawing.Point(30, 40);
            this.rdo_ColourChr.Name = "rdo_ColourChr";
            this.rdo_ColourChr.Size = new System.Drawing.Size(48, 17);
            this.rdo_ColourChr.TabIndex = 1;
            this.rdo_ColourChr.TabStop = true;
            this.rdo_ColourChr.Text = "Char";
            this.rdo_ColourChr.UseVisualStyleBackColor = true;
            this.rdo_ColourChr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourChr_MouseDown);
            // 
            // rdo_ColourBgr
            // 
            this.rdo_ColourBgr.AutoSize = true;
            this.rdo_ColourBgr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourBgr.Location = new System.Drawing.Point(30, 20);
            this.rdo_ColourBgr.Name = "rdo_ColourBgr";
            this.rdo_ColourBgr.Size = new System.Drawing.Size(37, 17);
            this.rdo_ColourBgr.TabIndex = 0;
            this.rdo_ColourBgr.Text = "Bg";
            this.rdo_ColourBgr.UseVisualStyleBackColor = true;
            this.rdo_ColourBgr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourBgr_MouseDown);
            // 
            // pnl_ColourMc2
            // 
            this.pnl_ColourMc2.BackColor = System.Drawing.Color.White;
            this.pnl_ColourMc2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_ColourMc2.Location = new System.Drawing.Point(10, 80);
            this.pnl_ColourMc2.Name = "pnl_ColourMc2";
            this.pnl_ColourMc2.Size = new System.Drawing.Size(16, 16);
            this.pnl_ColourMc2.TabIndex = 3;
            this.pnl_ColourMc2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourMc2_MouseDown);
            // 
            // pnl_ColourMc1
            // 
            this.pnl_ColourMc1.BackColor = System.Drawing.Color.Black;
            this.pnl_ColourMc1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_ColourMc1.Location = new System.Drawing.Point(10, 60);
            this.pnl_ColourMc1.Name = "pnl_ColourMc1";
            this.pnl_ColourMc1.Size = new System.Drawing.Size(16, 16);
            this.pnl_ColourMc1.TabIndex = 2;
            this.pnl_ColourMc1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourMc1_MouseDown);
            // 
            // pnl_ColourChr
            // 
            this.pnl_ColourChr.BackColor = System.Drawing.Color.LimeGreen;
            this.pnl_ColourChr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_ColourChr.Location = new System.Drawing.Point(10, 40);
            this.pnl_ColourChr.Name = "pnl_ColourChr";
            this.pnl_ColourChr.Size = new System.Drawing.Size(16, 16);
            this.pnl_ColourChr.TabIndex = 1;
            this.pnl_ColourChr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourChr_MouseDown);
            // 
            // pnl_ColourBgr
            // 
            this.pnl_ColourBgr.BackColor = System.Drawing.Color.SaddleBrown;
            this.pnl_ColourBgr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_ColourBgr.Location = new System.Drawing.Point(10, 20);
            this.pnl_ColourBgr.Name = "pnl_ColourBgr";
            this.pnl_ColourBgr.Size = new System.Drawing.Size(16, 16);
            this.pnl_ColourBgr.TabIndex = 0;
            this.pnl_ColourBgr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourBgr_MouseDown);
            // 
            // gbox_Materials
            // 
            this.gbox_Materials.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbox_Materials.Controls.Add(this.pbox_Materials);
            this.gbox_Materials.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbox_Materials.Location = new System.Drawing.Point(5, 170);
            this.gbox_Materials.Name = "gbox_Materials";
            this.gbox_Materials.Size = new System.Drawing.Size(181, 70);
            this.gbox_Materials.TabIndex = 1;
            this.gbox_Materials.TabStop = false;
            this.gbox_Materials.Text = "Char materials";
            // 
            // pbox_Materials
            // 
            this.pbox_Materials.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pbox_Materials.Location = new System.Drawing.Point(10, 20);
            this.pbox_Materials.Name = "pbox_Materials";
            this.pbox_Materials.Size = new System.Drawing.Size(160, 32);
            this.pbox_Materials.TabIndex = 0;
            this.pbox_Materials.TabStop = false;
            this.pbox_Materials.MouseLeave += new System.EventHandler(this.pbox_Materials_MouseLeave);
            this.pbox_Materials.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_Materials_MouseMove);
            this.pbox_Materials.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_Materials_MouseDown);
            this.pbox_Materials.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Materials_Paint);
            // 
            // gbox_MultiColourMode
            // 
            this.gbox_MultiColourMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbox_MultiColourMode.Controls.Add(this.rdo_MulticolourOff);
            this.gbox_MultiColourMode.Controls.Add(this.rdo_MulticolourOn);
            this.gbox_MultiColourMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbox_MultiColourMode.Location = new System.Drawing.Point(5, 245);
            this.gbox_MultiColourMode.Name = "gbox_MultiColourMode";
            this.gbox_MultiColourMode.Size = new System.Drawing.Size(181, 75);
            this.gbox_MultiColourMode.TabIndex = 2;
            this.gbox_MultiColourMode.TabStop = false;
            this.gbox_MultiColourMode.Text = "Multi-colour mode";
            // 
            // rdo_MulticolourOff
            // 
            this.rdo_MulticolourOff.AutoSize = true;
            this.rdo_MulticolourOff.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_MulticolourOff.Location = new System.Drawing.Point(10, 40);
            this.rdo_MulticolourOff.Name = "rdo_MulticolourOff";
            this.rdo_MulticolourOff.Size = new System.Drawing.Size(65, 17);
            this.rdo_MulticolourOff.TabIndex = 1;
            this.rdo_MulticolourOff.Text = "Disabled";
            this.rdo_MulticolourOff.UseVisualStyleBackColor = true;
            this.rdo_MulticolourOff.CheckedChanged += new System.EventHandler(this.rdo_MulticolourOff_CheckedChanged);
            // 
            // rdo_MulticolourOn
            // 
            this.rdo_MulticolourOn.AutoSize = true;
            this.rdo_MulticolourOn.Checked = true;
            this.rdo_MulticolourOn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_MulticolourOn.Location = new System.Drawing.Point(10, 20);
            this.rdo_MulticolourOn.Name = "rdo_MulticolourOn";
            this.rdo_MulticolourOn.Size = new System.Drawing.Size(63, 17);
            this.rdo_MulticolourOn.TabIndex = 0;
            this.rdo_MulticolourOn.TabStop = true;
            this.rdo_MulticolourOn.Text = "Enabled";
            this.rdo_MulticolourOn.UseVisualStyleBackColor = true;
            this.rdo_MulticolourOn.CheckedChanged += new System.EventHandler(this.rdo_MulticolourOn_CheckedChanged);
            // 
            // gbox_ColouringMethod
            // 
            this.gbox_ColouringMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbox_ColouringMethod.Controls.Add(this.rdo_ColouringPerChar);
            this.gbox_ColouringMethod.Controls.Add(this.rdo_ColouringPerTile);
            this.gbox_ColouringMethod.Controls.Add(this.rdo_ColouringPerMap);
            this.gbox_ColouringMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbox_ColouringMethod.Location = new System.Drawing.Point(5, 325);
            this.gbox_ColouringMethod.Name = "gbox_ColouringMethod";
            this.gbox_ColouringMethod.Size = new System.Drawing.Size(181, 95);
            this.gbox_ColouringMethod.TabIndex = 3;
            this.gbox_ColouringMethod.TabStop = false;
            this.gbox_ColouringMethod.Text = "Colouring method";
            // 
            // rdo_ColouringPerChar
            // 
            this.rdo_ColouringPerChar.AutoSize = true;
            this.rdo_ColouringPerChar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColouringPerChar.Location = new System.Drawing.Point(10, 60);
            this.rdo_ColouringPerChar.Name = "rdo_ColouringPerChar";
            this.rdo_ColouringPerChar.Size = new System.Drawing.Size(92, 17);
            this.rdo_ColouringPerChar.TabIndex = 2;
            this.rdo_ColouringPerChar.Text = "Per Character";
            this.rdo_ColouringPerChar.UseVisualStyleBackColor = true;
            this.rdo_ColouringPerChar.CheckedChanged += new System.EventHandler(this.rdo_ColouringPerChar_CheckedChanged);
            // 
            // rdo_ColouringPerTile
            // 
            this.rdo_ColouringPerTile.AutoSize = true;
            this.rdo_ColouringPerTile.Checked = true;
            this.rdo_ColouringPerTile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColouringPerTile.Location = new System.Drawing.Point(10, 40);
            this.rdo_ColouringPerTile.Name = "rdo_ColouringPerTile";
            this.rdo_ColouringPerTile.Size = new System.Drawing.Size(60, 17);
            this.rdo_ColouringPerTile.TabIndex = 1;
            this.rdo_ColouringPerTile.TabStop = true;
            this.rdo_ColouringPerTile.Text = "Per Tile";
            this.rdo_ColouringPerTile.UseVisualStyleBackColor = true;
            this.rdo_ColouringPerTile.CheckedChanged += new System.EventHandler(this.rdo_ColouringPerTile_CheckedChanged);
            // 
            // rdo_ColouringPerMap
            // 
            this.rdo_ColouringPerMap.AutoSize = true;
            this.rdo_ColouringPerMap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColouringPerMap.Location = new System.Drawing.Point(10, 20);
            this.rdo_ColouringPerMap.Name = "rdo_ColouringPerMap";
            this.rdo_ColouringPerMap.Size = new System.Drawing.Size(64, 17);
            this.rdo_ColouringPerMap.TabIndex = 0;
            this.rdo_ColouringPerMap.Text = "Per Map";
            this.rdo_ColouringPerMap.UseVisualStyleBackColor = true;
            this.rdo_ColouringPerMap.CheckedChanged += new System.EventHandler(this.rdo_ColouringPerMap_CheckedChanged);
            // 
            // gbox_TileSystem
            // 
            this.gbox_TileSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbox_TileSystem.Controls.Add(this.rdo_TileSystemOff);
            this.gbox_TileSystem.Controls.Add(this.rdo_TileSystemOn);
            this.gbox_TileSystem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbox_TileSystem.Location = new System.Drawing.Point(5, 425);
            this.gbox_TileSystem.Name = "gbox_TileSystem";
            this.gbox_TileSystem.Size = new System.Drawing.Size(181, 75);
            this.gbox_TileSystem.TabIndex = 4;
            this.gbox_TileSystem.TabStop = false;
            this.gbox_TileSystem.Text = "Tiles";
            // 
            // rdo_TileSystemOff
            // 
            this.rdo_TileSystemOff.AutoSize = true;
            this.rdo_TileSystemOff.Checked = true;
            this.rdo_TileSystemOff.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_TileSystemOff.Location = new System.Drawing.Point(10, 40);
            this.rdo_TileSystemOff.Name = "rdo_TileSystemOff";
            this.rdo_TileSystemOff.Size = new System.Drawing.Size(65, 17);
            this.rdo_TileSystemOff.TabIndex = 1;
            this.rdo_TileSystemOff.TabStop = true;
            this.rdo_TileSystemOff.Text = "Disabled";
            this.rdo_TileSystemOff.UseVisualStyleBackColor = true;
            this.rdo_TileSystemOff.CheckedChanged += new System.EventHandler(this.rdo_TileSystemOff_CheckedChanged);
            // 
            // rdo_TileSystemOn
            // 
            this.rdo_TileSystemOn.AutoSize = true;
            this.rdo_TileSystemOn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_TileSystemOn.Location = new System.Drawing.Point(10, 20);
            this.rdo_TileSystemOn.Name = "rdo_TileSystemOn";
            this.rdo_TileSystemOn.Size = new System.Drawing.Size(63, 17);
            this.rdo_TileSystemOn.TabIndex = 0;
            this.rdo_TileSystemOn.Text = "Enabled";
            this.rdo_TileSystemOn.UseVisualStyleBackColor = true;
            this.rdo_TileSystemOn.CheckedChanged += new System.EventHandler(this.rdo_TileSystemOn_CheckedChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 522);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(192, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel1
            // 
            this.statusLabel1.Name = "statusLabel1";
            this.statusLabel1.Size = new System.Drawing.Size(38, 17);
            this.statusLabel1.Text = "Ready";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Silver;
            this.imageList1.Images.SetKeyName(0, "pal64_160x32_normal.bmp");
            this.imageList1.Images.SetKeyName(1, "pal64_160x32_mcmode.bmp");
            this.imageList1.Images.SetKeyName(2, "pal64_160x32_materials.bmp");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Silver;
            this.imageList2.Images.SetKeyName(0, "MarkColour20x16.bmp");
            this.imageList2.Images.SetKeyName(1, "MarkMaterial20x16.bmp");
            // 
            // Form_Project_Free
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(192, 544);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gbox_TileSystem);
            this.Controls.Add(this.gbox_ColouringMethod);
            this.Controls.Add(this.gbox_MultiColourMode);
            this.Controls.Add(this.gbox_Materials);
            this.Controls.Add(this.gbox_Colours);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Project_Free";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Project Palette";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Project_FormClosing);

            this.gbox_Colours.ResumeLayout(false);
            this.gbox_Colours.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(this.pbox_Colours)).EndInit();
            this.gbox_Materials.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.pbox_Materials)).EndInit();
            this.gbox_MultiColourMode.ResumeLayout(false);
            this.gbox_MultiColourMode.PerformLayout();
            this.gbox_ColouringMethod.ResumeLayout(false);
            this.gbox_ColouringMethod.PerformLayout();
            this.gbox_TileSystem.ResumeLayout(false);
            this.gbox_TileSystem.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbox_Colours;
        private System.Windows.Forms.GroupBox gbox_Materials;
        private System.Windows.Forms.GroupBox gbox_MultiColourMode;
        private System.Windows.Forms.GroupBox gbox_ColouringMethod;
        private System.Windows.Forms.GroupBox gbox_TileSystem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel1;
        private System.Windows.Forms.Panel pnl_ColourMc2;
        private System.Windows.Forms.Panel pnl_ColourMc1;
        private System.Windows.Forms.Panel pnl_ColourChr;
        private System.Windows.Forms.Panel pnl_ColourBgr;
        private System.Windows.Forms.RadioButton rdo_ColourMc2;
        private System.Windows.Forms.RadioButton rdo_ColourMc1;
        private System.Windows.Forms.RadioButton rdo_ColourChr;
        private System.Windows.Forms.RadioButton rdo_ColourBgr;
        private System.Windows.Forms.PictureBox pbox_Colours;
        private System.Windows.Forms.PictureBox pbox_Materials;
        private System.Windows.Forms.RadioButton rdo_MulticolourOff;
        private System.Windows.Forms.RadioButton rdo_MulticolourOn;
        private System.Windows.Forms.RadioButton rdo_ColouringPerChar;
        private System.Windows.Forms.RadioButton rdo_ColouringPerTile;
        private System.Windows.Forms.RadioButton rdo_ColouringPerMap;
        private System.Windows.Forms.RadioButton rdo_TileSystemOff;
        private System.Windows.Forms.RadioButton rdo_TileSystemOn;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
    }
}
