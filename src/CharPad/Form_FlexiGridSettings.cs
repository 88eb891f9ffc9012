/*
 * Dialog for a CP_FlexiGrid's width, height, units, line colour and line thickness. The
 * constructor copies the grid's values into the controls and keeps the grid. Only the Ok button's
 * Click handler writes values back, so Cancel leaves the grid unchanged. Both spin boxes share one
 * KeyDown filter that limits the keys typed into them.
 */
namespace CharPad {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Nordevan.Chars;

    public class Form_FlexiGridSettings : Form {
        private CP_FlexiGrid Grid;
        private IContainer components;
        private Label lab_Width;
        private Label lab_Height;
        private NumericUpDown updn_Width;
        private NumericUpDown updn_Height;
        private Button btn_Ok;
        private Button btn_Cancel;
        private RadioButton rdo_Red;
        private RadioButton rdo_Green;
        private GroupBox gbx_LineColour;
        private CheckBox chk_ThickLine;
        private RadioButton rdo_Black;
        private RadioButton rdo_Blue;
        private GroupBox gbx_Units;
        private RadioButton rdo_MapCells;
        private RadioButton rdo_CharCells;

        public Form_FlexiGridSettings(CP_FlexiGrid grid) {
            this.InitializeComponent();
            if (grid != null) {
                this.updn_Width.Value = grid.GetWidth();
                this.updn_Height.Value = grid.GetHeight();
                if (grid.ApplyToMapCells) {
                    this.rdo_MapCells.Checked = true;
                } else {
                    this.rdo_CharCells.Checked = true;
                }
                // Only these three ARGB values select Black, Blue or Green; any other colour shows
                // as Red, so pressing Ok then stores 0xFFFF0000 in its place.
                switch (grid.LineColourARGB) {
                    case 0xFF000000:
                   this.rdo_Black.Checked = true;
                   break;

                    case 0xFF0000FF:
                   this.rdo_Blue.Checked = true;
                   break;

                    case 0xFF00FF00:
                   this.rdo_Green.Checked = true;
                   break;

                    default:
                   this.rdo_Red.Checked = true;
                   break;
                }
                // Any width of 2 or more shows as thick; Ok writes back 2 or 1, so a width of 3
                // becomes 2.
                if (grid.LineWidth < 2) {
                    this.chk_ThickLine.Checked = false;
                } else {
                    this.chk_ThickLine.Checked = true;
                }
            }
            this.Grid = grid;
        }

        private void btn_Ok_Click(object sender, EventArgs e) {
            // The spin boxes are limited to 1 to 256, so these casts always fit in an int.
            this.Grid.SetWidth((int)this.updn_Width.Value);
            this.Grid.SetHeight((int)this.updn_Height.Value);
            if (this.rdo_MapCells.Checked) {
                this.Grid.ApplyToMapCells = true;
            } else {
                this.Grid.ApplyToMapCells = false;
            }
            // If no colour button is checked, LineColourARGB keeps its previous value.
            if (this.rdo_Red.Checked) {
                this.Grid.LineColourARGB = 0xFFFF0000;
            } else if (this.rdo_Green.Checked) {
                this.Grid.LineColourARGB = 0xFF00FF00;
            } else if (this.rdo_Blue.Checked) {
                this.Grid.LineColourARGB = 0xFF0000FF;
            } else if (this.rdo_Black.Checked) {
                this.Grid.LineColourARGB = 0xFF000000;
            }
            if (this.chk_ThickLine.Checked) {
                this.Grid.LineWidth = 2;
            } else {
                this.Grid.LineWidth = 1;
            }
        }

