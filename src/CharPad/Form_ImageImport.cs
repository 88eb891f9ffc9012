/*
 * Lets the user pick a PNG or BMP file, previews it, and turns it into a character project using
 * the palette passed to the constructor. After a file loads, its size is checked and ProcessImage
 * runs. ProcessImage converts the bitmap to ARGB, cuts it into 8x8 cells, builds a CP_Project from
 * them, removes duplicate characters and stores the result in the public Project field. The Ok
 * button is enabled only when that succeeds, so Project can be read after the form closes.
 */
using System;
using System.ComponentModel;

using Nordevan;
using Nordevan.Chars;
using System.Windows.Forms;
namespace CharPad
{
	public class Form_ImageImport : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btn_SelectFile;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pbx_Viewer;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.Button btn_Ok;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.OpenFileDialog dlg_ImageImport;
		public SOLDENIA_ColourPaletteARGB Palette;
		public System.Drawing.Bitmap Image;
		public CP_Project Project;

		protected override void Dispose(bool disposing)
		{
			if (disposing& (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof (Form_ImageImport));
			this.btn_SelectFile = new Button();
			this.panel1 = new Panel();
			this.pbx_Viewer = new PictureBox();
			this.btn_Cancel = new Button();
			this.btn_Ok = new Button();
			this.textBox1 = new TextBox();
			this.dlg_ImageImport = new OpenFileDialog();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.pbx_Viewer)).BeginInit();
			this.SuspendLayout();
			// 
			// btn_SelectFile
			// 
			this.btn_SelectFile.Location = new System.Drawing.Point(4, 8);
			this.btn_SelectFile.Name = "btn_SelectFile";
			this.btn_SelectFile.Size = new System.Drawing.Size(100, 23);
			this.btn_SelectFile.TabIndex = 11;
			this.btn_SelectFile.Text = "Select Image...";
			this.btn_SelectFile.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btn_SelectFile.UseVisualStyleBackColor = true;
			this.btn_SelectFile.Click += new EventHandler(this.btn_SelectFile_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.BorderStyle = BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.pbx_Viewer);
			this.panel1.Location = new System.Drawing.Point(4, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(331, 212);
			this.panel1.TabIndex = 10;
			// 
			// pbx_Viewer
			// 
			this.pbx_Viewer.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbx_Viewer.Location = new System.Drawing.Point(0, 0);
			this.pbx_Viewer.Name = "pbx_Viewer";
			this.pbx_Viewer.Size = new System.Drawing.Size(320, 200);
			this.pbx_Viewer.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pbx_Viewer.TabIndex = 1;
			this.pbx_Viewer.TabStop = false;
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.btn_Cancel.DialogResult = DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(256, 356);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 9;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
			// 
			// btn_Ok
			// 
			this.btn_Ok.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.btn_Ok.DialogResult = DialogResult.OK;
			this.btn_Ok.Location = new System.Drawing.Point(180, 356);
			this.btn_Ok.Name = "btn_Ok";
			this.btn_Ok.Size = new System.Drawing.Size(75, 23);
			this.btn_Ok.TabIndex = 8;
			this.btn_Ok.Text = "Ok";
			this.btn_Ok.UseVisualStyleBackColor = true;
			this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = (((AnchorStyles.Bottom | AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.textBox1.BackColor = System.Drawing.SystemColors.Window;
			this.textBox1.Location = new System.Drawing.Point(4, 256);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(331, 87);
			this.textBox1.TabIndex = 7;
			// 
			// dlg_ImageImport
			// 
			this.dlg_ImageImport.AutoUpgradeEnabled = false;
			this.dlg_ImageImport.Filter = "Portable Network Graphics (*.png)|*.png|Windows Bitmap (*.bmp)|*.bmp";
			this.dlg_ImageImport.Title = "Import Image";
			// 
			// Form_ImageImport
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(338, 388);
			this.Controls.Add(this.btn_SelectFile);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_Ok);
			this.Controls.Add(this.textBox1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) (0));
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_ImageImport";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Import Image";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.pbx_Viewer)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public Form_ImageImport(SOLDENIA_ColourPaletteARGB palette)
		{
			this.InitializeComponent();
			this.Palette = palette;
			// Ok stays disabled until a file has been loaded and processed successfully.
			this.btn_Ok.Enabled = false;
		}

		private void btn_SelectFile_Click(object sender, EventArgs e)
		{
			if (this.dlg_ImageImport.ShowDialog() == DialogResult.OK)
			{
				// Each new selection replaces the current bitmap, so the old one is disposed
				// first.
				if (this.Image != null)
				{
					this.Image.Dispose();
				}

				// The Bitmap constructor throws ArgumentException for files it cannot decode;
				// Image is then null and the failure branch below runs.
				try
				{
					this.Image = new System.Drawing.Bitmap(this.dlg_ImageImport.FileName);
				}
				catch (ArgumentException)
				{
					this.Image = null;
				}

				textBox1.Clear();
				if (this.Image == null)
				{
					pbx_Viewer.Image = null;
					textBox1.AppendText("\r\nThere was a problem loading the file.");
					return;
				}

				pbx_Viewer.Image = this.Image;
				// With AutoSize, the picture box grows to the bitmap's size, so the panel's scroll
				// area is set to match it.
				panel1.AutoScrollMinSize = pbx_Viewer.Size;
				pbx_Viewer.Refresh();

				textBox1.AppendText("\r\nImage loaded.");
				textBox1.AppendText("\r\nPixel dimensions : " + Image.Width + "x" + Image.Height + " pixels.");
				textBox1.AppendText("\r\nPixel format : " + Image.PixelFormat.ToString() + ".");
				// Integer division drops partial cells at the edges: a 100x50 image gives 12*6 =
				// 72.
				textBox1.AppendText("\r\nCharacter count : " + (Image.Width / 8) * (Image.Height / 8) + ".");

				textBox1.Refresh();

				// An image narrower or shorter than 8 pixels holds no whole 8x8 cell.
				if (Image.Width < 8||Image.Height < 8)
				{
					textBox1.AppendText("\r\nThe image is too small.");
					textBox1.AppendText("\r\nProcess aborted.");
					this.btn_Ok.Enabled = false;
					return;
				}

				if ((Image.Width / 8) * (Image.Height / 8) > 500000)
				{
					textBox1.AppendText("\r\nThe image is too large.");
					textBox1.AppendText("\r\nProcess aborted.");
					this.btn_Ok.Enabled = false;
					return;
				}

				textBox1.AppendText("\r\nProcessing please wait...");

				// The form is repainted so the wait message shows before processing blocks the UI
				// thread.
				this.Refresh();

				if (ProcessImage())
				{
					textBox1.AppendText("\r\nProcessing complete...");
					this.btn_Ok.Enabled = true;
				}
				else
				{
					textBox1.AppendText("\r\nProcessing failed...");
					this.btn_Ok.Enabled = false;
				}				
			}
		}

		private bool ProcessImage()
		{
			if (this.Image == null) { return false; }

			// Cloning to 32bpp ARGB means CP_HybridImage always receives the same pixel format,
			// whatever format the file had.
			System.Drawing.Bitmap tempBmp = Image.Clone(
				new System.Drawing.Rectangle(
					0,0,this.Image.Width,this.Image.Height),
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			CP_HybridImage image;
			CP_HybridImageArray result; 
			CP_HybridImageArrayToProject transform;

			image = new CP_HybridImage(tempBmp,this.Palette);
			if (image.Data == null) { return false; }

			// Project is cleared so that a failed run leaves it null and the method returns false.
			Project = null;
			result = image.CollectSubImages(8,8);
			if (result.Items != null)
			{
				transform = new CP_HybridImageArrayToProject();
				Project = transform.MakeProject(result,this.Palette);
				if (Project != null)
				{
					CP_ProjectPowerTools.Chars_SafeRemoveDuplicates(Project);
				}
			}

			if (tempBmp != null)
			{
				tempBmp.Dispose();
			}

			return Project != null;
		}

		private void btn_Ok_Click(object sender, EventArgs e)
		{
			// Only the preview bitmap is disposed; Project stays in place for the caller to read.
			if (this.Image != null)
			{
				this.Image.Dispose();
			}
			this.Close();		
		}

		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			if (this.Image != null)
			{
				this.Image.Dispose();
			}
			this.Close();		
		}
	}
}
