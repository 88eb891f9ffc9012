namespace CharPad
{
	partial class Form_Main
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.dlg_ProjectOpen = new System.Windows.Forms.OpenFileDialog();
			this.dlg_BinaryImport = new System.Windows.Forms.OpenFileDialog();
			this.dlg_BinaryExport = new System.Windows.Forms.SaveFileDialog();
			this.dlg_ImageExport = new System.Windows.Forms.SaveFileDialog();
			this.dlg_TextExport = new System.Windows.Forms.SaveFileDialog();
			this.dlg_ProjectSave = new System.Windows.Forms.SaveFileDialog();
			this.dlg_SeuckImport = new System.Windows.Forms.OpenFileDialog();
			this.dlg_SeuckExport = new System.Windows.Forms.SaveFileDialog();
			this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnu_FILE = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_ImportExport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FileIO_Binary = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryExportAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_BinaryExportChars = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryExportCharAttribs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryExportTiles = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryExportTileAttribs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryExportMap8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryExportMapArea8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_BinaryImportChars = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryImportCharAttribs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryImportTiles = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryImportTileAttribs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_BinaryImportMap8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FileIO_Text = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TextExportAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_TextExportChars = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TextExportTiles = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TextExportMap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TextExportMap8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TextExportMapArea = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TextExportMapArea8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_TextExportTileEvents = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TextExportTileEventsAlt = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_TextExportCharStats = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TextExportTileStats = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FileIO_Image = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ImageExportChars = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ImageExportTiles = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ImageExportMap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_ImageImportMap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FileIO_Vice = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ViceImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FileIO_Seuck = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SeuckExport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SeuckImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FileIO_Other = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectExportCTM6 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectExportCTM5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_EDIT = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Undo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Redo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TOOLS = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Compress = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Decompress = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_ActiveColour = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ActiveColourBg = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ActiveColourChar = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ActiveColourMc1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ActiveColourMc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_VIEW = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ViewProject = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ViewCharEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ViewCharSet = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ViewTileEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ViewTileSet = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ViewMapEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_ResetWindowLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_HELP = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_About = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_UserManual = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Website = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Donate = new System.Windows.Forms.ToolStripMenuItem();
			this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btn_ProjectOpen = new System.Windows.Forms.ToolStripButton();
			this.btn_ProjectSaveAs = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Undo = new System.Windows.Forms.ToolStripButton();
			this.btn_Redo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Compress = new System.Windows.Forms.ToolStripButton();
			this.btn_Decompress = new System.Windows.Forms.ToolStripButton();
			this.dlg_FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.dlg_TextImport = new System.Windows.Forms.OpenFileDialog();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// dlg_ProjectOpen
			// 
			this.dlg_ProjectOpen.AutoUpgradeEnabled = false;
			this.dlg_ProjectOpen.Filter = "CharPad project files (*.ctm)|*.ctm|Any file (*.*)|*.*";
			this.dlg_ProjectOpen.Title = "Open Project";
			// 
			// dlg_BinaryImport
			// 
			this.dlg_BinaryImport.AutoUpgradeEnabled = false;
			this.dlg_BinaryImport.Filter = "Raw binary files (*.bin)|*.bin|Any file (*.*)|*.*";
			this.dlg_BinaryImport.Title = "Import Binary";
			// 
			// dlg_BinaryExport
			// 
			this.dlg_BinaryExport.AutoUpgradeEnabled = false;
			this.dlg_BinaryExport.DefaultExt = "bin";
			this.dlg_BinaryExport.FileName = "Untitled.bin";
			this.dlg_BinaryExport.Filter = "Raw binary file (*.bin)|*.bin|Any file (*.*)|*.*";
			this.dlg_BinaryExport.Title = "Export Binary";
			// 
			// dlg_ImageExport
			// 
			this.dlg_ImageExport.AutoUpgradeEnabled = false;
			this.dlg_ImageExport.DefaultExt = "png";
			this.dlg_ImageExport.FileName = "Untitled";
			this.dlg_ImageExport.Filter = "Portable Network Graphics (*.png)|*.png|Windows Bitmap (*.bmp)|*.bmp";
			this.dlg_ImageExport.Title = "Export Image";
			// 
			// dlg_TextExport
			// 
			this.dlg_TextExport.AutoUpgradeEnabled = false;
			this.dlg_TextExport.DefaultExt = "asm";
			this.dlg_TextExport.FileName = "Untitled";
			this.dlg_TextExport.Filter = "Assembly source code files (*.asm)|*.asm|Plain text files (*.txt)|*.txt|Any fil" +
				"e (*.*)|*.*";
			this.dlg_TextExport.Title = "Export Text";
			// 
			// dlg_ProjectSave
			// 
			this.dlg_ProjectSave.AutoUpgradeEnabled = false;
			this.dlg_ProjectSave.DefaultExt = "ctm";
			this.dlg_ProjectSave.FileName = "Untitled.ctm";
			this.dlg_ProjectSave.Filter = "CharPad project file (*.ctm)|*.ctm|Any file (*.*)|*.*";
			this.dlg_ProjectSave.Title = "Save Project";
			// 
			// dlg_SeuckImport
			// 
			this.dlg_SeuckImport.AutoUpgradeEnabled = false;
			this.dlg_SeuckImport.Filter = "SEUCK background files (*.b)|*.b|Any file (*.*)|*.*";
			this.dlg_SeuckImport.Title = "Import SEUCK Background";
			// 
			// dlg_SeuckExport
			// 
			this.dlg_SeuckExport.AutoUpgradeEnabled = false;
			this.dlg_SeuckExport.DefaultExt = "B";
			this.dlg_SeuckExport.FileName = "UNTITLED.B";
			this.dlg_SeuckExport.Filter = "SEUCK background file (*.b)|*.b";
			this.dlg_SeuckExport.Title = "Export SEUCK Background";
			// 
			// BottomToolStripPanel
			// 
			this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.BottomToolStripPanel.Name = "BottomToolStripPanel";
			this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.BottomToolStripPanel.Size = new System.Drawing.Size(0, 0);
			// 
			// TopToolStripPanel
			// 
			this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.TopToolStripPanel.Name = "TopToolStripPanel";
			this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.TopToolStripPanel.Size = new System.Drawing.Size(0, 0);
			// 
			// menuStrip1
			// 
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_FILE,
            this.mnu_EDIT,
            this.mnu_TOOLS,
            this.mnu_VIEW,
            this.mnu_HELP});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip1.Size = new System.Drawing.Size(595, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// mnu_FILE
			// 
			this.mnu_FILE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ProjectNew,
            this.mnu_ProjectOpen,
            this.mnu_ProjectSaveAs,
            this.toolStripSeparator4,
            this.mnu_ImportExport,
            this.toolStripSeparator5,
            this.mnu_Exit});
			this.mnu_FILE.Name = "mnu_FILE";
			this.mnu_FILE.Size = new System.Drawing.Size(35, 20);
			this.mnu_FILE.Text = "File";
			// 
			// mnu_ProjectNew
			// 
			this.mnu_ProjectNew.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ProjectNew.Image")));
			this.mnu_ProjectNew.Name = "mnu_ProjectNew";
			this.mnu_ProjectNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.mnu_ProjectNew.Size = new System.Drawing.Size(202, 24);
			this.mnu_ProjectNew.Text = "New Project";
			this.mnu_ProjectNew.Click += new System.EventHandler(this.mnu_ProjectNew_Click);
			// 
			// mnu_ProjectOpen
			// 
			this.mnu_ProjectOpen.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ProjectOpen.Image")));
			this.mnu_ProjectOpen.Name = "mnu_ProjectOpen";
			this.mnu_ProjectOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.mnu_ProjectOpen.Size = new System.Drawing.Size(202, 24);
			this.mnu_ProjectOpen.Text = "Open Project...";
			this.mnu_ProjectOpen.Click += new System.EventHandler(this.mnu_ProjectOpen_Click);
			// 
			// mnu_ProjectSaveAs
			// 
			this.mnu_ProjectSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ProjectSaveAs.Image")));
			this.mnu_ProjectSaveAs.Name = "mnu_ProjectSaveAs";
			this.mnu_ProjectSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.mnu_ProjectSaveAs.Size = new System.Drawing.Size(202, 24);
			this.mnu_ProjectSaveAs.Text = "Save Project As...";
			this.mnu_ProjectSaveAs.Click += new System.EventHandler(this.mnu_ProjectSaveAs_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(199, 6);
			// 
			// mnu_ImportExport
			// 
			this.mnu_ImportExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_FileIO_Binary,
            this.mnu_FileIO_Text,
            this.mnu_FileIO_Image,
            this.mnu_FileIO_Vice,
            this.mnu_FileIO_Seuck,
            this.mnu_FileIO_Other});
			this.mnu_ImportExport.Name = "mnu_ImportExport";
			this.mnu_ImportExport.Size = new System.Drawing.Size(202, 24);
			this.mnu_ImportExport.Text = "Import/Export";
			// 
			// mnu_FileIO_Binary
			// 
			this.mnu_FileIO_Binary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_BinaryExportAll,
            this.toolStripSeparator9,
            this.mnu_BinaryExportChars,
            this.mnu_BinaryExportCharAttribs,
            this.mnu_BinaryExportTiles,
            this.mnu_BinaryExportTileAttribs,
            this.mnu_BinaryExportMap8,
            this.mnu_BinaryExportMapArea8,
            this.toolStripSeparator6,
            this.mnu_BinaryImportChars,
            this.mnu_BinaryImportCharAttribs,
            this.mnu_BinaryImportTiles,
            this.mnu_BinaryImportTileAttribs,
            this.mnu_BinaryImportMap8});
			this.mnu_FileIO_Binary.Name = "mnu_FileIO_Binary";
			this.mnu_FileIO_Binary.Size = new System.Drawing.Size(145, 22);
			this.mnu_FileIO_Binary.Text = "Binary";
			// 
			// mnu_BinaryExportAll
			// 
			this.mnu_BinaryExportAll.Image = ((System.Drawing.Image)(resources.GetObject("mnu_BinaryExportAll.Image")));
			this.mnu_BinaryExportAll.Name = "mnu_BinaryExportAll";
			this.mnu_BinaryExportAll.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryExportAll.Text = "Export All (essentials, multiple files, 8-bit map)...";
			this.mnu_BinaryExportAll.Click += new System.EventHandler(this.mnu_BinaryExportAll_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(306, 6);
			// 
			// mnu_BinaryExportChars
			// 
			this.mnu_BinaryExportChars.Name = "mnu_BinaryExportChars";
			this.mnu_BinaryExportChars.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryExportChars.Text = "Export Character Set...";
			this.mnu_BinaryExportChars.Click += new System.EventHandler(this.mnu_BinaryExportChars_Click);
			// 
			// mnu_BinaryExportCharAttribs
			// 
			this.mnu_BinaryExportCharAttribs.Name = "mnu_BinaryExportCharAttribs";
			this.mnu_BinaryExportCharAttribs.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryExportCharAttribs.Text = "Export Character Set Attributes...";
			this.mnu_BinaryExportCharAttribs.Click += new System.EventHandler(this.mnu_BinaryExportCharAttribs_Click);
			// 
			// mnu_BinaryExportTiles
			// 
			this.mnu_BinaryExportTiles.Name = "mnu_BinaryExportTiles";
			this.mnu_BinaryExportTiles.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryExportTiles.Text = "Export Tile Set...";
			this.mnu_BinaryExportTiles.Click += new System.EventHandler(this.mnu_BinaryExportTiles_Click);
			// 
			// mnu_BinaryExportTileAttribs
			// 
			this.mnu_BinaryExportTileAttribs.Name = "mnu_BinaryExportTileAttribs";
			this.mnu_BinaryExportTileAttribs.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryExportTileAttribs.Text = "Export Tile Set Attributes...";
			this.mnu_BinaryExportTileAttribs.Click += new System.EventHandler(this.mnu_BinaryExportTileAttribs_Click);
			// 
			// mnu_BinaryExportMap8
			// 
			this.mnu_BinaryExportMap8.Name = "mnu_BinaryExportMap8";
			this.mnu_BinaryExportMap8.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryExportMap8.Text = "Export Map (8-bit)...";
			this.mnu_BinaryExportMap8.Click += new System.EventHandler(this.mnu_BinaryExportMap8_Click);
			// 
			// mnu_BinaryExportMapArea8
			// 
			this.mnu_BinaryExportMapArea8.Name = "mnu_BinaryExportMapArea8";
			this.mnu_BinaryExportMapArea8.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryExportMapArea8.Text = "Export Selected Map Area (8-bit)...";
			this.mnu_BinaryExportMapArea8.Click += new System.EventHandler(this.mnu_BinaryExportMapArea8_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(306, 6);
			// 
			// mnu_BinaryImportChars
			// 
			this.mnu_BinaryImportChars.Name = "mnu_BinaryImportChars";
			this.mnu_BinaryImportChars.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryImportChars.Text = "Import Character Set...";
			this.mnu_BinaryImportChars.Click += new System.EventHandler(this.mnu_BinaryImportChars_Click);
			// 
			// mnu_BinaryImportCharAttribs
			// 
			this.mnu_BinaryImportCharAttribs.Name = "mnu_BinaryImportCharAttribs";
			this.mnu_BinaryImportCharAttribs.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryImportCharAttribs.Text = "Import Character Set Attributes...";
			this.mnu_BinaryImportCharAttribs.Click += new System.EventHandler(this.mnu_BinaryImportCharAttribs_Click);
			// 
			// mnu_BinaryImportTiles
			// 
			this.mnu_BinaryImportTiles.Name = "mnu_BinaryImportTiles";
			this.mnu_BinaryImportTiles.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryImportTiles.Text = "Import Tile Set...";
			this.mnu_BinaryImportTiles.Click += new System.EventHandler(this.mnu_BinaryImportTiles_Click);
			// 
			// mnu_BinaryImportTileAttribs
			// 
			this.mnu_BinaryImportTileAttribs.Name = "mnu_BinaryImportTileAttribs";
			this.mnu_BinaryImportTileAttribs.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryImportTileAttribs.Text = "Import Tile Set Attributes...";
			this.mnu_BinaryImportTileAttribs.Click += new System.EventHandler(this.mnu_BinaryImportTileAttribs_Click);
			// 
			// mnu_BinaryImportMap8
			// 
			this.mnu_BinaryImportMap8.Name = "mnu_BinaryImportMap8";
			this.mnu_BinaryImportMap8.Size = new System.Drawing.Size(309, 24);
			this.mnu_BinaryImportMap8.Text = "Import Map...";
			this.mnu_BinaryImportMap8.Click += new System.EventHandler(this.mnu_BinaryImportMap8_Click);
			// 
			// mnu_FileIO_Text
			// 
			this.mnu_FileIO_Text.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_TextExportAll,
            this.toolStripSeparator12,
            this.mnu_TextExportChars,
            this.mnu_TextExportTiles,
            this.mnu_TextExportMap,
            this.mnu_TextExportMapArea,
            this.toolStripSeparator8,
            this.mnu_TextExportTileEvents,
            this.mnu_TextExportTileEventsAlt,
            this.toolStripSeparator10,
            this.mnu_TextExportCharStats,
            this.mnu_TextExportTileStats});
			this.mnu_FileIO_Text.Name = "mnu_FileIO_Text";
			this.mnu_FileIO_Text.Size = new System.Drawing.Size(145, 22);
			this.mnu_FileIO_Text.Text = "Text/Asm";
			// 
			// mnu_TextExportAll
			// 
			this.mnu_TextExportAll.Image = ((System.Drawing.Image)(resources.GetObject("mnu_TextExportAll.Image")));
			this.mnu_TextExportAll.Name = "mnu_TextExportAll";
			this.mnu_TextExportAll.Size = new System.Drawing.Size(296, 24);
			this.mnu_TextExportAll.Text = "Export All (essentials, one file, 8-bit map)...";
			this.mnu_TextExportAll.Click += new System.EventHandler(this.mnu_TextExportAll_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(293, 6);
			// 
			// mnu_TextExportChars
			// 
			this.mnu_TextExportChars.Name = "mnu_TextExportChars";
			this.mnu_TextExportChars.Size = new System.Drawing.Size(296, 24);
			this.mnu_TextExportChars.Text = "Export Character Set (and attributes)...";
			this.mnu_TextExportChars.Click += new System.EventHandler(this.mnu_TextExportChars_Click);
			// 
			// mnu_TextExportTiles
			// 
			this.mnu_TextExportTiles.Name = "mnu_TextExportTiles";
			this.mnu_TextExportTiles.Size = new System.Drawing.Size(296, 24);
			this.mnu_TextExportTiles.Text = "Export Tile Set (and attributes)...";
			this.mnu_TextExportTiles.Click += new System.EventHandler(this.mnu_TextExportTiles_Click);
			// 
			// mnu_TextExportMap
			// 
			this.mnu_TextExportMap.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_TextExportMap8});
			this.mnu_TextExportMap.Name = "mnu_TextExportMap";
			this.mnu_TextExportMap.Size = new System.Drawing.Size(296, 24);
			this.mnu_TextExportMap.Text = "Export Map";
			// 
			// mnu_TextExportMap8
			// 
			this.mnu_TextExportMap8.Name = "mnu_TextExportMap8";
			this.mnu_TextExportMap8.Size = new System.Drawing.Size(174, 22);
			this.mnu_TextExportMap8.Text = "Export Map (8-bit)...";
			this.mnu_TextExportMap8.Click += new System.EventHandler(this.mnu_TextExportMap8_Click);
			// 
			// mnu_TextExportMapArea
			// 
			this.mnu_TextExportMapArea.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_TextExportMapArea8});
			this.mnu_TextExportMapArea.Name = "mnu_TextExportMapArea";
			this.mnu_TextExportMapArea.Size = new System.Drawing.Size(296, 24);
			this.mnu_TextExportMapArea.Text = "Export Selected Map Area";
			// 
			// mnu_TextExportMapArea8
			// 
			this.mnu_TextExportMapArea8.Name = "mnu_TextExportMapArea8";
			this.mnu_TextExportMapArea8.Size = new System.Drawing.Size(244, 22);
			this.mnu_TextExportMapArea8.Text = "Export Selected Map Area (8-bit)...";
			this.mnu_TextExportMapArea8.Click += new System.EventHandler(this.mnu_TextExportMapArea8_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(293, 6);
			// 
			// mnu_TextExportTileEvents
			// 
			this.mnu_TextExportTileEvents.Name = "mnu_TextExportTileEvents";
			this.mnu_TextExportTileEvents.Size = new System.Drawing.Size(296, 24);
			this.mnu_TextExportTileEvents.Text = "Export Named Tile Events...";
			this.mnu_TextExportTileEvents.Click += new System.EventHandler(this.mnu_TextExportTileEvents_Click);
			// 
			// mnu_TextExportTileEventsAlt
			// 
			this.mnu_TextExportTileEventsAlt.Name = "mnu_TextExportTileEventsAlt";
			this.mnu_TextExportTileEventsAlt.Size = new System.Drawing.Size(296, 24);
			this.mnu_TextExportTileEventsAlt.Text = "Export Named Tile Events (no prefix/suffix)...";
			this.mnu_TextExportTileEventsAlt.Click += new System.EventHandler(this.mnu_TextExportTileEventsAlt_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(293, 6);
			// 
			// mnu_TextExportCharStats
			// 
			this.mnu_TextExportCharStats.Name = "mnu_TextExportCharStats";
			this.mnu_TextExportCharStats.Size = new System.Drawing.Size(296, 24);
			this.mnu_TextExportCharStats.Text = "Export Char Usage Statistics...";
			this.mnu_TextExportCharStats.Click += new System.EventHandler(this.mnu_TextExportCharStats_Click);
			// 
			// mnu_TextExportTileStats
			// 
			this.mnu_TextExportTileStats.Name = "mnu_TextExportTileStats";
			this.mnu_TextExportTileStats.Size = new System.Drawing.Size(296, 24);
			this.mnu_TextExportTileStats.Text = "Export Tile Usage Statistics...";
			this.mnu_TextExportTileStats.Click += new System.EventHandler(this.mnu_TextExportTileStats_Click);
			// 
			// mnu_FileIO_Image
			// 
			this.mnu_FileIO_Image.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ImageExportChars,
            this.mnu_ImageExportTiles,
            this.mnu_ImageExportMap,
            this.toolStripSeparator7,
            this.mnu_ImageImportMap});
			this.mnu_FileIO_Image.Name = "mnu_FileIO_Image";
			this.mnu_FileIO_Image.Size = new System.Drawing.Size(145, 22);
			this.mnu_FileIO_Image.Text = "Image";
			// 
			// mnu_ImageExportChars
			// 
			this.mnu_ImageExportChars.Name = "mnu_ImageExportChars";
			this.mnu_ImageExportChars.Size = new System.Drawing.Size(188, 22);
			this.mnu_ImageExportChars.Text = "Export Character Set...";
			this.mnu_ImageExportChars.Click += new System.EventHandler(this.mnu_ImageExportChars_Click);
			// 
			// mnu_ImageExportTiles
			// 
			this.mnu_ImageExportTiles.Name = "mnu_ImageExportTiles";
			this.mnu_ImageExportTiles.Size = new System.Drawing.Size(188, 22);
			this.mnu_ImageExportTiles.Text = "Export Tile Set...";
			this.mnu_ImageExportTiles.Click += new System.EventHandler(this.mnu_ImageExportTiles_Click);
			// 
			// mnu_ImageExportMap
			// 
			this.mnu_ImageExportMap.Name = "mnu_ImageExportMap";
			this.mnu_ImageExportMap.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
			this.mnu_ImageExportMap.Size = new System.Drawing.Size(188, 22);
			this.mnu_ImageExportMap.Text = "Export Map...";
			this.mnu_ImageExportMap.Click += new System.EventHandler(this.mnu_ImageExportMap_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(185, 6);
			// 
			// mnu_ImageImportMap
			// 
			this.mnu_ImageImportMap.Name = "mnu_ImageImportMap";
			this.mnu_ImageImportMap.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.O)));
			this.mnu_ImageImportMap.Size = new System.Drawing.Size(188, 22);
			this.mnu_ImageImportMap.Text = "Import Map...";
			this.mnu_ImageImportMap.Click += new System.EventHandler(this.mnu_ImageImportMap_Click);
			// 
			// mnu_FileIO_Vice
			// 
			this.mnu_FileIO_Vice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ViceImport});
			this.mnu_FileIO_Vice.Name = "mnu_FileIO_Vice";
			this.mnu_FileIO_Vice.Size = new System.Drawing.Size(145, 22);
			this.mnu_FileIO_Vice.Text = "VICE Snapshot";
			// 
			// mnu_ViceImport
			// 
			this.mnu_ViceImport.Name = "mnu_ViceImport";
			this.mnu_ViceImport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E)));
			this.mnu_ViceImport.Size = new System.Drawing.Size(178, 22);
			this.mnu_ViceImport.Text = "Import Data...";
			this.mnu_ViceImport.Click += new System.EventHandler(this.mnu_ViceImport_Click);
			// 
			// mnu_FileIO_Seuck
			// 
			this.mnu_FileIO_Seuck.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_SeuckExport,
            this.mnu_SeuckImport});
			this.mnu_FileIO_Seuck.Name = "mnu_FileIO_Seuck";
			this.mnu_FileIO_Seuck.Size = new System.Drawing.Size(145, 22);
			this.mnu_FileIO_Seuck.Text = "SEUCK";
			// 
			// mnu_SeuckExport
			// 
			this.mnu_SeuckExport.Name = "mnu_SeuckExport";
			this.mnu_SeuckExport.Size = new System.Drawing.Size(222, 22);
			this.mnu_SeuckExport.Text = "Export Background Data File...";
			this.mnu_SeuckExport.Click += new System.EventHandler(this.mnu_SeuckExport_Click);
			// 
			// mnu_SeuckImport
			// 
			this.mnu_SeuckImport.Name = "mnu_SeuckImport";
			this.mnu_SeuckImport.Size = new System.Drawing.Size(222, 22);
			this.mnu_SeuckImport.Text = "Import Background Data File...";
			this.mnu_SeuckImport.Click += new System.EventHandler(this.mnu_SeuckImport_Click);
			// 
			// mnu_FileIO_Other
			// 
			this.mnu_FileIO_Other.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ProjectExportCTM6,
            this.mnu_ProjectExportCTM5});
			this.mnu_FileIO_Other.Name = "mnu_FileIO_Other";
			this.mnu_FileIO_Other.Size = new System.Drawing.Size(145, 22);
			this.mnu_FileIO_Other.Text = "Other";
			// 
			// mnu_ProjectExportCTM6
			// 
			this.mnu_ProjectExportCTM6.Name = "mnu_ProjectExportCTM6";
			this.mnu_ProjectExportCTM6.Size = new System.Drawing.Size(234, 22);
			this.mnu_ProjectExportCTM6.Text = "Export Project (CTM version 6)...";
			this.mnu_ProjectExportCTM6.Click += new System.EventHandler(this.mnu_ProjectExportCTM6_Click);
			// 
			// mnu_ProjectExportCTM5
			// 
			this.mnu_ProjectExportCTM5.Name = "mnu_ProjectExportCTM5";
			this.mnu_ProjectExportCTM5.Size = new System.Drawing.Size(234, 22);
			this.mnu_ProjectExportCTM5.Text = "Export Project (CTM version 5)...";
			this.mnu_ProjectExportCTM5.Click += new System.EventHandler(this.mnu_ProjectExportCTM5_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(199, 6);
			// 
			// mnu_Exit
			// 
			this.mnu_Exit.Name = "mnu_Exit";
			this.mnu_Exit.Size = new System.Drawing.Size(202, 24);
			this.mnu_Exit.Text = "Exit";
			this.mnu_Exit.Click += new System.EventHandler(this.mnu_Exit_Click);
			// 
			// mnu_EDIT
			// 
			this.mnu_EDIT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Undo,
            this.mnu_Redo});
			this.mnu_EDIT.Name = "mnu_EDIT";
			this.mnu_EDIT.Size = new System.Drawing.Size(37, 20);
			this.mnu_EDIT.Text = "Edit";
			// 
			// mnu_Undo
			// 
			this.mnu_Undo.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Undo.Image")));
			this.mnu_Undo.Name = "mnu_Undo";
			this.mnu_Undo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.mnu_Undo.Size = new System.Drawing.Size(160, 24);
			this.mnu_Undo.Text = "Undo";
			this.mnu_Undo.Click += new System.EventHandler(this.mnu_Undo_Click);
			// 
			// mnu_Redo
			// 
			this.mnu_Redo.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Redo.Image")));
			this.mnu_Redo.Name = "mnu_Redo";
			this.mnu_Redo.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.Z)));
			this.mnu_Redo.Size = new System.Drawing.Size(160, 24);
			this.mnu_Redo.Text = "Redo";
			this.mnu_Redo.Click += new System.EventHandler(this.mnu_Redo_Click);
			// 
			// mnu_TOOLS
			// 
			this.mnu_TOOLS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Compress,
            this.mnu_Decompress,
            this.toolStripSeparator13,
            this.mnu_ActiveColour});
			this.mnu_TOOLS.Name = "mnu_TOOLS";
			this.mnu_TOOLS.Size = new System.Drawing.Size(44, 20);
			this.mnu_TOOLS.Text = "Tools";
			// 
			// mnu_Compress
			// 
			this.mnu_Compress.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Compress.Image")));
			this.mnu_Compress.Name = "mnu_Compress";
			this.mnu_Compress.Size = new System.Drawing.Size(161, 24);
			this.mnu_Compress.Text = "Compress Data...";
			this.mnu_Compress.Click += new System.EventHandler(this.mnu_Compress_Click);
			// 
			// mnu_Decompress
			// 
			this.mnu_Decompress.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Decompress.Image")));
			this.mnu_Decompress.Name = "mnu_Decompress";
			this.mnu_Decompress.Size = new System.Drawing.Size(161, 24);
			this.mnu_Decompress.Text = "Decompress Data";
			this.mnu_Decompress.Click += new System.EventHandler(this.mnu_Decompress_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size(158, 6);
			// 
			// mnu_ActiveColour
			// 
			this.mnu_ActiveColour.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ActiveColourBg,
            this.mnu_ActiveColourChar,
            this.mnu_ActiveColourMc1,
            this.mnu_ActiveColourMc2});
			this.mnu_ActiveColour.Name = "mnu_ActiveColour";
			this.mnu_ActiveColour.Size = new System.Drawing.Size(161, 24);
			this.mnu_ActiveColour.Text = "Active Colour";
			// 
			// mnu_ActiveColourBg
			// 
			this.mnu_ActiveColourBg.Name = "mnu_ActiveColourBg";
			this.mnu_ActiveColourBg.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.mnu_ActiveColourBg.Size = new System.Drawing.Size(152, 22);
			this.mnu_ActiveColourBg.Text = "Bg";
			this.mnu_ActiveColourBg.Click += new System.EventHandler(this.mnu_ActiveColourBg_Click);
			// 
			// mnu_ActiveColourChar
			// 
			this.mnu_ActiveColourChar.Name = "mnu_ActiveColourChar";
			this.mnu_ActiveColourChar.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.mnu_ActiveColourChar.Size = new System.Drawing.Size(152, 22);
			this.mnu_ActiveColourChar.Text = "Char";
			this.mnu_ActiveColourChar.Click += new System.EventHandler(this.mnu_ActiveColourChar_Click);
			// 
			// mnu_ActiveColourMc1
			// 
			this.mnu_ActiveColourMc1.Name = "mnu_ActiveColourMc1";
			this.mnu_ActiveColourMc1.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.mnu_ActiveColourMc1.Size = new System.Drawing.Size(152, 22);
			this.mnu_ActiveColourMc1.Text = "Mc #1";
			this.mnu_ActiveColourMc1.Click += new System.EventHandler(this.mnu_ActiveColourMc1_Click);
			// 
			// mnu_ActiveColourMc2
			// 
			this.mnu_ActiveColourMc2.Name = "mnu_ActiveColourMc2";
			this.mnu_ActiveColourMc2.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.mnu_ActiveColourMc2.Size = new System.Drawing.Size(152, 22);
			this.mnu_ActiveColourMc2.Text = "Mc #2  ";
			this.mnu_ActiveColourMc2.Click += new System.EventHandler(this.mnu_ActiveColourMc2_Click);
			// 
			// mnu_VIEW
			// 
			this.mnu_VIEW.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ViewProject,
            this.mnu_ViewCharEditor,
            this.mnu_ViewCharSet,
            this.mnu_ViewTileEditor,
            this.mnu_ViewTileSet,
            this.mnu_ViewMapEditor,
            this.toolStripSeparator3,
            this.mnu_ResetWindowLayout});
			this.mnu_VIEW.Name = "mnu_VIEW";
			this.mnu_VIEW.Size = new System.Drawing.Size(41, 20);
			this.mnu_VIEW.Text = "View";
			// 
			// mnu_ViewProject
			// 
			this.mnu_ViewProject.CheckOnClick = true;
			this.mnu_ViewProject.Name = "mnu_ViewProject";
			this.mnu_ViewProject.Size = new System.Drawing.Size(204, 22);
			this.mnu_ViewProject.Text = "Project Palette";
			this.mnu_ViewProject.Click += new System.EventHandler(this.mnu_ViewProject_Click);
			// 
			// mnu_ViewCharEditor
			// 
			this.mnu_ViewCharEditor.CheckOnClick = true;
			this.mnu_ViewCharEditor.Name = "mnu_ViewCharEditor";
			this.mnu_ViewCharEditor.Size = new System.Drawing.Size(204, 22);
			this.mnu_ViewCharEditor.Text = "Character Editor";
			this.mnu_ViewCharEditor.Click += new System.EventHandler(this.mnu_ViewCharEditor_Click);
			// 
			// mnu_ViewCharSet
			// 
			this.mnu_ViewCharSet.CheckOnClick = true;
			this.mnu_ViewCharSet.Name = "mnu_ViewCharSet";
			this.mnu_ViewCharSet.Size = new System.Drawing.Size(204, 22);
			this.mnu_ViewCharSet.Text = "Character Set";
			this.mnu_ViewCharSet.Click += new System.EventHandler(this.mnu_ViewCharSet_Click);
			// 
			// mnu_ViewTileEditor
			// 
			this.mnu_ViewTileEditor.CheckOnClick = true;
			this.mnu_ViewTileEditor.Name = "mnu_ViewTileEditor";
			this.mnu_ViewTileEditor.Size = new System.Drawing.Size(204, 22);
			this.mnu_ViewTileEditor.Text = "Tile Editor";
			this.mnu_ViewTileEditor.Click += new System.EventHandler(this.mnu_ViewTileEditor_Click);
			// 
			// mnu_ViewTileSet
			// 
			this.mnu_ViewTileSet.CheckOnClick = true;
			this.mnu_ViewTileSet.Name = "mnu_ViewTileSet";
			this.mnu_ViewTileSet.Size = new System.Drawing.Size(204, 22);
			this.mnu_ViewTileSet.Text = "Tile Set";
			this.mnu_ViewTileSet.Click += new System.EventHandler(this.mnu_ViewTileSet_Click);
			// 
			// mnu_ViewMapEditor
			// 
			this.mnu_ViewMapEditor.CheckOnClick = true;
			this.mnu_ViewMapEditor.Name = "mnu_ViewMapEditor";
			this.mnu_ViewMapEditor.Size = new System.Drawing.Size(204, 22);
			this.mnu_ViewMapEditor.Text = "Map Editor";
			this.mnu_ViewMapEditor.Click += new System.EventHandler(this.mnu_ViewMapEditor_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(201, 6);
			// 
			// mnu_ResetWindowLayout
			// 
			this.mnu_ResetWindowLayout.Name = "mnu_ResetWindowLayout";
			this.mnu_ResetWindowLayout.ShortcutKeys = System.Windows.Forms.Keys.F12;
			this.mnu_ResetWindowLayout.Size = new System.Drawing.Size(204, 22);
			this.mnu_ResetWindowLayout.Text = "Reset Window Layout";
			this.mnu_ResetWindowLayout.Click += new System.EventHandler(this.mnu_ResetWindowLayout_Click);
			// 
			// mnu_HELP
			// 
			this.mnu_HELP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_About,
            this.mnu_UserManual,
            this.mnu_Website,
            this.mnu_Donate});
			this.mnu_HELP.Name = "mnu_HELP";
			this.mnu_HELP.Size = new System.Drawing.Size(40, 20);
			this.mnu_HELP.Text = "Help";
			// 
			// mnu_About
			// 
			this.mnu_About.Image = ((System.Drawing.Image)(resources.GetObject("mnu_About.Image")));
			this.mnu_About.Name = "mnu_About";
			this.mnu_About.Size = new System.Drawing.Size(181, 24);
			this.mnu_About.Text = "About...";
			this.mnu_About.Click += new System.EventHandler(this.mnu_About_Click);
			// 
			// mnu_UserManual
			// 
			this.mnu_UserManual.Name = "mnu_UserManual";
			this.mnu_UserManual.Size = new System.Drawing.Size(181, 24);
			this.mnu_UserManual.Text = "User Manual...";
			this.mnu_UserManual.Click += new System.EventHandler(this.mnu_UserManual_Click);
			// 
			// mnu_Website
			// 
			this.mnu_Website.Name = "mnu_Website";
			this.mnu_Website.Size = new System.Drawing.Size(181, 24);
			this.mnu_Website.Text = "CharPad Web Page...";
			this.mnu_Website.Click += new System.EventHandler(this.mnu_Website_Click);
			// 
			// mnu_Donate
			// 
			this.mnu_Donate.Name = "mnu_Donate";
			this.mnu_Donate.Size = new System.Drawing.Size(181, 24);
			this.mnu_Donate.Text = "Donate...";
			this.mnu_Donate.Click += new System.EventHandler(this.mnu_Donate_Click);
			// 
			// RightToolStripPanel
			// 
			this.RightToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.RightToolStripPanel.Name = "RightToolStripPanel";
			this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.RightToolStripPanel.Size = new System.Drawing.Size(0, 0);
			// 
			// LeftToolStripPanel
			// 
			this.LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.LeftToolStripPanel.Name = "LeftToolStripPanel";
			this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 0);
			// 
			// ContentPanel
			// 
			this.ContentPanel.AutoScroll = true;
			this.ContentPanel.Size = new System.Drawing.Size(593, 3);
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_ProjectOpen,
            this.btn_ProjectSaveAs,
            this.toolStripSeparator1,
            this.btn_Undo,
            this.btn_Redo,
            this.toolStripSeparator2,
            this.btn_Compress,
            this.btn_Decompress});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(595, 27);
			this.toolStrip1.TabIndex = 11;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btn_ProjectOpen
			// 
			this.btn_ProjectOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ProjectOpen.Image = ((System.Drawing.Image)(resources.GetObject("btn_ProjectOpen.Image")));
			this.btn_ProjectOpen.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_ProjectOpen.Name = "btn_ProjectOpen";
			this.btn_ProjectOpen.Size = new System.Drawing.Size(24, 24);
			this.btn_ProjectOpen.Text = "Open Project";
			this.btn_ProjectOpen.Click += new System.EventHandler(this.mnu_ProjectOpen_Click);
			// 
			// btn_ProjectSaveAs
			// 
			this.btn_ProjectSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ProjectSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("btn_ProjectSaveAs.Image")));
			this.btn_ProjectSaveAs.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_ProjectSaveAs.Name = "btn_ProjectSaveAs";
			this.btn_ProjectSaveAs.Size = new System.Drawing.Size(24, 24);
			this.btn_ProjectSaveAs.Text = "Save Project As";
			this.btn_ProjectSaveAs.Click += new System.EventHandler(this.mnu_ProjectSaveAs_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_Undo
			// 
			this.btn_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Undo.Image = ((System.Drawing.Image)(resources.GetObject("btn_Undo.Image")));
			this.btn_Undo.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Undo.Name = "btn_Undo";
			this.btn_Undo.Size = new System.Drawing.Size(24, 24);
			this.btn_Undo.Text = "Undo";
			this.btn_Undo.ToolTipText = "Undo";
			this.btn_Undo.Click += new System.EventHandler(this.mnu_Undo_Click);
			// 
			// btn_Redo
			// 
			this.btn_Redo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Redo.Image = ((System.Drawing.Image)(resources.GetObject("btn_Redo.Image")));
			this.btn_Redo.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Redo.Name = "btn_Redo";
			this.btn_Redo.Size = new System.Drawing.Size(24, 24);
			this.btn_Redo.Text = "Redo";
			this.btn_Redo.ToolTipText = "Redo";
			this.btn_Redo.Click += new System.EventHandler(this.mnu_Redo_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_Compress
			// 
			this.btn_Compress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Compress.Image = ((System.Drawing.Image)(resources.GetObject("btn_Compress.Image")));
			this.btn_Compress.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Compress.Name = "btn_Compress";
			this.btn_Compress.Size = new System.Drawing.Size(24, 24);
			this.btn_Compress.Text = "Compress Data";
			this.btn_Compress.Click += new System.EventHandler(this.mnu_Compress_Click);
			// 
			// btn_Decompress
			// 
			this.btn_Decompress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Decompress.Image = ((System.Drawing.Image)(resources.GetObject("btn_Decompress.Image")));
			this.btn_Decompress.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Decompress.Name = "btn_Decompress";
			this.btn_Decompress.Size = new System.Drawing.Size(24, 24);
			this.btn_Decompress.Text = "Decompress Data";
			this.btn_Decompress.Click += new System.EventHandler(this.mnu_Decompress_Click);
			// 
			// dlg_FolderBrowser
			// 
			this.dlg_FolderBrowser.Description = "Please select a target folder...";
			// 
			// dlg_TextImport
			// 
			this.dlg_TextImport.AutoUpgradeEnabled = false;
			this.dlg_TextImport.DefaultExt = "txt";
			this.dlg_TextImport.Filter = "Text files (*.txt)|*.txt";
			// 
			// Form_Main
			// 
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(595, 334);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form_Main";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CharPad";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Shown += new System.EventHandler(this.Form_Main_Shown);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form_Main_DragDrop);
			this.MdiChildActivate += new System.EventHandler(this.Form_Main_MdiChildActivate);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form_Main_DragEnter);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Main_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.OpenFileDialog dlg_ProjectOpen;
		private System.Windows.Forms.SaveFileDialog dlg_ProjectSave;

		private System.Windows.Forms.OpenFileDialog dlg_BinaryImport;
		private System.Windows.Forms.SaveFileDialog dlg_BinaryExport;
		private System.Windows.Forms.SaveFileDialog dlg_ImageExport;
		private System.Windows.Forms.SaveFileDialog dlg_TextExport;
		private System.Windows.Forms.OpenFileDialog dlg_SeuckImport;
		private System.Windows.Forms.SaveFileDialog dlg_SeuckExport;		
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnu_FILE;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectNew;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectOpen;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectSaveAs;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImportExport;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Binary;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportChars;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportCharAttribs;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportTiles;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportTileAttribs;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportMap8;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportChars;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportCharAttribs;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportTiles;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportTileAttribs;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportMap8;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Image;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImageImportMap;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImageExportChars;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImageExportTiles;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImageExportMap;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Text;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportAll;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Vice;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViceImport;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Seuck;
		private System.Windows.Forms.ToolStripMenuItem mnu_SeuckImport;
		private System.Windows.Forms.ToolStripMenuItem mnu_SeuckExport;
		private System.Windows.Forms.ToolStripMenuItem mnu_Exit;
		private System.Windows.Forms.ToolStripMenuItem mnu_EDIT;
		private System.Windows.Forms.ToolStripMenuItem mnu_Undo;
		private System.Windows.Forms.ToolStripMenuItem mnu_Redo;
		private System.Windows.Forms.ToolStripMenuItem mnu_TOOLS;
		private System.Windows.Forms.ToolStripMenuItem mnu_Compress;
		private System.Windows.Forms.ToolStripMenuItem mnu_Decompress;
		private System.Windows.Forms.ToolStripMenuItem mnu_VIEW;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewProject;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewCharEditor;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewCharSet;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewTileEditor;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewTileSet;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewMapEditor;
		private System.Windows.Forms.ToolStripMenuItem mnu_ResetWindowLayout;
		private System.Windows.Forms.ToolStripMenuItem mnu_HELP;
		private System.Windows.Forms.ToolStripMenuItem mnu_UserManual;
		private System.Windows.Forms.ToolStripMenuItem mnu_About;
		private System.Windows.Forms.ToolStripMenuItem mnu_Website;
		private System.Windows.Forms.ToolStripMenuItem mnu_Donate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		public System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btn_ProjectOpen;
		private System.Windows.Forms.ToolStripButton btn_ProjectSaveAs;
		private System.Windows.Forms.ToolStripButton btn_Undo;
		private System.Windows.Forms.ToolStripButton btn_Redo;
		private System.Windows.Forms.ToolStripButton btn_Compress;
		private System.Windows.Forms.ToolStripButton btn_Decompress;	
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportChars;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportTiles;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.FolderBrowserDialog dlg_FolderBrowser;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportCharStats;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportTileStats;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportTileEvents;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportTileEventsAlt;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportMap;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportMap8;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportMapArea;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportMapArea8;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportMapArea8;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Other;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectExportCTM5;
		private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
		private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
		private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
		private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
		private System.Windows.Forms.ToolStripContentPanel ContentPanel;	
		private System.Windows.Forms.OpenFileDialog dlg_TextImport;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectExportCTM6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColour;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColourChar;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColourBg;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColourMc1;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColourMc2;
	}
}
