/*
 * Main MDI window that holds the single current project, the shared copy store and renderer, and
 * the six editor child windows that all work on that project. Menu and toolbar handlers load,
 * save, import and export the project through static file-IO classes. After that they refresh the
 * children either directly or by setting request flags on the project. A timer polls those flags
 * and a temp-file time hash, so other windows can ask for redraws, showing or a full rebuild
 * without calling into this form. Replacing the project goes through SetProject, which destroys
 * and recreates the children so that they are built on the new instance.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Draw = System.Drawing;
using Text = System.Text;

using Nordevan;
using Nordevan.Chars;

namespace CharPad
{
	/// <summary>
	/// Main form and MDI holder
	/// </summary>
	public partial class Form_Main : Form
	{
		/// <summary>
		/// Name of application
		/// </summary>
		public const string AppName = "CharPad";
		#region fields

		/// <summary>
		/// Name used for new, image-imported, SEUCK-imported and VICE-ripped projects. It also
		/// seeds export file names, so a fresh project's character export defaults to "Untitled -
		/// Chars".
		/// </summary>
		private const string DefaultProjectName = "Untitled.ctm";

		/// <summary>
		/// Holds only the file-name part of the current project, never the folder; SetProjectName
		/// sets it. Export handlers strip its extension with Path.GetFileNameWithoutExtension to
		/// build their default file names.
		/// </summary>
		private string ProjectName;

		/// <summary>
		/// The one project that every child form and the ripper dialog work on. Children receive it
		/// in their constructors, so changing it requires destroying and recreating them, which
		/// SetProject does.
		/// </summary>
		private CP_Project Proj;
		/// <summary>
		/// Passed to every editor child form except the project palette. The constructor clears its
		/// temp files, and the timer compares their time hash on each tick to detect changes.
		/// </summary>
		private CP_CopyStore Copier;
		/// <summary>
		/// Given to the editor child forms and used here to draw the exported char, tile and map
		/// images; its Coma palette also feeds the image import dialog.
		/// </summary>
		private CP_Renderer Rend;
		private SOLDENIA_ColourManagerARGB Coma;
		/// <summary>
		/// Handed only to the map editor form when ChildForms_Create builds it.
		/// </summary>
		private CP_FlexiGrid FlexiGrid;
		
		/// <summary>
		/// Each child form reference is null until ChildForms_Create and becomes null again after
		/// ChildForms_Destroy. UpdateForm and ChildForms_ResetLayout return early while any of the
		/// six is null.
		/// </summary>
		private Form_ProjectFree formProject;
		private Form_CharSet formCharSet;
		private Form_CharEdit formCharEdit;
		private Form_TileSet formTileSet;
		private Form_TileEdit formTileEdit;
		private Form_MapEdit formMapEdit;
		/// <summary>
		/// Created once in the constructor and reused for every VICE import; SetProject hands it
		/// each new project instead of recreating it.
		/// </summary>
		private Form_SnapshotRipper formImportVice;

		/// <summary>
		/// Last value returned by Copier.GetTempFilesTimeHash. When the timer reads a different
		/// value it records it and requests a full refresh of all child forms.
		/// </summary>
		private long LastTempFilesTimeHash;
		private System.ComponentModel.IContainer components;

		#endregion
		#region mainform
		
		/// <summary>
		/// Constructor
		/// </summary>
		public Form_Main()
		{
			InitializeComponent();

			this.IsMdiContainer = true;
			this.DoubleBuffered = true;
			this.AllowDrop = true;

			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

			// Default blank project; New Project uses the same constructor arguments, so both
			// start from an identical state.
			Proj = new CP_Project(256, 0, 0, 0, 40, 25);
			Coma = new SOLDENIA_ColourManagerARGB();
			// Rend takes Coma in its constructor, so Coma must exist first.
			Rend = new CP_Renderer(this.Coma);
			Copier = new CP_CopyStore();
			FlexiGrid = new Nordevan.Chars.CP_FlexiGrid();

			// Leftover temp files are deleted before the hash is recorded. The first timer tick
			// then sees an unchanged hash and does not trigger a needless full refresh.
			this.Copier.DeleteTempFiles();
			this.LastTempFilesTimeHash = this.Copier.GetTempFilesTimeHash();

			// Sets the title bar to "CharPad - Untitled.ctm" and makes the save dialog default to
			// that name.
			this.SetProjectName(Form_Main.DefaultProjectName);

			// all forms start at null
			formProject = null;
			formCharSet = null;
			formCharEdit = null;
			formTileSet = null;
			formTileEdit = null;
			formMapEdit = null;

			// Needs Proj assigned above, because the ripper is bound to the project it is given
			// here.
			this.formImportVice = new Form_SnapshotRipper(this.Proj);

			// Children are created, sized and shown here but only positioned in Form_Main_Shown,
			// through ChildForms_ResetLayout, once the main window is on screen.
			this.ChildForms_Create();
			this.ChildForms_ResetSizes();
			this.ChildForms_Show();
			
			// timer to avoid locking/polling
			this.timer1.Start();
		}

		/// <summary>
		/// Lays the child windows out after the main window first appears, then raises the char
		/// editor above the others.
		/// </summary>
		private void Form_Main_Shown(object sender, System.EventArgs e)
		{
			this.ChildForms_ResetLayout();

			if (formCharEdit != null) formCharEdit.BringToFront();
		}

		/// <summary>
		/// Only a Yes answer lets the window close; any other answer cancels. The Exit menu item
		/// also passes through this question because it calls Close.
		/// </summary>
		private void Form_Main_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (MessageBox.Show("Really quit?", AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				e.Cancel = false;
			}
			else
			{
				e.Cancel = true;
			}
		}

		private void Form_Main_MdiChildActivate(object sender, System.EventArgs e)
		{
			// Menu state is refreshed first. Next the main toolStrip1 has any earlier merge
			// reverted, so at most one child's toolStrip2 is merged in at a time. The strip of the
			// newly active editor is then merged and that editor is refreshed.
			UpdateForm();
						
			// 'CharEdit' toolstrip if applicable
			ToolStripManager.RevertMerge(toolStrip1);

			// When no child is active and the form has been destroyed, both sides are null and
			// compare equal, so the extra null check keeps the merge from being attempted.
			if(ActiveMdiChild == formCharEdit && formCharEdit != null)
			{
				ToolStripManager.Merge(formCharEdit.toolStrip2, toolStrip1);
				formCharEdit.UpdateForm();
			}

			if(ActiveMdiChild == formCharSet && formCharSet != null)
			{
				ToolStripManager.Merge(formCharSet.toolStrip2, toolStrip1);
				formCharSet.UpdateForm();
			}
			
			if(ActiveMdiChild == formTileEdit && formTileEdit != null)
			{
				ToolStripManager.Merge(formTileEdit.toolStrip2, toolStrip1);
				formTileEdit.UpdateForm();
			}

			if(ActiveMdiChild == formTileSet && formTileSet != null)
			{
				ToolStripManager.Merge(formTileSet.toolStrip2, toolStrip1);
				formTileSet.UpdateForm();
			}

			if(ActiveMdiChild == formMapEdit && formMapEdit != null)
			{
				ToolStripManager.Merge(formMapEdit.toolStrip2, toolStrip1);
				formMapEdit.UpdateForm();
			}
		}

		/// <summary>
		/// Children raise request flags on the project and this tick carries them out. The order
		/// is: a temp-file change raises UpdateAllForms; a full update also clears UpdateMainForm,
		/// since it ends with UpdateForm itself; show and regenerate requests come last. Each flag
		/// is cleared before its action runs, so a flag set again during that action survives to
		/// the next tick.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if(this.Proj == null) 
				return;
			
			// check for changes to temp files
			if(this.Copier != null)
			{
				long tempTime = this.Copier.GetTempFilesTimeHash();
				if(this.LastTempFilesTimeHash != tempTime)
				{
					this.LastTempFilesTimeHash = tempTime;
					// Funnels the temp-file change into the same full-refresh path as an explicit
					// request.
					this.Proj.Rqst_UpdateAllForms = true;
				}				
			}

			if(this.Proj.Rqst_UpdateAllForms == true)
			{
				// UpdateMainForm is cleared here as well, because the full path below already
				// calls UpdateForm.
				this.Proj.Rqst_UpdateAllForms = false;
				this.Proj.Rqst_UpdateMainForm = false;
				this.ChildForms_Update();
				this.ChildForms_UpdateImages();
				UpdateForm();
			}

			if(this.Proj.Rqst_UpdateMainForm == true)
			{
				this.Proj.Rqst_UpdateMainForm = false;
				UpdateForm();
			}

			if(this.Proj.Rqst_ShowChildForms == true)
			{
				this.Proj.Rqst_ShowChildForms = false;
				this.ChildForms_Show();
			}

			// Regeneration runs last because it disposes and recreates the forms the earlier steps
			// just updated.
			if(this.Proj.Rqst_RegenChildForms == true)
			{
				this.Proj.Rqst_RegenChildForms = false;
				this.ChildForms_Regenerate();
			}
		}

		/// <summary>
		/// Only file drops are accepted; any other dragged data shows the no-drop cursor and never
		/// reaches DragDrop.
		/// </summary>
		private void Form_Main_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void Form_Main_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only the first dropped path is loaded; any further files in the same drop are
			// ignored.
			string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			string fileName = paths[0];

			CP_Project project;
			
			// Loaders are tried from the newest format down and each returns null on failure. The
			// first non-null result wins, so a file more than one loader could read is taken by
			// the newest of them.
			project = CP_FileIO_CTM7.Load(fileName);
			if(project == null) project = CP_FileIO_CTM6.Load(fileName);
			if(project == null) project = CP_FileIO_CTM5.Load(fileName);
			if(project == null) project = CP_FileIO_CTM4.Load(fileName);
			if(project == null) project = CP_FileIO_CTM2.Load(fileName);
			if(project == null) project = CP_FileIO_CTM1.Load(fileName);

			if(project == null)
			{
				MessageBox.Show("There was a problem loading the project.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// ECM projects are not refused. After a warning they are switched to HiRes and loaded
			// anyway.
			if(project.Settings.DisplayMode == DisplayModes.ECM)
			{
				MessageBox.Show("The project you have selected is designed for the 'Extended Colour' display mode (ECM) which is not currently supported by this (free) version of the software.\r\n\r\nThe display mode has been switched to standard high-resolution mode and is unlikely to appear as intended.\r\n\r\nPlease consider upgrading to the pro edition if you need ECM!", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				project.Settings.DisplayMode = DisplayModes.HiRes;
			}		
		
			// SetProject rebuilds all children on the new project. SetProjectName stores the full
			// dropped path as the save dialog default and shows only the file name in the title.
			this.SetProject(project);
			this.SetProjectName(fileName);
			
			this.SetProject(project);
			this.SetProjectName(fileName);
		}

		#endregion;
		#region menurange1

		/// <summary>
		/// After confirmation, builds a blank project with the same arguments as the constructor
		/// and resets the name to the default.
		/// </summary>
		private void mnu_ProjectNew_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("The current project will be lost, proceed?", AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				CP_Project project = new CP_Project(256, 0, 0, 0, 40, 25);
				this.SetProject(project);
				this.SetProjectName(Form_Main.DefaultProjectName);
			}
		}

		/// <summary>
		/// Same loader chain and ECM downgrade as drag and drop, applied to the path chosen in the
		/// dialog. Cancelling the dialog or failing to load leaves the current project untouched.
		/// </summary>
		private void mnu_ProjectOpen_Click(object sender, System.EventArgs e)
		{

			if(dlg_ProjectOpen.ShowDialog() == DialogResult.OK)
			{
				string fileName = dlg_ProjectOpen.FileName;
			
				CP_Project project;

				project = CP_FileIO_CTM7.Load(fileName);
				if(project == null) project = CP_FileIO_CTM6.Load(fileName);
				if(project == null) project = CP_FileIO_CTM5.Load(fileName);
				if(project == null) project = CP_FileIO_CTM4.Load(fileName);
				if(project == null) project = CP_FileIO_CTM2.Load(fileName);
				if(project == null) project = CP_FileIO_CTM1.Load(fileName);

				if(project == null)
				{
					MessageBox.Show("There was a problem loading the project.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				if(project.Settings.DisplayMode == DisplayModes.ECM)
				{
					MessageBox.Show("The project you have selected is designed for the 'Extended Colour' display mode (ECM) which is not currently supported by this (free) version of the software.\r\n\r\nThe display mode has been switched to standard high-resolution mode and is unlikely to appear as intended.\r\n\r\nPlease consider upgrading to the pro edition if you need ECM!", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					project.Settings.DisplayMode = DisplayModes.HiRes;
				}		
		
				this.SetProject(project);
				this.SetProjectName(fileName);
			}

		}

		/// <summary>
		/// Saves in format 7. The character limit is checked before the dialog opens, so the user
		/// is never asked for a name that cannot be used. Only a successful save changes the
		/// project name and title.
		/// </summary>
		private void mnu_ProjectSaveAs_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			// Worked limit: 65536 chars pass, 65537 are refused with a warning and nothing is
			// written.
			if(Proj.Chars.Count > 65536)
			{
				this.ShowWarningExcessiveChars();
				return;
			}

			if(dlg_ProjectSave.ShowDialog() == DialogResult.OK)
			{
				if(CP_FileIO_CTM7.Save(Proj, dlg_ProjectSave.FileName) == true)
				{
					this.SetProjectName(dlg_ProjectSave.FileName);
				}
				else
				{
					MessageBox.Show("There was a problem saving the project.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Writes format 6 through the same save dialog. On success the project takes the exported
		/// path as its name, so a later Save As defaults to that file.
		/// </summary>
		private void mnu_ProjectExportCTM6_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Chars.Count > 65536)
			{
				this.ShowWarningExcessiveChars();
				return;
			}

			if(dlg_ProjectSave.ShowDialog() == DialogResult.OK)
			{
				if(CP_FileIO_CTM6.Save(Proj, dlg_ProjectSave.FileName) == true)
				{
					this.SetProjectName(dlg_ProjectSave.FileName);
				}
				else
				{
					MessageBox.Show("There was a problem saving the project.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}
		
		/// <summary>
		/// Same as the format 6 export but written with the format 5 writer; the character limit
		/// and renaming behave identically.
		/// </summary>
		private void mnu_ProjectExportCTM5_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Chars.Count > 65536)
			{
				this.ShowWarningExcessiveChars();
				return;
			}

			if(dlg_ProjectSave.ShowDialog() == DialogResult.OK)
			{
				if(CP_FileIO_CTM5.Save(Proj, dlg_ProjectSave.FileName) == true)
				{
					this.SetProjectName(dlg_ProjectSave.FileName);
				}
				else
				{
					MessageBox.Show("There was a problem saving the project.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}
		
		/// <summary>
		/// Shared by the three project save paths, which all refuse more than 65536 characters.
		/// </summary>
		private void ShowWarningExcessiveChars()
		{
			MessageBox.Show("The current project contains more character images than can actually be recorded in a project file, please reduce the count to 65536 or fewer and try again.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		#endregion
		#region menurange2

		/// <summary>
		/// Writes each part that exists to its own .bin file in a chosen folder, named from the
		/// project name. A failure on one file shows a message and the remaining files are still
		/// attempted.
		/// </summary>
		private void mnu_BinaryExportAll_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			// The chosen path is checked for existence before any file is written; a missing
			// folder ends the export with a message.
			Form_DirectorySelect formDir = new Form_DirectorySelect();
			if(formDir.ShowDialog() == DialogResult.OK)
			{
				string path = formDir.SelectedPath;
				if(Directory.Exists(path) == false)
				{
					MessageBox.Show("The selected path does not exist.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				
				string fileName;

				if(Proj.Chars != null)
				{
					// Files are joined to the folder with a backslash. For the default project
					// this gives "Untitled - Chars.bin" and "Untitled - CharAttribs.bin".
					fileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Chars.bin";
					if(Proj.Chars.SaveBinary(path+"\\"+fileName) == false)
						MessageBox.Show("There was a problem saving the character set file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				
					fileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - CharAttribs.bin";
					if(Proj.Chars.SaveBinaryAttribs(path+"\\"+fileName) == false)
						MessageBox.Show("There was a problem saving the character set attributes file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

				if(Proj.Tiles != null)
				{
					fileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Tiles.bin";
					if(Proj.Tiles.SaveBinaryData(path+"\\"+fileName) == false)
						MessageBox.Show("There was a problem saving the tile set file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// Tile attributes are written only in per-tile colouring, the same mode in
					// which UpdateForm enables the separate tile-attribute menu items.
					if(Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
					{
						fileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - TileAttribs.bin";
						if(Proj.Tiles.SaveBinaryColours(path+"\\"+fileName) == false)
							MessageBox.Show("There was a problem saving the tile set attributes file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}

				if(Proj.Map != null)
				{
					// The map file name carries its size; a 40 by 25 map in the default project
					// gives "Untitled - Map (40x25).bin".
					fileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Map ("+Proj.Map.Width+"x"+Proj.Map.Height+").bin";
					if(Proj.Map.SaveDataBinary(path+"\\"+fileName) == false)
						MessageBox.Show("There was a problem saving the map file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}				
			}
		}
		  
		private void mnu_BinaryExportChars_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Chars == null) return;
			
			// Default name without extension; the dialog's DefaultExt adds ".bin" when the user
			// does not type one.
			dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Chars";
			if(dlg_BinaryExport.ShowDialog() == DialogResult.OK)
			{
				if(Proj.Chars.SaveBinary(dlg_BinaryExport.FileName) == false)
				{
					MessageBox.Show("There was a problem saving the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_BinaryExportCharAttribs_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Chars == null) return;

			dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - CharAttribs";
			if(dlg_BinaryExport.ShowDialog() == DialogResult.OK)
			{
				if(Proj.Chars.SaveBinaryAttribs(dlg_BinaryExport.FileName) == false)
				{
					MessageBox.Show("There was a problem saving the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}
		  
		private void mnu_BinaryExportTiles_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Tiles == null) return;
			
			// The char-count warning is shown before the dialog and never stops the export; it
			// only tells the user that values could be clipped.
			this.TilesExportBitDepthWarn(8);
			dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Tiles";
			if(dlg_BinaryExport.ShowDialog() == DialogResult.OK)
			{
				if(Proj.Tiles.SaveBinaryData(dlg_BinaryExport.FileName) == false)
				{
					MessageBox.Show("There was a problem saving the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_BinaryExportTileAttribs_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Tiles == null) return;

			dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - TileAttribs";
			if(dlg_BinaryExport.ShowDialog() == DialogResult.OK)
			{
				if(Proj.Tiles.SaveBinaryColours(dlg_BinaryExport.FileName) == false)
				{
					MessageBox.Show("There was a problem saving the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_BinaryExportMap8_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Map == null) return;

			// Warns when more tiles, or chars without tiles, exist than 8 bits can index. The
			// default name for a 40 by 25 map reads "Untitled - Map (8bpc, 40x25)".
			this.MapExportBitDepthWarn(8);
			dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Map (8bpc, "+Proj.Map.Width+"x"+Proj.Map.Height+')';
			if(dlg_BinaryExport.ShowDialog() == DialogResult.OK)
			{
				if(Proj.Map.SaveDataBinary(dlg_BinaryExport.FileName) == false)
				{
					MessageBox.Show("There was a problem saving the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_BinaryExportMapArea8_Click(object sender, System.EventArgs e)
		{
			SOLDENIA_Map map;

			if(Proj == null) return;
			if(Proj.Map == null) return;

			// The selection between SelPointA and SelPointB is copied into a separate map, and
			// that copy is what gets saved. If Copy returns null the export ends silently.
			SOLDENIA_Rect rect = new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB);
			map = Proj.Map.Copy(rect);

			if (map == null) return;

			this.MapExportBitDepthWarn(8);
			// The name uses the selection rectangle's size rather than the whole map's.
			dlg_BinaryExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - MapArea (8bpc, "+rect.Width+"x"+rect.Height+')';
			if (dlg_BinaryExport.ShowDialog() == DialogResult.OK)
			{
				if (map.SaveDataBinary(dlg_BinaryExport.FileName) == false)
				{
					MessageBox.Show("There was a problem saving the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_BinaryExportSubMaps8_Click(object sender, System.EventArgs e)
		{
		}

		private void mnu_BinaryImportChars_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			if(dlg_BinaryImport.ShowDialog() == DialogResult.OK)
			{
				// LoadBinary returns a number, and any non-zero value is treated as success.
				// NewDataLoaded runs before the children refresh so they redraw from the loaded
				// data.
				if(Proj.Chars.LoadBinary(dlg_BinaryImport.FileName) != 0)
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show("There was a problem loading the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_BinaryImportCharAttribs_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			if(dlg_BinaryImport.ShowDialog() == DialogResult.OK)
			{
				if(Proj.Chars.LoadBinaryAttribs(dlg_BinaryImport.FileName)==true)
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show("There was a problem loading the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_BinaryImportTiles_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Tiles == null) return;

			// The warning appears before the file dialog, so it shows even if the user then
			// cancels. Loaded tiles keep the project's current tile dimensions.
			MessageBox.Show("When importing tile-set data from a raw binary file there is no way to determine the intended dimensions or quantity.\r\n\r\nThe data in the file will simply be loaded over the project's existing tile data and will use the existing tile dimensions.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			if(dlg_BinaryImport.ShowDialog() == DialogResult.OK)
			{
				if(Proj.Tiles.LoadBinaryData(dlg_BinaryImport.FileName) == true)
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show("There was a problem loading the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_BinaryImportTileAttribs_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Tiles == null) return;

			if(dlg_BinaryImport.ShowDialog() == DialogResult.OK)
			{
				if(Proj.Tiles.LoadBinaryColours(dlg_BinaryImport.FileName) == true)
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show("There was a problem loading the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_BinaryImportMap8_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Map == null) return;
			
			// As with tiles, the map keeps its current width and height, and the warning appears
			// before the file dialog.
			MessageBox.Show("When importing map data from a raw binary file there is no way to determine the intended dimensions.\r\n\r\nThe data in the file will simply be loaded over the project's existing map data and will use the existing map dimensions.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			if(dlg_BinaryImport.ShowDialog() == DialogResult.OK)
			{
				if(Proj.Map.LoadDataBinary(dlg_BinaryImport.FileName) == true)
				{
					Proj.NewDataLoaded();
					this.ChildForms_Update();
					this.UpdateForm();
				}
				else
				{
					MessageBox.Show("There was a problem loading the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		#endregion
		#region menurange3

		/// <summary>
		/// Lays chars out at most 32 per row. For example, 300 chars give 32 columns and 300 / 32 =
		/// 9 rows, plus one for the remainder of 12, so 10 rows; 20 chars give 20 columns and 1
		/// row.
		/// </summary>
		private void mnu_ImageExportChars_Click(object sender, System.EventArgs e)
		{
			int cols, rows;
			int maxcols = 32;

			if(Proj == null) return;
			if(Proj.Chars == null) return;

			if(Proj.Chars.Count < maxcols) cols = Proj.Chars.Count;
			else cols = maxcols;
			
			rows = Proj.Chars.Count / cols;
			if(Proj.Chars.Count % cols != 0) rows++;

			dlg_ImageExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Chars";
			if(dlg_ImageExport.ShowDialog() == DialogResult.OK)
			{
				Bitmap image;
				image = this.Rend.DrawCharsetRegion(Proj, cols, rows, 0, false,false);
				if(image != null)
				{
					// FilterIndex follows the dialog's filter order: 1 is PNG and 2 is BMP. The
					// bitmap is disposed after saving either way.
					switch(dlg_ImageExport.FilterIndex)
					{
						case 1: image.Save(dlg_ImageExport.FileName, System.Drawing.Imaging.ImageFormat.Png); break;
						case 2: image.Save(dlg_ImageExport.FileName, System.Drawing.Imaging.ImageFormat.Bmp); break;
						default: MessageBox.Show("No format specified."); break;
					}
					image.Dispose();				
				}
				else
				{
					MessageBox.Show("There was a problem creating the image.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Same layout as the char export but at most 16 per row. For example, 100 tiles give 16
		/// columns and 6 full rows plus one for the remaining 4, so 7 rows.
		/// </summary>
		private void mnu_ImageExportTiles_Click(object sender, System.EventArgs e)
		{
			int cols, rows;
			int maxcols = 16;

			if(Proj == null) return;
			if(Proj.Chars == null) return;
			if(Proj.Tiles == null) return;

			if(Proj.Tiles.Count < maxcols) cols = Proj.Tiles.Count;
			else cols = maxcols;
			
			rows = Proj.Tiles.Count / cols;
			if(Proj.Tiles.Count % cols != 0) rows++;

			dlg_ImageExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Tiles";
			if(dlg_ImageExport.ShowDialog() == DialogResult.OK)
			{
				Bitmap image;
				image = this.Rend.DrawTilesetRegion(Proj, cols, rows, 0, false, false);
				if(image != null)
				{
					switch(dlg_ImageExport.FilterIndex)
					{
						case 1: image.Save(dlg_ImageExport.FileName, System.Drawing.Imaging.ImageFormat.Png); break;
						case 2: image.Save(dlg_ImageExport.FileName, System.Drawing.Imaging.ImageFormat.Bmp); break;
						default: MessageBox.Show("No format specified."); break;
					}
					image.Dispose();				
				}
				else
				{
					MessageBox.Show("There was a problem creating the image.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}
				   
		private void mnu_ImageExportMap_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Chars == null) return;
			if(Proj.Map == null) return;

			dlg_ImageExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Map";
			if(dlg_ImageExport.ShowDialog() == DialogResult.OK)
			{
				Bitmap image;
				// Renders the whole map from origin 0,0 at its full width and height in cells.
				image = this.Rend.DrawMapRegion(Proj, Proj.Map.Width, Proj.Map.Height, 0, 0, false,false);
				if(image != null)
				{
					switch(dlg_ImageExport.FilterIndex)
					{
						case 1: image.Save(dlg_ImageExport.FileName, System.Drawing.Imaging.ImageFormat.Png); break;
						case 2: image.Save(dlg_ImageExport.FileName, System.Drawing.Imaging.ImageFormat.Bmp); break;
						default: MessageBox.Show("No format specified."); break;
					}
					image.Dispose();				
				}
				else
				{
					MessageBox.Show("There was a problem creating the image.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void mnu_ImageImportMap_Click(object sender, System.EventArgs e)
		{
			// The import dialog builds an entirely new project from a picture, matched against the
			// renderer's normal palette. On OK with a project, it replaces the current one under
			// the default name; the dialog is disposed in every case.
			Form_ImageImport formImportMap = new Form_ImageImport(this.Rend.Coma.PaletteNormal);
			if(formImportMap.ShowDialog() == DialogResult.OK)
			{
				if(formImportMap.Project != null)
				{			
					this.SetProject(formImportMap.Project);
					this.SetProjectName(Form_Main.DefaultProjectName);
				}
			}
			
			formImportMap.Dispose();			
		}

		private void mnu_ViceImport_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Chars == null) return;
			
			// After confirmation, current data is wiped but settings stay. Chars, and tiles if
			// present, are reset to 256 entries and the map is cleared.
			DialogResult result = MessageBox.Show("The VICE snapshot ripper allows project data to be imported by manually searching through the data in a VICE C64 emulator snapshot (.vsf) file.\r\n\r\nAll current project settings will be used but the character image and tile quantities will be adjusted and all existing data will be lost.\r\n\r\nProceed?", Form_Main.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if(result == DialogResult.Yes)
			{
				Proj.Chars.Resize(256);
				Proj.Chars.Reset();

				if(Proj.Tiles != null)
				{
					Proj.Tiles.Resize(256);
					Proj.Tiles.Reset();
				}			

				if(Proj.Map != null) Proj.Map.Clear();

				// NewDataLoaded runs before the ripper opens so it starts from the reset data, and
				// again after it closes so the children pick up whatever was ripped.
				this.Proj.NewDataLoaded();
				this.SetProjectName(Form_Main.DefaultProjectName);

				formImportVice.ShowDialog();
				Proj.NewDataLoaded();

				ChildForms_Update();
				UpdateForm();
			}
		}
		
		/// <summary>
		/// Writes one text file holding the project header, chars, tiles and the 8-bit map, in that
		/// order. The bit-depth warnings come first; the tile warning appears only when tiles
		/// exist.
		/// </summary>
		private void mnu_TextExportAll_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			
			this.MapExportBitDepthWarn(8);	
			if(this.Proj.Tiles != null) this.TilesExportBitDepthWarn(8);	

			dlg_TextExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Project";
			// FilterIndex 1 preselects the assembly source filter, the first entry in
			// dlg_TextExport.
			dlg_TextExport.FilterIndex = 1;
			if(dlg_TextExport.ShowDialog() == DialogResult.OK)
			{
				FileStream fStream;
				try
				{
					// FileMode.Create overwrites an existing file. Failing to open it ends the
					// handler with a message before any writer is made.
					fStream = new FileStream(dlg_TextExport.FileName, FileMode.Create);
				}
				catch
				{
					MessageBox.Show("There was a problem creating the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				StreamWriter sWriter;
				sWriter = new StreamWriter(fStream);	

				if(sWriter != null)
				{
					Nordevan.Chars.CP_FileIO_Text.WriteProjectHeader(sWriter, Proj);
					Nordevan.Chars.CP_FileIO_Text.WriteCharData(sWriter, Proj.Chars);
					Nordevan.Chars.CP_FileIO_Text.WriteTileData(sWriter, Proj);
					Nordevan.Chars.CP_FileIO_TextMap.WriteMapData8(sWriter, Proj.Map);
					// Closing the StreamWriter flushes buffered text and closes the underlying
					// FileStream too.
					sWriter.Close();
				}
			}
		}

		private void mnu_TextExportChars_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			dlg_TextExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Chars";
			dlg_TextExport.FilterIndex = 1;
			if(dlg_TextExport.ShowDialog() == DialogResult.OK)
			{
				FileStream fStream;
				try
				{
					fStream = new FileStream(dlg_TextExport.FileName, FileMode.Create);
				}
				catch
				{
					MessageBox.Show("There was a problem creating the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				StreamWriter sWriter;
				sWriter = new StreamWriter(fStream);	

				if(sWriter != null)
				{
					// Char data and attributes are written together, matching this menu item's
					// caption.
					Nordevan.Chars.CP_FileIO_Text.WriteCharData(sWriter, Proj.Chars);
					sWriter.Close();
				}
			}
		}

		private void mnu_TextExportTiles_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Tiles == null) return;

			this.TilesExportBitDepthWarn(8);
			dlg_TextExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Tiles";
			dlg_TextExport.FilterIndex = 1;
			if(dlg_TextExport.ShowDialog() == DialogResult.OK)
			{
				FileStream fStream;
				try
				{
					fStream = new FileStream(dlg_TextExport.FileName, FileMode.Create);
				}
				catch
				{
					MessageBox.Show("There was a problem creating the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				StreamWriter sWriter;
				sWriter = new StreamWriter(fStream);	

				if(sWriter != null)
				{
					// Only the tile data is written; the bit-depth warning was shown before the
					// dialog.
					Nordevan.Chars.CP_FileIO_Text.WriteTileData(sWriter, Proj);
					sWriter.Close();
				}
			}
		}

		private void mnu_TextExportTileEvents_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Tiles == null) return;

			dlg_TextExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - TileEvents";
			dlg_TextExport.FilterIndex = 1;
			if(dlg_TextExport.ShowDialog() == DialogResult.OK)
			{
				FileStream fStream;
				try
				{
					fStream = new FileStream(dlg_TextExport.FileName, FileMode.Create);
				}
				catch
				{
					MessageBox.Show("There was a problem creating the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				StreamWriter sWriter;
				sWriter = new StreamWriter(fStream);	

				if(sWriter != null)
				{
					// Event names are written with the prefix "chtl_" and the suffix "_event". The
					// Alt handler below passes empty strings instead, and both pass false as the
					// third argument.
					Nordevan.Chars.CP_FileIO_Text.WriteTileEventData(sWriter, Proj.Tiles,false,"chtl_","_event");
					sWriter.Close();
				}
			}
		}

		private void mnu_TextExportTileEventsAlt_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Tiles == null) return;

			dlg_TextExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - TileEvents";
			dlg_TextExport.FilterIndex = 1;
			if(dlg_TextExport.ShowDialog() == DialogResult.OK)
			{
				FileStream fStream;
				try
				{
					fStream = new FileStream(dlg_TextExport.FileName, FileMode.Create);
				}
				catch
				{
					MessageBox.Show("There was a problem creating the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				StreamWriter sWriter;
				sWriter = new StreamWriter(fStream);	

				if(sWriter != null)
				{
					// Bare event names, with no prefix or suffix, for the "no prefix/suffix" menu
					// item.
					Nordevan.Chars.CP_FileIO_Text.WriteTileEventData(sWriter, Proj.Tiles, false, "", "");
					sWriter.Close();
				}
			}
		}

		private void mnu_TextExportMap8_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Map == null) return;

			this.MapExportBitDepthWarn(8);
			// Default name includes the map size; a 40 by 25 map gives "Untitled - Map (8bpc,
			// 40x25)".
			dlg_TextExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Map (8bpc, "+Proj.Map.Width+"x"+Proj.Map.Height+')';
			dlg_TextExport.FilterIndex = 1;
			if(dlg_TextExport.ShowDialog() == DialogResult.OK)
			{
				FileStream fStream;
				try
				{
					fStream = new FileStream(dlg_TextExport.FileName, FileMode.Create);
				}
				catch
				{
					MessageBox.Show("There was a problem creating the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				StreamWriter sWriter;
				sWriter = new StreamWriter(fStream);	

				if(sWriter != null)
				{
					Nordevan.Chars.CP_FileIO_TextMap.WriteMapData8(sWriter, Proj.Map);
					sWriter.Close();
				}
			}
		}
		
		private void mnu_TextExportMap12Split_Click(object sender, System.EventArgs e)
		{
		}
		
		private void mnu_TextExportMap16Split_Click(object sender, System.EventArgs e)
		{
		}
		
		private void mnu_TextExportMapArea8_Click(object sender, System.EventArgs e)
		{
			SOLDENIA_Map map;

			if(Proj == null) return;
			if(Proj.Map == null) return;

			// As with the binary area export, the selection is copied into its own map, and a null
			// copy ends the handler silently.
			map = Proj.Map.Copy(new SOLDENIA_Rect(Proj.Map.SelPointA, Proj.Map.SelPointB));
			if(map == null) return;

			this.MapExportBitDepthWarn(8);
			// The name takes its size from the copied map rather than the selection rectangle.
			dlg_TextExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - MapArea (8bpc, "+map.Width+"x"+map.Height+')';
			dlg_TextExport.FilterIndex = 1;
			if(dlg_TextExport.ShowDialog() == DialogResult.OK)
			{
				FileStream fStream;
				try
				{
					fStream = new FileStream(dlg_TextExport.FileName, FileMode.Create);
				}
				catch
				{
					MessageBox.Show("There was a problem creating the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				StreamWriter sWriter;
				sWriter = new StreamWriter(fStream);	

				if(sWriter != null)
				{
					Nordevan.Chars.CP_FileIO_TextMap.WriteMapData8(sWriter, map);
					sWriter.Close();
				}
			}
		}
		
		private void mnu_TextExportMapArea12Split_Click(object sender, System.EventArgs e)
		{
		}
		
		private void mnu_TextExportMapArea16Split_Click(object sender, System.EventArgs e)
		{
		}

		private void mnu_TextExportSubMaps8_Click(object sender, System.EventArgs e)
		{
		}
		
		private void mnu_TextExportSubMaps12Split_Click(object sender, System.EventArgs e)
		{
		}
		
		private void mnu_TextExportSubMaps16Split_Click(object sender, System.EventArgs e)
		{
		}
				
		private void mnu_TextExportCharStats_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			dlg_TextExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - CharStats";
			// FilterIndex 2 preselects the plain-text filter. SaveStatsCharUsage opens and writes
			// the file itself and reports failure by returning false.
			dlg_TextExport.FilterIndex = 2;
			if(dlg_TextExport.ShowDialog() == DialogResult.OK)
			{
				if(CP_FileIO_Text.SaveStatsCharUsage(dlg_TextExport.FileName, Proj) == false)
					MessageBox.Show("There was a problem creating the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void mnu_TextExportTileStats_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			dlg_TextExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - TileStats";
			// Same as char statistics but for tile usage, again preselecting plain text.
			dlg_TextExport.FilterIndex = 2;
			if(dlg_TextExport.ShowDialog() == DialogResult.OK)
			{
				if(CP_FileIO_Text.SaveStatsTileUsage(dlg_TextExport.FileName, Proj) == false)
					MessageBox.Show("There was a problem creating the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Checks five requirements in turn. Each failing check overwrites errorType, so only the
		/// last failure in order is reported: tile size is reported first, then map size,
		/// colouring, tile count and char count. For example, 200 chars with 4 by 4 tiles set
		/// errorType to 5 and then to 1, so only the tile-size hint appears.
		/// </summary>
		private void mnu_SeuckExport_Click(object sender, System.EventArgs e)
		{
			int errorType = 0;
			// Indexed by errorType; entry 0 is never shown because a zero errorType skips the
			// message.
			string[] messages = 
			{
				"No problems found.",
				"Hint: Tile dimensions should be 5 x 5.",
				"Hint: Map dimensions should be 8 x 512.",
				"Hint: Colouring method should be 'Per Tile'.",
				"Hint: Tile quantity should be 128.",
				"Hint: Character image quantity should be 254."
			};


			if(Proj == null) return;
			if(Proj.Chars == null) return;
			if(Proj.Tiles == null) return;
			if(Proj.Map == null) return;

			if(Proj.Chars.Count != 254) errorType = 5;
			if(Proj.Tiles.Count != 128) errorType = 4;
			if(Proj.Settings.ColouringMethod != ColouringMethods.PerTile) errorType = 3;
			if(Proj.Map.Width != 8 || Proj.Map.Height != 512) errorType = 2;
			if(Proj.Tiles.Width != 5 || Proj.Tiles.Height != 5) errorType = 1;

			if(errorType != 0) 
			{
				MessageBox.Show("This project is not yet suitable for the\r\n'Shoot 'em Up Construction Kit'.\r\n\r\n"+messages[errorType], Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The naming advice is shown before the save dialog, because the saved name must
			// follow it.
			MessageBox.Show("This project can now be saved for import to the 'Shoot 'em Up Construction Kit'.\r\n\r\nPlease note that the file name used on the floppy disk or image must have exactly 16 characters and end with '.B'\r\n\r\nFor example 'NICEBACKGROUND.B'", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

			dlg_SeuckExport.FileName = Path.GetFileNameWithoutExtension(this.ProjectName)+" - Background";
			if(dlg_SeuckExport.ShowDialog() == DialogResult.OK)
			{
				if(CP_FileIO_SEUCK.Save(Proj, dlg_SeuckExport.FileName) == false)
					MessageBox.Show("There was a problem saving the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void mnu_SeuckImport_Click(object sender, System.EventArgs e)
		{
			// Shown with this window as owner. A failed load keeps the current project; a
			// successful one replaces it under the default name.
			if(dlg_SeuckImport.ShowDialog(this) == DialogResult.OK)
			{
				CP_Project project;
			
				project = CP_FileIO_SEUCK.Load(dlg_SeuckImport.FileName);

				if(project == null)
				{
					MessageBox.Show("There was a problem loading the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				SetProject(project);
				this.SetProjectName(Form_Main.DefaultProjectName);
			}
		}

		#endregion
		#region menurange4

		/// <summary>
		/// The item uses CheckOnClick, so Checked has already flipped when Click runs and holds the
		/// state the user wants. UpdateForm afterwards resets every view check from the window's
		/// real visibility.
		/// </summary>
		private void mnu_ViewProject_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			if(formProject != null)
			{
				if(mnu_ViewProject.Checked == true)
				{
					formProject.Show();
					formProject.BringToFront();
				}
				else
				{
					formProject.Hide();
				}
			}

			UpdateForm();
		}

		private void mnu_ViewCharEditor_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			if(formCharEdit != null)
			{
				if(mnu_ViewCharEditor.Checked == true)
				{
					// With no chars the form stays hidden, and the UpdateForm call below clears
					// the check that CheckOnClick just set.
					if(Proj.Chars != null)
					{
						formCharEdit.Show();
						formCharEdit.BringToFront();
					}
				}
				else
				{
					formCharEdit.Hide();
				}
			}

			UpdateForm();
		}
		
		private void mnu_ViewCharSet_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			if(formCharSet != null)
			{
				if(mnu_ViewCharSet.Checked == true)
				{
					if(Proj.Chars != null)
					{
						formCharSet.Show();
						formCharSet.BringToFront();
					}
				}
				else
				{
					formCharSet.Hide();
				}
			}

			UpdateForm();
		}

		private void mnu_ViewTileEditor_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			if(formTileEdit != null)
			{
				if(mnu_ViewTileEditor.Checked == true)
				{
					// Tile windows open only when the project has tiles; otherwise UpdateForm
					// clears the check again.
					if(Proj.Tiles != null)
					{
						formTileEdit.Show();
						formTileEdit.BringToFront();
					}
				}
				else
				{
					formTileEdit.Hide();
				}
			}

			UpdateForm();
		}
		
		private void mnu_ViewTileSet_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			if(formTileSet != null)
			{
				if(mnu_ViewTileSet.Checked == true)
				{
					if(Proj.Tiles != null)
					{
						formTileSet.Show();
						formTileSet.BringToFront();
					}
				}
				else
				{
					formTileSet.Hide();
				}
			}

			UpdateForm();
		}
		
		private void mnu_ViewMapEditor_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			
			if(formMapEdit != null)
			{
				if(mnu_ViewMapEditor.Checked == true)
				{
					// The map editor opens only when a map exists, following the same
					// check-then-resync pattern.
					if(Proj.Map != null)
					{
						formMapEdit.Show();
						formMapEdit.BringToFront();
					}
				}
				else
				{
					formMapEdit.Hide();
				}
			}

			UpdateForm();
		}

		private void mnu_ResetWindowLayout_Click(object sender, System.EventArgs e)
		{
			// Hidden forms are shown first. Sizes are reset before positions because
			// ChildForms_ResetLayout places windows using their widths and heights.
			this.ChildForms_Show();
			this.ChildForms_ResetSizes();
			this.ChildForms_ResetLayout();
			
			this.UpdateForm();
		}
		
		#endregion
		#region menurange5

		private void mnu_Undo_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.UndoRecorder == null) return;
			
			// Children refresh only when Undo reports that it changed something; otherwise nothing
			// is redrawn.
			if(Proj.UndoRecorder.Undo() == true)
			{
				this.ChildForms_Update();
				this.UpdateForm();
			}
		}
		
		private void mnu_Redo_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.UndoRecorder == null) return;
			
			// Same as Undo: refresh only when Redo reports a change.
			if(Proj.UndoRecorder.Redo() == true)
			{
				this.ChildForms_Update();
				this.UpdateForm();
			}
		}
	
		private void mnu_Compress_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			if(Proj.Chars == null) return;

			Form_CompressDialog formComp;
			// The dialog reads the project to build its settings. On OK the project is compressed
			// with them and an undo step is recorded, so the compression can be undone.
			formComp = new Form_CompressDialog(Proj);
			if(formComp != null)
			{
				if(formComp.ShowDialog() == DialogResult.OK)
				{
					Proj.Compress(formComp.Settings);
						
						if(Proj.UndoRecorder != null) Proj.UndoRecorder.Add();

					ChildForms_Update();
					UpdateForm();
				}
				// The dialog is disposed whether or not it returned OK.
				formComp.Dispose();
			}
		}

		private void mnu_Decompress_Click(object sender, System.EventArgs e)
		{
			bool wasDecompressed;

			if(Proj == null) return;
			if(Proj.Tiles == null) return;
			
			// Decompression runs only when the tiles are not already decompressed. An undo step is
			// recorded only when Decompress returns true, but the children refresh in every case.
			wasDecompressed = Proj.Tiles.AreDecompressed();
			if(wasDecompressed == false)
			{
				if(Proj.Decompress() == true)
					if(Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
			}

			ChildForms_Update();
			UpdateForm();
		}

		#endregion
		#region menurange6

		private void mnu_Exit_Click(object sender, System.EventArgs e)
		{
			// Goes through Form_Main_FormClosing, so the quit confirmation still applies.
			this.Close();
		}
		
		#endregion
		#region menurange7

		private void mnu_About_Click(object sender, System.EventArgs e)
		{
			// Shown modally with this window as owner and disposed as soon as it closes.
			Form_About_Free formAbout = new Form_About_Free();
			formAbout.ShowDialog(this);
			formAbout.Dispose();
		}
		
		private void mnu_UserManual_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The manual is expected at Help\Contents.htm under the program's folder and is
				// opened through the shell. Any exception becomes a warning message instead of a
				// crash.
				string path = Application.StartupPath+"\\"+"Help\\Contents.htm";
				Process.Start(path);
			}
			catch
			{
				MessageBox.Show("There was a problem accessing the user manual.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void mnu_Website_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A failure to open the page through the shell is caught and reported as a
				// warning.
				Process.Start("http://www.softwarehouse.example/tools/");
			}
			catch
			{
				MessageBox.Show("There was a problem accessing the website.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void mnu_Donate_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process.Start("http://www.softwarehouse.example");
			}
			catch
			{
				MessageBox.Show("There was a problem accessing the website.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion
		#region support functions

		/// <summary>
		/// Full rebuild with the same create, size, lay out and show sequence as SetProject, minus
		/// the project swap. The map editor is raised last when there is a map.
		/// </summary>
		private void ChildForms_Regenerate()
		{
			this.ChildForms_Destroy();
			this.ChildForms_Create();
			this.ChildForms_ResetSizes();
			this.ChildForms_ResetLayout();
			this.ChildForms_Show();

			if(Proj.Map != null && this.formMapEdit != null)
				this.formMapEdit.BringToFront();
		}

		/// <summary>
		/// Creates only forms that are currently null, so repeated calls add nothing. Each editor
		/// shares the same Proj, Copier and Rend; the map editor also gets FlexiGrid. Setting
		/// MdiParent makes them children of this window.
		/// </summary>
		private void ChildForms_Create()
		{
			if(formProject == null) 
			{
				formProject = new Form_ProjectFree(Proj);
				formProject.MdiParent = this;
			}

			if(formCharSet == null) 
			{
				formCharSet = new Form_CharSet(Proj, Copier, Rend);
				formCharSet.MdiParent = this;
			}

			if(formCharEdit == null) 
			{
				formCharEdit = new Form_CharEdit(Proj, Copier, Rend);
				formCharEdit.MdiParent = this;
			}

			if(formTileSet == null) 
			{
				formTileSet = new Form_TileSet(Proj, Copier, Rend);
				formTileSet.MdiParent = this;
			}

			if(formTileEdit == null) 
			{
				formTileEdit = new Form_TileEdit(Proj, Copier, Rend);
				formTileEdit.MdiParent = this;
			}

			if(formMapEdit == null) 
			{
				formMapEdit = new Form_MapEdit(Proj, Copier, Rend, FlexiGrid);
				formMapEdit.MdiParent = this;
			}
		}

		/// <summary>
		/// Each form is disposed and its field set to null, so the next ChildForms_Create builds
		/// fresh forms bound to whatever Proj is at that moment.
		/// </summary>
		private void ChildForms_Destroy()
		{
			if(formProject != null)
			{
				formProject.Dispose();
				formProject = null;
			}

			if(formCharEdit != null)
			{
				formCharEdit.Dispose();
				formCharEdit = null;
			}
		
			if(formTileEdit != null)
			{
				formTileEdit.Dispose();
				formTileEdit = null;
			}
			
			if(formMapEdit != null)
			{
				formMapEdit.Dispose();
				formMapEdit = null;
			}

			if(formCharSet != null)
			{
				formCharSet.Dispose();
				formCharSet = null;
			}
		
			if(formTileSet != null)
			{
				formTileSet.Dispose();
				formTileSet = null;
			}
		}
		
		/// <summary>
		/// The project palette is shown whenever it exists. Each editor is shown only when its data
		/// exists (chars, tiles or map) and hidden otherwise.
		/// </summary>
		private void ChildForms_Show()
		{
			if(Proj == null) return;

			if(formProject != null) formProject.Show();
			
			if(formCharSet != null) 
			{
				if(Proj.Chars != null) formCharSet.Show();
				else formCharSet.Hide();
			}

			if(formCharEdit != null) 
			{
				if(Proj.Chars != null) formCharEdit.Show();
				else formCharEdit.Hide();
			}

			if(formTileSet != null) 
			{
				if(Proj.Tiles != null) formTileSet.Show();
				else formTileSet.Hide();
			}
			
			if(formTileEdit != null) 
			{
				if(Proj.Tiles != null) formTileEdit.Show();
				else formTileEdit.Hide();
			}

			if(formMapEdit != null)
			{
				if(Proj.Map != null) formMapEdit.Show();
				else formMapEdit.Hide();
			}
		}

		/// <summary>
		/// Follows the same data rule as ChildForms_Show. A form whose data exists redraws its
		/// image and then refreshes its controls; a form whose data is missing is hidden.
		/// </summary>
		private void ChildForms_Update()
		{
			if(Proj == null) return;

			if(formProject != null) formProject.UpdateForm();

			if(formCharEdit != null) 
			{
				if(Proj.Chars != null) 
				{
					formCharEdit.UpdateImage();
					formCharEdit.UpdateForm();
				}
				else formCharEdit.Hide();
			}

			if(formCharSet != null) 
			{
				if(Proj.Chars != null) 
				{
					formCharSet.UpdateImage();
					formCharSet.UpdateForm();
				}
				else formCharSet.Hide();
			}

			if(formTileEdit != null) 
			{
				if(Proj.Tiles != null) 
				{
					formTileEdit.UpdateImage();
					formTileEdit.UpdateForm();
				}
				else formTileEdit.Hide();
			}

			if(formTileSet != null) 
			{
				if(Proj.Tiles != null) 
				{
					formTileSet.UpdateImage();
					formTileSet.UpdateForm();
				}
				else formTileSet.Hide();
			}

			if(formMapEdit != null)
			{
				if(Proj.Map != null) 
				{
					formMapEdit.UpdateImage();
					formMapEdit.UpdateForm();
				}
				else formMapEdit.Hide();
			}
		}

		/// <summary>
		/// Redraws images only, for every existing editor, with no check on whether its data
		/// exists. The timer calls it straight after ChildForms_Update.
		/// </summary>
		private void ChildForms_UpdateImages()
		{
			if(Proj == null) return;
			
			if(formCharEdit != null) formCharEdit.UpdateImage();
			if(formCharSet != null) formCharSet.UpdateImage();
			if(formTileEdit != null) formTileEdit.UpdateImage();
			if(formTileSet != null) formTileSet.UpdateImage();
			if(formMapEdit != null) formMapEdit.UpdateImage();
		}

		/// <summary>
		/// Places the windows side by side with 5-pixel gaps. It returns false without moving
		/// anything unless all six forms exist.
		/// </summary>
		private bool ChildForms_ResetLayout()
		{
			int border = 5;

			if(formProject == null || formCharEdit == null || formCharSet == null) return false;
			if(formTileEdit == null || formTileSet == null || formMapEdit == null) return false;

			int wProj, wChar, hChar, wChrs, hChrs, wTile, hMap; 
			Size screenSize;
			
			// The primary screen's working area is used only to anchor the tile editor near the
			// bottom-right corner.
			screenSize = Screen.PrimaryScreen.WorkingArea.Size;

			wProj = this.formProject.Width;
			wChar = this.formCharEdit.Width;
			hChar = this.formCharEdit.Height;
			wChrs = this.formCharSet.Width;
			hChrs = this.formCharSet.Height;
			hMap = this.formMapEdit.Height;
			wTile = this.formTileSet.Width;

			this.formProject.Location = new Point(border,border);
			if(Proj.Tiles != null)
			{
				// For example, a 200-pixel-wide palette puts the char set at x = 5 + 200 + 5 =
				// 210, with the char editor below it.
				this.formCharSet.Location = new Point(border + wProj + border, border);
				this.formCharEdit.Location = new Point(border + wProj + border, border + hChrs + border);
				// The tile set sits right of the char set; with a 300-pixel-wide char set that is
				// x = 210 + 300 + 5 = 515.
				this.formTileSet.Location = new Point(border + wProj + border + wChrs + border, border);
				// The tile editor is placed 20 pixels in from the right edge and 90 pixels up from
				// the bottom of the working area, independent of the other windows.
				formTileEdit.Location = new Point(screenSize.Width - this.formTileEdit.Width - 20, screenSize.Height - this.formTileEdit.Height - 90);
				// Its bottom lines up with the char editor's bottom: y = 5 + hChrs + 5 + hChar -
				// hMap. For example, 200, 300 and 400 give y = 110.
				this.formMapEdit.Location = new Point(border + wProj + border + wChar + border, border + this.formCharSet.Height + border + hChar - hMap);
			}
			else
			{
				this.formCharSet.Location = new Point(border + wProj + border, border);
				this.formCharEdit.Location = new Point(border + wProj + border, border + hChrs + border);
				// Without tiles, the map editor takes the tile set's place to the right of the
				// char set. The tile forms are not moved.
				this.formMapEdit.Location = new Point(border + wProj + border + wChrs + border, border);
			}

			return true;
		}

		private void ChildForms_ResetSizes()
		{
			// The project palette has no size reset; only the five editors are resized.
			if(this.formCharEdit != null) this.formCharEdit.ResetSize();
			if(this.formCharSet != null) this.formCharSet.ResetSize();
			if(this.formTileSet != null) this.formTileSet.ResetSize();
			if(this.formTileEdit != null) this.formTileEdit.ResetSize();
			if(this.formMapEdit != null) this.formMapEdit.ResetSize();
		}

		private void UpdateForm()
		{
			if(Proj == null) return;

			// Menu state depends on all six forms, so nothing is touched until they all exist.
			if(formProject == null || formCharEdit == null || formTileEdit == null || formCharSet == null || formTileSet == null || formMapEdit == null) return;
			
			if(Proj.Tiles != null)
			{
				mnu_BinaryExportTiles.Enabled = true;
				mnu_BinaryImportTiles.Enabled = true;

				mnu_ImageExportTiles.Enabled = true;
				mnu_TextExportTiles.Enabled = true;
				mnu_TextExportTileEvents.Enabled = true;
				mnu_TextExportTileEventsAlt.Enabled = true;
				mnu_TextExportTileStats.Enabled = true;

				mnu_SeuckExport.Enabled = true;

				// Tile attribute import and export are available only in per-tile colouring,
				// matching the binary Export All rule.
				if(Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
				{
					mnu_BinaryExportTileAttribs.Enabled = true;
					mnu_BinaryImportTileAttribs.Enabled = true;
				}
				else
				{
					mnu_BinaryExportTileAttribs.Enabled = false;
					mnu_BinaryImportTileAttribs.Enabled = false;
				}

				mnu_ViewTileEditor.Enabled = true;
				mnu_ViewTileSet.Enabled = true;
			}
			else
			{
				mnu_BinaryExportTiles.Enabled = false;
				mnu_BinaryImportTiles.Enabled = false;
				mnu_BinaryExportTileAttribs.Enabled = false;
				mnu_BinaryImportTileAttribs.Enabled = false;

				mnu_ImageExportTiles.Enabled = false;
				mnu_TextExportTiles.Enabled = false;
				mnu_TextExportTileEvents.Enabled = false;
				mnu_TextExportTileEventsAlt.Enabled = false;
				mnu_TextExportTileStats.Enabled = false;

				mnu_SeuckExport.Enabled = false;

				mnu_ViewTileEditor.Enabled = false;
				mnu_ViewTileSet.Enabled = false;
				// Without tiles both tile windows are hidden, so their view checks below turn off
				// too.
				formTileEdit.Visible = false;
				formTileSet.Visible = false;
			}

			if(Proj.UndoRecorder.CanUndo())
			{
				// The toolbar buttons always take the same enabled state as their menu items.
				mnu_Undo.Enabled = btn_Undo.Enabled = true;
			}
			else
			{
				mnu_Undo.Enabled = btn_Undo.Enabled = false;
			}

			if(Proj.UndoRecorder.CanRedo())
			{
				mnu_Redo.Enabled = btn_Redo.Enabled = true;
			}
			else
			{
				mnu_Redo.Enabled = btn_Redo.Enabled = false;
			}

			// Compression is unavailable in ECM display mode.
			if(Proj.Settings.DisplayMode != DisplayModes.ECM)
			{
				mnu_Compress.Enabled = btn_Compress.Enabled = true;
			}
			else
			{
				mnu_Compress.Enabled = btn_Compress.Enabled = false;
			}

			// The flag is true only when tiles exist, the mode is not ECM and AreDecompressed
			// returns false. Only then are the Decompress menu item and button enabled.
			bool isDecompressed = false;
			if(Proj.Tiles != null && Proj.Settings.DisplayMode != DisplayModes.ECM)
			{
				if( Proj.Tiles.AreDecompressed() == false)
				{
					isDecompressed = true;
				}
			}

			if(isDecompressed)
			{
				mnu_Decompress.Enabled = btn_Decompress.Enabled = true;
			}
			else
			{
				mnu_Decompress.Enabled = btn_Decompress.Enabled = false;
			}

			// Each view check is set from the real visibility of its window, which also undoes
			// checks that CheckOnClick flipped without effect.
			if(this.formProject.Visible == true)
			{
				mnu_ViewProject.Checked = true;
			}
			else
			{
				mnu_ViewProject.Checked = false;
			}

			if(this.formCharEdit.Visible == true)
			{
				mnu_ViewCharEditor.Checked = true;
			}
			else
			{
				mnu_ViewCharEditor.Checked = false;
			}
			
			if(this.formCharSet.Visible == true)
			{
				mnu_ViewCharSet.Checked = true;
			}
			else
			{
				mnu_ViewCharSet.Checked = false;
			}

			if(this.formTileEdit.Visible == true)
			{
				mnu_ViewTileEditor.Checked = true;
			}
			else
			{
				mnu_ViewTileEditor.Checked = false;
			}
			
			if(this.formTileSet.Visible == true)
			{
				mnu_ViewTileSet.Checked = true;
			}
			else
			{
				mnu_ViewTileSet.Checked = false;
			}

			if(this.formMapEdit.Visible == true)
			{
				mnu_ViewMapEditor.Checked = true;
			}
			else
			{
				mnu_ViewMapEditor.Checked = false;
			}
		}

		private void SetProjectName(string fileName)
		{
			// For a path such as Maps\Level.ctm, this stores "Level.ctm" and sets the title to
			// "CharPad - Level.ctm"; the save dialog keeps the full path.
			this.ProjectName = Path.GetFileName(fileName);
			this.Text = AppName+" - "+this.ProjectName;
			dlg_ProjectSave.FileName = fileName;			
		}

		private void SetProject(CP_Project project)
		{
			// A null project is ignored, so callers can pass a loader result without checking.
			if(project == null) return;

			// Clears the new project's request flags, so the timer does not act on stale requests
			// carried over from where the project was built.
			project.Rqst_RegenChildForms = false;
			project.Rqst_ShowChildForms = false;
			project.Rqst_UpdateAllForms = false;

			// Old children are disposed before Proj changes, because each of them holds the
			// previous project.
			this.ChildForms_Destroy();

			this.Proj = project;
			this.Proj.NewDataLoaded();
			// The ripper is reused, so it must be told about the new project here.
			this.formImportVice.SetProject(project);
			this.UpdateForm();
			
			// New children are built on the new Proj, then sized, positioned and shown. The map
			// editor is raised when a map exists.
			this.ChildForms_Create();
			this.ChildForms_ResetSizes();
			this.ChildForms_ResetLayout();
			this.ChildForms_Show();

			if(Proj.Map != null && this.formMapEdit != null)
				this.formMapEdit.BringToFront();
		}
			
		#endregion
		private void mnu_FlexiGridSettings_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Map cells index tiles when the project has them and chars otherwise, so that count is
		/// compared with 2 to the power bitDepth. At 8 bits the limit is 256, so 300 tiles warn.
		/// The warning never stops the export.
		/// </summary>
		private void MapExportBitDepthWarn(int bitDepth)
		{
			if(Proj == null) return;
			if(Proj.Chars == null) return;
			if(Proj.Map == null) return;

			if(bitDepth < 0 || bitDepth > 64) return;
			int max = 1 << bitDepth;

			if(Proj.Tiles != null)
			{
				if(this.Proj.Tiles.Count > max)
				{
					MessageBox.Show("Warning: Your project contains more than "+max+" tiles.\r\n\r\nThe export option you have chosen uses "+bitDepth+"-bits to record the map data and therefore can only reference up to "+max+" tiles.\r\n\r\nYou may proceed but be aware that some written values could be clipped.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);			
				}
			}
			else
			{
				if(this.Proj.Chars.Count > max)
				{
					MessageBox.Show("Warning: Your project contains more than "+max+" char images.\r\n\r\nThe export option you have chosen uses "+bitDepth+"-bits to record the map data and therefore can only reference up to "+max+" char images.\r\n\r\nYou may proceed but be aware that some written values could be clipped.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);			
				}
			}
		}

		/// <summary>
		/// Tile data indexes chars, so the char count is compared with 1 &lt;&lt; bitDepth; at 8
		/// bits, 257 chars warn and 256 do not. Like the map check, it only informs.
		/// </summary>
		private void TilesExportBitDepthWarn(int bitDepth)
		{
			if(Proj == null) return;
			if(Proj.Chars == null) return;
			if(Proj.Tiles == null) return;
			if(bitDepth < 0 || bitDepth > 64) return;

			int max = 1 << bitDepth;
			
			if(this.Proj.Chars.Count > max)
			{
				MessageBox.Show("Warning: Your project contains more than "+max+" char images.\r\n\r\nThe export option you have chosen uses "+bitDepth+"-bits to record the tile-set data and therefore can only reference up to "+max+" char images.\r\n\r\nYou may proceed but be aware that some written values could be clipped.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);			
			}
		}

		private void mnu_ColourSettings_Click(object sender, System.EventArgs e)
		{
		}

		#region menu range Text Import

		private void mnu_TextImportMap_Click(object sender, System.EventArgs e)
		{
			SOLDENIA_Rect rect = new SOLDENIA_Rect( new SOLDENIA_Point(10,10), new SOLDENIA_Point(5,5));

			// A key map (AsciiConversionTable) is required to turn text into char or tile values;
			// without one the user is told where to choose it and nothing is read.
			if(Proj.AsciiConversionTable == null)
			{
				MessageBox.Show("Please select a key map for this project on the Project Palette.\r\n\r\nnb. Alphanumeric chars/tiles always begin at (char/tile) zero and their order must match the chosen key map.\r\n\r\nSee the folder 'KeyMap Reference' for compatible example projects.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);			
				return;
			}

			if(Proj.Map == null) return;

			if(dlg_TextImport.ShowDialog() == DialogResult.OK)
			{
				StreamReader fStream;
				fStream = new StreamReader(dlg_TextImport.FileName);
				
				if(fStream != null)
				{
					string buffer;
					string[] parts;

					while((buffer = fStream.ReadLine()) != null)
					{
						
						// Each line is split on single spaces and each piece is printed at the map
						// cursor through the key map. Consecutive spaces produce empty pieces,
						// which still pass through the loop.
						parts = buffer.Split(" ".ToCharArray());
						for(int i=0; i< parts.Length; i++)
						{
							Proj.Map.CursorPrintString(parts[i],Proj.AsciiConversionTable);
							// A space cell follows each piece unless SelPointA sits at column 0.
							// Each input line ends with CursorCRLF.
							if(Proj.Map.SelPointA.X != 0)
								Proj.Map.CursorPrintCell(Proj.Map.SpaceValue);
						}
						Proj.Map.CursorCRLF();
					}

					// CorrectDataMax runs after printing. The redraw is requested through the
					// flag, so the timer carries it out on its next tick.
					Proj.CorrectDataMax();
					Proj.Rqst_UpdateAllForms = true;
					
					fStream.Close();
				}
				else
				{
					MessageBox.Show("There was a problem opening the file.", Form_Main.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		#endregion

		private void mnu_ActiveColourBg_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			// Index 0 for the background colour. The redraw is left to the timer through the
			// request flag.
			this.Proj.Settings.ActiveColour = 0;
			this.Proj.Rqst_UpdateAllForms = true;
		}
		
		private void mnu_ActiveColourChar_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;

			// The Char colour uses index 3.
			this.Proj.Settings.ActiveColour = 3;
			this.Proj.Rqst_UpdateAllForms = true;
		}
		
		private void mnu_ActiveColourMc1_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			// Multicolour 1 is ignored in HiRes mode; otherwise it selects index 1.
			if(this.Proj.Settings.DisplayMode == DisplayModes.HiRes) return;

			this.Proj.Settings.ActiveColour = 1;
			this.Proj.Rqst_UpdateAllForms = true;
		}
		
		private void mnu_ActiveColourMc2_Click(object sender, System.EventArgs e)
		{
			if(Proj == null) return;
			// Multicolour 2 is likewise ignored in HiRes mode; otherwise it selects index 2.
			if(this.Proj.Settings.DisplayMode == DisplayModes.HiRes) return;

			this.Proj.Settings.ActiveColour = 2;
			this.Proj.Rqst_UpdateAllForms = true;
		}
		
		private void mnu_ActiveColourBg4_Click(object sender, EventArgs e)
		{
		}
	}
}
