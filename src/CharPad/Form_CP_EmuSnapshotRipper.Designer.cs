namespace CharPad
{
	partial class Form_CP_EmuSnapshotRipper
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CP_EmuSnapshotRipper));
			this.scrb_CharsSlot = new System.Windows.Forms.HScrollBar();
			this.scrb_CharAttribsPage = new System.Windows.Forms.HScrollBar();
			this.scrb_TilesPage = new System.Windows.Forms.HScrollBar();
			this.scrb_MapPage = new System.Windows.Forms.HScrollBar();
			this.lab_Chars = new System.Windows.Forms.Label();
			this.lab_CharAttribs = new System.Windows.Forms.Label();
			this.lab_Tiles = new System.Windows.Forms.Label();
			this.lab_Map = new System.Windows.Forms.Label();
			this.lab_MapHeight = new System.Windows.Forms.Label();
			this.lab_MapWidth = new System.Windows.Forms.Label();
			this.updn_MapHeight = new System.Windows.Forms.NumericUpDown();
			this.updn_MapWidth = new System.Windows.Forms.NumericUpDown();
			this.updn_MapCipherXor = new System.Windows.Forms.NumericUpDown();
			this.updn_MapCipherRor = new System.Windows.Forms.NumericUpDown();
			this.lab_MapCipherRor = new System.Windows.Forms.Label();
			this.lab_MapCipherXor = new System.Windows.Forms.Label();
			this.cbox_TileDataFormat = new System.Windows.Forms.ComboBox();
			this.lab_TileDataFormat = new System.Windows.Forms.Label();
			this.lab_MapDataFormat = new System.Windows.Forms.Label();
			this.cbox_MapDataFormat = new System.Windows.Forms.ComboBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnu_FILE = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_OpenSnapshot = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SaveRAMDump = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_OPTIONS = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ConfigReset = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ConfigRecall = new System.Windows.Forms.ToolStripMenuItem();
			this.lab_MapOfst = new System.Windows.Forms.Label();
			this.lab_TilesOfst = new System.Windows.Forms.Label();
			this.lab_CharsAttribsOfst = new System.Windows.Forms.Label();
			this.updn_MapOfst = new System.Windows.Forms.NumericUpDown();
			this.updn_TilesOfst = new System.Windows.Forms.NumericUpDown();
			this.updn_CharAttribsOfst = new System.Windows.Forms.NumericUpDown();
			this.btn_Close = new System.Windows.Forms.Button();
			this.dlg_OpenSnapshot = new System.Windows.Forms.OpenFileDialog();
			this.dlg_SaveDump = new System.Windows.Forms.SaveFileDialog();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lab_CharsAddr = new System.Windows.Forms.Label();
			this.lab_CharAttribsAddr = new System.Windows.Forms.Label();
			this.lab_TilesAddr = new System.Windows.Forms.Label();
			this.lab_MapAddr = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.updn_MapHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_MapWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_MapCipherXor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_MapCipherRor)).BeginInit();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updn_MapOfst)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_TilesOfst)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_CharAttribsOfst)).BeginInit();
			this.SuspendLayout();
			// 
			// scrb_CharsSlot
			// 
			this.scrb_CharsSlot.LargeChange = 1;
			this.scrb_CharsSlot.Location = new System.Drawing.Point(5, 55);
			this.scrb_CharsSlot.Maximum = 31;
			this.scrb_CharsSlot.Name = "scrb_CharsSlot";
			this.scrb_CharsSlot.Size = new System.Drawing.Size(428, 16);
			this.scrb_CharsSlot.TabIndex = 0;
			this.scrb_CharsSlot.ValueChanged += new System.EventHandler(this.scrb_CharsSlot_ValueChanged);
			// 
			// scrb_CharAttribsPage
			// 
			this.scrb_CharAttribsPage.LargeChange = 1;
			this.scrb_CharAttribsPage.Location = new System.Drawing.Point(5, 100);
			this.scrb_CharAttribsPage.Maximum = 255;
			this.scrb_CharAttribsPage.Name = "scrb_CharAttribsPage";
			this.scrb_CharAttribsPage.Size = new System.Drawing.Size(428, 16);
			this.scrb_CharAttribsPage.TabIndex = 1;
			this.scrb_CharAttribsPage.ValueChanged += new System.EventHandler(this.scrb_CharAttribsPage_ValueChanged);
			// 
			// scrb_TilesPage
			// 
			this.scrb_TilesPage.LargeChange = 1;
			this.scrb_TilesPage.Location = new System.Drawing.Point(5, 145);
			this.scrb_TilesPage.Maximum = 255;
			this.scrb_TilesPage.Name = "scrb_TilesPage";
			this.scrb_TilesPage.Size = new System.Drawing.Size(428, 16);
			this.scrb_TilesPage.TabIndex = 2;
			this.scrb_TilesPage.ValueChanged += new System.EventHandler(this.scrb_TilesPage_ValueChanged);
			// 
			// scrb_MapPage
			// 
			this.scrb_MapPage.LargeChange = 1;
			this.scrb_MapPage.Location = new System.Drawing.Point(5, 190);
			this.scrb_MapPage.Maximum = 255;
			this.scrb_MapPage.Name = "scrb_MapPage";
			this.scrb_MapPage.Size = new System.Drawing.Size(428, 16);
			this.scrb_MapPage.TabIndex = 3;
			this.scrb_MapPage.ValueChanged += new System.EventHandler(this.scrb_MapPage_ValueChanged);
			// 
			// lab_Chars
			// 
			this.lab_Chars.AutoSize = true;
			this.lab_Chars.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_Chars.Location = new System.Drawing.Point(5, 35);
			this.lab_Chars.Name = "lab_Chars";
			this.lab_Chars.Size = new System.Drawing.Size(116, 13);
			this.lab_Chars.TabIndex = 4;
			this.lab_Chars.Text = "Character Set (2k slot)";
			// 
			// lab_CharAttribs
			// 
			this.lab_CharAttribs.AutoSize = true;
			this.lab_CharAttribs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_CharAttribs.Location = new System.Drawing.Point(5, 80);
			this.lab_CharAttribs.Name = "lab_CharAttribs";
			this.lab_CharAttribs.Size = new System.Drawing.Size(187, 13);
			this.lab_CharAttribs.TabIndex = 5;
			this.lab_CharAttribs.Text = "Character Attributes (256 byte page)";
			// 
			// lab_Tiles
			// 
			this.lab_Tiles.AutoSize = true;
			this.lab_Tiles.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_Tiles.Location = new System.Drawing.Point(5, 125);
			this.lab_Tiles.Name = "lab_Tiles";
			this.lab_Tiles.Size = new System.Drawing.Size(123, 13);
			this.lab_Tiles.TabIndex = 6;
			this.lab_Tiles.Text = "Tile Set (256 byte page)";
			// 
			// lab_Map
			// 
			this.lab_Map.AutoSize = true;
			this.lab_Map.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_Map.Location = new System.Drawing.Point(5, 170);
			this.lab_Map.Name = "lab_Map";
			this.lab_Map.Size = new System.Drawing.Size(108, 13);
			this.lab_Map.TabIndex = 7;
			this.lab_Map.Text = "Map (256 byte page)";
			// 
			// lab_MapHeight
			// 
			this.lab_MapHeight.AutoSize = true;
			this.lab_MapHeight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_MapHeight.Location = new System.Drawing.Point(5, 250);
			this.lab_MapHeight.Name = "lab_MapHeight";
			this.lab_MapHeight.Size = new System.Drawing.Size(61, 13);
			this.lab_MapHeight.TabIndex = 17;
			this.lab_MapHeight.Text = "Map Height";
			// 
			// lab_MapWidth
			// 
			this.lab_MapWidth.AutoSize = true;
			this.lab_MapWidth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_MapWidth.Location = new System.Drawing.Point(5, 225);
			this.lab_MapWidth.Name = "lab_MapWidth";
			this.lab_MapWidth.Size = new System.Drawing.Size(58, 13);
			this.lab_MapWidth.TabIndex = 16;
			this.lab_MapWidth.Text = "Map Width";
			// 
			// updn_MapHeight
			// 
			this.updn_MapHeight.Location = new System.Drawing.Point(75, 250);
			this.updn_MapHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.updn_MapHeight.Name = "updn_MapHeight";
			this.updn_MapHeight.Size = new System.Drawing.Size(68, 21);
			this.updn_MapHeight.TabIndex = 15;
			this.updn_MapHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.updn_MapHeight.ValueChanged += new System.EventHandler(this.updn_MapHeight_ValueChanged);
			this.updn_MapHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.updn_KeyDown_DecInt);
			// 
			// updn_MapWidth
			// 
			this.updn_MapWidth.Location = new System.Drawing.Point(75, 220);
			this.updn_MapWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.updn_MapWidth.Name = "updn_MapWidth";
			this.updn_MapWidth.Size = new System.Drawing.Size(68, 21);
			this.updn_MapWidth.TabIndex = 14;
			this.updn_MapWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.updn_MapWidth.ValueChanged += new System.EventHandler(this.updn_MapWidth_ValueChanged);
			this.updn_MapWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.updn_KeyDown_DecInt);
			// 
			// updn_MapCipherXor
			// 
			this.updn_MapCipherXor.Hexadecimal = true;
			this.updn_MapCipherXor.Location = new System.Drawing.Point(375, 220);
			this.updn_MapCipherXor.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.updn_MapCipherXor.Name = "updn_MapCipherXor";
			this.updn_MapCipherXor.Size = new System.Drawing.Size(60, 21);
			this.updn_MapCipherXor.TabIndex = 36;
			this.updn_MapCipherXor.ValueChanged += new System.EventHandler(this.updn_MapCipherXor_ValueChanged);
			this.updn_MapCipherXor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.updn_KeyDown_HexInt);
			// 
			// updn_MapCipherRor
			// 
			this.updn_MapCipherRor.Hexadecimal = true;
			this.updn_MapCipherRor.Location = new System.Drawing.Point(375, 250);
			this.updn_MapCipherRor.Maximum = new decimal(new int[] { 7, 0, 0, 0 });
			this.updn_MapCipherRor.Name = "updn_MapCipherRor";
			this.updn_MapCipherRor.Size = new System.Drawing.Size(60, 21);
			this.updn_MapCipherRor.TabIndex = 35;
			this.updn_MapCipherRor.ValueChanged += new System.EventHandler(this.updn_MapCipherRor_ValueChanged);
			this.updn_MapCipherRor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.updn_KeyDown_HexInt);
			// 
			// lab_MapCipherRor
			// 
			this.lab_MapCipherRor.AutoSize = true;
			this.lab_MapCipherRor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_MapCipherRor.Location = new System.Drawing.Point(245, 250);
			this.lab_MapCipherRor.Name = "lab_MapCipherRor";
			this.lab_MapCipherRor.Size = new System.Drawing.Size(119, 13);
			this.lab_MapCipherRor.TabIndex = 34;
			this.lab_MapCipherRor.Text = "Map Data Cipher : ROR";
			// 
			// lab_MapCipherXor
			// 
			this.lab_MapCipherXor.AutoSize = true;
			this.lab_MapCipherXor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_MapCipherXor.Location = new System.Drawing.Point(245, 225);
			this.lab_MapCipherXor.Name = "lab_MapCipherXor";
			this.lab_MapCipherXor.Size = new System.Drawing.Size(118, 13);
			this.lab_MapCipherXor.TabIndex = 33;
			this.lab_MapCipherXor.Text = "Map Data Cipher : XOR";
			// 
			// cbox_TileDataFormat
			// 
			this.cbox_TileDataFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbox_TileDataFormat.FormattingEnabled = true;
			this.cbox_TileDataFormat.Location = new System.Drawing.Point(100, 285);
			this.cbox_TileDataFormat.Name = "cbox_TileDataFormat";
			this.cbox_TileDataFormat.Size = new System.Drawing.Size(92, 21);
			this.cbox_TileDataFormat.TabIndex = 32;
			this.cbox_TileDataFormat.SelectedIndexChanged += new System.EventHandler(this.cbox_TileDataFormat_SelectedIndexChanged);
			// 
			// lab_TileDataFormat
			// 
			this.lab_TileDataFormat.AutoSize = true;
			this.lab_TileDataFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_TileDataFormat.Location = new System.Drawing.Point(5, 290);
			this.lab_TileDataFormat.Name = "lab_TileDataFormat";
			this.lab_TileDataFormat.Size = new System.Drawing.Size(86, 13);
			this.lab_TileDataFormat.TabIndex = 31;
			this.lab_TileDataFormat.Text = "Tile Data Format";
			// 
			// lab_MapDataFormat
			// 
			this.lab_MapDataFormat.AutoSize = true;
			this.lab_MapDataFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_MapDataFormat.Location = new System.Drawing.Point(5, 315);
			this.lab_MapDataFormat.Name = "lab_MapDataFormat";
			this.lab_MapDataFormat.Size = new System.Drawing.Size(90, 13);
			this.lab_MapDataFormat.TabIndex = 30;
			this.lab_MapDataFormat.Text = "Map Data Format";
			// 
			// cbox_MapDataFormat
			// 
			this.cbox_MapDataFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbox_MapDataFormat.FormattingEnabled = true;
			this.cbox_MapDataFormat.Location = new System.Drawing.Point(100, 310);
			this.cbox_MapDataFormat.Name = "cbox_MapDataFormat";
			this.cbox_MapDataFormat.Size = new System.Drawing.Size(92, 21);
			this.cbox_MapDataFormat.TabIndex = 29;
			this.cbox_MapDataFormat.SelectedIndexChanged += new System.EventHandler(this.cbox_MapDataFormat_SelectedIndexChanged);
			// 
			// menuStrip1
			// 
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnu_FILE,
			this.mnu_OPTIONS});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip1.Size = new System.Drawing.Size(552, 24);
			this.menuStrip1.TabIndex = 37;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// mnu_FILE
			// 
			this.mnu_FILE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnu_OpenSnapshot,
			this.mnu_SaveRAMDump,
			this.toolStripSeparator1,
			this.mnu_Exit});
			this.mnu_FILE.Name = "mnu_FILE";
			this.mnu_FILE.Size = new System.Drawing.Size(35, 20);
			this.mnu_FILE.Text = "File";
			// 
			// mnu_OpenSnapshot
			// 
			this.mnu_OpenSnapshot.Image = ((System.Drawing.Image)(resources.GetObject("mnu_OpenSnapshot.Image")));
			this.mnu_OpenSnapshot.Name = "mnu_OpenSnapshot";
			this.mnu_OpenSnapshot.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.mnu_OpenSnapshot.Size = new System.Drawing.Size(207, 26);
			this.mnu_OpenSnapshot.Text = "Open Snapshot...";
			this.mnu_OpenSnapshot.Click += new System.EventHandler(this.mnu_OpenSnapshot_Click);
			// 
			// mnu_SaveRAMDump
			// 
			this.mnu_SaveRAMDump.Image = ((System.Drawing.Image)(resources.GetObject("mnu_SaveRAMDump.Image")));
			this.mnu_SaveRAMDump.Name = "mnu_SaveRAMDump";
			this.mnu_SaveRAMDump.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.mnu_SaveRAMDump.Size = new System.Drawing.Size(207, 26);
			this.mnu_SaveRAMDump.Text = "Save RAM Dump...";
			this.mnu_SaveRAMDump.Click += new System.EventHandler(this.mnu_SaveRAMDump_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
			// 
			// mnu_Exit
			// 
			this.mnu_Exit.Name = "mnu_Exit";
			this.mnu_Exit.Size = new System.Drawing.Size(207, 26);
			this.mnu_Exit.Text = "Exit";
			this.mnu_Exit.Click += new System.EventHandler(this.mnu_Exit_Click);
			// 
			// mnu_OPTIONS
			// 
			this.mnu_OPTIONS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnu_ConfigReset,
			this.mnu_ConfigRecall});
			this.mnu_OPTIONS.Name = "mnu_OPTIONS";
			this.mnu_OPTIONS.Size = new System.Drawing.Size(56, 20);
			this.mnu_OPTIONS.Text = "Options";
			// 
			// mnu_ConfigReset
			// 
			this.mnu_ConfigReset.Name = "mnu_ConfigReset";
			this.mnu_ConfigReset.Size = new System.Drawing.Size(253, 22);
			this.mnu_ConfigReset.Text = "Reset Configuration";
			this.mnu_ConfigReset.Click += new System.EventHandler(this.mnu_ConfigReset_Click);
			// 
			// mnu_ConfigRecall
			// 
			this.mnu_ConfigRecall.Enabled = false;
			this.mnu_ConfigRecall.Name = "mnu_ConfigRecall";
			this.mnu_ConfigRecall.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.mnu_ConfigRecall.Size = new System.Drawing.Size(253, 22);
			this.mnu_ConfigRecall.Text = "Recall Previous Configuration";
			this.mnu_ConfigRecall.Click += new System.EventHandler(this.mnu_ConfigRecall_Click);
			// 
			// lab_MapOfst
			// 
			this.lab_MapOfst.AutoSize = true;
			this.lab_MapOfst.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_MapOfst.Location = new System.Drawing.Point(440, 190);
			this.lab_MapOfst.Name = "lab_MapOfst";
			this.lab_MapOfst.Size = new System.Drawing.Size(38, 13);
			this.lab_MapOfst.TabIndex = 43;
			this.lab_MapOfst.Text = "Offset";
			// 
			// lab_TilesOfst
			// 
			this.lab_TilesOfst.AutoSize = true;
			this.lab_TilesOfst.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_TilesOfst.Location = new System.Drawing.Point(440, 145);
			this.lab_TilesOfst.Name = "lab_TilesOfst";
			this.lab_TilesOfst.Size = new System.Drawing.Size(38, 13);
			this.lab_TilesOfst.TabIndex = 42;
			this.lab_TilesOfst.Text = "Offset";
			// 
			// lab_CharsAttribsOfst
			// 
			this.lab_CharsAttribsOfst.AutoSize = true;
			this.lab_CharsAttribsOfst.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lab_CharsAttribsOfst.Location = new System.Drawing.Point(440, 100);
			this.lab_CharsAttribsOfst.Name = "lab_CharsAttribsOfst";
			this.lab_CharsAttribsOfst.Size = new System.Drawing.Size(38, 13);
			this.lab_CharsAttribsOfst.TabIndex = 41;
			this.lab_CharsAttribsOfst.Text = "Offset";
			// 
			// updn_MapOfst
			// 
			this.updn_MapOfst.Hexadecimal = true;
			this.updn_MapOfst.Location = new System.Drawing.Point(485, 190);
			this.updn_MapOfst.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.updn_MapOfst.Name = "updn_MapOfst";
			this.updn_MapOfst.Size = new System.Drawing.Size(60, 21);
			this.updn_MapOfst.TabIndex = 40;
			this.updn_MapOfst.ValueChanged += new System.EventHandler(this.scrb_MapPage_ValueChanged);
			this.updn_MapOfst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.updn_KeyDown_HexInt);
			// 
			// updn_TilesOfst
			// 
			this.updn_TilesOfst.Hexadecimal = true;
			this.updn_TilesOfst.Location = new System.Drawing.Point(485, 145);
			this.updn_TilesOfst.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.updn_TilesOfst.Name = "updn_TilesOfst";
			this.updn_TilesOfst.Size = new System.Drawing.Size(60, 21);
			this.updn_TilesOfst.TabIndex = 39;
			this.updn_TilesOfst.ValueChanged += new System.EventHandler(this.scrb_TilesPage_ValueChanged);
			this.updn_TilesOfst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.updn_KeyDown_HexInt);
			// 
			// updn_CharAttribsOfst
			// 
			this.updn_CharAttribsOfst.Hexadecimal = true;
			this.updn_CharAttribsOfst.Location = new System.Drawing.Point(485, 100);
			this.updn_CharAttribsOfst.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.updn_CharAttribsOfst.Name = "updn_CharAttribsOfst";
			this.updn_CharAttribsOfst.Size = new System.Drawing.Size(60, 21);
			this.updn_CharAttribsOfst.TabIndex = 38;
			this.updn_CharAttribsOfst.ValueChanged += new System.EventHandler(this.scrb_CharAttribsPage_ValueChanged);
			this.updn_CharAttribsOfst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.updn_KeyDown_HexInt);
			// 
			// btn_Close
			// 
			this.btn_Close.Location = new System.Drawing.Point(470, 315);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(75, 23);
			this.btn_Close.TabIndex = 44;
			this.btn_Close.Text = "Close";
			this.btn_Close.UseVisualStyleBackColor = true;
			this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
			// 
			// dlg_OpenSnapshot
			// 
			this.dlg_OpenSnapshot.AutoUpgradeEnabled = false;
			this.dlg_OpenSnapshot.Filter = "VICE snapshot files (*.vsf)|*.vsf|Any file (*.*)|*.*";
			this.dlg_OpenSnapshot.Title = "Open Snapshot File";
			// 
			// dlg_SaveDump
			// 
			this.dlg_SaveDump.AutoUpgradeEnabled = false;
			this.dlg_SaveDump.DefaultExt = "bin";
			this.dlg_SaveDump.FileName = "Untitled.bin";
			this.dlg_SaveDump.Filter = "Raw binary file (*.bin)|*.bin|Any file (*.*)|*.*";
			this.dlg_SaveDump.Title = "Save Binary File";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 351);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(552, 22);
			this.statusStrip1.TabIndex = 45;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lab_CharsAddr
			// 
			this.lab_CharsAddr.AutoSize = true;
			this.lab_CharsAddr.Location = new System.Drawing.Point(355, 35);
			this.lab_CharsAddr.Name = "lab_CharsAddr";
			this.lab_CharsAddr.Size = new System.Drawing.Size(77, 13);
			this.lab_CharsAddr.TabIndex = 46;
			this.lab_CharsAddr.Text = "$0000 - $FFFF";
			// 
			// lab_CharAttribsAddr
			// 
			this.lab_CharAttribsAddr.AutoSize = true;
			this.lab_CharAttribsAddr.Location = new System.Drawing.Point(355, 80);
			this.lab_CharAttribsAddr.Name = "lab_CharAttribsAddr";
			this.lab_CharAttribsAddr.Size = new System.Drawing.Size(77, 13);
			this.lab_CharAttribsAddr.TabIndex = 47;
			this.lab_CharAttribsAddr.Text = "$0000 - $FFFF";
			// 
			// lab_TilesAddr
			// 
			this.lab_TilesAddr.AutoSize = true;
			this.lab_TilesAddr.Location = new System.Drawing.Point(355, 125);
			this.lab_TilesAddr.Name = "lab_TilesAddr";
			this.lab_TilesAddr.Size = new System.Drawing.Size(77, 13);
			this.lab_TilesAddr.TabIndex = 48;
			this.lab_TilesAddr.Text = "$0000 - $FFFF";
			// 
			// lab_MapAddr
			// 
			this.lab_MapAddr.AutoSize = true;
			this.lab_MapAddr.Location = new System.Drawing.Point(355, 170);
			this.lab_MapAddr.Name = "lab_MapAddr";
			this.lab_MapAddr.Size = new System.Drawing.Size(77, 13);
			this.lab_MapAddr.TabIndex = 49;
			this.lab_MapAddr.Text = "$0000 - $FFFF";
			// 
			// Form_CP_EmuSnapshotRipper
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(552, 373);
			this.Controls.Add(this.lab_MapAddr);
			this.Controls.Add(this.lab_TilesAddr);
			this.Controls.Add(this.lab_CharAttribsAddr);
			this.Controls.Add(this.lab_CharsAddr);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.btn_Close);
			this.Controls.Add(this.lab_MapOfst);
			this.Controls.Add(this.lab_TilesOfst);
			this.Controls.Add(this.lab_CharsAttribsOfst);
			this.Controls.Add(this.updn_MapOfst);
			this.Controls.Add(this.updn_TilesOfst);
			this.Controls.Add(this.updn_CharAttribsOfst);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.updn_MapCipherXor);
			this.Controls.Add(this.updn_MapCipherRor);
			this.Controls.Add(this.lab_MapCipherRor);
			this.Controls.Add(this.lab_MapCipherXor);
			this.Controls.Add(this.cbox_TileDataFormat);
			this.Controls.Add(this.lab_TileDataFormat);
			this.Controls.Add(this.lab_MapDataFormat);
			this.Controls.Add(this.cbox_MapDataFormat);
			this.Controls.Add(this.lab_MapHeight);
			this.Controls.Add(this.lab_MapWidth);
			this.Controls.Add(this.updn_MapHeight);
			this.Controls.Add(this.updn_MapWidth);
			this.Controls.Add(this.lab_Map);
			this.Controls.Add(this.lab_Tiles);
			this.Controls.Add(this.lab_CharAttribs);
			this.Controls.Add(this.lab_Chars);
			this.Controls.Add(this.scrb_MapPage);
			this.Controls.Add(this.scrb_TilesPage);
			this.Controls.Add(this.scrb_CharAttribsPage);
			this.Controls.Add(this.scrb_CharsSlot);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_CP_EmuSnapshotRipper";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Emulator Snapshot Ripper";
			this.Shown += new System.EventHandler(this.Form_CP_EmuSnapshotRipper_Shown);
			this.Click += new System.EventHandler(this.Form_CP_EmuSnapshotRipper_Click);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_CP_EmuSnapshotRipper_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.updn_MapHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_MapWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_MapCipherXor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_MapCipherRor)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.updn_MapOfst)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_TilesOfst)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_CharAttribsOfst)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.HScrollBar scrb_CharsSlot;
		private System.Windows.Forms.HScrollBar scrb_CharAttribsPage;
		private System.Windows.Forms.HScrollBar scrb_TilesPage;
		private System.Windows.Forms.HScrollBar scrb_MapPage;
		private System.Windows.Forms.Label lab_Chars;
		private System.Windows.Forms.Label lab_CharAttribs;
		private System.Windows.Forms.Label lab_Tiles;
		private System.Windows.Forms.Label lab_Map;
		private System.Windows.Forms.Label lab_MapHeight;
		private System.Windows.Forms.Label lab_MapWidth;
		private System.Windows.Forms.NumericUpDown updn_MapHeight;
		private System.Windows.Forms.NumericUpDown updn_MapWidth;
		private System.Windows.Forms.NumericUpDown updn_MapCipherXor;
		private System.Windows.Forms.NumericUpDown updn_MapCipherRor;
		private System.Windows.Forms.Label lab_MapCipherRor;
		private System.Windows.Forms.Label lab_MapCipherXor;
		private System.Windows.Forms.ComboBox cbox_TileDataFormat;
		private System.Windows.Forms.Label lab_TileDataFormat;
		private System.Windows.Forms.Label lab_MapDataFormat;
		private System.Windows.Forms.ComboBox cbox_MapDataFormat;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnu_FILE;
		private System.Windows.Forms.ToolStripMenuItem mnu_OpenSnapshot;
		private System.Windows.Forms.ToolStripMenuItem mnu_SaveRAMDump;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnu_Exit;
		private System.Windows.Forms.ToolStripMenuItem mnu_OPTIONS;
		private System.Windows.Forms.ToolStripMenuItem mnu_ConfigReset;
		private System.Windows.Forms.ToolStripMenuItem mnu_ConfigRecall;
		private System.Windows.Forms.Label lab_MapOfst;
		private System.Windows.Forms.Label lab_TilesOfst;
		private System.Windows.Forms.Label lab_CharsAttribsOfst;
		private System.Windows.Forms.NumericUpDown updn_MapOfst;
		private System.Windows.Forms.NumericUpDown updn_TilesOfst;
		private System.Windows.Forms.NumericUpDown updn_CharAttribsOfst;
		private System.Windows.Forms.Button btn_Close;
		private System.Windows.Forms.OpenFileDialog dlg_OpenSnapshot;
		private System.Windows.Forms.SaveFileDialog dlg_SaveDump;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.Label lab_CharsAddr;
		private System.Windows.Forms.Label lab_CharAttribsAddr;
		private System.Windows.Forms.Label lab_TilesAddr;
		private System.Windows.Forms.Label lab_MapAddr;
	}
}
