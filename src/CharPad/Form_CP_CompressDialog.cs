/*
 * Lets the user choose compressor options for a project and stores them in the public Settings
 * object, but only when Ok is clicked. The constructor disables the options this project cannot
 * use, based on whether it has tiles and on its colouring method. Callers should read Settings
 * only after the dialog closes with DialogResult.OK. On Cancel, Settings stays as it was
 * constructed.
 */
using System;
using System.Windows.Forms;
using Nordevan.Chars;

namespace CharPad
{
	public class Form_CP_CompressDialog : Form
	{
		public Nordevan.Chars.CP_CompressorSettings Settings;
		
		private System.ComponentModel.IContainer components;
		private CheckBox chk_RemoveDupeChars;
		private CheckBox chk_RemoveDupeTiles;
		private CheckBox chk_RemoveUnusedChars;
		private CheckBox chk_RemoveUnusedTiles;
		private Button btn_Ok;
		private Button btn_Cancel;
		private GroupBox gbx_CharSorting;
		private RadioButton rdo_CharSortingByColourAsc;
		private RadioButton rdo_CharSortingByMaterialAsc;
		private RadioButton rdo_CharSortingNone;
		private GroupBox gbx_TileSorting;
		private RadioButton rdo_TileSortingNone;
		private RadioButton rdo_TileSortingByColourAsc;
		
		public Form_CP_CompressDialog(Form owner, Nordevan.Chars.CP_Project proj)
		{
			InitializeComponent();
			this.DoubleBuffered = true;
			Owner = owner;
			Settings = new Nordevan.Chars.CP_CompressorSettings();

			// A project without a tile set cannot use any tile option, so all three tile controls
			// are disabled.
			if(proj.Tiles == null)
			{
				chk_RemoveDupeTiles.Enabled = false;
				chk_RemoveUnusedTiles.Enabled = false;
				rdo_TileSortingByColourAsc.Enabled = false;
			}
			// Colour sorting of chars is offered only for per-char colouring, and colour sorting
			// of tiles only for per-tile colouring. A project without tiles keeps the tile radio
			// disabled either way.
			if(proj.Settings.ColouringMethod != Nordevan.Chars.ColouringMethods.PerChar)
			{
				rdo_CharSortingByColourAsc.Enabled = false;
			}
			if(proj.Settings.ColouringMethod != Nordevan.Chars.ColouringMethods.PerTile)
			{
				rdo_TileSortingByColourAsc.Enabled = false;
			}
		}

