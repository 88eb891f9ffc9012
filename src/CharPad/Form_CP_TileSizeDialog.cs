/*
 * Asks for a tile width and height, each limited from 1 to the project's tile maximums, and copies
 * them into two public fields when Ok is clicked. Callers should read them only after ShowDialog
 * returns OK. Both spinners start at 2 and share one handler that keeps Ok disabled for 1x1.
 */
using System;
using System.Windows.Forms;
using Nordevan.Chars;

namespace CharPad
{
	public class Form_CP_TileSizeDialog : Form
	{
		/// <summary>
		/// Written only by the Ok click handler, so these stay 0 when the dialog is cancelled.
		/// </summary>
		public int ChosenTileWidth;
		public int ChosenTileHeight;
		
		private System.ComponentModel.IContainer components;
		private Label lab_TileWidth;
		private Label lab_TileHeight;
		private NumericUpDown updn_TileWidth;
		private NumericUpDown updn_TileHeight;
		private Button btn_Ok;
		private Button btn_Cancel;
		
		public Form_CP_TileSizeDialog(Form_CP_Project owner)
		{
			InitializeComponent();
			this.DoubleBuffered = true;
			Owner = owner;

			updn_TileWidth.Maximum = CP_Project.TileMaxWidth;
			updn_TileHeight.Maximum = CP_Project.TileMaxHeight;
		}

		/// <summary>
		/// A 1x1 tile is no tile at all (the project then has no tile set), so Ok is only
		/// offered for larger sizes.
		/// </summary>
		void Updn_TileSizeValueChanged(object sender, EventArgs e)
		{
			btn_Ok.Enabled = (updn_TileWidth.Value * updn_TileHeight.Value > 1);
		}

		void Btn_OkClick(object sender, EventArgs e)
		{
			ChosenTileWidth = (int)updn_TileWidth.Value;
			ChosenTileHeight = (int)updn_TileHeight.Value;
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
			this.lab_TileWidth = new System.Windows.Forms.Label();
			this.lab_TileHeight = new System.Windows.Forms.Label();
			this.updn_TileWidth = new System.Windows.Forms.NumericUpDown();
			this.updn_TileHeight = new System.Windows.Forms.NumericUpDown();
			this.btn_Ok = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.updn_TileWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_TileHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// lab_TileWidth
			// 
			this.lab_TileWidth.AutoSize = true;
			this.lab_TileWidth.Location = new System.Drawing.Point(10, 17);
			this.lab_TileWidth.Name = "lab_TileWidth";
			this.lab_TileWidth.Size = new System.Drawing.Size(60, 13);
			this.lab_TileWidth.TabIndex = 0;
			this.lab_TileWidth.Text = "Tile width:";
			// 
			// lab_TileHeight
			// 
			this.lab_TileHeight.AutoSize = true;
			this.lab_TileHeight.Location = new System.Drawing.Point(10, 47);
			this.lab_TileHeight.Name = "lab_TileHeight";
			this.lab_TileHeight.Size = new System.Drawing.Size(63, 13);
			this.lab_TileHeight.TabIndex = 2;
			this.lab_TileHeight.Text = "Tile height:";
			// 
			// updn_TileWidth
			// 
			this.updn_TileWidth.Location = new System.Drawing.Point(90, 15);
			this.updn_TileWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.updn_TileWidth.Name = "updn_TileWidth";
			this.updn_TileWidth.Size = new System.Drawing.Size(60, 21);
			this.updn_TileWidth.TabIndex = 1;
			this.updn_TileWidth.Value = new decimal(new int[] { 2, 0, 0, 0 });
			this.updn_TileWidth.ValueChanged += new System.EventHandler(this.Updn_TileSizeValueChanged);
			// 
			// updn_TileHeight
			// 
			this.updn_TileHeight.Location = new System.Drawing.Point(90, 45);
			this.updn_TileHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.updn_TileHeight.Name = "updn_TileHeight";
			this.updn_TileHeight.Size = new System.Drawing.Size(60, 21);
			this.updn_TileHeight.TabIndex = 3;
			this.updn_TileHeight.Value = new decimal(new int[] { 2, 0, 0, 0 });
			this.updn_TileHeight.ValueChanged += new System.EventHandler(this.Updn_TileSizeValueChanged);
			// 
			// btn_Ok
			// 
			this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_Ok.Location = new System.Drawing.Point(10, 80);
			this.btn_Ok.Name = "btn_Ok";
			this.btn_Ok.Size = new System.Drawing.Size(75, 23);
			this.btn_Ok.TabIndex = 4;
			this.btn_Ok.Text = "Ok";
			this.btn_Ok.UseVisualStyleBackColor = true;
			this.btn_Ok.Click += new System.EventHandler(this.Btn_OkClick);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(85, 80);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 5;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// Form_CP_TileSizeDialog
			// 
			this.AcceptButton = this.btn_Ok;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btn_Cancel;
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(170, 113);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_Ok);
			this.Controls.Add(this.updn_TileHeight);
			this.Controls.Add(this.updn_TileWidth);
			this.Controls.Add(this.lab_TileHeight);
			this.Controls.Add(this.lab_TileWidth);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_CP_TileSizeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tile Size";
			((System.ComponentModel.ISupportInitialize)(this.updn_TileWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_TileHeight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
