namespace CharPad
{
	partial class Form_CP_Project
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CP_Project));
			this.gbox_Colours = new System.Windows.Forms.GroupBox();
			this.pbox_Colours = new System.Windows.Forms.PictureBox();
			this.rdo_ColourBg3Mc2 = new System.Windows.Forms.RadioButton();
			this.rdo_ColourBg2Mc1 = new System.Windows.Forms.RadioButton();
			this.rdo_ColourChr = new System.Windows.Forms.RadioButton();
			this.rdo_ColourBg1 = new System.Windows.Forms.RadioButton();
			this.pan_ColourBg3Mc2 = new System.Windows.Forms.Panel();
			this.pan_ColourBg2Mc1 = new System.Windows.Forms.Panel();
			this.pan_ColourChr = new System.Windows.Forms.Panel();
			this.pan_ColourBg1 = new System.Windows.Forms.Panel();
			this.gbox_Materials = new System.Windows.Forms.GroupBox();
			this.pbox_Materials = new System.Windows.Forms.PictureBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.cbox_DisplayMode = new System.Windows.Forms.ComboBox();
			this.lab_DisplayMode = new System.Windows.Forms.Label();
			this.cbox_ColouringMethod = new System.Windows.Forms.ComboBox();
			this.lab_ColouringMethod = new System.Windows.Forms.Label();
			this.cbox_TileSet = new System.Windows.Forms.ComboBox();
			this.lab_TileSet = new System.Windows.Forms.Label();
			this.gbox_Colours.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Colours)).BeginInit();
			this.gbox_Materials.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Materials)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbox_Colours
			// 
			this.gbox_Colours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gbox_Colours.Controls.Add(this.pbox_Colours);
			this.gbox_Colours.Controls.Add(this.rdo_ColourBg3Mc2);
			this.gbox_Colours.Controls.Add(this.rdo_ColourBg2Mc1);
			this.gbox_Colours.Controls.Add(this.rdo_ColourChr);
			this.gbox_Colours.Controls.Add(this.rdo_ColourBg1);
			this.gbox_Colours.Controls.Add(this.pan_ColourBg3Mc2);
			this.gbox_Colours.Controls.Add(this.pan_ColourBg2Mc1);
			this.gbox_Colours.Controls.Add(this.pan_ColourChr);
			this.gbox_Colours.Controls.Add(this.pan_ColourBg1);
			this.gbox_Colours.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbox_Colours.Location = new System.Drawing.Point(5, 5);
			this.gbox_Colours.Name = "gbox_Colours";
			this.gbox_Colours.Size = new System.Drawing.Size(181, 159);
			this.gbox_Colours.TabIndex = 0;
			this.gbox_Colours.TabStop = false;
			this.gbox_Colours.Text = "Colours";
			// 
			// pbox_Colours
			// 
			this.pbox_Colours.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_Colours.Location = new System.Drawing.Point(10, 113);
			this.pbox_Colours.Name = "pbox_Colours";
			this.pbox_Colours.Size = new System.Drawing.Size(160, 32);
			this.pbox_Colours.TabIndex = 8;
			this.pbox_Colours.TabStop = false;
			this.pbox_Colours.MouseLeave += new System.EventHandler(this.pbox_Colours_MouseLeave);
			this.pbox_Colours.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_Colours_MouseMove);
			this.pbox_Colours.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_Colours_MouseDown);
			this.pbox_Colours.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Colours_Paint);
			// 
			// rdo_ColourBg3Mc2
			// 
			this.rdo_ColourBg3Mc2.AutoSize = true;
			this.rdo_ColourBg3Mc2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdo_ColourBg3Mc2.Location = new System.Drawing.Point(35, 80);
			this.rdo_ColourBg3Mc2.Name = "rdo_ColourBg3Mc2";
			this.rdo_ColourBg3Mc2.Size = new System.Drawing.Size(97, 17);
			this.rdo_ColourBg3Mc2.TabIndex = 3;
			this.rdo_ColourBg3Mc2.Text = "Multi-colour #2";
			this.rdo_ColourBg3Mc2.UseVisualStyleBackColor = true;
			this.rdo_ColourBg3Mc2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourBg3Mc2_MouseDown);
			// 
			// rdo_ColourBg2Mc1
			// 
			this.rdo_ColourBg2Mc1.AutoSize = true;
			this.rdo_ColourBg2Mc1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdo_ColourBg2Mc1.Location = new System.Drawing.Point(35, 60);
			this.rdo_ColourBg2Mc1.Name = "rdo_ColourBg2Mc1";
			this.rdo_ColourBg2Mc1.Size = new System.Drawing.Size(97, 17);
			this.rdo_ColourBg2Mc1.TabIndex = 2;
			this.rdo_ColourBg2Mc1.Text = "Multi-colour #1";
			this.rdo_ColourBg2Mc1.UseVisualStyleBackColor = true;
			this.rdo_ColourBg2Mc1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourBg2Mc1_MouseDown);
			// 
			// rdo_ColourChr
			// 
			this.rdo_ColourChr.AutoSize = true;
			this.rdo_ColourChr.Checked = true;
			this.rdo_ColourChr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdo_ColourChr.Location = new System.Drawing.Point(35, 40);
			this.rdo_ColourChr.Name = "rdo_ColourChr";
			this.rdo_ColourChr.Size = new System.Drawing.Size(48, 17);
			this.rdo_ColourChr.TabIndex = 0;
			this.rdo_ColourChr.TabStop = true;
			this.rdo_ColourChr.Text = "Char";
			this.rdo_ColourChr.UseVisualStyleBackColor = true;
			this.rdo_ColourChr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourChr_MouseDown);
			// 
			// rdo_ColourBg1
			// 
			this.rdo_ColourBg1.AutoSize = true;
			this.rdo_ColourBg1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdo_ColourBg1.Location = new System.Drawing.Point(35, 20);
			this.rdo_ColourBg1.Name = "rdo_ColourBg1";
			this.rdo_ColourBg1.Size = new System.Drawing.Size(81, 17);
			this.rdo_ColourBg1.TabIndex = 1;
			this.rdo_ColourBg1.Text = "Background";
			this.rdo_ColourBg1.UseVisualStyleBackColor = true;
			this.rdo_ColourBg1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourBg1_MouseDown);
			// 
			// pan_ColourBg3Mc2
			// 
			this.pan_ColourBg3Mc2.BackColor = System.Drawing.Color.White;
			this.pan_ColourBg3Mc2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pan_ColourBg3Mc2.Location = new System.Drawing.Point(10, 80);
			this.pan_ColourBg3Mc2.Name = "pan_ColourBg3Mc2";
			this.pan_ColourBg3Mc2.Size = new System.Drawing.Size(16, 16);
			this.pan_ColourBg3Mc2.TabIndex = 3;
			this.pan_ColourBg3Mc2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourBg3Mc2_MouseDown);
			// 
			// pan_ColourBg2Mc1
			// 
			this.pan_ColourBg2Mc1.BackColor = System.Drawing.Color.Black;
			this.pan_ColourBg2Mc1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pan_ColourBg2Mc1.Location = new System.Drawing.Point(10, 60);
			this.pan_ColourBg2Mc1.Name = "pan_ColourBg2Mc1";
			this.pan_ColourBg2Mc1.Size = new System.Drawing.Size(16, 16);
			this.pan_ColourBg2Mc1.TabIndex = 2;
			this.pan_ColourBg2Mc1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourBg2Mc1_MouseDown);
			// 
			// pan_ColourChr
			// 
			this.pan_ColourChr.BackColor = System.Drawing.Color.LimeGreen;
			this.pan_ColourChr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pan_ColourChr.Location = new System.Drawing.Point(10, 40);
			this.pan_ColourChr.Name = "pan_ColourChr";
			this.pan_ColourChr.Size = new System.Drawing.Size(16, 16);
			this.pan_ColourChr.TabIndex = 1;
			this.pan_ColourChr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourChr_MouseDown);
			// 
			// pan_ColourBg1
			// 
			this.pan_ColourBg1.BackColor = System.Drawing.Color.Blue;
			this.pan_ColourBg1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pan_ColourBg1.Location = new System.Drawing.Point(10, 20);
			this.pan_ColourBg1.Name = "pan_ColourBg1";
			this.pan_ColourBg1.Size = new System.Drawing.Size(16, 16);
			this.pan_ColourBg1.TabIndex = 0;
			this.pan_ColourBg1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourBg1_MouseDown);
			// 
			// gbox_Materials
			// 
			this.gbox_Materials.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gbox_Materials.Controls.Add(this.pbox_Materials);
			this.gbox_Materials.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbox_Materials.Location = new System.Drawing.Point(5, 170);
			this.gbox_Materials.Name = "gbox_Materials";
			this.gbox_Materials.Size = new System.Drawing.Size(180, 68);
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
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 450);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(189, 22);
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
			// cbox_DisplayMode
			// 
			this.cbox_DisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbox_DisplayMode.FormattingEnabled = true;
			this.cbox_DisplayMode.Location = new System.Drawing.Point(5, 265);
			this.cbox_DisplayMode.Name = "cbox_DisplayMode";
			this.cbox_DisplayMode.Size = new System.Drawing.Size(180, 21);
			this.cbox_DisplayMode.TabIndex = 5;
			this.cbox_DisplayMode.SelectedIndexChanged += new System.EventHandler(this.cbox_DisplayMode_SelectedIndexChanged);
			// 
			// lab_DisplayMode
			// 
			this.lab_DisplayMode.AutoSize = true;
			this.lab_DisplayMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_DisplayMode.Location = new System.Drawing.Point(5, 245);
			this.lab_DisplayMode.Name = "lab_DisplayMode";
			this.lab_DisplayMode.Size = new System.Drawing.Size(83, 13);
			this.lab_DisplayMode.TabIndex = 9;
			this.lab_DisplayMode.Text = "Display mode";
			// 
			// cbox_ColouringMethod
			// 
			this.cbox_ColouringMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbox_ColouringMethod.FormattingEnabled = true;
			this.cbox_ColouringMethod.Location = new System.Drawing.Point(5, 320);
			this.cbox_ColouringMethod.Name = "cbox_ColouringMethod";
			this.cbox_ColouringMethod.Size = new System.Drawing.Size(180, 21);
			this.cbox_ColouringMethod.TabIndex = 6;
			this.cbox_ColouringMethod.SelectedIndexChanged += new System.EventHandler(this.cbox_ColouringMethod_SelectedIndexChanged);
			// 
			// lab_ColouringMethod
			// 
			this.lab_ColouringMethod.AutoSize = true;
			this.lab_ColouringMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_ColouringMethod.Location = new System.Drawing.Point(5, 300);
			this.lab_ColouringMethod.Name = "lab_ColouringMethod";
			this.lab_ColouringMethod.Size = new System.Drawing.Size(107, 13);
			this.lab_ColouringMethod.TabIndex = 11;
			this.lab_ColouringMethod.Text = "Colouring method";
			// 
			// cbox_TileSet
			// 
			this.cbox_TileSet.FormattingEnabled = true;
			this.cbox_TileSet.Location = new System.Drawing.Point(5, 375);
			this.cbox_TileSet.Name = "cbox_TileSet";
			this.cbox_TileSet.Size = new System.Drawing.Size(180, 21);
			this.cbox_TileSet.TabIndex = 7;
			this.cbox_TileSet.SelectedIndexChanged += new System.EventHandler(this.cbox_TileSet_SelectedIndexChanged);
			// 
			// lab_TileSet
			// 
			this.lab_TileSet.AutoSize = true;
			this.lab_TileSet.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_TileSet.Location = new System.Drawing.Point(5, 355);
			this.lab_TileSet.Name = "lab_TileSet";
			this.lab_TileSet.Size = new System.Drawing.Size(48, 13);
			this.lab_TileSet.TabIndex = 13;
			this.lab_TileSet.Text = "Tile set";
			// 
			// Form_CP_Project
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(189, 472);
			this.Controls.Add(this.lab_TileSet);
			this.Controls.Add(this.cbox_TileSet);
			this.Controls.Add(this.lab_ColouringMethod);
			this.Controls.Add(this.cbox_ColouringMethod);
			this.Controls.Add(this.lab_DisplayMode);
			this.Controls.Add(this.cbox_DisplayMode);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.gbox_Materials);
			this.Controls.Add(this.gbox_Colours);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form_CP_Project";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Project Palette";
			this.Click += new System.EventHandler(this.Form_CP_Project_Click);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_CP_Project_FormClosing);
			this.gbox_Colours.ResumeLayout(false);
			this.gbox_Colours.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Colours)).EndInit();
			this.gbox_Materials.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbox_Materials)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox gbox_Colours;
		private System.Windows.Forms.GroupBox gbox_Materials;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel1;
		private System.Windows.Forms.Panel pan_ColourBg3Mc2;
		private System.Windows.Forms.Panel pan_ColourBg2Mc1;
		private System.Windows.Forms.Panel pan_ColourChr;
		private System.Windows.Forms.Panel pan_ColourBg1;
		private System.Windows.Forms.RadioButton rdo_ColourBg3Mc2;
		private System.Windows.Forms.RadioButton rdo_ColourBg2Mc1;
		private System.Windows.Forms.RadioButton rdo_ColourChr;
		private System.Windows.Forms.RadioButton rdo_ColourBg1;
		private System.Windows.Forms.PictureBox pbox_Colours;
		private System.Windows.Forms.PictureBox pbox_Materials;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ComboBox cbox_DisplayMode;
		private System.Windows.Forms.Label lab_DisplayMode;
		private System.Windows.Forms.ComboBox cbox_ColouringMethod;
		private System.Windows.Forms.Label lab_ColouringMethod;
		private System.Windows.Forms.ComboBox cbox_TileSet;
		private System.Windows.Forms.Label lab_TileSet;
	}
}
