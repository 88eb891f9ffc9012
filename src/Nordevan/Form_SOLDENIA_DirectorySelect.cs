/*
 * A modal dialog for choosing an output folder, with a history of confirmed folders stored as a
 * text file in the system temp folder. The constructor shows the desktop path, loads the history
 * and selects its first entry. Browse fills the combo text. Ok checks that text, offers to create
 * a missing folder, puts a new path at the top of the history, saves the list and sets
 * DialogResult.OK. Clean List keeps only unique folders that still exist, and Clear List empties
 * the list on screen only. The file is rewritten only on the next successful Ok.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace Nordevan
{
	public class Form_SOLDENIA_DirectorySelect : Form
	{
		// -------------------------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
        }

		// -------------------------------------------------------------------------

		#region Designer generated code
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_SOLDENIA_DirectorySelect));
			this.btn_Browse = new System.Windows.Forms.Button();
			this.dlg_FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.btn_Ok = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.cbox_FolderPaths = new System.Windows.Forms.ComboBox();
			this.btn_CleanList = new System.Windows.Forms.Button();
			this.btn_ClearList = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btn_Browse
			// 
			this.btn_Browse.Location = new System.Drawing.Point(10, 45);
			this.btn_Browse.Name = "btn_Browse";
			this.btn_Browse.Size = new System.Drawing.Size(80, 23);
			this.btn_Browse.TabIndex = 1;
			this.btn_Browse.Text = "Browse...";
			this.btn_Browse.UseVisualStyleBackColor = true;
			this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
			// 
			// dlg_FolderBrowser
			// 
			this.dlg_FolderBrowser.Description = "Please select or create a destination folder...";
			// 
			// btn_Ok
			// 
			this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btn_Ok.Location = new System.Drawing.Point(325, 45);
			this.btn_Ok.Name = "btn_Ok";
			this.btn_Ok.Size = new System.Drawing.Size(80, 23);
			this.btn_Ok.TabIndex = 2;
			this.btn_Ok.Text = "Ok";
			this.btn_Ok.UseVisualStyleBackColor = true;
			this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(405, 45);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(80, 23);
			this.btn_Cancel.TabIndex = 3;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			//
			// cbox_FolderPaths
			//
			this.cbox_FolderPaths.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.cbox_FolderPaths.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbox_FolderPaths.FormattingEnabled = true;
			this.cbox_FolderPaths.Location = new System.Drawing.Point(10, 15);
			this.cbox_FolderPaths.Name = "cbox_FolderPaths";
			this.cbox_FolderPaths.Size = new System.Drawing.Size(475, 21);
			this.cbox_FolderPaths.TabIndex = 4;
			// 
			// btn_CleanList
			// 
			this.btn_CleanList.Location = new System.Drawing.Point(90, 45);
			this.btn_CleanList.Name = "btn_CleanList";
			this.btn_CleanList.Size = new System.Drawing.Size(80, 23);
			this.btn_CleanList.TabIndex = 5;
			this.btn_CleanList.Text = "Clean List";
			this.btn_CleanList.UseVisualStyleBackColor = true;
			this.btn_CleanList.Click += new System.EventHandler(this.btn_CleanList_Click);
			// 
			// btn_ClearList
			// 
			this.btn_ClearList.Location = new System.Drawing.Point(170, 45);
			this.btn_ClearList.Name = "btn_ClearList";
			this.btn_ClearList.Size = new System.Drawing.Size(80, 23);
			this.btn_ClearList.TabIndex = 6;
			this.btn_ClearList.Text = "Clear List";
			this.btn_ClearList.UseVisualStyleBackColor = true;
			this.btn_ClearList.Click += new System.EventHandler(this.btn_ClearList_Click);
			// 
			// Form_CP_DirectorySelect
			// 
			this.AcceptButton = this.btn_Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(492, 93);
			this.Controls.Add(this.btn_ClearList);
			this.Controls.Add(this.btn_CleanList);
			this.Controls.Add(this.cbox_FolderPaths);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_Ok);
			this.Controls.Add(this.btn_Browse);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1000, 120);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 120);
			this.Name = "Form_CP_DirectorySelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please select an output directory...";
			this.Click += new System.EventHandler(this.Form_SOLDENIA_DirectorySelect_Click);
			this.ResumeLayout(false);
		}
		#endregion

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btn_Browse;
		private System.Windows.Forms.FolderBrowserDialog dlg_FolderBrowser;
		private System.Windows.Forms.Button btn_Ok;
		private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.ComboBox cbox_FolderPaths;
        private System.Windows.Forms.Button btn_CleanList;
        private System.Windows.Forms.Button btn_ClearList;

		// -------------------------------------------------------------------------

		private string HistoryFilePath;
		/// <summary>
		/// This is the result the caller reads. It starts as the desktop path, and Browse updates
		/// it even if the dialog is then cancelled, so callers should check DialogResult first.
		/// </summary>
		public string SelectedPath;

		// -------------------------------------------------------------------------

		public Form_SOLDENIA_DirectorySelect(Form owner, string historyFileName)
		{
			InitializeComponent();
			this.DoubleBuffered = true;

			this.Owner = owner;

			// Configure folder browser...

			dlg_FolderBrowser.RootFolder = Environment.SpecialFolder.Desktop;
			// The desktop is the fallback path shown when the history is empty.
			dlg_FolderBrowser.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

			SelectedPath = cbox_FolderPaths.Text = dlg_FolderBrowser.SelectedPath;

			// Load folder paths history...

			HistoryFilePath = Path.Combine(Path.GetTempPath(), historyFileName);
			// The history file name comes from the caller and is combined with the temp folder. If
			// the file cannot be opened, the list stays empty.
			LoadHistoryList();

			// Selecting index 0 replaces the desktop text with the first history entry.
			if (cbox_FolderPaths.Items.Count > 0)
				cbox_FolderPaths.SelectedIndex = 0;
		}

		// -------------------------------------------------------------------------

		private void btn_Browse_Click(object sender, EventArgs e)
		{
			if (dlg_FolderBrowser.ShowDialog() == DialogResult.OK)
			{
				SelectedPath = dlg_FolderBrowser.SelectedPath;
				cbox_FolderPaths.Text = dlg_FolderBrowser.SelectedPath;
			}
		}

		// -------------------------------------------------------------------------

		private void btn_Ok_Click(object sender, EventArgs e)
		{
			bool success = false;

			if (cbox_FolderPaths.Text == "")
			{
				MessageBox.Show("Please select a path.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Ok sets DialogResult.OK only at the end of this handler, not on btn_Ok (under Mono a
				// button's DialogResult ends the dialog before Click runs), so each return before it
				// keeps the dialog open.
				DialogResult = DialogResult.None;

				return;
			}

			// For a missing folder, answering No or failing to create it returns early, so the
			// dialog stays open.
			if (!Directory.Exists(cbox_FolderPaths.Text))
			{
				DialogResult res = MessageBox.Show("The selected path does not exist, create it now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (res == DialogResult.Yes)
				{
					try
					{
						Directory.CreateDirectory(cbox_FolderPaths.Text);
					}
					catch
					{
						MessageBox.Show("There was a problem creating the directory.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

						return;
					}

					success = true;
				}


				if (success == false)
				{
					return;
				}
			}


			SelectedPath = cbox_FolderPaths.Text;

			// A new path goes to the top so the next dialog opens on it. A path already in the
			// list keeps its current position.
			if (!cbox_FolderPaths.Items.Contains(SelectedPath))
				cbox_FolderPaths.Items.Insert(0, SelectedPath);

			// A failed save is ignored, and the dialog still closes with OK.
			SaveHistoryList();

			DialogResult = DialogResult.OK;
		}

		// -------------------------------------------------------------------------

		private void btn_CleanList_Click(object sender, EventArgs e)
		{
			CleanHistoryList();

			if (cbox_FolderPaths.Items.Count > 0)
				cbox_FolderPaths.SelectedIndex = 0;
			else cbox_FolderPaths.Text = "";
		}

		// -------------------------------------------------------------------------

		private void btn_ClearList_Click(object sender, EventArgs e)
		{
			// The list is emptied on screen only; the history file keeps its contents until the
			// next Ok rewrites it.
			cbox_FolderPaths.Items.Clear();
			cbox_FolderPaths.Text = "";
		}

		// -------------------------------------------------------------------------

		private bool SaveHistoryList()
		{
			// An empty list returns false and leaves the existing file untouched.
			if (cbox_FolderPaths.Items.Count == 0)
				return false;

			int i;

			StreamWriter sw;

			try
			{
				sw = new StreamWriter(HistoryFilePath);
			}
			catch
			{
				return false;
			}

			// Writes one path per line in list order, which LoadHistoryList reads back in the same
			// order.
			for (i = 0; i < cbox_FolderPaths.Items.Count; i++)
				sw.WriteLine(cbox_FolderPaths.Items[i].ToString());

			sw.Close();
			sw.Dispose();

			return true;
		}

		// -------------------------------------------------------------------------

		private bool LoadHistoryList()
		{
			StreamReader sr;

			try
			{
				// A missing or unreadable file returns false and adds nothing.
				sr = new StreamReader(HistoryFilePath);
			}
			catch
			{
				return false;
			}

			string line;

			// Every line is added as read, including blank lines and duplicates.
			while ((line = sr.ReadLine()) != null)
				cbox_FolderPaths.Items.Add(line);

			sr.Close();
			sr.Dispose();

			return true;
		}

		// -------------------------------------------------------------------------

		private void CleanHistoryList()
		{
			int i;
			string path;
			// The HashSet drops exact duplicates, but it does not guarantee insertion order, so
			// the cleaned list may come back reordered.
			HashSet<string> paths = new HashSet<string>();

			for (i = 0; i < cbox_FolderPaths.Items.Count; i++)
			{
				path = cbox_FolderPaths.Items[i].ToString();
				
				if (Directory.Exists(path))
					paths.Add(path);
			}

			cbox_FolderPaths.Items.Clear();

			foreach (string path2 in paths)
				cbox_FolderPaths.Items.Add(path2);
		}

		// -------------------------------------------------------------------------
		// -------------------------------------------------------------------------

		private void Form_SOLDENIA_DirectorySelect_Click(object sender, EventArgs e)
		{
			// Give focus to "Ok" button.
			// This prevents mouse wheel activity on target combo box scrolling through combo box
			// items when combo box receives focus.
			
			btn_Ok.Focus();
		}

		// -------------------------------------------------------------------------
	}
}
