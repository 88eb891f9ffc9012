/*
 * Runs the editor's main MDI window, which owns the one current CP_Project plus the renderer,
 * colour manager, copy store and flexi-grid that all editors share. It builds one child window for
 * each kind of data the project has: the project palette, char set and char editor, tile set and
 * tile editor, and map editor. Menu and toolbar handlers load, save, import and export through the
 * CP_FileIO_* classes and the data objects' own methods, then refresh the children directly. Child
 * windows instead raise flags on Proj.FormRequests, which timer1 polls, while timer2 reloads the
 * copy store whenever its temp files change. Every switch of project goes through SetProject,
 * which disposes the old children before building new ones. Each activation of a child merges that
 * child's toolstrip into the main one.
 */
using System;
using System.Drawing;
using Nordevan;
using Nordevan.Chars;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace CharPad
{
	/// <summary>
	/// Main MDI container. Its child editors are held in the form fields below and are rebuilt
	/// whenever the project changes, while the snapshot ripper lives as long as this form.
	/// </summary>
	public class Form_CP_Main : Form
	{
	#region "Member Fields"
	//---------------------------------------
	//  Member Fields
	//---------------------------------------
		public const string AppName = "CharPad Free";

		/// <summary>
		/// Put into the save dialog when the current project has no file on disk yet. Both plain
		/// Save and Save As fall back to it.
		/// </summary>
		public const string DefaultProjectFileName = "Untitled.ctm";
		/// <summary>
		/// Handed to the folder picker of Export All, which keeps its folder history under this
		/// name.
		/// </summary>
		private const string FolderHistoryFileName = "CharPad_FolderHistory.tmp";

		/// <summary>
		/// While false, any project that loads in ECM display mode is switched to hi-res after
		/// MsgNoEcm is shown. This happens on every load path: command line, drag and drop, and
		/// Open.
		/// </summary>
		private bool AllowEcmProjects = false; // TRUE = ECM (not prolific version)

		/// <summary>
		/// The single current project. It is replaced only through SetProject, and the child forms
		/// created for it receive it at construction.
		/// </summary>
		private CP_Project Proj;
		/// <summary>
		/// Copy store shared by the char, tile and map editors. timer2 reloads its chars, tiles and
		/// map from temp files whenever their time hash changes.
		/// </summary>
		private CP_CopyStore Copier;
		private CP_Renderer Rend;
		/// <summary>
		/// Colour manager, handed to the renderer in the constructor. Its bright palette colours
		/// are also passed to SaveImage on every image export.
		/// </summary>
		private SOLDENIA_ColourManagerARGB Coma;
		/// <summary>
		/// Grid settings shared with the map editor. The sub-map exports read its width, height and
		/// unit setting from here.
		/// </summary>
		private CP_FlexiGrid FlexiGrid;

		/// <summary>
		/// Child editor windows. A field is null when that editor does not exist for the current
		/// project's data, or after ChildForms_Destroy; the merge, view and update code all test
		/// for null first.
		/// </summary>
		private Form_CP_Project	  formProject  = null;
		private Form_CP_CharSet   formCharSet  = null;
		private Form_CP_CharEdit  formCharEdit = null;
		private Form_CP_TileSet	  formTileSet  = null;
		private Form_CP_TileEdit  formTileEdit = null;
		private Form_CP_MapEdit   formMapEdit  = null;

		/// <summary>
		/// Created once in the constructor and kept across project switches. SetProject hands it
		/// each new project rather than rebuilding it.
		/// </summary>
		private Form_CP_EmuSnapshotRipper formEmuSnapRipper = null;
		
		/// <summary>
		/// Last value returned by Copier.GetTempFilesTimeHash. timer2 compares each new value with
		/// it to see whether the temp files were written since the last check.
		/// </summary>
		private long LastTempFilesTimeHash = 0;

		// toolstrip merge info..
		private ToolStrip RevertStrip = null;
		/// <summary>
		/// Used only by PerformToolstripMerge_v2. It holds the child strip whose items were moved
		/// onto toolStrip1 and how many were moved, so the next call can move exactly that many
		/// back.
		/// </summary>
		private int RevertItemCount = 0;
		/// <summary>
		/// The child whose toolstrip PerformToolstripMerge_v1 last merged. timer1 compares it with
		/// ActiveMdiChild to catch a change of active child that raised no event.
		/// </summary>
		private Form MergedMdiChild = null;
	#endregion
	#region "Windows Designer Generated Code"
	//---------------------------------------
	//  Windows Designer Generated Code
	//---------------------------------------
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// No Interval is set, so the WinForms default of 100 ms applies. This timer polls
		/// Proj.FormRequests and carries out the requested updates, and it also repeats the
		/// toolstrip merge when needed.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Same default interval. This timer watches the copy store's temp files and reloads them
		/// on change.
		/// </summary>
		private System.Windows.Forms.Timer timer2;

		/// <summary>
		/// Dialogs are created by the designer but get their filters in the constructor. Each one
		/// is reused across calls, so the export handlers set FileName and FilterIndex again before
		/// every ShowDialog.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog dlg_ProjectOpen;
		private System.Windows.Forms.SaveFileDialog dlg_ProjectSave;
		private System.Windows.Forms.OpenFileDialog dlg_BinaryImport;
		private System.Windows.Forms.SaveFileDialog dlg_BinaryExport;
		private System.Windows.Forms.SaveFileDialog dlg_ImageExport;
		private System.Windows.Forms.SaveFileDialog dlg_TextExport;
		private System.Windows.Forms.OpenFileDialog dlg_SeuckImport;
		private System.Windows.Forms.SaveFileDialog dlg_SeuckExport;
		private System.Windows.Forms.FolderBrowserDialog dlg_FolderBrowser;
		private System.Windows.Forms.OpenFileDialog dlg_TextImport;
		
		/// <summary>
		/// The main strip owns eight items of its own: four buttons, a separator, and so on, at
		/// indexes 0 to 7. Child items merged by the v2 path therefore begin at index 8.
		/// </summary>
		public System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btn_ProjectOpen;
		private System.Windows.Forms.ToolStripButton btn_ProjectSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btn_Undo;
		private System.Windows.Forms.ToolStripButton btn_Redo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton btn_Compress;
		private System.Windows.Forms.ToolStripButton btn_Decompress;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnu_FILE;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectNew;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectOpen;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectSave;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectSaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImportExport;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Binary;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportChars;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportCharAttribs;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportTiles;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportTileAttribs;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportMap8;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportMapArea8;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportChars;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportCharAttribs;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportTiles;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportTileAttribs;
		private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportMap8;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Text;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportChars;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportTiles;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportMap;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportMap8;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportMapArea;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportMapArea8;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportTileEvents;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportTileEventsAlt;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportCharStats;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextExportTileStats;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem mnu_TextImportMap;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Image;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImageExportChars;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImageExportTiles;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImageExportMap;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem mnu_ImageImportMap;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Seuck;
		private System.Windows.Forms.ToolStripMenuItem mnu_SeuckExport;
		private System.Windows.Forms.ToolStripMenuItem mnu_SeuckImport;
		private System.Windows.Forms.ToolStripMenuItem mnu_FileIO_Other;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectExportCTM6;
		private System.Windows.Forms.ToolStripMenuItem mnu_ProjectExportCTM5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem mnu_Exit;
		private System.Windows.Forms.ToolStripMenuItem mnu_History;
		private System.Windows.Forms.ToolStripMenuItem mnu_Undo;
		private System.Windows.Forms.ToolStripMenuItem mnu_Redo;
		private System.Windows.Forms.ToolStripMenuItem mnu_TOOLS;
		private System.Windows.Forms.ToolStripMenuItem mnu_Compress;
		private System.Windows.Forms.ToolStripMenuItem mnu_Decompress;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColour;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColourBg1;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColourChar;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColourBg2Mc1;
		private System.Windows.Forms.ToolStripMenuItem mnu_ActiveColourBg3Mc2;
		private System.Windows.Forms.ToolStripMenuItem mnu_VIEW;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewProject;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewCharEditor;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewCharSet;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewTileEditor;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewTileSet;
		private System.Windows.Forms.ToolStripMenuItem mnu_ViewMapEditor;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem mnu_ResetWindowLayout;
		private System.Windows.Forms.ToolStripMenuItem mnu_HELP;
		private System.Windows.Forms.ToolStripMenuItem mnu_About;
		private System.Windows.Forms.ToolStripMenuItem mnu_UserManual;
		private System.Windows.Forms.ToolStripMenuItem mnu_Website;
		private System.Windows.Forms.ToolStripMenuItem mnu_Donate;
		private System.Windows.Forms.ToolStripMenuItem mnu_SysInfo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripMenuItem mnu_EmuSnapshotRipper;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ToolStripMenuItem mnu_EmuSnapshotRipper2;

        /// <summary>
        /// Shown whenever a project loads in ECM mode while AllowEcmProjects is false, just before
        /// its display mode is forced to hi-res.
        /// </summary>
        private string MsgNoEcm = "The project you have selected is designed for the "
		+ "'Extended Colour' display mode (ECM) which is not currently supported by this (free) version of the software."
		+ "\r\n\r\n"
		+ "The display mode has been switched to standard high-resolution mode and is unlikely to appear as intended."
		+ "\r\n\r\n"
		+ "Please consider upgrading to the pro edition if you need ECM!";

		/// <summary>
		/// Both timers are created with components as their container. Disposing components
		/// therefore stops polling before the form itself is released.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}//end function

		/// <summary>
		/// Builds the menus, toolbar and dialogs and wires each click to a handler. The toolbar
		/// buttons for open, save, undo, redo, compress and decompress reuse the matching menu
		/// handlers, and both snapshot ripper entries share one handler. Shortcut keys and file
		/// filters are assigned afterwards, in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Form_CP_Main ) );
			this.timer1 = new System.Windows.Forms.Timer( this.components );
			this.timer2 = new System.Windows.Forms.Timer( this.components );
			this.dlg_ProjectOpen = new System.Windows.Forms.OpenFileDialog();
			this.dlg_BinaryImport = new System.Windows.Forms.OpenFileDialog();
			this.dlg_BinaryExport = new System.Windows.Forms.SaveFileDialog();
			this.dlg_ImageExport = new System.Windows.Forms.SaveFileDialog();
			this.dlg_TextExport = new System.Windows.Forms.SaveFileDialog();
			this.dlg_ProjectSave = new System.Windows.Forms.SaveFileDialog();
			this.dlg_SeuckImport = new System.Windows.Forms.OpenFileDialog();
			this.dlg_SeuckExport = new System.Windows.Forms.SaveFileDialog();
			this.dlg_FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.dlg_TextImport = new System.Windows.Forms.OpenFileDialog();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btn_ProjectOpen = new System.Windows.Forms.ToolStripButton();
			this.btn_ProjectSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Undo = new System.Windows.Forms.ToolStripButton();
			this.btn_Redo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Compress = new System.Windows.Forms.ToolStripButton();
			this.btn_Decompress = new System.Windows.Forms.ToolStripButton();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnu_FILE = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectSave = new System.Windows.Forms.ToolStripMenuItem();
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
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_TextImportMap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FileIO_Image = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ImageExportChars = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ImageExportTiles = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ImageExportMap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_ImageImportMap = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FileIO_Seuck = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SeuckExport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SeuckImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FileIO_Other = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectExportCTM6 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ProjectExportCTM5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_EmuSnapshotRipper = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_History = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Undo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Redo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_TOOLS = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ActiveColour = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ActiveColourBg1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ActiveColourChar = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ActiveColourBg2Mc1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ActiveColourBg3Mc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Compress = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Decompress = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_EmuSnapshotRipper2 = new System.Windows.Forms.ToolStripMenuItem();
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
			this.mnu_SysInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
			// 
			// timer2
			// 
			this.timer2.Tick += new System.EventHandler( this.timer2_Tick );
			// 
			// dlg_ProjectOpen
			// 
			this.dlg_ProjectOpen.AutoUpgradeEnabled = false;
			this.dlg_ProjectOpen.Title = "Open Project";
			// 
			// dlg_BinaryImport
			// 
			this.dlg_BinaryImport.AutoUpgradeEnabled = false;
			this.dlg_BinaryImport.Title = "Import Binary";
			// 
			// dlg_BinaryExport
			// 
			this.dlg_BinaryExport.AutoUpgradeEnabled = false;
			this.dlg_BinaryExport.DefaultExt = "bin";
			this.dlg_BinaryExport.FileName = "Untitled";
			this.dlg_BinaryExport.Title = "Export Binary";
			// 
			// dlg_ImageExport
			// 
			this.dlg_ImageExport.AutoUpgradeEnabled = false;
			this.dlg_ImageExport.DefaultExt = "png";
			this.dlg_ImageExport.FileName = "Untitled";
			this.dlg_ImageExport.Title = "Export Image";
			// 
			// dlg_TextExport
			// 
			this.dlg_TextExport.AutoUpgradeEnabled = false;
			this.dlg_TextExport.DefaultExt = "asm";
			this.dlg_TextExport.FileName = "Untitled";
			this.dlg_TextExport.Title = "Export Text";
			// 
			// dlg_ProjectSave
			// 
			this.dlg_ProjectSave.AutoUpgradeEnabled = false;
			this.dlg_ProjectSave.DefaultExt = "ctm";
			this.dlg_ProjectSave.FileName = "Untitled";
			this.dlg_ProjectSave.Title = "Save Project";
			// 
			// dlg_SeuckImport
			// 
			this.dlg_SeuckImport.AutoUpgradeEnabled = false;
			this.dlg_SeuckImport.Title = "Import SEUCK Background";
			// 
			// dlg_SeuckExport
			// 
			this.dlg_SeuckExport.AutoUpgradeEnabled = false;
			this.dlg_SeuckExport.DefaultExt = "B";
			this.dlg_SeuckExport.FileName = "UNTITLED";
			this.dlg_SeuckExport.Title = "Export SEUCK Background";
			// 
			// dlg_FolderBrowser
			// 
			this.dlg_FolderBrowser.Description = "Please select or create a destination folder...";
			// 
			// dlg_TextImport
			// 
			this.dlg_TextImport.AutoUpgradeEnabled = false;
			this.dlg_TextImport.DefaultExt = "txt";
			// 
			// toolStrip1
			// 
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size( 20, 20 );
			this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.btn_ProjectOpen,
				this.btn_ProjectSave,
				this.toolStripSeparator1,
				this.btn_Undo,
				this.btn_Redo,
				this.toolStripSeparator2,
				this.btn_Compress,
				this.btn_Decompress} );
			this.toolStrip1.Location = new System.Drawing.Point( 0, 24 );
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size( 560, 27 );
			this.toolStrip1.TabIndex = 11;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btn_ProjectOpen
			// 
			this.btn_ProjectOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ProjectOpen.Image = ((System.Drawing.Image)(resources.GetObject( "btn_ProjectOpen.Image" )));
			this.btn_ProjectOpen.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_ProjectOpen.Name = "btn_ProjectOpen";
			this.btn_ProjectOpen.Size = new System.Drawing.Size( 24, 24 );
			this.btn_ProjectOpen.Text = "Open Project";
			this.btn_ProjectOpen.Click += new System.EventHandler( this.mnu_ProjectOpen_Click );
			// 
			// btn_ProjectSave
			// 
			this.btn_ProjectSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ProjectSave.Image = ((System.Drawing.Image)(resources.GetObject( "btn_ProjectSave.Image" )));
			this.btn_ProjectSave.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_ProjectSave.Name = "btn_ProjectSave";
			this.btn_ProjectSave.Size = new System.Drawing.Size( 24, 24 );
			this.btn_ProjectSave.Text = "Save Project";
			this.btn_ProjectSave.Click += new System.EventHandler( this.mnu_ProjectSave_Click );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 27 );
			// 
			// btn_Undo
			// 
			this.btn_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Undo.Image = ((System.Drawing.Image)(resources.GetObject( "btn_Undo.Image" )));
			this.btn_Undo.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Undo.Name = "btn_Undo";
			this.btn_Undo.Size = new System.Drawing.Size( 24, 24 );
			this.btn_Undo.Text = "Undo";
			this.btn_Undo.ToolTipText = "Undo";
			this.btn_Undo.Click += new System.EventHandler( this.mnu_Undo_Click );
			// 
			// btn_Redo
			// 
			this.btn_Redo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Redo.Image = ((System.Drawing.Image)(resources.GetObject( "btn_Redo.Image" )));
			this.btn_Redo.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Redo.Name = "btn_Redo";
			this.btn_Redo.Size = new System.Drawing.Size( 24, 24 );
			this.btn_Redo.Text = "Redo";
			this.btn_Redo.ToolTipText = "Redo";
			this.btn_Redo.Click += new System.EventHandler( this.mnu_Redo_Click );
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 27 );
			// 
			// btn_Compress
			// 
			this.btn_Compress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Compress.Image = ((System.Drawing.Image)(resources.GetObject( "btn_Compress.Image" )));
			this.btn_Compress.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Compress.Name = "btn_Compress";
			this.btn_Compress.Size = new System.Drawing.Size( 24, 24 );
			this.btn_Compress.Text = "Compress Data";
			this.btn_Compress.Click += new System.EventHandler( this.mnu_Compress_Click );
			// 
			// btn_Decompress
			// 
			this.btn_Decompress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Decompress.Image = ((System.Drawing.Image)(resources.GetObject( "btn_Decompress.Image" )));
			this.btn_Decompress.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Decompress.Name = "btn_Decompress";
			this.btn_Decompress.Size = new System.Drawing.Size( 24, 24 );
			this.btn_Decompress.Text = "Decompress Data";
			this.btn_Decompress.Click += new System.EventHandler( this.mnu_Decompress_Click );
			// 
			// menuStrip1
			// 
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size( 20, 20 );
			this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_FILE,
				this.mnu_History,
				this.mnu_TOOLS,
				this.mnu_VIEW,
				this.mnu_HELP} );
			this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip1.Size = new System.Drawing.Size( 560, 24 );
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// mnu_FILE
			// 
			this.mnu_FILE.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_ProjectNew,
				this.mnu_ProjectOpen,
				this.mnu_ProjectSave,
				this.mnu_ProjectSaveAs,
				this.toolStripSeparator4,
				this.mnu_ImportExport,
				this.toolStripSeparator5,
				this.mnu_Exit} );
			this.mnu_FILE.Name = "mnu_FILE";
			this.mnu_FILE.Size = new System.Drawing.Size( 35, 20 );
			this.mnu_FILE.Text = "File";
			// 
			// mnu_ProjectNew
			// 
			this.mnu_ProjectNew.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_ProjectNew.Image" )));
			this.mnu_ProjectNew.Name = "mnu_ProjectNew";
			this.mnu_ProjectNew.Size = new System.Drawing.Size( 166, 26 );
			this.mnu_ProjectNew.Text = "New Project";
			this.mnu_ProjectNew.Click += new System.EventHandler( this.mnu_ProjectNew_Click );
			// 
			// mnu_ProjectOpen
			// 
			this.mnu_ProjectOpen.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_ProjectOpen.Image" )));
			this.mnu_ProjectOpen.Name = "mnu_ProjectOpen";
			this.mnu_ProjectOpen.Size = new System.Drawing.Size( 166, 26 );
			this.mnu_ProjectOpen.Text = "Open Project...";
			this.mnu_ProjectOpen.Click += new System.EventHandler( this.mnu_ProjectOpen_Click );
			// 
			// mnu_ProjectSave
			// 
			this.mnu_ProjectSave.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_ProjectSave.Image" )));
			this.mnu_ProjectSave.Name = "mnu_ProjectSave";
			this.mnu_ProjectSave.Size = new System.Drawing.Size( 166, 26 );
			this.mnu_ProjectSave.Text = "Save Project";
			this.mnu_ProjectSave.Click += new System.EventHandler( this.mnu_ProjectSave_Click );
			// 
			// mnu_ProjectSaveAs
			// 
			this.mnu_ProjectSaveAs.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_ProjectSaveAs.Image" )));
			this.mnu_ProjectSaveAs.Name = "mnu_ProjectSaveAs";
			this.mnu_ProjectSaveAs.Size = new System.Drawing.Size( 166, 26 );
			this.mnu_ProjectSaveAs.Text = "Save Project As...";
			this.mnu_ProjectSaveAs.Click += new System.EventHandler( this.mnu_ProjectSaveAs_Click );
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size( 163, 6 );
			// 
			// mnu_ImportExport
			// 
			this.mnu_ImportExport.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_FileIO_Binary,
				this.mnu_FileIO_Text,
				this.mnu_FileIO_Image,
				this.mnu_FileIO_Seuck,
				this.mnu_FileIO_Other,
				this.toolStripSeparator14,
				this.mnu_EmuSnapshotRipper} );
			this.mnu_ImportExport.Name = "mnu_ImportExport";
			this.mnu_ImportExport.Size = new System.Drawing.Size( 166, 26 );
			this.mnu_ImportExport.Text = "Import/Export";
			// 
			// mnu_FileIO_Binary
			// 
			this.mnu_FileIO_Binary.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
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
				this.mnu_BinaryImportMap8} );
			this.mnu_FileIO_Binary.Name = "mnu_FileIO_Binary";
			this.mnu_FileIO_Binary.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_FileIO_Binary.Text = "Binary";
			// 
			// mnu_BinaryExportAll
			// 
			this.mnu_BinaryExportAll.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_BinaryExportAll.Image" )));
			this.mnu_BinaryExportAll.Name = "mnu_BinaryExportAll";
			this.mnu_BinaryExportAll.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryExportAll.Text = "Export All (essentials, multiple files, 8-bit map)...";
			this.mnu_BinaryExportAll.Click += new System.EventHandler( this.mnu_BinaryExportAll_Click );
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size( 308, 6 );
			// 
			// mnu_BinaryExportChars
			// 
			this.mnu_BinaryExportChars.Name = "mnu_BinaryExportChars";
			this.mnu_BinaryExportChars.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryExportChars.Text = "Export Character Set...";
			this.mnu_BinaryExportChars.Click += new System.EventHandler( this.mnu_BinaryExportChars_Click );
			// 
			// mnu_BinaryExportCharAttribs
			// 
			this.mnu_BinaryExportCharAttribs.Name = "mnu_BinaryExportCharAttribs";
			this.mnu_BinaryExportCharAttribs.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryExportCharAttribs.Text = "Export Character Set Attributes...";
			this.mnu_BinaryExportCharAttribs.Click += new System.EventHandler( this.mnu_BinaryExportCharAttribs_Click );
			// 
			// mnu_BinaryExportTiles
			// 
			this.mnu_BinaryExportTiles.Name = "mnu_BinaryExportTiles";
			this.mnu_BinaryExportTiles.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryExportTiles.Text = "Export Tile Set...";
			this.mnu_BinaryExportTiles.Click += new System.EventHandler( this.mnu_BinaryExportTiles_Click );
			// 
			// mnu_BinaryExportTileAttribs
			// 
			this.mnu_BinaryExportTileAttribs.Name = "mnu_BinaryExportTileAttribs";
			this.mnu_BinaryExportTileAttribs.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryExportTileAttribs.Text = "Export Tile Set Attributes...";
			this.mnu_BinaryExportTileAttribs.Click += new System.EventHandler( this.mnu_BinaryExportTileAttribs_Click );
			// 
			// mnu_BinaryExportMap8
			// 
			this.mnu_BinaryExportMap8.Name = "mnu_BinaryExportMap8";
			this.mnu_BinaryExportMap8.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryExportMap8.Text = "Export Map (8-bit)...";
			this.mnu_BinaryExportMap8.Click += new System.EventHandler( this.mnu_BinaryExportMap8_Click );
			// 
			// mnu_BinaryExportMapArea8
			// 
			this.mnu_BinaryExportMapArea8.Name = "mnu_BinaryExportMapArea8";
			this.mnu_BinaryExportMapArea8.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryExportMapArea8.Text = "Export Selected Map Area (8-bit)...";
			this.mnu_BinaryExportMapArea8.Click += new System.EventHandler( this.mnu_BinaryExportMapArea8_Click );
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size( 308, 6 );
			// 
			// mnu_BinaryImportChars
			// 
			this.mnu_BinaryImportChars.Name = "mnu_BinaryImportChars";
			this.mnu_BinaryImportChars.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryImportChars.Text = "Import Character Set...";
			this.mnu_BinaryImportChars.Click += new System.EventHandler( this.mnu_BinaryImportChars_Click );
			// 
			// mnu_BinaryImportCharAttribs
			// 
			this.mnu_BinaryImportCharAttribs.Name = "mnu_BinaryImportCharAttribs";
			this.mnu_BinaryImportCharAttribs.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryImportCharAttribs.Text = "Import Character Set Attributes...";
			this.mnu_BinaryImportCharAttribs.Click += new System.EventHandler( this.mnu_BinaryImportCharAttribs_Click );
			// 
			// mnu_BinaryImportTiles
			// 
			this.mnu_BinaryImportTiles.Name = "mnu_BinaryImportTiles";
			this.mnu_BinaryImportTiles.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryImportTiles.Text = "Import Tile Set...";
			this.mnu_BinaryImportTiles.Click += new System.EventHandler( this.mnu_BinaryImportTiles_Click );
			// 
			// mnu_BinaryImportTileAttribs
			// 
			this.mnu_BinaryImportTileAttribs.Name = "mnu_BinaryImportTileAttribs";
			this.mnu_BinaryImportTileAttribs.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryImportTileAttribs.Text = "Import Tile Set Attributes...";
			this.mnu_BinaryImportTileAttribs.Click += new System.EventHandler( this.mnu_BinaryImportTileAttribs_Click );
			// 
			// mnu_BinaryImportMap8
			// 
			this.mnu_BinaryImportMap8.Name = "mnu_BinaryImportMap8";
			this.mnu_BinaryImportMap8.Size = new System.Drawing.Size( 311, 26 );
			this.mnu_BinaryImportMap8.Text = "Import Map...";
			this.mnu_BinaryImportMap8.Click += new System.EventHandler( this.mnu_BinaryImportMap8_Click );
			// 
			// mnu_FileIO_Text
			// 
			this.mnu_FileIO_Text.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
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
				this.mnu_TextExportTileStats,
				this.toolStripSeparator11,
				this.mnu_TextImportMap} );
			this.mnu_FileIO_Text.Name = "mnu_FileIO_Text";
			this.mnu_FileIO_Text.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_FileIO_Text.Text = "Text/Asm";
			// 
			// mnu_TextExportAll
			// 
			this.mnu_TextExportAll.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_TextExportAll.Image" )));
			this.mnu_TextExportAll.Name = "mnu_TextExportAll";
			this.mnu_TextExportAll.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextExportAll.Text = "Export All (essentials, one file, 8-bit map)...";
			this.mnu_TextExportAll.Click += new System.EventHandler( this.mnu_TextExportAll_Click );
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size( 295, 6 );
			// 
			// mnu_TextExportChars
			// 
			this.mnu_TextExportChars.Name = "mnu_TextExportChars";
			this.mnu_TextExportChars.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextExportChars.Text = "Export Character Set (and attributes)...";
			this.mnu_TextExportChars.Click += new System.EventHandler( this.mnu_TextExportChars_Click );
			// 
			// mnu_TextExportTiles
			// 
			this.mnu_TextExportTiles.Name = "mnu_TextExportTiles";
			this.mnu_TextExportTiles.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextExportTiles.Text = "Export Tile Set (and attributes)...";
			this.mnu_TextExportTiles.Click += new System.EventHandler( this.mnu_TextExportTiles_Click );
			// 
			// mnu_TextExportMap
			// 
			this.mnu_TextExportMap.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_TextExportMap8} );
			this.mnu_TextExportMap.Name = "mnu_TextExportMap";
			this.mnu_TextExportMap.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextExportMap.Text = "Export Map";
			// 
			// mnu_TextExportMap8
			// 
			this.mnu_TextExportMap8.Name = "mnu_TextExportMap8";
			this.mnu_TextExportMap8.Size = new System.Drawing.Size( 174, 22 );
			this.mnu_TextExportMap8.Text = "Export Map (8-bit)...";
			this.mnu_TextExportMap8.Click += new System.EventHandler( this.mnu_TextExportMap8_Click );
			// 
			// mnu_TextExportMapArea
			// 
			this.mnu_TextExportMapArea.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_TextExportMapArea8} );
			this.mnu_TextExportMapArea.Name = "mnu_TextExportMapArea";
			this.mnu_TextExportMapArea.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextExportMapArea.Text = "Export Selected Map Area";
			// 
			// mnu_TextExportMapArea8
			// 
			this.mnu_TextExportMapArea8.Name = "mnu_TextExportMapArea8";
			this.mnu_TextExportMapArea8.Size = new System.Drawing.Size( 244, 22 );
			this.mnu_TextExportMapArea8.Text = "Export Selected Map Area (8-bit)...";
			this.mnu_TextExportMapArea8.Click += new System.EventHandler( this.mnu_TextExportMapArea8_Click );
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size( 295, 6 );
			// 
			// mnu_TextExportTileEvents
			// 
			this.mnu_TextExportTileEvents.Name = "mnu_TextExportTileEvents";
			this.mnu_TextExportTileEvents.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextExportTileEvents.Text = "Export Named Tile Events...";
			this.mnu_TextExportTileEvents.Click += new System.EventHandler( this.mnu_TextExportTileEvents_Click );
			// 
			// mnu_TextExportTileEventsAlt
			// 
			this.mnu_TextExportTileEventsAlt.Name = "mnu_TextExportTileEventsAlt";
			this.mnu_TextExportTileEventsAlt.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextExportTileEventsAlt.Text = "Export Named Tile Events (no prefix/suffix)...";
			this.mnu_TextExportTileEventsAlt.Click += new System.EventHandler( this.mnu_TextExportTileEventsAlt_Click );
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size( 295, 6 );
			// 
			// mnu_TextExportCharStats
			// 
			this.mnu_TextExportCharStats.Name = "mnu_TextExportCharStats";
			this.mnu_TextExportCharStats.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextExportCharStats.Text = "Export Char Usage Statistics...";
			this.mnu_TextExportCharStats.Click += new System.EventHandler( this.mnu_TextExportCharStats_Click );
			// 
			// mnu_TextExportTileStats
			// 
			this.mnu_TextExportTileStats.Name = "mnu_TextExportTileStats";
			this.mnu_TextExportTileStats.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextExportTileStats.Text = "Export Tile Usage Statistics...";
			this.mnu_TextExportTileStats.Click += new System.EventHandler( this.mnu_TextExportTileStats_Click );
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size( 295, 6 );
			// 
			// mnu_TextImportMap
			// 
			this.mnu_TextImportMap.Name = "mnu_TextImportMap";
			this.mnu_TextImportMap.Size = new System.Drawing.Size( 298, 26 );
			this.mnu_TextImportMap.Text = "Import Map (ASCII text)...";
			this.mnu_TextImportMap.Click += new System.EventHandler( this.mnu_TextImportMap_Click );
			// 
			// mnu_FileIO_Image
			// 
			this.mnu_FileIO_Image.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_ImageExportChars,
				this.mnu_ImageExportTiles,
				this.mnu_ImageExportMap,
				this.toolStripSeparator7,
				this.mnu_ImageImportMap} );
			this.mnu_FileIO_Image.Name = "mnu_FileIO_Image";
			this.mnu_FileIO_Image.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_FileIO_Image.Text = "Image";
			// 
			// mnu_ImageExportChars
			// 
			this.mnu_ImageExportChars.Name = "mnu_ImageExportChars";
			this.mnu_ImageExportChars.Size = new System.Drawing.Size( 188, 22 );
			this.mnu_ImageExportChars.Text = "Export Character Set...";
			this.mnu_ImageExportChars.Click += new System.EventHandler( this.mnu_ImageExportChars_Click );
			// 
			// mnu_ImageExportTiles
			// 
			this.mnu_ImageExportTiles.Name = "mnu_ImageExportTiles";
			this.mnu_ImageExportTiles.Size = new System.Drawing.Size( 188, 22 );
			this.mnu_ImageExportTiles.Text = "Export Tile Set...";
			this.mnu_ImageExportTiles.Click += new System.EventHandler( this.mnu_ImageExportTiles_Click );
			// 
			// mnu_ImageExportMap
			// 
			this.mnu_ImageExportMap.Name = "mnu_ImageExportMap";
			this.mnu_ImageExportMap.Size = new System.Drawing.Size( 188, 22 );
			this.mnu_ImageExportMap.Text = "Export Map...";
			this.mnu_ImageExportMap.Click += new System.EventHandler( this.mnu_ImageExportMap_Click );
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size( 185, 6 );
			// 
			// mnu_ImageImportMap
			// 
			this.mnu_ImageImportMap.Name = "mnu_ImageImportMap";
			this.mnu_ImageImportMap.Size = new System.Drawing.Size( 188, 22 );
			this.mnu_ImageImportMap.Text = "Import Map...";
			this.mnu_ImageImportMap.Click += new System.EventHandler( this.mnu_ImageImportMap_Click );
			// 
			// mnu_FileIO_Seuck
			// 
			this.mnu_FileIO_Seuck.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_SeuckExport,
				this.mnu_SeuckImport} );
			this.mnu_FileIO_Seuck.Name = "mnu_FileIO_Seuck";
			this.mnu_FileIO_Seuck.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_FileIO_Seuck.Text = "SEUCK";
			// 
			// mnu_SeuckExport
			// 
			this.mnu_SeuckExport.Name = "mnu_SeuckExport";
			this.mnu_SeuckExport.Size = new System.Drawing.Size( 222, 22 );
			this.mnu_SeuckExport.Text = "Export Background Data File...";
			this.mnu_SeuckExport.Click += new System.EventHandler( this.mnu_SeuckExport_Click );
			// 
			// mnu_SeuckImport
			// 
			this.mnu_SeuckImport.Name = "mnu_SeuckImport";
			this.mnu_SeuckImport.Size = new System.Drawing.Size( 222, 22 );
			this.mnu_SeuckImport.Text = "Import Background Data File...";
			this.mnu_SeuckImport.Click += new System.EventHandler( this.mnu_SeuckImport_Click );
			// 
			// mnu_FileIO_Other
			// 
			this.mnu_FileIO_Other.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_ProjectExportCTM6,
				this.mnu_ProjectExportCTM5} );
			this.mnu_FileIO_Other.Name = "mnu_FileIO_Other";
			this.mnu_FileIO_Other.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_FileIO_Other.Text = "Other";
			// 
			// mnu_ProjectExportCTM6
			// 
			this.mnu_ProjectExportCTM6.Name = "mnu_ProjectExportCTM6";
			this.mnu_ProjectExportCTM6.Size = new System.Drawing.Size( 234, 22 );
			this.mnu_ProjectExportCTM6.Text = "Export Project (CTM version 6)...";
			this.mnu_ProjectExportCTM6.Click += new System.EventHandler( this.mnu_ProjectExportCTM6_Click );
			// 
			// mnu_ProjectExportCTM5
			// 
			this.mnu_ProjectExportCTM5.Name = "mnu_ProjectExportCTM5";
			this.mnu_ProjectExportCTM5.Size = new System.Drawing.Size( 234, 22 );
			this.mnu_ProjectExportCTM5.Text = "Export Project (CTM version 5)...";
			this.mnu_ProjectExportCTM5.Click += new System.EventHandler( this.mnu_ProjectExportCTM5_Click );
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size( 211, 6 );
			// 
			// mnu_EmuSnapshotRipper
			// 
			this.mnu_EmuSnapshotRipper.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_EmuSnapshotRipper.Image" )));
			this.mnu_EmuSnapshotRipper.Name = "mnu_EmuSnapshotRipper";
			this.mnu_EmuSnapshotRipper.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_EmuSnapshotRipper.Text = "Emulator Snapshot Ripper...";
			this.mnu_EmuSnapshotRipper.Click += new System.EventHandler( this.mnu_EmuSnapshotRipper_Click );
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size( 163, 6 );
			// 
			// mnu_Exit
			// 
			this.mnu_Exit.Name = "mnu_Exit";
			this.mnu_Exit.Size = new System.Drawing.Size( 166, 26 );
			this.mnu_Exit.Text = "Exit";
			this.mnu_Exit.Click += new System.EventHandler( this.mnu_Exit_Click );
			// 
			// mnu_History
			// 
			this.mnu_History.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_Undo,
				this.mnu_Redo} );
			this.mnu_History.Name = "mnu_History";
			this.mnu_History.Size = new System.Drawing.Size( 53, 20 );
			this.mnu_History.Text = "History";
			// 
			// mnu_Undo
			// 
			this.mnu_Undo.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_Undo.Image" )));
			this.mnu_Undo.Name = "mnu_Undo";
			this.mnu_Undo.Size = new System.Drawing.Size( 156, 26 );
			this.mnu_Undo.Text = "Undo";
			this.mnu_Undo.Click += new System.EventHandler( this.mnu_Undo_Click );
			// 
			// mnu_Redo
			// 
			this.mnu_Redo.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_Redo.Image" )));
			this.mnu_Redo.Name = "mnu_Redo";
			this.mnu_Redo.Size = new System.Drawing.Size( 156, 26 );
			this.mnu_Redo.Text = "Redo";
			this.mnu_Redo.Click += new System.EventHandler( this.mnu_Redo_Click );
			// 
			// mnu_TOOLS
			// 
			this.mnu_TOOLS.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_ActiveColour,
				this.toolStripSeparator13,
				this.mnu_Compress,
				this.mnu_Decompress,
				this.toolStripSeparator15,
				this.mnu_EmuSnapshotRipper2} );
			this.mnu_TOOLS.Name = "mnu_TOOLS";
			this.mnu_TOOLS.Size = new System.Drawing.Size( 44, 20 );
			this.mnu_TOOLS.Text = "Tools";
			// 
			// mnu_ActiveColour
			// 
			this.mnu_ActiveColour.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_ActiveColourBg1,
				this.mnu_ActiveColourChar,
				this.mnu_ActiveColourBg2Mc1,
				this.mnu_ActiveColourBg3Mc2} );
			this.mnu_ActiveColour.Name = "mnu_ActiveColour";
			this.mnu_ActiveColour.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_ActiveColour.Text = "Active Colour";
			// 
			// mnu_ActiveColourBg1
			// 
			this.mnu_ActiveColourBg1.Name = "mnu_ActiveColourBg1";
			this.mnu_ActiveColourBg1.Size = new System.Drawing.Size( 152, 22 );
			this.mnu_ActiveColourBg1.Text = "Background";
			this.mnu_ActiveColourBg1.Click += new System.EventHandler( this.mnu_ActiveColourBg1_Click );
			// 
			// mnu_ActiveColourChar
			// 
			this.mnu_ActiveColourChar.Name = "mnu_ActiveColourChar";
			this.mnu_ActiveColourChar.Size = new System.Drawing.Size( 152, 22 );
			this.mnu_ActiveColourChar.Text = "Char";
			this.mnu_ActiveColourChar.Click += new System.EventHandler( this.mnu_ActiveColourChar_Click );
			// 
			// mnu_ActiveColourBg2Mc1
			// 
			this.mnu_ActiveColourBg2Mc1.Name = "mnu_ActiveColourBg2Mc1";
			this.mnu_ActiveColourBg2Mc1.Size = new System.Drawing.Size( 152, 22 );
			this.mnu_ActiveColourBg2Mc1.Text = "Multi-colour #1";
			this.mnu_ActiveColourBg2Mc1.Click += new System.EventHandler( this.mnu_ActiveColourBg2Mc1_Click );
			// 
			// mnu_ActiveColourBg3Mc2
			// 
			this.mnu_ActiveColourBg3Mc2.Name = "mnu_ActiveColourBg3Mc2";
			this.mnu_ActiveColourBg3Mc2.Size = new System.Drawing.Size( 152, 22 );
			this.mnu_ActiveColourBg3Mc2.Text = "Multi-colour #2  ";
			this.mnu_ActiveColourBg3Mc2.Click += new System.EventHandler( this.mnu_ActiveColourBg3Mc2_Click );
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size( 211, 6 );
			// 
			// mnu_Compress
			// 
			this.mnu_Compress.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_Compress.Image" )));
			this.mnu_Compress.Name = "mnu_Compress";
			this.mnu_Compress.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_Compress.Text = "Compress Data...";
			this.mnu_Compress.Click += new System.EventHandler( this.mnu_Compress_Click );
			// 
			// mnu_Decompress
			// 
			this.mnu_Decompress.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_Decompress.Image" )));
			this.mnu_Decompress.Name = "mnu_Decompress";
			this.mnu_Decompress.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_Decompress.Text = "Decompress Data";
			this.mnu_Decompress.Click += new System.EventHandler( this.mnu_Decompress_Click );
			// 
			// toolStripSeparator15
			// 
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripSeparator15.Size = new System.Drawing.Size( 211, 6 );
			// 
			// mnu_EmuSnapshotRipper2
			// 
			this.mnu_EmuSnapshotRipper2.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_EmuSnapshotRipper2.Image" )));
			this.mnu_EmuSnapshotRipper2.Name = "mnu_EmuSnapshotRipper2";
			this.mnu_EmuSnapshotRipper2.Size = new System.Drawing.Size( 214, 26 );
			this.mnu_EmuSnapshotRipper2.Text = "Emulator Snapshot Ripper...";
			this.mnu_EmuSnapshotRipper2.Click += new System.EventHandler( this.mnu_EmuSnapshotRipper_Click );
			// 
			// mnu_VIEW
			// 
			this.mnu_VIEW.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_ViewProject,
				this.mnu_ViewCharEditor,
				this.mnu_ViewCharSet,
				this.mnu_ViewTileEditor,
				this.mnu_ViewTileSet,
				this.mnu_ViewMapEditor,
				this.toolStripSeparator3,
				this.mnu_ResetWindowLayout} );
			this.mnu_VIEW.Name = "mnu_VIEW";
			this.mnu_VIEW.Size = new System.Drawing.Size( 41, 20 );
			this.mnu_VIEW.Text = "View";
			// 
			// mnu_ViewProject
			// 
			this.mnu_ViewProject.Name = "mnu_ViewProject";
			this.mnu_ViewProject.Size = new System.Drawing.Size( 179, 22 );
			this.mnu_ViewProject.Text = "Project Palette";
			this.mnu_ViewProject.Click += new System.EventHandler( this.mnu_ViewProject_Click );
			// 
			// mnu_ViewCharEditor
			// 
			this.mnu_ViewCharEditor.Name = "mnu_ViewCharEditor";
			this.mnu_ViewCharEditor.Size = new System.Drawing.Size( 179, 22 );
			this.mnu_ViewCharEditor.Text = "Character Editor";
			this.mnu_ViewCharEditor.Click += new System.EventHandler( this.mnu_ViewCharEditor_Click );
			// 
			// mnu_ViewCharSet
			// 
			this.mnu_ViewCharSet.Name = "mnu_ViewCharSet";
			this.mnu_ViewCharSet.Size = new System.Drawing.Size( 179, 22 );
			this.mnu_ViewCharSet.Text = "Character Set";
			this.mnu_ViewCharSet.Click += new System.EventHandler( this.mnu_ViewCharSet_Click );
			// 
			// mnu_ViewTileEditor
			// 
			this.mnu_ViewTileEditor.Name = "mnu_ViewTileEditor";
			this.mnu_ViewTileEditor.Size = new System.Drawing.Size( 179, 22 );
			this.mnu_ViewTileEditor.Text = "Tile Editor";
			this.mnu_ViewTileEditor.Click += new System.EventHandler( this.mnu_ViewTileEditor_Click );
			// 
			// mnu_ViewTileSet
			// 
			this.mnu_ViewTileSet.Name = "mnu_ViewTileSet";
			this.mnu_ViewTileSet.Size = new System.Drawing.Size( 179, 22 );
			this.mnu_ViewTileSet.Text = "Tile Set";
			this.mnu_ViewTileSet.Click += new System.EventHandler( this.mnu_ViewTileSet_Click );
			// 
			// mnu_ViewMapEditor
			// 
			this.mnu_ViewMapEditor.Name = "mnu_ViewMapEditor";
			this.mnu_ViewMapEditor.Size = new System.Drawing.Size( 179, 22 );
			this.mnu_ViewMapEditor.Text = "Map Editor";
			this.mnu_ViewMapEditor.Click += new System.EventHandler( this.mnu_ViewMapEditor_Click );
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size( 176, 6 );
			// 
			// mnu_ResetWindowLayout
			// 
			this.mnu_ResetWindowLayout.Name = "mnu_ResetWindowLayout";
			this.mnu_ResetWindowLayout.Size = new System.Drawing.Size( 179, 22 );
			this.mnu_ResetWindowLayout.Text = "Reset Window Layout";
			this.mnu_ResetWindowLayout.Click += new System.EventHandler( this.mnu_ResetWindowLayout_Click );
			// 
			// mnu_HELP
			// 
			this.mnu_HELP.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.mnu_About,
				this.mnu_UserManual,
				this.mnu_Website,
				this.mnu_Donate,
				this.mnu_SysInfo} );
			this.mnu_HELP.Name = "mnu_HELP";
			this.mnu_HELP.Size = new System.Drawing.Size( 40, 20 );
			this.mnu_HELP.Text = "Help";
			// 
			// mnu_About
			// 
			this.mnu_About.Image = ((System.Drawing.Image)(resources.GetObject( "mnu_About.Image" )));
			this.mnu_About.Name = "mnu_About";
			this.mnu_About.Size = new System.Drawing.Size( 184, 26 );
			this.mnu_About.Text = "About...";
			this.mnu_About.Click += new System.EventHandler( this.mnu_About_Click );
			// 
			// mnu_UserManual
			// 
			this.mnu_UserManual.Name = "mnu_UserManual";
			this.mnu_UserManual.Size = new System.Drawing.Size( 184, 26 );
			this.mnu_UserManual.Text = "User Manual...";
			this.mnu_UserManual.Click += new System.EventHandler( this.mnu_UserManual_Click );
			// 
			// mnu_Website
			// 
			this.mnu_Website.Name = "mnu_Website";
			this.mnu_Website.Size = new System.Drawing.Size( 184, 26 );
			this.mnu_Website.Text = "CharPad Web Page...";
			this.mnu_Website.Click += new System.EventHandler( this.mnu_Website_Click );
			// 
			// mnu_Donate
			// 
			this.mnu_Donate.Name = "mnu_Donate";
			this.mnu_Donate.Size = new System.Drawing.Size( 184, 26 );
			this.mnu_Donate.Text = "Donate...";
			this.mnu_Donate.Click += new System.EventHandler( this.mnu_Donate_Click );
			// 
			// mnu_SysInfo
			// 
			this.mnu_SysInfo.Name = "mnu_SysInfo";
			this.mnu_SysInfo.Size = new System.Drawing.Size( 184, 26 );
			this.mnu_SysInfo.Text = "System Information...";
			this.mnu_SysInfo.Click += new System.EventHandler( this.mnu_SysInfo_Click );
			// 
			// Form_CP_Main
			// 
			this.AllowDrop = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size( 560, 348 );
			this.Controls.Add( this.toolStrip1 );
			this.Controls.Add( this.menuStrip1 );
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form_CP_Main";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CharPad";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler( this.Form_CP_Main_Load );
			this.DragDrop += new System.Windows.Forms.DragEventHandler( this.Form_CP_Main_DragDrop );
			this.MdiChildActivate += new System.EventHandler( this.Form_CP_Main_Pro_MdiChildActivate );
			this.DragEnter += new System.Windows.Forms.DragEventHandler( this.Form_CP_Main_DragEnter );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.Form_CP_Main_FormClosing );
			this.toolStrip1.ResumeLayout( false );
			this.toolStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout( false );
			this.menuStrip1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}//end function
	#endregion
	#region "Constructors, Destructors"
	//---------------------------------------
	//  Constructors, Destructors
	//---------------------------------------
		public Form_CP_Main() 
		{
			// Must run first, because every line below sets properties on controls that
			// InitializeComponent creates.
			InitializeComponent();

			this.DoubleBuffered	= true;
			this.AllowDrop		= true;
			this.IsMdiContainer	= true;
			this.WindowState	= FormWindowState.Maximized;
			
			// Starts with a default project built from the same arguments that New Project uses.
			// Form_CP_Main_Load installs it only when no project comes from the command line.
			Proj	  = new CP_Project( 256, 0,0,0, 40,25 );
			
			// The colour manager is made before the renderer because CP_Renderer takes it in its
			// constructor. The renderer and copy store are then shared by every child editor.
			Coma = new SOLDENIA_ColourManagerARGB();
			Rend = new CP_Renderer( Coma );
			Copier = new CP_CopyStore();
			FlexiGrid = new CP_FlexiGrid();
			
			// No child window exists yet. They are built by SetProject once the form loads.
			formProject  = null;
			formCharEdit = null;
			formCharSet  = null;
			formTileEdit = null;
			formTileSet  = null;
			formMapEdit	 = null;

			// Shortcuts are assigned in code. Redo is Ctrl+Alt+Z, image import and export add Alt
			// to Ctrl+O and Ctrl+S, F1 to F4 pick the active colour slot, and F12 resets the
			// window layout.
			mnu_ProjectNew.ShortcutKeys = Keys.N | Keys.Control;
			mnu_ProjectOpen.ShortcutKeys = Keys.O | Keys.Control;
			mnu_ProjectSave.ShortcutKeys = Keys.S | Keys.Control;
			
			mnu_ImageImportMap.ShortcutKeys = Keys.O | Keys.Control | Keys.Alt;
			mnu_ImageExportMap.ShortcutKeys = Keys.S | Keys.Control | Keys.Alt;

			mnu_Undo.ShortcutKeys = Keys.Z | Keys.Control;
			mnu_Redo.ShortcutKeys = Keys.Z | Keys.Control | Keys.Alt;

			mnu_ActiveColourBg1.ShortcutKeys = Keys.F1;
			mnu_ActiveColourChar.ShortcutKeys = Keys.F2;
			mnu_ActiveColourBg2Mc1.ShortcutKeys = Keys.F3;
			mnu_ActiveColourBg3Mc2.ShortcutKeys = Keys.F4;
			mnu_ResetWindowLayout.ShortcutKeys = Keys.F12;

			// Each filter is a label and pattern pair joined by '|'. FilterIndex is 1-based, so in
			// the text export dialog index 1 selects .asm and index 2 selects .txt, which is what
			// the export handlers preselect.
			dlg_ProjectOpen.Filter = "CharPad project files (*.ctm)|*.ctm|Any file (*.*)|*.*";
			dlg_ProjectSave.Filter = "CharPad project files (*.ctm)|*.ctm|Any file (*.*)|*.*";
			dlg_BinaryImport.Filter = "Raw binary files (*.bin)|*.bin|Any file (*.*)|*.*";
			dlg_BinaryExport.Filter = "Raw binary files (*.bin)|*.bin|Any file (*.*)|*.*";
			
			dlg_TextExport.Filter = "Assembly source code files (*.asm)|*.asm";
			dlg_TextExport.Filter += "|Plain text files (*.txt)|*.txt";
			dlg_TextExport.Filter += "|Any file (*.*)|*.*";

			dlg_TextImport.Filter = "Plain text files (*.txt)|*.txt";
			dlg_TextImport.Filter += "|Any file (*.*)|*.*";

			// The image export handlers pass FilterIndex straight to SaveImage, so this order
			// decides the number it receives: PNG 1, BMP 2, GIF 3. Reordering these lines changes
			// the written format.
			dlg_ImageExport.Filter = "Portable Network Graphics (*.png)|*.png";
			dlg_ImageExport.Filter += "|Windows Bitmap (*.bmp)|*.bmp";
			dlg_ImageExport.Filter += "|Graphics Interchange Format (*.gif)|*.gif";
			
			dlg_SeuckImport.Filter = "SEUCK background files (*.b)|*.b|Any file (*.*)|*.*";
			dlg_SeuckExport.Filter = "SEUCK background files (*.b)|*.b|Any file (*.*)|*.*";

			// Old temp files are removed first and the hash of what is left is recorded. Without
			// this, timer2's first tick could see a changed hash and load stale data into the copy
			// store.
			Copier.DeleteTempFiles();
			this.LastTempFilesTimeHash = Copier.GetTempFilesTimeHash();

			// Bound here to the constructor's project. SetProject later passes it each
			// replacement.
			formEmuSnapRipper = new Form_CP_EmuSnapshotRipper( this, Proj );

			RevertStrip = null;
			RevertItemCount = 0;
		}//end function
	#endregion
	#region "Form UI"
	//---------------------------------------
	//  Form UI
	//---------------------------------------
		private void Form_CP_Main_Load( object sender, System.EventArgs e ) 
		{
			CP_Project project;
			bool projectLoaded = false;
			
			// GetCommandLineArgs puts the program path in element 0, so a project path passed on
			// launch is element 1.
			string[] args = Environment.GetCommandLineArgs();
			
			if( args != null && args.Length > 1 && args[1] != null )
			{
				// ProjectLoad tries every known CTM reader in turn and returns null only when none
				// of them can read the file.
				if( (project = ProjectLoad( args[1] )) != null )
				{
					// ECM projects are kept but forced to hi-res, with a warning that they may not
					// look as intended.
					if( project.Settings.DisplayMode == DisplayModes.ECM && AllowEcmProjects == false )
					{
						MessageBox.Show( MsgNoEcm, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
						project.Settings.DisplayMode = DisplayModes.HiRes;
					}		
					
					SetProject( project, false );
					projectLoaded = true;
				}
				else
				{
					MessageBox.Show( "There was a problem loading the project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
			
			// With no argument or a failed load, the constructor's default project is installed.
			// This is also what creates and lays out the child windows.
			if( !projectLoaded )
			{
				this.SetProject( Proj, false );
			}
						
			// Timers start only after a project is set, since both ticks read Proj and timer1 acts
			// on its requests.
			this.timer1.Start();
			this.timer2.Start();
		}//end function
		//............................................................
		private void Form_CP_Main_FormClosing( object sender, FormClosingEventArgs e )
		{
			e.Cancel = false;
			
			// Only a close started by the user asks about unsaved changes. Closes for other
			// reasons, such as Windows shutdown, Task Manager or Application.Exit, go ahead
			// without asking.
			if( e.CloseReason == CloseReason.UserClosing )
			{
				if( !ShowQuestionIfUnsavedDataProceed() )
				{
					e.Cancel = true;
				}
			}
		}//end function
		//............................................................
		private void Form_CP_Main_DragEnter( object sender, DragEventArgs e )
		{
			// Only file drops are accepted. The file itself is read in DragDrop, not here.
			if( e.Data.GetDataPresent( DataFormats.FileDrop ) )
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}//end function

		private void Form_CP_Main_DragDrop( object sender, DragEventArgs e ) 
		{
			// The unsaved-data question comes before the drop is read, so answering no leaves the
			// current project untouched.
			if( ShowQuestionIfUnsavedDataProceed() )
			{
				String[] fileNames = (String[])e.Data.GetData( DataFormats.FileDrop, false );
				// When several files are dropped, only the first one is loaded.
				String fileName = fileNames[0];
				CP_Project project;

				if( (project = ProjectLoad( fileName )) != null )
				{
					if( project.Settings.DisplayMode == DisplayModes.ECM && AllowEcmProjects == false )
					{
						MessageBox.Show( MsgNoEcm, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
						project.Settings.DisplayMode = DisplayModes.HiRes;
					}

					SetProject( project, false );
				}
				else
				{
					MessageBox.Show( "There was a problem loading the project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function

		/// <summary>
		/// The same merge is also reached from timer1 whenever the active child differs from
		/// MergedMdiChild.
		/// </summary>
		private void Form_CP_Main_Pro_MdiChildActivate(object sender, EventArgs e)
		{
			PerformToolstripMerge_v1();
		}
		//............................................................
		private void PerformToolstripMerge_v1()
		{
			// The previous merge is always undone first. If it were not, items from the last
			// active child would remain and the new child's items would be appended after them.
			// Mono throws ArgumentNullException here while nothing is merged yet, where .NET does
			// nothing, so that exception is passed over.
			try { ToolStripManager.RevertMerge( this.toolStrip1 ); } catch( ArgumentNullException ) { }
			// Recorded before merging, so timer1 sees this child as already handled and does not
			// merge again on each tick.
			this.MergedMdiChild = this.ActiveMdiChild;

			// At most one of these tests can match, because ActiveMdiChild is a single form. The
			// null test stops a null active child from matching a field that is also null, which
			// would otherwise dereference a null form.
			if( this.ActiveMdiChild == formCharEdit && formCharEdit != null ) 
			{
				ToolStripManager.Merge( formCharEdit.toolStrip2, this.toolStrip1 );
			}
			if( this.ActiveMdiChild == formCharSet && formCharSet != null ) 
			{
				ToolStripManager.Merge( formCharSet.toolStrip2, this.toolStrip1 );
			}
			if( this.ActiveMdiChild == formTileEdit && formTileEdit != null ) 
			{
				ToolStripManager.Merge( formTileEdit.toolStrip2, this.toolStrip1 );
			}
			if( this.ActiveMdiChild == formTileSet && formTileSet != null ) 
			{
				ToolStripManager.Merge( formTileSet.toolStrip2, this.toolStrip1 );
			}
			if( this.ActiveMdiChild == formMapEdit && formMapEdit != null ) 
			{
				ToolStripManager.Merge( formMapEdit.toolStrip2, this.toolStrip1 );
			}

			// Mono runs a shortcut on the first enabled item with that key in any menu under this
			// window, the hidden menus of inactive children included, so only the active child's
			// menu (merged into this one by then) and this window's own menu are left enabled.
			foreach( Form child in this.MdiChildren )
			{
				if( child.MainMenuStrip != null ) EnableMenus( child.MainMenuStrip.Items, child == this.ActiveMdiChild );
			}
			EnableMenus( this.menuStrip1.Items, true );
		}//end function
		//............................................................
		private static void EnableMenus( ToolStripItemCollection items, bool enabled )
		{
			foreach( ToolStripItem item in items )
			{
				ToolStripMenuItem menu = item as ToolStripMenuItem;
				if( menu == null || !menu.HasDropDownItems ) continue;
				menu.DropDown.Enabled = enabled;
				EnableMenus( menu.DropDownItems, enabled );
			}
		}//end function
		//............................................................
		private void PerformToolstripMerge_v2()
		{
			// Alternative merge that moves the child's items onto toolStrip1 by hand instead of
			// using ToolStripManager, and moves them back on the next call. It depends on
			// ToolStripItemCollection.Add removing an item from the strip that owned it.
			int i;

			// revert
			if( this.RevertStrip != null )
			{
				for( i = 0; i < RevertItemCount; i ++ )
				{
					// Each Add hands the item at index 8 back to its child, and the next borrowed
					// item slides into index 8. The items therefore return in their original
					// order.
					this.RevertStrip.Items.Add( this.toolStrip1.Items[8] ); //NOTE: item#8 is the 9th element
				}
				this.RevertStrip = null;
				this.RevertItemCount = 0;
			}
			
			// merge
			int count;
			
			if( this.ActiveMdiChild == formCharEdit && formCharEdit != null ) 
			{
				// The count is read before the loop because each Add shrinks the child's
				// collection. For a strip of 5 items, index 0 is moved five times.
				count = formCharEdit.toolStrip2.Items.Count;
				for( i = 0; i < count; i ++ )
				{
					this.toolStrip1.Items.Add( formCharEdit.toolStrip2.Items[0] ); // NOTE: this removes elemnts.. so always refer to item #0....
				}
				// Remembered so the next call can return exactly these items.
				this.RevertStrip = formCharEdit.toolStrip2;
				this.RevertItemCount = count;
			}
			if( this.ActiveMdiChild == formCharSet && formCharSet != null ) 
			{
				count = formCharSet.toolStrip2.Items.Count;
				for( i = 0; i < count; i ++ )
				{
					this.toolStrip1.Items.Add( formCharSet.toolStrip2.Items[0] ); // NOTE: this removes elemnts.. so always refer to item #0....
				}
				this.RevertStrip = formCharSet.toolStrip2;
				this.RevertItemCount = count;
			}
			if( this.ActiveMdiChild == formTileEdit && formTileEdit != null ) 
			{
				count = formTileEdit.toolStrip2.Items.Count;
				for( i = 0; i < count; i ++ )
				{
					this.toolStrip1.Items.Add( formTileEdit.toolStrip2.Items[0] ); // NOTE: this removes elemnts.. so always refer to item #0....
				}
				this.RevertStrip = formTileEdit.toolStrip2;
				this.RevertItemCount = count;
			}
			if( this.ActiveMdiChild == formTileSet && formTileSet != null ) 
			{
				count = formTileSet.toolStrip2.Items.Count;
				for( i = 0; i < count; i ++ )
				{
					this.toolStrip1.Items.Add( formTileSet.toolStrip2.Items[0] ); // NOTE: this removes elemnts.. so always refer to item #0....
				}
				this.RevertStrip = formTileSet.toolStrip2;
				this.RevertItemCount = count;
			}
			if( this.ActiveMdiChild == formMapEdit && formMapEdit != null ) 
			{
				count = formMapEdit.toolStrip2.Items.Count;
				for( i = 0; i < count; i ++ )
				{
					this.toolStrip1.Items.Add( formMapEdit.toolStrip2.Items[0] ); // NOTE: this removes elemnts.. so always refer to item #0....
				}
				this.RevertStrip = formMapEdit.toolStrip2;
				this.RevertItemCount = count;
			}

			this.toolStrip1.Refresh();
		}//end function
		//............................................................
		private void PerformToolstripMerge_v3()
		{
			// Third approach, which reparents whole strips instead of moving items. All five
			// editor forms must exist, because each one is dereferenced before any null test.
			this.SuspendLayout();
			MessageBox.Show( "Mdi child form activated!", "Info" );
			
			// CharSet edit
			formCharEdit.toolStrip2.Parent = formCharEdit;
			formCharEdit.toolStrip2.Visible = false;
			formCharSet.toolStrip2.Parent = formCharSet;				
			formCharSet.toolStrip2.Visible = false;				
			
			// Tileset edit
			formTileEdit.toolStrip2.Parent = formTileEdit;
			formTileEdit.toolStrip2.Visible = false;
			formTileSet.toolStrip2.Parent = formTileSet;				
			formTileSet.toolStrip2.Visible = false;			

			// Mapedit
			this.formMapEdit.toolStrip2.Parent = formMapEdit;
			this.formMapEdit.toolStrip2.Visible = false;
			
			// which one is moved to main lol
			if( this.ActiveMdiChild == formCharEdit && formCharEdit != null ) 
			{
				formCharEdit.toolStrip2.Parent = this;
				formCharEdit.toolStrip2.Visible = true;
			}
			if( this.ActiveMdiChild == formCharSet && formCharSet != null ) 
			{
				formCharSet.toolStrip2.Parent = this;
				formCharSet.toolStrip2.Visible = true;
			}
			if( this.ActiveMdiChild == formTileEdit && formTileEdit != null ) 
			{
				formTileEdit.toolStrip2.Parent = this;
				formTileEdit.toolStrip2.Visible = true;
			}
			if( this.ActiveMdiChild == formTileSet && formTileSet != null ) 
			{
				formTileSet.toolStrip2.Parent = this;
				formTileSet.toolStrip2.Visible = true;
			}
			if( this.ActiveMdiChild == formMapEdit && formMapEdit != null ) 
			{
				formMapEdit.toolStrip2.Parent = this;
				formMapEdit.toolStrip2.Visible = true;
			}
			
			this.ResumeLayout();
		}//end function
	#endregion
	#region "Event handlers"
	//---------------------------------------
	//  Event handlers
	//---------------------------------------
		private void timer1_Tick( object sender, EventArgs e )
		{
			// Nothing to poll until a project is set.
			if( Proj == null ) return;

			// Mono raises MdiChildActivate only when a child is shown, not when the user clicks
			// into another child, so a change of active child is caught here as well.
			if( this.ActiveMdiChild != this.MergedMdiChild ) PerformToolstripMerge_v1();

			// A full update already includes the main form, so its flag is cleared too and the
			// main form is not refreshed twice in one tick. Flags are cleared before the work, so
			// a request raised during the update survives to the next tick.
			if( Proj.FormRequests.Rqst_UpdateAllForms == true ) 
			{
				Proj.FormRequests.Rqst_UpdateAllForms = false;
				Proj.FormRequests.Rqst_UpdateMainForm = false;
				this.ChildForms_Update();
				
				if( this.formEmuSnapRipper != null )
				{
					this.formEmuSnapRipper.UpdateForm( false );
				}
				
				this.UpdateForm();
			}

			if( Proj.FormRequests.Rqst_UpdateMainForm == true ) 
			{
				Proj.FormRequests.Rqst_UpdateMainForm = false;
				this.UpdateForm();
			}
			
			// Show and regenerate requests come after the updates. Regeneration destroys and
			// rebuilds every child, so it is handled last.
			if( Proj.FormRequests.Rqst_ShowChildForms == true ) 
			{
				Proj.FormRequests.Rqst_ShowChildForms = false;
				this.ChildForms_Show();
			}

			if( Proj.FormRequests.Rqst_RegenChildForms == true ) 
			{
				Proj.FormRequests.Rqst_RegenChildForms = false;
				this.ChildForms_Regenerate();
			}
		}//end function
		//............................................................
		private void timer2_Tick( object sender, EventArgs e )
		{
			// Skipped until a project exists, like timer1.
			if( Proj == null ) return;
			
			if( Copier != null )
			{
				long time = Copier.GetTempFilesTimeHash();
				
				// A changed hash means the temp files were written since the last check. Chars,
				// tiles and map are all reloaded into the copy store, and the new hash is kept so
				// each change is loaded once. The full refresh is left to timer1 through the
				// request flag.
				if( this.LastTempFilesTimeHash != time )
				{
					Copier.LoadCharsFromTempFile();
					Copier.LoadTilesFromTempFile();
					Copier.LoadMapFromTempFile();
					
					this.LastTempFilesTimeHash = time;
					
					Proj.FormRequests.Rqst_UpdateAllForms = true;
				}
			}
		}//end function
	#endregion
	#region "Menu Event Handlers"
	//---------------------------------------
	//  Menu-Event-Handlers
	//---------------------------------------
		private void mnu_ProjectNew_Click( object sender, System.EventArgs e ) 
		{
			if( ShowQuestionIfUnsavedDataProceed() )
			{
				// Same arguments as the constructor's default project. A new project is installed
				// as saved, so closing it at once asks nothing.
				CP_Project project = new CP_Project( 256, 0,0,0, 40,25 );
				this.SetProject( project, false );
			}
		}//end function
		
		private void mnu_ProjectOpen_Click( object sender, System.EventArgs e ) 
		{
			if( ShowQuestionIfUnsavedDataProceed() )
			{
				// The dialog opens only after the user has agreed to drop any unsaved changes.
				if( this.dlg_ProjectOpen.ShowDialog() == DialogResult.OK )
				{
					CP_Project project;
			
					if( (project = ProjectLoad( this.dlg_ProjectOpen.FileName )) != null )
					{
						if( project.Settings.DisplayMode == DisplayModes.ECM && AllowEcmProjects == false )
						{
							MessageBox.Show( MsgNoEcm, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
							project.Settings.DisplayMode = DisplayModes.HiRes;
						}
	
						this.SetProject( project, false );
					}
					else
					{
						MessageBox.Show( "There was a problem loading the project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
			}
		}//end function
		
		private void mnu_ProjectSave_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;

			// A project with more than 65536 chars cannot be written. ShowWarningExcessiveChars
			// tells the user instead of saving.
			if( Proj.Chars.GetCount() <= 65536 )
			{
				string fileName = "";
				// An existing file is overwritten without a dialog. An untitled project, or one
				// whose file has gone, gets the save dialog; cancelling leaves fileName empty and
				// nothing is written.
				if( File.Exists( Proj.FilePath ) ) 
				{
					fileName = Proj.FilePath;
				}
				else
				{
					this.dlg_ProjectSave.FileName = DefaultProjectFileName;
					if( this.dlg_ProjectSave.ShowDialog() == DialogResult.OK )
					{
						fileName = this.dlg_ProjectSave.FileName;
					}
				}
				
				if( fileName != "" )
				{
					// Plain Save always writes CTM7, whatever version was loaded. Only a
					// successful write clears the unsaved flag.
					if( CP_FileIO_CTM7.Save( Proj, fileName ) ) 
					{
						Proj.UndoRecorder.ProjectChangedSinceLastSave = false;
					}
					else
					{
						MessageBox.Show( "There was a problem saving the project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
				// Runs after a cancel or failure too, so the '*' in the title always matches the
				// flag.
				this.UpdateForm();
			}
			else
			{
				this.ShowWarningExcessiveChars();
			}
		}//end function
		//............................................................
		private void mnu_ProjectSaveAs_Click( object sender, System.EventArgs e ) 
		{
			// Save As and the two export entries below share ProjectSaveAs and differ only in the
			// CTM version written.
			this.ProjectSaveAs( 7 );
		}//end function
		
		private void mnu_ProjectExportCTM6_Click( object sender, System.EventArgs e ) 
		{
			this.ProjectSaveAs( 6 );
		}//end function
		
		private void mnu_ProjectExportCTM5_Click( object sender, System.EventArgs e )
		{
			this.ProjectSaveAs( 5 );
		}
		//............................................................
		private void mnu_BinaryExportAll_Click( object sender, System.EventArgs e )
		{
			string suggestedName;
			
			if( Proj == null ) return;
			
			// Folder picker that keeps its history in FolderHistoryFileName.
			Form_SOLDENIA_DirectorySelect dlg = new Form_SOLDENIA_DirectorySelect( this, FolderHistoryFileName );
			if( dlg != null ) 
			{
				if( dlg.ShowDialog() == DialogResult.OK )
				{
					string path = dlg.SelectedPath;
					
					// Checked before anything is written, so no partial set of files is attempted
					// in a folder that does not exist.
					if( Directory.Exists( path ) == false )
					{
						MessageBox.Show( "The selected path does not exist.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
						return;
					}
					
					if( Proj.Chars != null ) 
					{
						// Every file name comes from the project file name. An untitled project's
						// path is "Untitled", which gives names such as "Untitled - Chars.bin".
						// Path.Combine joins the folder: under Mono a "\\" join became part of the
						// file name instead of a separator.
						suggestedName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Chars.bin";
						if( Proj.Chars.SaveBinary( Path.Combine( path, suggestedName ) ) == false )
						{
							MessageBox.Show( "There was a problem saving the character set file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
						}
					}
					
					if( Proj.Chars != null ) 
					{
						suggestedName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - CharAttribs.bin";
						if( Proj.Chars.SaveBinaryAttribs( Path.Combine( path, suggestedName ) ) == false )
						{
							MessageBox.Show( "There was a problem saving the character set attributes file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
						}
					}
					
					if( Proj.Tiles != null ) 
					{
						suggestedName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Tiles.bin";
						if( Proj.Tiles.SaveBinaryData( Path.Combine( path, suggestedName ) ) == false )
						{
							MessageBox.Show( "There was a problem saving the tile set file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
						}

						// The tile attributes file is only written under per-tile colouring.
						if( Proj.Settings.ColouringMethod == ColouringMethods.PerTile )
						{
							suggestedName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - TileAttribs.bin";
							if( Proj.Tiles.SaveBinaryColours( Path.Combine( path, suggestedName ) ) == false )
							{
								MessageBox.Show( "There was a problem saving the tile set attributes file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
							}
						}
					}

					if( Proj.Map != null ) 
					{
						// The map's dimensions go into its file name: a 40 by 25 map in an
						// untitled project gives 'Untitled - Map (40x25).bin'. Each file reports
						// its own failure, and the remaining files are still written.
						suggestedName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + String.Format( " - Map ({0}x{1}).bin", Proj.Map.GetWidth(), Proj.Map.GetHeight() );
						if( Proj.Map.SaveDataBinary( Path.Combine( path, suggestedName ) ) == false )
						{
							MessageBox.Show( "There was a problem saving the map file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
						}
					}
				}
			}//end if
		}//end function

		private void mnu_BinaryExportChars_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Chars == null ) return;

			// The suggested name comes from the project file name without its extension, so
			// 'Level1.ctm' proposes 'Level1 - Chars'. The dialog's DefaultExt then adds .bin.
			this.dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Chars";

			if( this.dlg_BinaryExport.ShowDialog() == DialogResult.OK )
			{
				if( Proj.Chars.SaveBinary( this.dlg_BinaryExport.FileName ) == false )
				{
					MessageBox.Show( "There was a problem saving the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryExportCharAttribs_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Chars == null ) return;
			
			this.dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - CharAttribs";

			if( this.dlg_BinaryExport.ShowDialog() == DialogResult.OK )
			{
				if( Proj.Chars.SaveBinaryAttribs( this.dlg_BinaryExport.FileName ) == false )
				{
					MessageBox.Show( "There was a problem saving the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryExportTiles_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Tiles == null ) return;
			
			// Warns before the dialog if the project has more chars than 8 bits can index (256).
			// The export still goes ahead.
			this.ShowWarningTilesExportBitDepth( 8 );

			this.dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Tiles";

			if( this.dlg_BinaryExport.ShowDialog() == DialogResult.OK )
			{
				if( Proj.Tiles.SaveBinaryData( this.dlg_BinaryExport.FileName ) == false )
				{
					MessageBox.Show( "There was a problem saving the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryExportTileAttribs_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Tiles == null ) return;

			this.dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - TileAttribs";

			if( this.dlg_BinaryExport.ShowDialog() == DialogResult.OK )
			{
				if( Proj.Tiles.SaveBinaryColours( this.dlg_BinaryExport.FileName ) == false )
				{
					MessageBox.Show( "There was a problem saving the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryExportMap8_Click( object sender, System.EventArgs e )
		{
			if( Proj == null ) return;
			if( Proj.Map == null ) return;
			
			// Checks tile count against 256 when the project has tiles, and char count otherwise,
			// before the dialog opens.
			this.ShowWarningMapExportBitDepth( 8 );

			this.dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + String.Format( " - Map (8bpc, {0}x{1})", Proj.Map.GetWidth(), Proj.Map.GetHeight() );

			if( this.dlg_BinaryExport.ShowDialog() == DialogResult.OK )
			{
				if( Proj.Map.SaveDataBinary( this.dlg_BinaryExport.FileName ) == false )
				{
					MessageBox.Show( "There was a problem saving the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryExportMapArea8_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Map == null ) return;
			
			// The area spans the map's two selection points. Copy returning null ends the command
			// without a message.
			SOLDENIA_Rect mapArea = new SOLDENIA_Rect( Proj.Map.SelPointA, Proj.Map.SelPointB );

			SOLDENIA_Map mapCopy = Proj.Map.Copy( mapArea );
			if( mapCopy == null ) return;

			this.ShowWarningMapExportBitDepth( 8 );

			// The name carries the area size, e.g. ' - MapArea (8bpc, 12x6)' for a 12 by 6
			// selection.
			this.dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + String.Format( " - MapArea (8bpc, {0}x{1})", mapArea.Width, mapArea.Height );

			if( this.dlg_BinaryExport.ShowDialog() == DialogResult.OK )
			{
				if( mapCopy.SaveDataBinary( this.dlg_BinaryExport.FileName ) == false )
				{
					MessageBox.Show( "There was a problem saving the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryExportSubMaps8_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Map == null ) return;
			
			// With tiles present, the flexi-grid must measure in map cells, because its width and
			// height are used directly as map cell counts below.
			if( Proj.Tiles != null && FlexiGrid.ApplyToMapCells == false )
			{
				MessageBox.Show( "To use this feature please set the dimensional units of the flexi-grid to \"Map Cells\" (Tools -> Flexi-Grid Settings).", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			this.ShowWarningMapExportBitDepth( 8 );
			
			if( dlg_FolderBrowser.ShowDialog() == DialogResult.OK )
			{
				string path = dlg_FolderBrowser.SelectedPath;
				
				int areaW = FlexiGrid.GetWidth();
				int areaH = FlexiGrid.GetHeight();
				
				// Integer division keeps only whole areas. A 40x25 map with a 10x10 grid gives 4
				// columns and 2 rows, so the last 5 rows are not exported.
				int cols = Proj.Map.GetWidth() / areaW;
				int rows = Proj.Map.GetHeight() / areaH;

				for( int y=0; y<rows; y++ ) 
				{
					for( int x=0; x<cols; x++ ) 
					{
						SOLDENIA_Map mapChunk = Proj.Map.Copy( new SOLDENIA_Rect( x*areaW, y*areaH, areaW, areaH ) );
						if( mapChunk != null ) 
						{
							// Row comes before column in the brackets, so '[1,3]' is the second
							// row and fourth column of areas.
							string suggestedName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + String.Format( " - SubMap (8bpc, {0}x{1}) [{2},{3}].bin", areaW, areaH, y, x );	
							mapChunk.SaveDataBinary( path + "\\" + suggestedName );
						}
					}
				}
			}//end if
		}//end function

		//............................................................
		private void mnu_BinaryImportChars_Click( object sender, System.EventArgs e )
		{
			if( Proj == null ) return;
			
			if( this.dlg_BinaryImport.ShowDialog() == DialogResult.OK )
			{
				// LoadBinary's result is compared with zero, unlike the boolean loaders below, so
				// any non-zero value counts as success. NewDataLoaded then runs before the
				// children and the main form repaint.
				if( Proj.Chars.LoadBinary( this.dlg_BinaryImport.FileName ) != 0 )
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show( "There was a problem loading the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryImportCharAttribs_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			
			if( this.dlg_BinaryImport.ShowDialog() == DialogResult.OK )
			{
				// Attribute import follows the same sequence: NewDataLoaded first, then children,
				// then the main form.
				if( Proj.Chars.LoadBinaryAttribs( this.dlg_BinaryImport.FileName ) == true )
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show( "There was a problem loading the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryImportTiles_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Tiles == null ) return;
			
			// The warning is shown before the dialog, so it appears even if the user then cancels.
			string message = "When importing tile-set data from a raw binary file there is no way to determine the intended dimensions or quantity."
			 + "\r\n\r\n"
			 + "The data in the file will simply be loaded over the project's existing tile data and will use the existing tile dimensions.";
			MessageBox.Show( message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );

			if( this.dlg_BinaryImport.ShowDialog() == DialogResult.OK )
			{
				if( Proj.Tiles.LoadBinaryData( this.dlg_BinaryImport.FileName ) == true )
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show( "There was a problem loading the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryImportTileAttribs_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Tiles == null ) return;
			
			if( this.dlg_BinaryImport.ShowDialog() == DialogResult.OK )
			{
				if( Proj.Tiles.LoadBinaryColours( this.dlg_BinaryImport.FileName ) == true )
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show( "There was a problem loading the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_BinaryImportMap8_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Map == null ) return;
			
			// Raw map data carries no size, so it is loaded into the existing map's dimensions, as
			// the message explains before the dialog.
			string message = "When importing map data from a raw binary file there is no way to determine the intended dimensions."
			 + "\r\n\r\n"
			 + "The data in the file will simply be loaded over the project's existing map data and will use the existing map dimensions.";
			MessageBox.Show( message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );

			if( this.dlg_BinaryImport.ShowDialog() == DialogResult.OK )
			{
				if( Proj.Map.LoadDataBinary( this.dlg_BinaryImport.FileName ) == true )
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show( "There was a problem loading the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}		
		}//end function
	
		//............................................................
		private void mnu_TextExportAll_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			
			// The map warning always runs, and the tile warning only when tiles exist. Both come
			// before the save dialog and neither stops the export.
			ShowWarningMapExportBitDepth(8);
			if( Proj.Tiles != null ) 
			{
				ShowWarningTilesExportBitDepth(8);
			}
			
			this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Project";
			// Index 1 preselects the .asm filter.
			this.dlg_TextExport.FilterIndex = 1;

			if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
			{
				FileStream file;
				try
				{
					// FileMode.Create replaces an existing file. Any failure to open it ends the
					// export with a message and nothing is written.
					file = new FileStream( this.dlg_TextExport.FileName, FileMode.Create );
				}
				catch
				{
					MessageBox.Show( "There was a problem creating the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				StreamWriter sw;
				if( (sw = new StreamWriter( file )) != null ) 
				{
					// All sections go into one file in this order: header, chars, tiles, 8-bit
					// map. The tile writer is told whether colouring is per tile, so tile colours
					// are written only in that case.
					CP_FileIO_Text.WriteProjectHeader( sw, Proj );
					CP_FileIO_Text.WriteCharData( sw, Proj.Chars );
					CP_FileIO_Text.WriteTileData( sw, Proj.Tiles, (Proj.Settings.ColouringMethod == ColouringMethods.PerTile), true );
					CP_FileIO_TextMap.WriteMapData8( sw, Proj.Map );
					
					// Close flushes the writer and also closes the FileStream under it.
					sw.Close();
				}
			}
		}//end function
		//............................................................
		private void mnu_TextExportChars_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;

			this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Chars";
			this.dlg_TextExport.FilterIndex = 1;

			if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
			{
				FileStream file;
				try
				{
					file = new FileStream( this.dlg_TextExport.FileName, FileMode.Create );
				}
				catch
				{
					MessageBox.Show( "There was a problem creating the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				StreamWriter sw;
				if( (sw = new StreamWriter( file )) != null ) 
				{
					CP_FileIO_Text.WriteCharData( sw, Proj.Chars );

					sw.Close();
				}
			}
		}//end function
		//............................................................
		private void mnu_TextExportTiles_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Tiles == null ) return;

			ShowWarningTilesExportBitDepth(8);
			
			this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Tiles";
			this.dlg_TextExport.FilterIndex = 1;

			if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
			{
				FileStream file;
				try
				{
					file = new FileStream( this.dlg_TextExport.FileName, FileMode.Create );
				}
				catch
				{
					MessageBox.Show( "There was a problem creating the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				StreamWriter sw;
				if( (sw = new StreamWriter( file )) != null ) 
				{
					CP_FileIO_Text.WriteTileData( sw, Proj.Tiles, (Proj.Settings.ColouringMethod == ColouringMethods.PerTile), true );

					sw.Close();
				}
			}
		}//end function

		//............................................................
		private void mnu_TextExportMap8_Click( object sender, System.EventArgs e ) 
		{
			// The 12 and 16 handlers below follow the same path and differ only in the bit depth
			// passed.
			this.TextExportMap( 8 );
		}//end function
		private void mnu_TextExportMap12Split_Click( object sender, System.EventArgs e ) 
		{
			this.TextExportMap( 12 );
		}//end function
		private void mnu_TextExportMap16Split_Click( object sender, System.EventArgs e )
		{
			this.TextExportMap( 16 );
		}//end function
		//............................................................
		private void mnu_TextExportMapArea8_Click( object sender, System.EventArgs e ) 
		{
			this.TextExportSelectedMapArea( 8 );
		}//end function
		private void mnu_TextExportMapArea12Split_Click( object sender, System.EventArgs e ) 
		{
			this.TextExportSelectedMapArea( 12 );
		}//end function
		private void mnu_TextExportMapArea16Split_Click( object sender, System.EventArgs e )
		{
			this.TextExportSelectedMapArea( 16 );
		}//end function
		//............................................................
		private void mnu_TextExportSubMaps8_Click( object sender, System.EventArgs e ) 
		{
			// Sub-map export follows the same pattern, through TextExportSubMaps.
			this.TextExportSubMaps( 8 );
		}//end function
		private void mnu_TextExportSubMaps12Split_Click( object sender, System.EventArgs e )
		{
			this.TextExportSubMaps( 12 );
		}//end function
		private void mnu_TextExportSubMaps16Split_Click( object sender, System.EventArgs e )
		{
			this.TextExportSubMaps( 16 );
		}//end function

		//............................................................
		private void mnu_TextExportTileEvents_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Tiles == null ) return;
			
			this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - TileEvents";
			this.dlg_TextExport.FilterIndex = 1;

			if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
			{
				FileStream file;
				try
				{
					file = new FileStream( this.dlg_TextExport.FileName, FileMode.Create );
				}
				catch
				{
					MessageBox.Show( "There was a problem creating the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				StreamWriter sw;
				if( (sw = new StreamWriter( file )) != null ) 
				{
					// Event names get the prefix 'chtl_' and the suffix '_event'. The Alt handler
					// passes empty strings, so names are written bare.
					CP_FileIO_Text.WriteTileEventData( sw, Proj.Tiles, false, "chtl_", "_event" );
					
					sw.Close();
				}
			}
		}//end function
		
		private void mnu_TextExportTileEventsAlt_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Tiles == null ) return;
			
			this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - TileEvents";
			this.dlg_TextExport.FilterIndex = 1;

			if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
			{
				FileStream file;
				try
				{
					file = new FileStream( this.dlg_TextExport.FileName, FileMode.Create );
				}
				catch
				{
					MessageBox.Show( "There was a problem creating the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				StreamWriter sw;
				if( (sw = new StreamWriter( file )) != null ) 
				{
					CP_FileIO_Text.WriteTileEventData( sw, Proj.Tiles, false, "", "" );
					
					sw.Close();
				}
			}
		}//end function
	
		//............................................................
		private void mnu_TextExportCharStats_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			
			this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - CharStats";
			// Statistics are plain text, so index 2 (.txt) is preselected. The stats writer opens
			// and writes the file itself and reports failure as false.
			this.dlg_TextExport.FilterIndex = 2;

			if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
			{
				if( CP_FileIO_Text.SaveStatsCharUsage( Proj, this.dlg_TextExport.FileName ) == false ) 
				{
					MessageBox.Show( "There was a problem creating the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_TextExportTileStats_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;

			this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - TileStats";
			this.dlg_TextExport.FilterIndex = 2;

			if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
			{
				if( CP_FileIO_Text.SaveStatsTileUsage( Proj, this.dlg_TextExport.FileName ) == false ) 
				{
					MessageBox.Show( "There was a problem creating the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function

		//............................................................
		private void mnu_ImageExportChars_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Chars == null ) return;

			this.dlg_ImageExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Chars";

			if( this.dlg_ImageExport.ShowDialog() == DialogResult.OK )
			{
				int width;
				// The sheet is at most 32 chars wide. A set smaller than that is drawn as a single
				// row exactly as wide as the set.
				int maxW = 32;
				if( Proj.Chars.GetCount() < maxW )
				{
					width = Proj.Chars.GetCount();
				}
				else
				{
					width = maxW;
				}
				// The row count rounds up. 256 chars give 32 by 8; 100 chars give 32 wide and
				// 100/32 = 3 full rows plus one for the 4 left over, so 4 rows.
				int height = Proj.Chars.GetCount() / width;
				if( Proj.Chars.GetCount() % width != 0 ) 
				{
					height ++;
				}

				Bitmap image = this.Rend.DrawCharsetRegion( Proj, width, height, 0, false, false );
				if( image != null ) 
				{
					// The chosen filter index tells SaveImage which format to write. The bitmap is
					// disposed once it has been saved.
					SOLDENIA_FileIO_Image.SaveImage( image, this.dlg_ImageExport.FileName, this.dlg_ImageExport.FilterIndex, Coma.PaletteColour_RegBright );	
					image.Dispose();
				}
				else
				{
					MessageBox.Show( "There was a problem creating the image.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_ImageExportTiles_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Chars == null || Proj.Tiles == null ) return;

			this.dlg_ImageExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Tiles";

			if( this.dlg_ImageExport.ShowDialog() == DialogResult.OK )
			{
				int width;
				// Tiles use the same layout, with at most 16 per row. 128 tiles give a 16 by 8
				// sheet.
				int maxW = 16;
				if( Proj.Tiles.GetCount() < maxW )
				{
					width = Proj.Tiles.GetCount();
				}
				else
				{
					width = maxW;
				}
				int height = Proj.Tiles.GetCount() / width;
				if( Proj.Tiles.GetCount() % width != 0 ) 
				{
					height ++;
				}
		
				Bitmap image = this.Rend.DrawTilesetRegion( Proj, width, height, 0, false, false );
				if( image != null ) 
				{
					SOLDENIA_FileIO_Image.SaveImage( image, this.dlg_ImageExport.FileName, this.dlg_ImageExport.FilterIndex, Coma.PaletteColour_RegBright );	
					image.Dispose();
				}
				else
				{
					MessageBox.Show( "There was a problem creating the image.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_ImageExportMap_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Chars == null || Proj.Map == null ) return;

			this.dlg_ImageExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Map";

			if( this.dlg_ImageExport.ShowDialog() == DialogResult.OK )
			{
				// The whole map is drawn, starting at cell 0,0.
				Bitmap image = this.Rend.DrawMapRegion( Proj, Proj.Map.GetWidth(), Proj.Map.GetHeight(), 0,0, false, false );
				if( image != null ) 
				{
					SOLDENIA_FileIO_Image.SaveImage( image, this.dlg_ImageExport.FileName, this.dlg_ImageExport.FilterIndex, Coma.PaletteColour_RegBright );	
					image.Dispose();
				}
				else
				{
					MessageBox.Show( "There was a problem creating the image.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function

		//............................................................
		private void mnu_ImageImportMap_Click( object sender, System.EventArgs e ) 
		{
			if( ShowQuestionIfUnsavedDataProceed() )
			{
				// The import dialog builds a whole new project from an image. It is installed
				// flagged as unsaved, because it has never been written as a project file.
				Form_CP_ImageImport frm = new Form_CP_ImageImport( this, this.Rend.ComaARGB.PaletteColour_RegBright );
				if( frm != null ) 
				{
					if( frm.ShowDialog() == DialogResult.OK )
					{
						if( frm.Project != null ) 
						{
							this.SetProject( frm.Project, true );
						}
					}
					frm.Dispose();
				}
			}
		}//end function
		
		//............................................................
		private void mnu_SeuckExport_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Chars == null || Proj.Tiles == null || Proj.Map == null ) return;

			// Indexed by messageType: 0 means every check passed, and 1 to 5 name the first
			// problem to fix.
			string[] messages = new string[]
			{
				"No problems found.",
				"Hint: Tile dimensions should be 5 x 5.",
				"Hint: Map dimensions should be 8 x 512.",
				"Hint: Colouring method should be 'Per Tile'.",
				"Hint: Tile set should contain 128 tiles.",
				"Hint: Character set should contain 254 images."
			};
			int messageType = 0;
			
			// The checks run from lowest to highest priority and each one overwrites messageType,
			// so the last failing check is the one shown. With both a wrong tile size and a wrong
			// char count, the tile-size hint (1) wins.
			if( Proj.Chars.GetCount() != 254 ) 
			{
				messageType = 5;
			}

			if( Proj.Tiles.GetCount() != 128 ) 
			{
				messageType = 4;
			}

			if( Proj.Settings.ColouringMethod != ColouringMethods.PerTile )
			{
				messageType = 3;
			}

			if( Proj.Map.GetWidth() != 8 || Proj.Map.GetHeight() != 512 ) 
			{
				messageType = 2;
			}

			if( Proj.Tiles.GetWidth() != 5 || Proj.Tiles.GetHeight() != 5 ) 
			{
				messageType = 1;
			}
			
			string message;
			if( messageType != 0 )
			{
				message = "This project is not yet suitable for the"
				 + "\r\n"
				 + "'Shoot 'em Up Construction Kit'."
				 + "\r\n\r\n"
				 + messages[ messageType ];
				 
				MessageBox.Show( message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}

			// Reached only when all five checks pass.
			message = "This project can now be saved for import to the 'Shoot 'em Up Construction Kit'."
			 + "\r\n\r\n"
			 + "Please note that the file name used on the floppy disk or image must have exactly 16 characters and end with '.B'"
			 + "\r\n\r\n"
			 + "For example.. 'NICEBACKGROUND.B'";
			MessageBox.Show( message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Information );

			this.dlg_SeuckExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + " - Background";

			if( this.dlg_SeuckExport.ShowDialog() == DialogResult.OK )
			{
				if( CP_FileIO_SEUCK.Save( Proj, this.dlg_SeuckExport.FileName ) == false )
				{
					MessageBox.Show( "There was a problem saving the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
		//............................................................
		private void mnu_SeuckImport_Click( object sender, System.EventArgs e ) 
		{
			if( ShowQuestionIfUnsavedDataProceed() )
			{
				if( this.dlg_SeuckImport.ShowDialog() == DialogResult.OK )
				{
					CP_Project project;
					// The loaded project replaces the current one and is flagged unsaved, like the
					// image import.
					if( (project = CP_FileIO_SEUCK.Load( this.dlg_SeuckImport.FileName )) != null )
					{
						this.SetProject( project, true );
					}
					else
					{
						MessageBox.Show( "There was a problem loading the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
			}
		}//end function

		//............................................................
		private void mnu_EmuSnapshotRipper_Click( object sender, EventArgs e )
		{
			if( Proj == null || this.formEmuSnapRipper == null ) return;
			
			// A visible ripper is only brought forward. The project is cleared only when the
			// ripper is being opened.
			if( this.formEmuSnapRipper.Visible ) 
			{
				this.formEmuSnapRipper.Select();
			}
			else
			{
				if( ShowQuestionIfUnsavedDataProceed() == false ) return;
				
				if( Proj.Chars != null ) 
				{
					// Opening the ripper wipes the current project in place: chars and tiles are
					// resized to 256 and reset, and the map is cleared. This is why the
					// unsaved-data question comes first.
					Proj.Chars.Resize( 256 );
					Proj.Chars.Reset();
				}
				if( Proj.Tiles != null ) 
				{
					Proj.Tiles.Resize( 256 );
					Proj.Tiles.Reset();
				}
				if( Proj.Map != null ) 
				{
					Proj.Map.Clear();
				}
				
				Proj.NewDataLoaded();

				this.formEmuSnapRipper.Top = 0;
				// The ripper is docked to the top-right of the primary screen. With a working area
				// 1920 wide and a form 400 wide, Left is 1520.
				this.formEmuSnapRipper.Left = Screen.PrimaryScreen.WorkingArea.Width - this.formEmuSnapRipper.Width;
				this.formEmuSnapRipper.ResetConfig();
				if( this.formEmuSnapRipper.Visible == false ) 
				{
					// Show( this ) makes the main form the ripper's owner.
					this.formEmuSnapRipper.Show( this );
				}
				this.formEmuSnapRipper.UpdateForm( true );
			}
		}//end function
		
		//............................................................
		private void mnu_Exit_Click( object sender, System.EventArgs e ) 
		{
			Close();
		}//end function
	
		//............................................................
		private void mnu_Undo_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.UndoRecorder == null ) return;

			// Children and the main form refresh only when Undo reports that it changed something.
			// UpdateForm then resets the enabled state of the undo and redo buttons.
			if( Proj.UndoRecorder.Undo() )
			{
				this.ChildForms_Update();
				this.UpdateForm();
			}
		}//end function
		//............................................................
		private void mnu_Redo_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.UndoRecorder == null ) return;

			if( Proj.UndoRecorder.Redo() )
			{
				this.ChildForms_Update();
				this.UpdateForm();
			}
		}//end function

		//............................................................
		private void mnu_Compress_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Chars == null ) return;

			Form_CP_CompressDialog frm = new Form_CP_CompressDialog( this, this.Proj );
			if( frm != null )	
			{
				// Compression runs only on OK, with the dialog's settings. The result is then
				// recorded as a new undo step so it can be undone.
				if( frm.ShowDialog() == DialogResult.OK )
				{
					this.Proj.Compress( frm.Settings );
					
					if( this.Proj.UndoRecorder != null )
					{
						this.Proj.UndoRecorder.Add();
					}
					
					this.ChildForms_Update();
					this.UpdateForm();
				}
				frm.Dispose();
			}
		}//end function
		//............................................................
		private void mnu_Decompress_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Tiles == null ) return;

			// Tiles that are already decompressed skip the work and add no undo step. The refresh
			// below runs either way.
			if( Proj.Tiles.AreDecompressed() == false )
			{
				if( Proj.Decompress() )
				{
					if( this.Proj.UndoRecorder != null )
					{
						this.Proj.UndoRecorder.Add();
					}
				}				
			}

			this.ChildForms_Update();
			this.UpdateForm();
		}//end function
		
		//............................................................
		private void mnu_ActiveColourBg1_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			
			// The active colour index is a slot number, not menu order: background 0, multi-colour
			// 1 and 2, char 3, and 4 only under ECM. Multi-colour slots are refused in
			// hi-res mode.
			Proj.Settings.ActiveColour = 0;
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}//end function
		
		private void mnu_ActiveColourChar_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			
			// Char is slot 3, although it is second in the menu.
			Proj.Settings.ActiveColour = 3;
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}//end function
		
		private void mnu_ActiveColourBg2Mc1_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			// Multi-colour slots are ignored in hi-res mode, and the request flag lets timer1
			// refresh every form.
			if( Proj.Settings.DisplayMode == DisplayModes.HiRes ) return;

			Proj.Settings.ActiveColour = 1;
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}//end function
		
		private void mnu_ActiveColourBg3Mc2_Click( object sender, System.EventArgs e ) 
		{
			if( Proj == null ) return;
			if( Proj.Settings.DisplayMode == DisplayModes.HiRes ) return;

			Proj.Settings.ActiveColour = 2;
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}//end function
		
		private void mnu_ActiveColourBg4_Click( object sender, EventArgs e )
		{
			if( Proj == null ) return;
			// Slot 4 is accepted only in ECM mode.
			if( Proj.Settings.DisplayMode != DisplayModes.ECM) return;

			Proj.Settings.ActiveColour = 4;
			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		//............................................................
		private void mnu_ViewProject_Click( object sender, System.EventArgs e ) 
		{
			// Show plus Normal state brings back a hidden or minimized window, and BringToFront
			// raises it above the other children. A null field means this project has no such
			// editor, and UpdateForm keeps the menu item disabled in that case.
			if( this.formProject != null ) 
			{
				this.formProject.Show();
				this.formProject.WindowState = FormWindowState.Normal;
				this.formProject.BringToFront();
			}
		}//end function
		
		private void mnu_ViewCharEditor_Click( object sender, System.EventArgs e ) 
		{
			if( this.formCharEdit != null ) 
			{
				this.formCharEdit.Show();
				this.formCharEdit.WindowState = FormWindowState.Normal;
				this.formCharEdit.BringToFront();
			}
		}//end function
		
		private void mnu_ViewCharSet_Click( object sender, System.EventArgs e ) 
		{
			if( this.formCharSet != null ) 
			{
				this.formCharSet.Show();
				this.formCharSet.WindowState = FormWindowState.Normal;
				this.formCharSet.BringToFront();
			}
		}//end function
		
		private void mnu_ViewTileEditor_Click( object sender, System.EventArgs e ) 
		{
			if( this.formTileEdit != null ) 
			{
				this.formTileEdit.Show();
				this.formTileEdit.WindowState = FormWindowState.Normal;
				this.formTileEdit.BringToFront();
			}
		}//end function
		
		private void mnu_ViewTileSet_Click( object sender, System.EventArgs e ) 
		{
			if( this.formTileSet != null ) 
			{
				this.formTileSet.Show();
				this.formTileSet.WindowState = FormWindowState.Normal;
				this.formTileSet.BringToFront();
			}	
		}//end function
		
		private void mnu_ViewMapEditor_Click( object sender, System.EventArgs e ) 
		{
			if( this.formMapEdit != null ) 
			{
				this.formMapEdit.Show();
				this.formMapEdit.WindowState = FormWindowState.Normal;
				this.formMapEdit.BringToFront();
			}
		}//end function
		
		private void mnu_ResetWindowLayout_Click( object sender, System.EventArgs e ) 
		{
			// Windows are first restored from minimized or maximized so the sizes and positions
			// set next take effect. They are then shown, resized and placed.
			this.ChildForms_Normalize();
			this.ChildForms_Show();
			this.ChildForms_ResetSizes();
			this.ChildForms_ResetLayout();
			this.UpdateForm();
		}//end function

		//............................................................
		private void mnu_About_Click( object sender, System.EventArgs e ) 
		{
			Form_CP_About_Free frm = new Form_CP_About_Free( this );
			if( frm != null ) 
			{
				// Shown modally, owned by this form, and disposed once it closes.
				frm.ShowDialog( this );
				frm.Dispose();
			}
		}//end function

		private void mnu_UserManual_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Path.Combine builds Help\Contents.htm under the program folder. Process.Start
				// opens it with whatever program is associated with .htm files, and any exception
				// becomes a warning.
				Process.Start( Path.Combine( Application.StartupPath, "Help", "Contents.htm" ) );
			}
			catch
			{
				MessageBox.Show( "There was a problem accessing the user manual.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		private void mnu_Website_Click( object sender, System.EventArgs e ) 
		{
			try
			{
				// The page opens in the default browser. Any exception from Process.Start is
				// turned into a warning box.
				Process.Start( "http://www.vendor.example/charpadpro/" );
			}
			catch
			{
				MessageBox.Show( "There was a problem accessing the website.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}//end function

		private void mnu_Donate_Click( object sender, System.EventArgs e ) 
		{
			try
			{
				Process.Start( "http://www.vendor.example" );
			}
			catch
			{
				MessageBox.Show( "There was a problem accessing the website.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}//end function
	#endregion
	#region "Child Form Management"
	//---------------------------------------
	//  Child Form Management
	//---------------------------------------
		private void UpdateForm() 
		{
			// Recomputes the title and the enabled state of commands from the current project.
			// Handlers call it after each change they make directly, and timer1 calls it after
			// requests.
			if( Proj == null ) return;
			
			// The title is AppName plus the file name without its extension, e.g. 'CharPad Free -
			// Level1', or ' - Untitled' when FilePath is empty. A trailing '*' marks unsaved
			// changes.
			if( Proj.FilePath != "" )
			{
				this.Text = AppName + " - " + Path.GetFileNameWithoutExtension( Proj.FilePath );
			}
			else
			{
				this.Text = AppName + " - Untitled";
			}

			if( Proj.UndoRecorder.ProjectChangedSinceLastSave )
			{
				this.Text += "*";
			}
		
			// Tile-dependent commands are disabled in projects without a tile set.
			mnu_BinaryExportTiles.Enabled = (Proj.Tiles != null);
			mnu_BinaryImportTiles.Enabled = (Proj.Tiles != null);
			mnu_ImageExportTiles.Enabled = (Proj.Tiles != null);
			mnu_SeuckExport.Enabled = (Proj.Tiles != null);
			mnu_TextExportTiles.Enabled = (Proj.Tiles != null);
			mnu_TextExportTileEvents.Enabled = (Proj.Tiles != null);
			mnu_TextExportTileEventsAlt.Enabled = (Proj.Tiles != null);
			mnu_TextExportTileStats.Enabled = (Proj.Tiles != null);

			// Tile attribute files exist only under per-tile colouring, so their import and export
			// follow that setting.
			mnu_BinaryExportTileAttribs.Enabled = (Proj.Settings.ColouringMethod == ColouringMethods.PerTile);
			mnu_BinaryImportTileAttribs.Enabled = (Proj.Settings.ColouringMethod == ColouringMethods.PerTile);
			
			bool undoOk = false;
			if( Proj.UndoRecorder != null ) 
			{
				undoOk = Proj.UndoRecorder.CanUndo();
			}
			mnu_Undo.Enabled = undoOk;
			btn_Undo.Enabled = undoOk;
			
			bool redoOk = false;
			if( Proj.UndoRecorder != null ) 
			{
				redoOk = Proj.UndoRecorder.CanRedo();
			}
			mnu_Redo.Enabled = redoOk;
			btn_Redo.Enabled = redoOk;

			// Decompress is offered only when tiles exist, the mode is not ECM, and the tiles are
			// not already decompressed. Compress is offered whenever the mode is not ECM.
			bool decompressCommandsOk = false;
			if( Proj.Tiles != null && Proj.Settings.DisplayMode != DisplayModes.ECM) 
			{
				decompressCommandsOk = !(Proj.Tiles.AreDecompressed());
			}
			mnu_Decompress.Enabled = decompressCommandsOk;
			btn_Decompress.Enabled = decompressCommandsOk;
			
			mnu_Compress.Enabled = (Proj.Settings.DisplayMode != DisplayModes.ECM);
			btn_Compress.Enabled = (Proj.Settings.DisplayMode != DisplayModes.ECM);
			
			// Each View item needs both its window and the data that window edits.
			mnu_ViewProject.Enabled = (formProject != null && Proj != null);
			mnu_ViewCharEditor.Enabled = (formCharEdit != null && Proj.Chars != null);
			mnu_ViewCharSet.Enabled = (formCharSet != null && Proj.Chars != null);
			mnu_ViewTileEditor.Enabled = (formTileEdit != null && Proj.Tiles != null);
			mnu_ViewTileSet.Enabled = (formTileSet != null && Proj.Tiles != null);
			mnu_ViewMapEditor.Enabled = (formMapEdit != null && Proj.Map != null);
		}//end function
		//............................................................
		private void ChildForms_Regenerate() 
		{
			// Destroy, create, size, place, show: the same sequence SetProject uses, but the
			// project itself stays the same.
			this.ChildForms_Destroy();
			this.ChildForms_Create();
			this.ChildForms_ResetSizes();
			this.ChildForms_ResetLayout();
			this.ChildForms_Show();
		}//end function
		//............................................................
		private void ChildForms_Create() 
		{
			// Creates only windows that are missing, and only for the data the project has: chars
			// give the char editor and set, tiles the tile editor and set, and a map the map
			// editor. Each becomes an MDI child of this form and shares the copy store and
			// renderer; the map editor also gets the flexi-grid. Nothing is shown here.
			if( Proj == null ) return;

			if( formProject == null ) 
			{
				this.formProject = new Form_CP_Project( null, AppName, Proj );
				this.formProject.MdiParent = this;
			}

			if( Proj.Chars != null ) 
			{
				if( formCharEdit == null ) 
				{
					this.formCharEdit = new Form_CP_CharEdit( null, AppName, Proj, Copier, Rend );
					this.formCharEdit.MdiParent = this;
				}
				if( formCharSet == null ) 
				{
					this.formCharSet = new Form_CP_CharSet( null, AppName, Proj, Copier, Rend );
					this.formCharSet.MdiParent = this;
				}
			}
			if( Proj.Tiles != null ) 
			{
				if( formTileEdit == null ) 
				{
					this.formTileEdit = new Form_CP_TileEdit( null, AppName, Proj, Copier, Rend );
					this.formTileEdit.MdiParent = this;
				}
				if( formTileSet == null ) 
				{
					this.formTileSet = new Form_CP_TileSet( null, AppName, Proj, Copier, Rend );
					this.formTileSet.MdiParent = this;
				}
			}
			if( Proj.Map != null ) 
			{
				if( formMapEdit == null ) 
				{
					this.formMapEdit = new Form_CP_MapEdit( null, AppName, Proj, Copier, Rend, FlexiGrid );
					this.formMapEdit.MdiParent = this;
				}
			}
		}//end function
		//............................................................
		private void ChildForms_Destroy() 
		{
			if( formProject != null ) 
			{
				// Dispose, not Close: each child turns a Close into Hide, which would keep the old
				// project's windows alive. The field is set to null after so later null checks,
				// and the merge and view code, treat the form as gone.
				formProject.Dispose();
				formProject = null;
			}

			if( formCharEdit != null ) 
			{
				formCharEdit.Dispose();
				formCharEdit = null;
			}
			if( formCharSet != null ) 
			{
				formCharSet.Dispose();
				formCharSet = null;
			}

			if( formTileEdit != null ) 
			{
				formTileEdit.Dispose();
				formTileEdit = null;
			}
			if( formTileSet != null ) 
			{
				formTileSet.Dispose();
				formTileSet = null;
			}
			
			if( formMapEdit != null ) 
			{
				formMapEdit.Dispose();
				formMapEdit = null;
			}
		}//end function
		//............................................................
		private void ChildForms_Normalize() 
		{
			// Restores every existing child from minimized or maximized state, so later size and
			// position changes are applied to normal windows.
			if( formProject != null ) 
			{
				formProject.WindowState = FormWindowState.Normal;
			}
			if( formCharEdit != null ) 
			{
				formCharEdit.WindowState = FormWindowState.Normal;
			}
			if( formCharSet != null ) 
			{
				formCharSet.WindowState = FormWindowState.Normal;
			}
			if( formTileEdit != null ) 
			{
				formTileEdit.WindowState = FormWindowState.Normal;
			}
			if( formTileSet != null )
			{
				formTileSet.WindowState = FormWindowState.Normal;
			}
			if( formMapEdit != null )
			{
				formMapEdit.WindowState = FormWindowState.Normal;
			}
		}//end function
		//............................................................
		private void ChildForms_Show() 
		{
			// Windows the user closed are only hidden, not disposed, so Show brings them back as
			// well as showing new ones.
			if( formProject != null ) 
			{
				formProject.Show();
			}
			if( formCharSet != null ) 
			{
				formCharSet.Show();
			}
			if( formCharEdit != null ) 
			{
				formCharEdit.Show();
			}
			if( formTileSet != null ) 
			{
				formTileSet.Show();
			}
			if( formTileEdit != null ) 
			{
				formTileEdit.Show();
			}
			if( formMapEdit != null ) 
			{
				formMapEdit.Show();
			}			
		}//end function
		//............................................................
		private void ChildForms_Update() 
		{
			// Each editor redraws its image before updating its controls.
			if( formProject != null )
			{
				formProject.UpdateForm();
			}
			if( formCharEdit != null ) 
			{
				formCharEdit.UpdateImage();
				formCharEdit.UpdateForm();
			}
			if( formCharSet != null ) 
			{
				formCharSet.UpdateImage();
				formCharSet.UpdateForm();
			}
			if( formTileEdit != null ) 
			{
				formTileEdit.UpdateImage();
				formTileEdit.UpdateForm();
			}
			if( formTileSet != null ) 
			{
				formTileSet.UpdateImage();
				formTileSet.UpdateForm();
			}
			if( formMapEdit != null )
			{
				formMapEdit.UpdateImage();
				formMapEdit.UpdateForm();
			}
		}//end function
		//............................................................
		private bool ChildForms_ResetLayout() 
		{
			// Windows are tiled with a 5-pixel gap. The project palette sits top-left, the char
			// set to its right, and the char editor under the char set. With a palette 200 wide,
			// the char set starts at x 205. Returns false without moving anything when any of
			// those three is missing.
			int gap = 5;
			
			if( formProject == null || formCharEdit == null || formCharSet == null ) return false;

			formProject.Location = new Point( gap, gap );

			formCharSet.Location = new Point( formProject.Right + gap, gap );
			formCharEdit.Location = new Point( formProject.Right + gap, formCharSet.Bottom + gap );

			if( Proj.Tiles == null ) 
			{
				formMapEdit.Location = new Point( formCharSet.Right + gap, gap );
			}
			else
			{
				// With tiles, the tile set goes right of the char set, the tile editor right of
				// that, and the map editor right of the char editor, aligned with its top.
				formTileSet.Location = new Point( formCharSet.Right + gap, gap );
				formTileEdit.Location = new Point( formTileSet.Right + gap, gap );
				if( this.WindowState == FormWindowState.Maximized ) 
				{
					if( formTileEdit.Right > this.ClientRectangle.Right ) 
					{
						// If the tile editor would run past a maximized main window's right edge,
						// it is pinned 10 pixels in from that edge at y 75.
						formTileEdit.Location = new Point( this.ClientRectangle.Right - formTileEdit.Width - 10, 75 );
					}
				}
				formMapEdit.Location = new Point( formCharEdit.Right + gap , formCharEdit.Top );
				if( this.WindowState == FormWindowState.Maximized ) 
				{
					if( formMapEdit.Bottom > this.ClientRectangle.Bottom ) 
					{
						// Likewise, a map editor that would run past the bottom is moved up so its
						// bottom lines up with the char editor's bottom.
						formMapEdit.Location = new Point( formMapEdit.Left, formCharEdit.Bottom - formMapEdit.Height );
					}
				}
			}
			
			// The tile and map editors are raised last so they sit above any window they overlap.
			if( formTileEdit != null ) formTileEdit.BringToFront();
			if( formMapEdit != null ) formMapEdit.BringToFront();
			
			return true;
		}//end function		
		//............................................................
		private void ChildForms_ResetSizes() 
		{
			// Only the editors are resized. The project palette keeps the size it has.
			if( formCharEdit != null ) formCharEdit.ResetSize();
			if( formCharSet != null ) formCharSet.ResetSize();
			if( formTileSet != null ) formTileSet.ResetSize();
			if( formTileEdit != null ) formTileEdit.ResetSize();
			if( formMapEdit != null ) formMapEdit.ResetSize();			
		}//end function
	#endregion
	#region "Functions"
	//---------------------------------------
	//  Functions
	//---------------------------------------
		private void SetProject( CP_Project project, bool flagAsUnsaved ) 
		{
			// Null leaves the current project and its windows as they are.
			if( project == null ) return;
			// Requests pending on the incoming project are dropped, so timer1 does not act on them
			// for windows that are about to be rebuilt anyway.
			project.FormRequests.ClearAll();
			
			// The old children hold the old project, so they are disposed before Proj is replaced.
			ChildForms_Destroy();
			
			Proj = project;
			
			// NewDataLoaded runs before any window reads the data.
			Proj.NewDataLoaded();
			this.UpdateForm();
			this.ChildForms_Create();
			// Sizes are reset before layout, because the layout places windows by their Right and
			// Bottom edges.
			this.ChildForms_ResetSizes();
			this.ChildForms_ResetLayout();
			this.ChildForms_Show();
			
			if( Proj.UndoRecorder != null ) 
			{
				// Set last. Imports pass true, so the unsaved-data question is asked before their
				// result is discarded; loads and new projects pass false.
				Proj.UndoRecorder.ProjectChangedSinceLastSave = flagAsUnsaved;
			}
			
			if( formEmuSnapRipper != null )
			{
				// The ripper outlives project switches, so it is pointed at the new project and
				// refreshed here.
				formEmuSnapRipper.SetProject( Proj );
				formEmuSnapRipper.UpdateForm( false );
			}
		}//end function
		//............................................................
		private CP_Project ProjectLoad( string path ) 
		{
			// Readers are tried from newest to oldest, CTM7 down to CTM1, each returning null for
			// a file it cannot read. The first project returned is used, and there is no CTM3 step
			// in the chain.
			if( path == null ) return null;
			
			CP_Project project;
			if( (project = CP_FileIO_CTM7.Load( path )) == null ) 
			{
				if( (project = CP_FileIO_CTM6.Load( path )) == null ) 
				{
					if( (project = CP_FileIO_CTM5.Load( path )) == null ) 
					{
						if( (project = CP_FileIO_CTM4.Load( path )) == null ) 
						{
							if( (project = CP_FileIO_CTM2.Load( path )) == null ) 
							{
								if( (project = CP_FileIO_CTM1.Load( path )) == null ) 
								{
									return null;
								}
							}
						}
					}
				}
			}
			
			return project;
		}//end function
		//............................................................
		private void ProjectSaveAs( int ctmVersion ) 
		{
			if( Proj == null ) return;

			// The same 65536-char limit as plain Save applies to every version.
			if( Proj.Chars.GetCount() <= 65536 )
			{
				if( File.Exists( Proj.FilePath ) ) 
				{
					// The dialog is prefilled with the current file when it exists, otherwise with
					// the default name.
					this.dlg_ProjectSave.FileName = Proj.FilePath;
				}
				else
				{
					this.dlg_ProjectSave.FileName = DefaultProjectFileName;
				}

				if( this.dlg_ProjectSave.ShowDialog() == DialogResult.OK )
				{
					bool wasSaved;
					// Only versions 7, 6 and 5 have writers. Any other number falls to the default
					// case and reports a save failure.
					switch( ctmVersion ) 
					{
						case 7:
							wasSaved = CP_FileIO_CTM7.Save( Proj, this.dlg_ProjectSave.FileName );
							break;
						case 6:
							wasSaved = CP_FileIO_CTM6.Save( Proj, this.dlg_ProjectSave.FileName );
							break;
						case 5:
							wasSaved = CP_FileIO_CTM5.Save( Proj, this.dlg_ProjectSave.FileName );
							break;
						default:
							wasSaved = false;
							break;
					}

					if( wasSaved )
					{
						// A successful export to an older version also clears the unsaved flag.
						Proj.UndoRecorder.ProjectChangedSinceLastSave = false;
					}
					else
					{
						MessageBox.Show( "There was a problem saving the project.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
				this.UpdateForm();
			}
			else
			{
				this.ShowWarningExcessiveChars();
			}
		}//end function
		//............................................................
		private void TextExportMap( int bitDepth ) 
		{
			if( Proj == null ) return;
			if( Proj.Map == null ) return;
				
			// Only depths 8, 12 and 16 are handled. Any other value does nothing.
			switch( bitDepth ) 
			{
				//---
				case 8:
				case 12:
				case 16:
					this.ShowWarningMapExportBitDepth( bitDepth );

					this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + String.Format( " - Map ({0}bpc, {1}x{2})", bitDepth, Proj.Map.GetWidth(), Proj.Map.GetHeight() );
					this.dlg_TextExport.FilterIndex = 1;
					
					if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
					{
						FileStream file;
						try
						{
							file = new FileStream( this.dlg_TextExport.FileName, FileMode.Create );
						}
						catch
						{
							MessageBox.Show( "There was a problem creating the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
							// This break leaves the outer switch, ending the export with nothing
							// written.
							break;
						}

						StreamWriter sw;
						if( (sw = new StreamWriter( file )) != null ) 
						{
							// The inner switch picks the writer for the depth: 8 writes plain
							// cells, and 12 and 16 use the packed and split writers.
							switch( bitDepth ) 
							{
								case 8:
									CP_FileIO_TextMap.WriteMapData8( sw, Proj.Map );
									break;
								case 12:
									CP_FileIO_TextMap.WriteMapData12SplitPacked( sw, Proj.Map );
									break;
								case 16:
									CP_FileIO_TextMap.WriteMapData16Split( sw, Proj.Map );
									break;
							}

							sw.Close();
						}
					}
					break;
					
				//---
				default:
					break;
			}
		}//end function
		//............................................................
		private void TextExportSelectedMapArea( int bitDepth ) 
		{
			if( Proj == null ) return;
			if( Proj.Map == null ) return;

			switch( bitDepth ) 
			{
				//---
				case 8:
				case 12:
				case 16:
					// Works on a copy of the selected area, and the file name carries the copy's
					// own size.
					SOLDENIA_Rect mapArea = new SOLDENIA_Rect( Proj.Map.SelPointA, Proj.Map.SelPointB );

					SOLDENIA_Map mapCopy = Proj.Map.Copy( mapArea );
					if( mapCopy == null ) break;
					
					this.ShowWarningMapExportBitDepth( bitDepth );

					this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + String.Format( " - MapArea ({0}bpc, {1}x{2})", bitDepth, mapCopy.GetWidth(), mapCopy.GetHeight() );
					this.dlg_TextExport.FilterIndex = 1;
					
					if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
					{
						FileStream file;
						try
						{
							file = new FileStream( this.dlg_TextExport.FileName, FileMode.Create );
						}
						catch
						{
							MessageBox.Show( "There was a problem creating the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
							break;
						}

						StreamWriter sw;
						if( (sw = new StreamWriter( file )) != null ) 
						{
							switch( bitDepth ) 
							{
								case 8:
									CP_FileIO_TextMap.WriteMapData8( sw, mapCopy );
									break;
								case 12:
									CP_FileIO_TextMap.WriteMapData12SplitPacked( sw, mapCopy );
									break;
								case 16:
									CP_FileIO_TextMap.WriteMapData16Split( sw, mapCopy );
									break;
							}

							sw.Close();
						}
					}
					break;
					
				//---
				default:
					break;
			}
		}//end function
		//............................................................
		private void TextExportSubMaps( int bitDepth ) 
		{
			if( Proj == null ) return;
			if( Proj.Map == null ) return;
			
			switch( bitDepth ) 
			{
				//---
				case 8:
				case 12:
				case 16:
					
					// Same rule as the binary sub-map export: with tiles present, the grid must
					// measure in map cells.
					if( Proj.Tiles != null && FlexiGrid.ApplyToMapCells == false )
					{
						MessageBox.Show( "To use this feature please set the dimensional units of the flexi-grid to \"Map Cells\" (Tools -> Flexi-Grid Settings).", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
						break;
					}

					this.ShowWarningMapExportBitDepth( bitDepth );

					this.dlg_TextExport.FileName = Path.GetFileNameWithoutExtension( Proj.FilePath ) + String.Format( " - SubMaps ({0}bpc, {1}x{2})", bitDepth, FlexiGrid.GetWidth(), FlexiGrid.GetHeight() );
					this.dlg_TextExport.FilterIndex = 1;
					
					if( this.dlg_TextExport.ShowDialog() == DialogResult.OK )
					{
						// File writing is left to CP_FileIO_TextSubMaps, which takes the path
						// itself rather than an open stream and reports success as a bool.
						int areaW = FlexiGrid.GetWidth();
						int areaH = FlexiGrid.GetHeight();
						bool ok;
						
						switch( bitDepth ) 
						{
							case 8:
								ok = CP_FileIO_TextSubMaps.SaveSubMaps8( dlg_TextExport.FileName, Proj.Map, areaW, areaH );
								break;
							case 12:
								ok = CP_FileIO_TextSubMaps.SaveSubMaps12SplitPacked( dlg_TextExport.FileName, Proj.Map, areaW, areaH );
								break;
							case 16:
								ok = CP_FileIO_TextSubMaps.SaveSubMaps16Split( dlg_TextExport.FileName, Proj.Map, areaW, areaH );
								break;
							default:
								ok = false;
								break;
						}

						if( ok == false )
						{
							MessageBox.Show( "There was a problem saving the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
						}
					}
					break;
					
				//---
				default:
					break;
			}
		}//end function
		//............................................................
		private bool ShowQuestionIfUnsavedDataProceed() 
		{
			// Asks only when a project exists, has an undo recorder, and that recorder marks
			// changes since the last save. In every other case the caller proceeds.
			if( Proj != null && Proj.UndoRecorder != null && Proj.UndoRecorder.ProjectChangedSinceLastSave ) 
			{
				string message = "The current project contains unsaved data.\r\n\r\nProceed anyway?";
				DialogResult result = MessageBox.Show( message, AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
				// Only Yes proceeds; Escape closes the box with Cancel under Mono.
				if( result != DialogResult.Yes )
				{
					return false;
				}
			}

			return true;
		}//end function
		//............................................................
		private void ShowWarningExcessiveChars() 
		{
			if( Proj == null ) return;
				
			// Re-checks the limit, so calling this with 65536 chars or fewer shows nothing.
			if( Proj.Chars.GetCount() > 65536 ) 
			{
				string message = "The current project contains more character images than can actually be recorded in a project file, please reduce the count to 65536 or fewer and try again.";
				MessageBox.Show( message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}//end function
		//............................................................
		private void ShowWarningMapExportBitDepth( int bitDepth ) 
		{
			if( Proj == null ) return;
			if( Proj.Chars == null || Proj.Map == null ) return;

			// Depths outside 0 to 64 show no warning.
			if( bitDepth < 0 || bitDepth > 64 ) return;
			
			// maxCount is how many distinct values the depth can hold: 1 << 8 = 256, 1 << 12 =
			// 4096 and 1 << 16 = 65536. A project with 300 tiles therefore warns at 8 bits but not
			// at 12.
			int maxCount = 1 << bitDepth;
			string message;
			
			// With tiles, map cells hold tile numbers, so the tile count is checked. Without
			// tiles, the char count is checked instead.
			if( Proj.Tiles != null ) 
			{
				if( Proj.Tiles.GetCount() > maxCount ) 
				{
					message = String.Format( "Warning: Your project contains more than {0} tiles.\r\n\r\nThe export option you have chosen uses {1} bits to record the map data and therefore can only reference up to {0} tiles.\r\n\r\nYou may proceed but be aware that some written values could be clipped.", maxCount, bitDepth );
					MessageBox.Show( message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
			}
			else
			{
				if( Proj.Chars.GetCount() > maxCount ) 
				{
					message = String.Format( "Warning: Your project contains more than {0} char images.\r\n\r\nThe export option you have chosen uses {1} bits to record the map data and therefore can only reference up to {0} char images.\r\n\r\nYou may proceed but be aware that some written values could be clipped.", maxCount, bitDepth );
					MessageBox.Show( message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
			}
		}//end function
		//............................................................
		private void ShowWarningTilesExportBitDepth( int bitDepth ) 
		{
			if( Proj == null ) return;
			if( Proj.Chars == null || Proj.Tiles == null ) return;
			
			if( bitDepth < 0 || bitDepth > 64 ) return;
			
			int maxCount = 1 << bitDepth;
			string message;

			// Tile data refers to chars, so only the char count matters here.
			if( Proj.Chars.GetCount() > maxCount ) 
			{
				message = String.Format( "Warning: Your project contains more than {0} char images.\r\n\r\nThe export option you have chosen uses {1} bits to record the tile-set data and therefore can only reference up to {0} char images.\r\n\r\nYou may proceed but be aware that some written values could be clipped.", maxCount, bitDepth );
				MessageBox.Show( message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}//end function		
	#endregion
	#region "Text Import"
	//---------------------------------------
	//  Text Import
	//---------------------------------------
		private void mnu_TextImportMap_Click( object sender, System.EventArgs e )
		{
			// read text, parse tokens, play tokens!
			StreamReader sr;
			string line;
			
			// The key map turns text characters into char or tile numbers. Without one nothing can
			// be imported, so the user is pointed to the Project Palette.
			if( Proj.AsciiConversionTable == null ) 
			{
				line = "Please select a key map for this project on the Project Palette."
					+ "\r\n\r\n"
					+ "nb. Alphanumeric chars/tiles always begin at (char/tile) zero and their order must match the chosen key map."
					+ "\r\n\r\n"
					+ "See the folder 'KeyMap Reference' for compatible example projects.";
				MessageBox.Show( line, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}
			
			if( Proj.Map == null ) return;
			
			if( dlg_TextImport.ShowDialog() == DialogResult.OK ) 
			{
				if( (sr = new StreamReader( dlg_TextImport.FileName )) != null ) 
				{
					while( (line = sr.ReadLine()) != null ) 
					{
						// Each line is split on single spaces, and every token is printed at the
						// map cursor through the key map. A space cell follows unless
						// Map.SelPointA.X is 0 after the token. Two spaces in a row give an empty
						// token, which is passed on as well.
						string[] tokens = line.Split( " ".ToCharArray() );
						for( int i=0; i<tokens.Length; i++ ) // records on each line
						{
							Proj.Map.CursorPrintString( tokens[i], Proj.AsciiConversionTable );
							if( Proj.Map.SelPointA.X != 0 ) 
							{
								Proj.Map.CursorPrintCell( Proj.Map.SpaceValue );
							}
						}
						// Each text line ends with CursorCRLF, so the next line starts on a new
						// map row.
						Proj.Map.CursorCRLF();
					}
					
					// Values are corrected after the whole file is printed. The refresh is
					// requested through timer1 rather than done here.
					Proj.CorrectDataMax();
					Proj.FormRequests.Rqst_UpdateAllForms = true;

					sr.Close();
				}
				else
				{
					MessageBox.Show( "There was a problem opening the file.", AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}//end function
	#endregion
		/// <summary>
		/// Collects OS version, CLR version, processor count, monitor count and primary monitor
		/// size into one information box.
		/// </summary>
		private void mnu_SysInfo_Click(object sender, EventArgs e)
		{
			string line1 = String.Format( "OS version : {0}", Environment.OSVersion.ToString() );
			string line2 = String.Format( "CLR version : {0}", Environment.Version.ToString() );
			string line3 = String.Format( "Processors : {0}", Environment.ProcessorCount.ToString() );
			string line4 = String.Format( "Monitors : {0}", SystemInformation.MonitorCount.ToString() );
			string line5 = String.Format( "Primary monitor resolution : {0} x {1}", SystemInformation.PrimaryMonitorSize.Width.ToString(), SystemInformation.PrimaryMonitorSize.Height.ToString() );

			string message = String.Format( "{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}", line1, line2, line3, line4, line5 );
			message += "\r\n\r\n";
			
			MessageBox.Show( message, "System Info", MessageBoxButtons.OK, MessageBoxIcon.Information );
		}
   }//end class
}//end namespace