        private void updn_KeyDown_DecInt(object sender, KeyEventArgs e) {
            int code = e.KeyValue;
            // A key pressed with Shift, Alt or Control is always suppressed.
            if (e.Shift || e.Alt || e.Control) {
                e.SuppressKeyPress = true;
                return;
            }
            // Every other key is suppressed unless its code matches one of the values or the range
            // checked below.
            e.SuppressKeyPress = true;
            if (code >= 48 && code <= 57) {
                e.SuppressKeyPress = false;
            }
            if (code == 8 || code == 46) {
                e.SuppressKeyPress = false;
            }
            if (code == 37 || code == 39) {
                e.SuppressKeyPress = false;
            }
            if (code == 13) {
                e.SuppressKeyPress = false;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both spin boxes allow 1 to 256 and start at 100; with a null grid, these values, Red,
        /// Map Cells and Thick Line are what the dialog shows.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_FlexiGridSettings));
            this.lab_Width = new Label();
            this.lab_Height = new Label();
            this.updn_Width = new NumericUpDown();
            this.updn_Height = new NumericUpDown();
            this.btn_Ok = new Button();
            this.btn_Cancel = new Button();
            this.rdo_Red = new RadioButton();
            this.rdo_Green = new RadioButton();
            this.gbx_LineColour = new GroupBox();
            this.rdo_Blue = new RadioButton();
            this.rdo_Black = new RadioButton();
            this.chk_ThickLine = new CheckBox();
            this.gbx_Units = new GroupBox();
            this.rdo_MapCells = new RadioButton();
            this.rdo_CharCells = new RadioButton();
            this.updn_Width.BeginInit();
            this.updn_Height.BeginInit();
            this.gbx_LineColour.SuspendLayout();
            this.gbx_Units.SuspendLayout();
            this.SuspendLayout();
            this.lab_Width.AutoSize = true;
            this.lab_Width.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lab_Width.Location = new Point(4, 0x10);
            this.lab_Width.Name = "lab_Width";
            this.lab_Width.Size = new Size(0x23, 13);
            this.lab_Width.TabIndex = 0;
            this.lab_Width.Text = "Width";
            this.lab_Height.AutoSize = true;
            this.lab_Height.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lab_Height.Location = new Point(4, 40);
            this.lab_Height.Name = "lab_Height";
            this.lab_Height.Size = new Size(0x26, 13);
            this.lab_Height.TabIndex = 1;
            this.lab_Height.Text = "Height";
            this.updn_Width.Location = new Point(0x2c, 0x10);
            this.updn_Width.Maximum = new decimal(new int[] { 0x100, 0, 0, 0 });
            this.updn_Width.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.updn_Width.Name = "updn_Width";
            this.updn_Width.Size = new Size(70, 0x15);
            this.updn_Width.TabIndex = 2;
            this.updn_Width.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.updn_Width.KeyDown += new KeyEventHandler(this.updn_KeyDown_DecInt);
            this.updn_Height.Location = new Point(0x2c, 40);
            this.updn_Height.Maximum = new decimal(new int[] { 0x100, 0, 0, 0 });
            this.updn_Height.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.updn_Height.Name = "updn_Height";
            this.updn_Height.Size = new Size(70, 0x15);
            this.updn_Height.TabIndex = 3;
            this.updn_Height.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.updn_Height.KeyDown += new KeyEventHandler(this.updn_KeyDown_DecInt);
            AnchorStyles styles = AnchorStyles.Left | AnchorStyles.Bottom;
            this.btn_Ok.Anchor = styles;
            this.btn_Ok.DialogResult = DialogResult.OK;
            this.btn_Ok.Location = new Point(0x18, 0x144);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new Size(0x4b, 0x17);
            this.btn_Ok.TabIndex = 4;
            this.btn_Ok.Text = "Ok";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
            styles = AnchorStyles.Left | AnchorStyles.Bottom;
            this.btn_Cancel.Anchor = styles;
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(100, 0x144);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(0x4b, 0x17);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.rdo_Red.AutoSize = true;
            this.rdo_Red.Checked = true;
            this.rdo_Red.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rdo_Red.Location = new Point(10, 20);
            this.rdo_Red.Name = "rdo_Red";
            this.rdo_Red.Size = new Size(0x2c, 0x11);
            this.rdo_Red.TabIndex = 7;
            this.rdo_Red.TabStop = true;
            this.rdo_Red.Text = "Red";
            this.rdo_Red.UseVisualStyleBackColor = true;
            this.rdo_Green.AutoSize = true;
            this.rdo_Green.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rdo_Green.Location = new Point(10, 40);
            this.rdo_Green.Name = "rdo_Green";
            this.rdo_Green.Size = new Size(0x36, 0x11);
            this.rdo_Green.TabIndex = 8;
            this.rdo_Green.Text = "Green";
            this.rdo_Green.UseVisualStyleBackColor = true;
            this.gbx_LineColour.Controls.Add(this.rdo_Blue);
            this.gbx_LineColour.Controls.Add(this.rdo_Black);
            this.gbx_LineColour.Controls.Add(this.rdo_Red);
            this.gbx_LineColour.Controls.Add(this.rdo_Green);
            this.gbx_LineColour.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.gbx_LineColour.Location = new Point(4, 0x9c);
            this.gbx_LineColour.Name = "gbx_LineColour";
            this.gbx_LineColour.Size = new Size(0xc3, 0x73);
            this.gbx_LineColour.TabIndex = 9;
            this.gbx_LineColour.TabStop = false;
            this.gbx_LineColour.Text = "Line colour";
            this.rdo_Blue.AutoSize = true;
            this.rdo_Blue.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rdo_Blue.Location = new Point(10, 60);
            this.rdo_Blue.Name = "rdo_Blue";
            this.rdo_Blue.Size = new Size(0x2d, 0x11);
            this.rdo_Blue.TabIndex = 10;
            this.rdo_Blue.TabStop = true;
            this.rdo_Blue.Text = "Blue";
            this.rdo_Blue.UseVisualStyleBackColor = true;
            this.rdo_Black.AutoSize = true;
            this.rdo_Black.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rdo_Black.Location = new Point(10, 80);
            this.rdo_Black.Name = "rdo_Black";
            this.rdo_Black.Size = new Size(0x31, 0x11);
            this.rdo_Black.TabIndex = 9;
            this.rdo_Black.TabStop = true;
            this.rdo_Black.Text = "Black";
            this.rdo_Black.UseVisualStyleBackColor = true;
            this.chk_ThickLine.AutoSize = true;
            this.chk_ThickLine.Checked = true;
            this.chk_ThickLine.CheckState = CheckState.Checked;
            this.chk_ThickLine.Location = new Point(12, 0x118);
            this.chk_ThickLine.Name = "chk_ThickLine";
            this.chk_ThickLine.Size = new Size(0x48, 0x11);
            this.chk_ThickLine.TabIndex = 10;
            this.chk_ThickLine.Text = "Thick Line";
            this.chk_ThickLine.UseVisualStyleBackColor = true;
            this.gbx_Units.Controls.Add(this.rdo_MapCells);
            this.gbx_Units.Controls.Add(this.rdo_CharCells);
            this.gbx_Units.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.gbx_Units.Location = new Point(4, 0x4c);
            this.gbx_Units.Name = "gbx_Units";
            this.gbx_Units.Size = new Size(0xc3, 70);
            this.gbx_Units.TabIndex = 11;
            this.gbx_Units.TabStop = false;
            this.gbx_Units.Text = "Units";
            this.rdo_MapCells.AutoSize = true;
            this.rdo_MapCells.Checked = true;
            this.rdo_MapCells.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rdo_MapCells.Location = new Point(10, 20);
            this.rdo_MapCells.Name = "rdo_MapCells";
            this.rdo_MapCells.Size = new Size(70, 0x11);
            this.rdo_MapCells.TabIndex = 1;
            this.rdo_MapCells.TabStop = true;
            this.rdo_MapCells.Text = "Map Cells";
            this.rdo_MapCells.UseVisualStyleBackColor = true;
            this.rdo_CharCells.AutoSize = true;
            this.rdo_CharCells.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rdo_CharCells.Location = new Point(10, 40);
            this.rdo_CharCells.Name = "rdo_CharCells";
            this.rdo_CharCells.Size = new Size(0x49, 0x11);
            this.rdo_CharCells.TabIndex = 0;
            this.rdo_CharCells.Text = "Char Cells";
            this.rdo_CharCells.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.CausesValidation = false;
            this.ClientSize = new Size(0xcc, 0x162);
            this.Controls.Add(this.gbx_Units);
            this.Controls.Add(this.chk_ThickLine);
            this.Controls.Add(this.gbx_LineColour);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.updn_Height);
            this.Controls.Add(this.updn_Width);
            this.Controls.Add(this.lab_Height);
            this.Controls.Add(this.lab_Width);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_FlexiGridSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Flexi-Grid Settings";
            this.updn_Width.EndInit();
            this.updn_Height.EndInit();
            this.gbx_LineColour.ResumeLayout(false);
            this.gbx_LineColour.PerformLayout();
            this.gbx_Units.ResumeLayout(false);
            this.gbx_Units.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    } // end class Form_FlexiGridSettings

} // namespace CharPad
