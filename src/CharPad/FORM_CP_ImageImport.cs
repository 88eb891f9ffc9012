/*
 * Shows a dialog where the user picks a PNG, BMP or GIF image, loads and previews it, and converts
 * it into a character project using the palette passed to the constructor. Choosing a file in
 * btn_SelectFile_Click loads the bitmap into Image and writes its size and format to the read-only
 * text box. It then checks the size limits and calls ProcessImage, which fills Project. The Ok
 * button is enabled only after ProcessImage succeeds, and because Ok carries DialogResult.OK, the
 * caller can read Project once the dialog returns OK.
 */
using Nordevan;
using Nordevan.Chars;
using System;
using System.Windows.Forms;

namespace CharPad
{
    public class Form_CP_ImageImport : Form
    {
        // Fields.
        public SOLDENIA_ColourPaletteARGB Palette;
        /// <summary>
        /// The bitmap shown in the preview. It is disposed and replaced each time a new file is
        /// chosen, and is also disposed by the finalizer.
        /// </summary>
        public System.Drawing.Bitmap Image;
        /// <summary>
        /// Set to null at the start of each ProcessImage run and left null on any failure, so it is
        /// non-null only after a successful conversion.
        /// </summary>
        public CP_Project Project;

        // Designer-generated fields. Don't modify.
        private System.ComponentModel.IContainer components;
        private Button btn_SelectFile;
        private Panel pan_Main;
        private PictureBox pbx_Main;
        private Button btn_Cancel;
        private Button btn_Ok;
        private TextBox tbx_Main;
        private OpenFileDialog dlg_ImageImport;
        private StatusStrip statusStrip1;

        // Constructor.
        public Form_CP_ImageImport
        (
            Form owner,
            SOLDENIA_ColourPaletteARGB palette
        )
        {
            // Must run before the lines below, because it creates dlg_ImageImport and btn_Ok.
            InitializeComponent();
            DoubleBuffered = true;

            Owner = owner;
            Palette = palette;

            dlg_ImageImport.Filter =
                "Portable Network Graphics (*.png)|*.png|" +
                "Windows Bitmap (*.bmp)|*.bmp|" +
                "Graphics Interchange Format (*.gif)|*.gif";

            // Stays disabled until an image has been loaded and converted successfully.
            btn_Ok.Enabled = false;
        }

        // Destructor.
        ~Form_CP_ImageImport()
        {
            if (Image != null)
            {
                // Dispose(bool) below does not release Image, so the bitmap is released here when
                // the form is finalized.
                Image.Dispose();
            }
        }

        // -------------------------------------------------------------------

        // Select an image to load.
        // (Event code.)
        private void btn_SelectFile_Click(object sender, EventArgs e)
        {
            if (dlg_ImageImport.ShowDialog() == DialogResult.OK)
            {
                if (Image != null)
                {
                    // The picture box is detached first so it never holds or repaints a bitmap
                    // that has already been disposed.
                    pbx_Main.Image = null;
                    Image.Dispose();
                }
                Image = SOLDENIA_FileIO_Image.LoadImage
                (
                    dlg_ImageImport.FileName
                );
                // Cleared so the log describes only the newly chosen file.
                tbx_Main.Clear();

                // A null result means the loader could not read the file. The previous image is
                // already disposed at this point, so Ok must be disabled.
                if (Image == null)
                {
                    tbx_Main.AppendText
                    (
                        "\r\nThere was a problem loading the file."
                    );
                    btn_Ok.Enabled = false;
                }
                else
                {
                    // Image loaded.

                    pbx_Main.Image = Image;
                    // pbx_Main uses AutoSize, so it now matches the bitmap. Copying its size into
                    // the panel lets the panel scroll across images larger than the visible area.
                    pan_Main.AutoScrollMinSize = pbx_Main.Size;
                    pbx_Main.Refresh();

                    tbx_Main.AppendText("\r\nImage loaded.");
                    tbx_Main.AppendText
                    (
                        "\r\nPixel dimensions : " +
                            Image.Width + "x" + Image.Height + " pixels."
                    );
                    tbx_Main.AppendText
                    (
                        "\r\nPixel format : " +
                            Image.PixelFormat.ToString() + "."
                    );
                    // Counts whole 8x8 cells using integer division, so partial cells at the right
                    // and bottom edges are dropped. For example, 321x203 gives 40 * 25 = 1000.
                    tbx_Main.AppendText
                    (
                        "\r\nCharacter count : " +
                            (Image.Width / 8) * (Image.Height / 8) + "."
                    );

                    tbx_Main.Refresh();

                    // Rejects images with no whole 8x8 cell, meaning under 8 pixels in either
                    // direction. The next branch rejects images with more than 500000 cells;
                    // 8000x4000 gives exactly 1000 * 500 = 500000 and is still accepted.
                    if (Image.Width < 8 || Image.Height < 8)
                    {
                        tbx_Main.AppendText
                        (
                            "\r\nThe image is too small."
                        );
                        tbx_Main.AppendText
                        (
                            "\r\nProcess aborted."
                        );
                        btn_Ok.Enabled = false;
                    }
                    else if ((Image.Width / 8) * (Image.Height / 8) > 500000)
                    {
                        tbx_Main.AppendText
                        (
                            "\r\nThe image is too large."
                        );
                        tbx_Main.AppendText
                        (
                            "\r\nProcess aborted."
                        );
                        btn_Ok.Enabled = false;
                    }
                    else
                    {
                        tbx_Main.AppendText
                        (
                            "\r\nProcessing please wait..."
                        );
                        // ProcessImage runs synchronously on the UI thread, so the form is
                        // repainted first to make the "please wait" line visible during the
                        // conversion.
                        Refresh();

                        if (ProcessImage())
                        {
                            tbx_Main.AppendText
                            (
                                "\r\nProcessing complete."
                            );
                            // Only a successful conversion enables Ok, which is what lets the
                            // caller accept Project.
                            btn_Ok.Enabled = true;
                        }
                        else
                        {
                            tbx_Main.AppendText
                            (
                                "\r\nProcessing failed."
                            );
                            btn_Ok.Enabled = false;
                        }
                    }
                }
            }
        }