		void Btn_OkClick(object sender, EventArgs e)
		{
			// Both "None" radios have no matching field, so choosing None leaves every sort flag
			// false. This handler runs before the OK DialogResult closes the form.
			Settings.RemoveDupeChars = chk_RemoveDupeChars.Checked;
			Settings.RemoveDupeTiles = chk_RemoveDupeTiles.Checked;
			Settings.RemoveUnusedChars = chk_RemoveUnusedChars.Checked;
			Settings.RemoveUnusedTiles = chk_RemoveUnusedTiles.Checked;
			Settings.SortCharsByColourAsc = rdo_CharSortingByColourAsc.Checked;
			Settings.SortCharsByMaterialAsc = rdo_CharSortingByMaterialAsc.Checked;
			Settings.SortTilesByColourAsc = rdo_TileSortingByColourAsc.Checked;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CP_CompressDialog));
			this.chk_RemoveDupeChars = new System.Windows.Forms.CheckBox();
			this.chk_RemoveDupeTiles = new System.Windows.Forms.CheckBox();
			this.chk_RemoveUnusedChars = new System.Windows.Forms.CheckBox();
			this.chk_RemoveUnusedTiles = new System.Windows.Forms.CheckBox();
			this.btn_Ok = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.gbx_CharSorting = new System.Windows.Forms.GroupBox();
			this.rdo_CharSortingByColourAsc = new System.Windows.Forms.RadioButton();
			this.rdo_CharSortingByMaterialAsc = new System.Windows.Forms.RadioButton();
			this.rdo_CharSortingNone = new System.Windows.Forms.RadioButton();
			this.gbx_TileSorting = new System.Windows.Forms.GroupBox();
			this.rdo_TileSortingByColourAsc = new System.Windows.Forms.RadioButton();
			this.rdo_TileSortingNone = new System.Windows.Forms.RadioButton();
			this.gbx_CharSorting.SuspendLayout();
			this.gbx_TileSorting.SuspendLayout();
			this.SuspendLayout();
			// 
			// chk_RemoveDupeChars
			// 
			this.chk_RemoveDupeChars.AutoSize = true;
			this.chk_RemoveDupeChars.Checked = true;
			this.chk_RemoveDupeChars.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk_RemoveDupeChars.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chk_RemoveDupeChars.Location = new System.Drawing.Point(10, 15);
			this.chk_RemoveDupeChars.Name = "chk_RemoveDupeChars";
			this.chk_RemoveDupeChars.Size = new System.Drawing.Size(165, 17);
			this.chk_RemoveDupeChars.TabIndex = 0;
			this.chk_RemoveDupeChars.Text = "Remove duplicate characters";
			this.chk_RemoveDupeChars.UseVisualStyleBackColor = true;
			// 
			// chk_RemoveDupeTiles
			// 
			this.chk_RemoveDupeTiles.AutoSize = true;
			this.chk_RemoveDupeTiles.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chk_RemoveDupeTiles.Location = new System.Drawing.Point(10, 35);
			this.chk_RemoveDupeTiles.Name = "chk_RemoveDupeTiles";
			this.chk_RemoveDupeTiles.Size = new System.Drawing.Size(133, 17);
			this.chk_RemoveDupeTiles.TabIndex = 1;
			this.chk_RemoveDupeTiles.Text = "Remove duplicate tiles";
			this.chk_RemoveDupeTiles.UseVisualStyleBackColor = true;
			// 
			// chk_RemoveUnusedChars
			// 
			this.chk_RemoveUnusedChars.AutoSize = true;
			this.chk_RemoveUnusedChars.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chk_RemoveUnusedChars.Location = new System.Drawing.Point(10, 55);
			this.chk_RemoveUnusedChars.Name = "chk_RemoveUnusedChars";
			this.chk_RemoveUnusedChars.Size = new System.Drawing.Size(157, 17);
			this.chk_RemoveUnusedChars.TabIndex = 2;
			this.chk_RemoveUnusedChars.Text = "Remove unused characters";
			this.chk_RemoveUnusedChars.UseVisualStyleBackColor = true;
			// 
			// chk_RemoveUnusedTiles
			// 
			this.chk_RemoveUnusedTiles.AutoSize = true;
			this.chk_RemoveUnusedTiles.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chk_RemoveUnusedTiles.Location = new System.Drawing.Point(10, 75);
			this.chk_RemoveUnusedTiles.Name = "chk_RemoveUnusedTiles";
			this.chk_RemoveUnusedTiles.Size = new System.Drawing.Size(125, 17);
			this.chk_RemoveUnusedTiles.TabIndex = 3;
			this.chk_RemoveUnusedTiles.Text = "Remove unused tiles";
			this.chk_RemoveUnusedTiles.UseVisualStyleBackColor = true;
			// 
			// btn_Ok
			// 
			this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_Ok.Location = new System.Drawing.Point(50, 305);
			this.btn_Ok.Name = "btn_Ok";
			this.btn_Ok.Size = new System.Drawing.Size(75, 23);
			this.btn_Ok.TabIndex = 5;
			this.btn_Ok.Text = "Ok";
			this.btn_Ok.UseVisualStyleBackColor = true;
			this.btn_Ok.Click += new System.EventHandler(this.Btn_OkClick);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(125, 305);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 6;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// gbx_CharSorting
			// 
			this.gbx_CharSorting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gbx_CharSorting.Controls.Add(this.rdo_CharSortingByColourAsc);
			this.gbx_CharSorting.Controls.Add(this.rdo_CharSortingByMaterialAsc);
			this.gbx_CharSorting.Controls.Add(this.rdo_CharSortingNone);
			this.gbx_CharSorting.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbx_CharSorting.Location = new System.Drawing.Point(5, 110);
			this.gbx_CharSorting.Name = "gbx_CharSorting";
			this.gbx_CharSorting.Size = new System.Drawing.Size(238, 96);
			this.gbx_CharSorting.TabIndex = 8;
			this.gbx_CharSorting.TabStop = false;
			this.gbx_CharSorting.Text = "Character sorting";
			// 
			// rdo_CharSortingByColourAsc
			// 
			this.rdo_CharSortingByColourAsc.AutoSize = true;
			this.rdo_CharSortingByColourAsc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdo_CharSortingByColourAsc.Location = new System.Drawing.Point(10, 40);
			this.rdo_CharSortingByColourAsc.Name = "rdo_CharSortingByColourAsc";
			this.rdo_CharSortingByColourAsc.Size = new System.Drawing.Size(128, 17);
			this.rdo_CharSortingByColourAsc.TabIndex = 2;
			this.rdo_CharSortingByColourAsc.Text = "By colour (ascending)";
			this.rdo_CharSortingByColourAsc.UseVisualStyleBackColor = true;
			// 
			// rdo_CharSortingByMaterialAsc
			// 
			this.rdo_CharSortingByMaterialAsc.AutoSize = true;
			this.rdo_CharSortingByMaterialAsc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdo_CharSortingByMaterialAsc.Location = new System.Drawing.Point(10, 60);
			this.rdo_CharSortingByMaterialAsc.Name = "rdo_CharSortingByMaterialAsc";
			this.rdo_CharSortingByMaterialAsc.Size = new System.Drawing.Size(137, 17);
			this.rdo_CharSortingByMaterialAsc.TabIndex = 1;
			this.rdo_CharSortingByMaterialAsc.Text = "By material (ascending)";
			this.rdo_CharSortingByMaterialAsc.UseVisualStyleBackColor = true;
			// 
			// rdo_CharSortingNone
			// 
			this.rdo_CharSortingNone.AutoSize = true;
			this.rdo_CharSortingNone.Checked = true;
			this.rdo_CharSortingNone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdo_CharSortingNone.Location = new System.Drawing.Point(10, 20);
			this.rdo_CharSortingNone.Name = "rdo_CharSortingNone";
			this.rdo_CharSortingNone.Size = new System.Drawing.Size(50, 17);
			this.rdo_CharSortingNone.TabIndex = 0;
			this.rdo_CharSortingNone.TabStop = true;
			this.rdo_CharSortingNone.Text = "None";
			this.rdo_CharSortingNone.UseVisualStyleBackColor = true;
			// 
			// gbx_TileSorting
			// 
			this.gbx_TileSorting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gbx_TileSorting.Controls.Add(this.rdo_TileSortingByColourAsc);
			this.gbx_TileSorting.Controls.Add(this.rdo_TileSortingNone);
			this.gbx_TileSorting.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbx_TileSorting.Location = new System.Drawing.Point(5, 215);
			this.gbx_TileSorting.Name = "gbx_TileSorting";
			this.gbx_TileSorting.Size = new System.Drawing.Size(238, 76);
			this.gbx_TileSorting.TabIndex = 9;
			this.gbx_TileSorting.TabStop = false;
			this.gbx_TileSorting.Text = "Tile sorting";
			// 
			// rdo_TileSortingByColourAsc
			// 
			this.rdo_TileSortingByColourAsc.AutoSize = true;
			this.rdo_TileSortingByColourAsc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdo_TileSortingByColourAsc.Location = new System.Drawing.Point(10, 40);
			this.rdo_TileSortingByColourAsc.Name = "rdo_TileSortingByColourAsc";
			this.rdo_TileSortingByColourAsc.Size = new System.Drawing.Size(128, 17);
			this.rdo_TileSortingByColourAsc.TabIndex = 1;
			this.rdo_TileSortingByColourAsc.Text = "By colour (ascending)";
			this.rdo_TileSortingByColourAsc.UseVisualStyleBackColor = true;
			// 
			// rdo_TileSortingNone
			// 
			this.rdo_TileSortingNone.AutoSize = true;
			this.rdo_TileSortingNone.Checked = true;
			this.rdo_TileSortingNone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdo_TileSortingNone.Location = new System.Drawing.Point(10, 20);
			this.rdo_TileSortingNone.Name = "rdo_TileSortingNone";
			this.rdo_TileSortingNone.Size = new System.Drawing.Size(50, 17);
			this.rdo_TileSortingNone.TabIndex = 0;
			this.rdo_TileSortingNone.TabStop = true;
			this.rdo_TileSortingNone.Text = "None";
			this.rdo_TileSortingNone.UseVisualStyleBackColor = true;
			// 
			// Form_CP_CompressDialog
			// 
			this.AcceptButton = this.btn_Ok;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btn_Cancel;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(249, 341);
			this.Controls.Add(this.gbx_TileSorting);
			this.Controls.Add(this.gbx_CharSorting);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_Ok);
			this.Controls.Add(this.chk_RemoveUnusedTiles);
			this.Controls.Add(this.chk_RemoveUnusedChars);
			this.Controls.Add(this.chk_RemoveDupeTiles);
			this.Controls.Add(this.chk_RemoveDupeChars);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_CompressDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Compressor Options";
			this.gbx_CharSorting.ResumeLayout(false);
			this.gbx_CharSorting.PerformLayout();
			this.gbx_TileSorting.ResumeLayout(false);
			this.gbx_TileSorting.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