        // Convert image to CharPad project.
        // (Support function.)
        private bool ProcessImage()
        {
            // Clearing first means any early return below leaves no project from an earlier file.
            Project = null;

            // Quit if image is not loaded.
            if (Image == null)
            {
                return false;
            }
 
            // 1. Apply CharPad colour tables to the image.

            CP_HybridImage imageHybridColoured = new CP_HybridImage
            (
                Image,
                Palette
            );

            // Quit if image was not coloured.
            if (imageHybridColoured.Data == null)
            {
                return false;
            }

            // 2. Collect characters into a CharPad project.
            CP_HybridImageArray collectedHybridColoured =
                imageHybridColoured.CollectSubImages
                (
                    8,
                    8
                );

            // Continue only if there are characters.
            if (collectedHybridColoured.Items != null)
            {
                // 3. Convert characters into a tileset and map.

                CP_HybridImageArrayToProject converter =
                    new CP_HybridImageArrayToProject();

                // Builds the project from the collected 8x8 cells. The duplicate clean-up below
                // runs only when this returns a project, and the method's result is simply whether
                // Project ends up non-null.
                Project = converter.MakeProject
                (
                    collectedHybridColoured,
                    Palette
                );

                // 4. Clean up characters that were duplicated due to
                //    colour errors when collecting a the characters.
                if (Project != null)
                {
                    CP_ProjectPowerTools.Chars_SafeRemoveDuplicates
                    (
                        Project
                    );
                }
            }

            // -----------------------------------------------------------

            // Finished.
            return Project != null;
        }

        // -------------------------------------------------------------------

        // Clean up any resources being used.
        // (Designer-generated code.)
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Image is released separately, when
            // replaced and in the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Required method for designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CP_ImageImport));
            this.btn_SelectFile = new System.Windows.Forms.Button();
            this.pan_Main = new System.Windows.Forms.Panel();
            this.pbx_Main = new System.Windows.Forms.PictureBox();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.tbx_Main = new System.Windows.Forms.TextBox();
            this.dlg_ImageImport = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.pan_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Main)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_SelectFile
            // 
            this.btn_SelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_SelectFile.Location = new System.Drawing.Point(5, 347);
            this.btn_SelectFile.Name = "btn_SelectFile";
            this.btn_SelectFile.Size = new System.Drawing.Size(135, 23);
            this.btn_SelectFile.TabIndex = 11;
            this.btn_SelectFile.Text = "Select Image...";
            this.btn_SelectFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_SelectFile.UseVisualStyleBackColor = true;
            this.btn_SelectFile.Click += new System.EventHandler(this.btn_SelectFile_Click);
            // 
            // pan_Main
            // 
            this.pan_Main.AutoScroll = true;
            this.pan_Main.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pan_Main.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pan_Main.Controls.Add(this.pbx_Main);
            this.pan_Main.Location = new System.Drawing.Point(0, 0);
            this.pan_Main.Name = "pan_Main";
            this.pan_Main.Size = new System.Drawing.Size(495, 242);
            this.pan_Main.TabIndex = 10;
            this.pan_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            //
			// pbx_Main
			//
			this.pbx_Main.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbx_Main.Location = new System.Drawing.Point(0,0);
			this.pbx_Main.Name = "pbx_Main";
			this.pbx_Main.Size = new System.Drawing.Size(320, 200);
            this.pbx_Main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbx_Main.TabIndex = 1;
			this.pbx_Main.TabStop = false;
			// 
			// btn_Cancel
			// 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(415, 347);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 9;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			// 
			// btn_Ok
			// 
            this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_Ok.Location = new System.Drawing.Point(340, 347);
			this.btn_Ok.Name = "btn_Ok";
			this.btn_Ok.Size = new System.Drawing.Size(75, 23);
			this.btn_Ok.TabIndex = 8;
			this.btn_Ok.Text = "Ok";
			this.btn_Ok.UseVisualStyleBackColor = true;
			//
			// tbx_Main
			//
			this.tbx_Main.BackColor = System.Drawing.SystemColors.Window;
            this.tbx_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tbx_Main.Location = new System.Drawing.Point(0, 247);
			this.tbx_Main.Multiline = true;
			this.tbx_Main.Name = "tbx_Main";
			this.tbx_Main.ReadOnly = true;
			this.tbx_Main.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbx_Main.Size = new System.Drawing.Size(495, 95);
			this.tbx_Main.TabIndex = 7;
			//
			// dlg_ImageImport
            //

            this.dlg_ImageImport.AutoUpgradeEnabled = false;
            this.dlg_ImageImport.Title = "Import Image";

            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 379);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(495, 22);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // Form_CP_ImageImport
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(495, 401);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btn_SelectFile);
            this.Controls.Add(this.pan_Main);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_Ok);
			this.Controls.Add(this.tbx_Main);
            this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 400);
			this.Name = "Form_CP_ImageImport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import Image";

            this.pan_Main.ResumeLayout(false);
            this.pan_Main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Main)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
        #endregion
    }
}
