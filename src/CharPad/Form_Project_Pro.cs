/*
 * A small fixed-size tool window that edits a shared project's palette and mode settings. It has
 * pen swatches with radio buttons, an 8-by-2 colour picker, an 8-by-2 material picker, and
 * drop-downs for display mode, colouring method, tile set and key map. UpdateForm copies the state
 * of the CP_Project into the controls and clamps the active pen to those the display mode allows.
 * The event handlers write the user's choices back into Proj.Settings, the chars or the tiles, and
 * record or reset undo history. They then raise Rqst_UpdateAllForms so the other windows refresh.
 * A close by the user only hides the window, so it can be shown again with its state intact.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nordevan;
using Nordevan.Chars;

namespace CharPad
{
    /// <summary>
    /// Palette window bound to one CP_Project; it keeps no state of its own beyond the controls and
    /// the project reference.
    /// </summary>
    public class Form_Project_Pro : Form
    {
        private IContainer components;
        private GroupBox gbox_Colours;
        private GroupBox gbox_Materials;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel1;
        private Panel pan_ColourBg3Mc2;
        private Panel pan_ColourBg2Mc1;
        private Panel pan_ColourChr;
        private Panel pan_ColourBg1;
        private RadioButton rdo_ColourBg3Mc2;
        private RadioButton rdo_ColourBg2Mc1;
        private RadioButton rdo_ColourChr;
        private RadioButton rdo_ColourBg1;
        private PictureBox pbox_Colours;
        private PictureBox pbox_Materials;
        private ImageList imageList1;
        private ImageList imageList2;
        private ComboBox cbox_KeyMap;
        private Label lab_KeyMap;
        private ComboBox cbox_DisplayMode;
        private Label lab_DisplayMode;
        private ComboBox cbox_ColouringMethod;
        private Label lab_ColouringMethod;
        private ComboBox cbox_TileSet;
        private Label lab_TileSet;
        private Panel pan_ColourBg4;
        private RadioButton rdo_ColourBg4;
        
        /// <summary>
        /// Set once by the constructor. Handlers change its Settings, Chars, Tiles and Map in
        /// place, so any other form holding the same project sees the changes.
        /// </summary>
        CP_Project Proj;

        /// <summary>
        /// Disposing components also releases the two image lists, because they were created with
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each swatch panel shares its MouseDown handler with the radio button
        /// beside it, so clicking either selects the same pen. The paint handlers read imageList1
        /// by position (0 normal picker, 1 multi-colour picker, 2 materials) and imageList2 (0
        /// colour marker, 1 material marker), so the key order here must be kept.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Project_Pro));
            this.gbox_Colours = new GroupBox();
            this.rdo_ColourBg4 = new RadioButton();
            this.pan_ColourBg4 = new Panel();
            this.pbox_Colours = new PictureBox();
            this.rdo_ColourBg3Mc2 = new RadioButton();
            this.rdo_ColourBg2Mc1 = new RadioButton();
            this.rdo_ColourChr = new RadioButton();
            this.rdo_ColourBg1 = new RadioButton();
            this.pan_ColourBg3Mc2 = new Panel();
            this.pan_ColourBg2Mc1 = new Panel();
            this.pan_ColourChr = new Panel();
            this.pan_ColourBg1 = new Panel();
            this.gbox_Materials = new GroupBox();
            this.pbox_Materials = new PictureBox();
            this.statusStrip1 = new StatusStrip();
            this.statusLabel1 = new ToolStripStatusLabel();
            this.imageList1 = new ImageList(this.components);
            this.imageList2 = new ImageList(this.components);
            this.cbox_KeyMap = new ComboBox();
            this.lab_KeyMap = new Label();
            this.cbox_DisplayMode = new ComboBox();
            this.lab_DisplayMode = new Label();
            this.cbox_ColouringMethod = new ComboBox();
            this.lab_ColouringMethod = new Label();
            this.cbox_TileSet = new ComboBox();
            this.lab_TileSet = new Label();
            this.gbox_Colours.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_Colours)).BeginInit();
            this.gbox_Materials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_Materials)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbox_Colours
            // 
            this.gbox_Colours.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gbox_Colours.Controls.Add(this.rdo_ColourBg4);
            this.gbox_Colours.Controls.Add(this.pan_ColourBg4);
            this.gbox_Colours.Controls.Add(this.pbox_Colours);
            this.gbox_Colours.Controls.Add(this.rdo_ColourBg3Mc2);
            this.gbox_Colours.Controls.Add(this.rdo_ColourBg2Mc1);
            this.gbox_Colours.Controls.Add(this.rdo_ColourChr);
            this.gbox_Colours.Controls.Add(this.rdo_ColourBg1);
            this.gbox_Colours.Controls.Add(this.pan_ColourBg3Mc2);
            this.gbox_Colours.Controls.Add(this.pan_ColourBg2Mc1);
            this.gbox_Colours.Controls.Add(this.pan_ColourChr);
            this.gbox_Colours.Controls.Add(this.pan_ColourBg1);
            this.gbox_Colours.Font = new Font("Tahoma", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
            this.gbox_Colours.Location = new Point(4, 4);
            this.gbox_Colours.Name = "gbox_Colours";
            this.gbox_Colours.Size = new Size(185, 175);
            this.gbox_Colours.TabIndex = 0;
            this.gbox_Colours.TabStop = false;
            this.gbox_Colours.Text = "Colours";
            // 
            // rdo_ColourBg4
            // 
            this.rdo_ColourBg4.AutoSize = true;
            this.rdo_ColourBg4.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourBg4.Location = new Point(36, 100);
            this.rdo_ColourBg4.Name = "rdo_ColourBg4";
            this.rdo_ColourBg4.Size = new Size(54, 17);
            this.rdo_ColourBg4.TabIndex = 4;
            this.rdo_ColourBg4.TabStop = true;
            this.rdo_ColourBg4.Text = "Bg #4";
            this.rdo_ColourBg4.UseVisualStyleBackColor = true;
            this.rdo_ColourBg4.MouseDown += new MouseEventHandler(this.rdo_ColourBg4_MouseDown);
            // 
            // pan_ColourBg4
            // 
            this.pan_ColourBg4.BackColor = Color.Red;
            this.pan_ColourBg4.BorderStyle = BorderStyle.Fixed3D;
            this.pan_ColourBg4.Location = new Point(12, 100);
            this.pan_ColourBg4.Name = "pan_ColourBg4";
            this.pan_ColourBg4.Size = new Size(16, 16);
            this.pan_ColourBg4.TabIndex = 9;
            this.pan_ColourBg4.MouseDown += new MouseEventHandler(this.rdo_ColourBg4_MouseDown);
            // 
            // pbox_Colours
            // 
            this.pbox_Colours.BackColor = SystemColors.ControlDarkDark;
            this.pbox_Colours.Location = new Point(12, 128);
            this.pbox_Colours.Name = "pbox_Colours";
            this.pbox_Colours.Size = new Size(160, 32);
            this.pbox_Colours.TabIndex = 8;
            this.pbox_Colours.TabStop = false;
            this.pbox_Colours.MouseLeave += new EventHandler(this.pbox_Colours_MouseLeave);
            this.pbox_Colours.MouseMove += new MouseEventHandler(this.pbox_Colours_MouseMove);
            this.pbox_Colours.MouseDown += new MouseEventHandler(this.pbox_Colours_MouseDown);
            this.pbox_Colours.Paint += new PaintEventHandler(this.pbox_Colours_Paint);
            // 
            // rdo_ColourBg3Mc2
            // 
            this.rdo_ColourBg3Mc2.AutoSize = true;
            this.rdo_ColourBg3Mc2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourBg3Mc2.Location = new Point(36, 80);
            this.rdo_ColourBg3Mc2.Name = "rdo_ColourBg3Mc2";
            this.rdo_ColourBg3Mc2.Size = new Size(94, 17);
            this.rdo_ColourBg3Mc2.TabIndex = 3;
            this.rdo_ColourBg3Mc2.Text = "Bg #3 / Mc #2";
            this.rdo_ColourBg3Mc2.UseVisualStyleBackColor = true;
            this.rdo_ColourBg3Mc2.MouseDown += new MouseEventHandler(this.rdo_ColourBg3Mc2_MouseDown);
            // 
            // rdo_ColourBg2Mc1
            // 
            this.rdo_ColourBg2Mc1.AutoSize = true;
            this.rdo_ColourBg2Mc1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourBg2Mc1.Location = new Point(36, 60);
            this.rdo_ColourBg2Mc1.Name = "rdo_ColourBg2Mc1";
            this.rdo_ColourBg2Mc1.Size = new Size(94, 17);
            this.rdo_ColourBg2Mc1.TabIndex = 2;
            this.rdo_ColourBg2Mc1.Text = "Bg #2 / Mc #1";
            this.rdo_ColourBg2Mc1.UseVisualStyleBackColor = true;
            this.rdo_ColourBg2Mc1.MouseDown += new MouseEventHandler(this.rdo_ColourBg2Mc1_MouseDown);
            // 
            // rdo_ColourChr
            // 
            this.rdo_ColourChr.AutoSize = true;
            this.rdo_ColourChr.Checked = true;
            this.rdo_ColourChr.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourChr.Location = new Point(36, 40);
            this.rdo_ColourChr.Name = "rdo_ColourChr";
            this.rdo_ColourChr.Size = new Size(48, 17);
            this.rdo_ColourChr.TabIndex = 0;
            this.rdo_ColourChr.TabStop = true;
            this.rdo_ColourChr.Text = "Char";
            this.rdo_ColourChr.UseVisualStyleBackColor = true;
            this.rdo_ColourChr.MouseDown += new MouseEventHandler(this.rdo_ColourChr_MouseDown);
            // 
            // rdo_ColourBg1
            // 
            this.rdo_ColourBg1.AutoSize = true;
            this.rdo_ColourBg1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourBg1.Location = new Point(36, 20);
            this.rdo_ColourBg1.Name = "rdo_ColourBg1";
            this.rdo_ColourBg1.Size = new Size(54, 17);
            this.rdo_ColourBg1.TabIndex = 1;
            this.rdo_ColourBg1.Text = "Bg #1";
            this.rdo_ColourBg1.UseVisualStyleBackColor = true;
            this.rdo_ColourBg1.MouseDown += new MouseEventHandler(this.rdo_ColourBg1_MouseDown);
            // 
            // pan_ColourBg3Mc2
            // 
            this.pan_ColourBg3Mc2.BackColor = Color.White;
            this.pan_ColourBg3Mc2.BorderStyle = BorderStyle.Fixed3D;
            this.pan_ColourBg3Mc2.Location = new Point(12, 80);
            this.pan_ColourBg3Mc2.Name = "pan_ColourBg3Mc2";
            this.pan_ColourBg3Mc2.Size = new Size(16, 16);
            this.pan_ColourBg3Mc2.TabIndex = 3;
            this.pan_ColourBg3Mc2.MouseDown += new MouseEventHandler(this.rdo_ColourBg3Mc2_MouseDown);
            // 
            // pan_ColourBg2Mc1
            // 
            this.pan_ColourBg2Mc1.BackColor = Color.Black;
            this.pan_ColourBg2Mc1.BorderStyle = BorderStyle.Fixed3D;
            this.pan_ColourBg2Mc1.Location = new Point(12, 60);
            this.pan_ColourBg2Mc1.Name = "pan_ColourBg2Mc1";
            this.pan_ColourBg2Mc1.Size = new Size(16, 16);
            this.pan_ColourBg2Mc1.TabIndex = 2;
            this.pan_ColourBg2Mc1.MouseDown += new MouseEventHandler(this.rdo_ColourBg2Mc1_MouseDown);
            // 
            // pan_ColourChr
            // 
            this.pan_ColourChr.BackColor = Color.LimeGreen;
            this.pan_ColourChr.BorderStyle = BorderStyle.Fixed3D;
            this.pan_ColourChr.Location = new Point(12, 40);
            this.pan_ColourChr.Name = "pan_ColourChr";
            this.pan_ColourChr.Size = new Size(16, 16);
            this.pan_ColourChr.TabIndex = 1;
            this.pan_ColourChr.MouseDown += new MouseEventHandler(this.rdo_ColourChr_MouseDown);
            // 
            // pan_ColourBg1
            // 
            this.pan_ColourBg1.BackColor = Color.Blue;
            this.pan_ColourBg1.BorderStyle = BorderStyle.Fixed3D;
            this.pan_ColourBg1.Location = new Point(12, 20);
            this.pan_ColourBg1.Name = "pan_ColourBg1";
            this.pan_ColourBg1.Size = new Size(16, 16);
            this.pan_ColourBg1.TabIndex = 0;
            this.pan_ColourBg1.MouseDown += new MouseEventHandler(this.rdo_ColourBg1_MouseDown);
            // 
            // gbox_Materials
            // 
            this.gbox_Materials.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gbox_Materials.Controls.Add(this.pbox_Materials);
            this.gbox_Materials.Font = new Font("Tahoma", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
            this.gbox_Materials.Location = new Point(4, 184);
            this.gbox_Materials.Name = "gbox_Materials";
            this.gbox_Materials.Size = new Size(185, 68);
            this.gbox_Materials.TabIndex = 1;
            this.gbox_Materials.TabStop = false;
            this.gbox_Materials.Text = "Char materials";
            // 
            // pbox_Materials
            // 
            this.pbox_Materials.BackColor = SystemColors.ControlDarkDark;
            this.pbox_Materials.Location = new Point(12, 20);
            this.pbox_Materials.Name = "pbox_Materials";
            this.pbox_Materials.Size = new Size(160, 32);
            this.pbox_Materials.TabIndex = 0;
            this.pbox_Materials.TabStop = false;
            this.pbox_Materials.MouseLeave += new EventHandler(this.pbox_Materials_MouseLeave);
            this.pbox_Materials.MouseMove += new MouseEventHandler(this.pbox_Materials_MouseMove);
            this.pbox_Materials.MouseDown += new MouseEventHandler(this.pbox_Materials_MouseDown);
            this.pbox_Materials.Paint += new PaintEventHandler(this.pbox_Materials_Paint);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.statusLabel1});
            this.statusStrip1.Location = new Point(0, 496);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(194, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel1
            // 
            this.statusLabel1.Name = "statusLabel1";
            this.statusLabel1.Size = new Size(38, 17);
            this.statusLabel1.Text = "Ready";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Silver;
            this.imageList1.Images.SetKeyName(0, "pal64_160x32_normal.bmp");
            this.imageList1.Images.SetKeyName(1, "pal64_160x32_mcmode.bmp");
            this.imageList1.Images.SetKeyName(2, "pal64_160x32_materials.bmp");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = Color.Silver;
            this.imageList2.Images.SetKeyName(0, "MarkColour20x16.bmp");
            this.imageList2.Images.SetKeyName(1, "MarkMaterial20x16.bmp");
            // 
            // cbox_KeyMap
            // 
            this.cbox_KeyMap.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbox_KeyMap.FormattingEnabled = true;
            this.cbox_KeyMap.Location = new Point(8, 440);
            this.cbox_KeyMap.Name = "cbox_KeyMap";
            this.cbox_KeyMap.Size = new Size(180, 21);
            this.cbox_KeyMap.TabIndex = 8;
            this.cbox_KeyMap.SelectedIndexChanged += new EventHandler(this.cbox_KeyMap_SelectedIndexChanged);
            // 
            // lab_KeyMap
            // 
            this.lab_KeyMap.AutoSize = true;
            this.lab_KeyMap.Font = new Font("Tahoma", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
            this.lab_KeyMap.Location = new Point(8, 420);
            this.lab_KeyMap.Name = "lab_KeyMap";
            this.lab_KeyMap.Size = new Size(56, 13);
            this.lab_KeyMap.TabIndex = 7;
            this.lab_KeyMap.Text = "Key map";
            // 
            // cbox_DisplayMode
            // 
            this.cbox_DisplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbox_DisplayMode.FormattingEnabled = true;
            this.cbox_DisplayMode.Location = new Point(8, 284);
            this.cbox_DisplayMode.Name = "cbox_DisplayMode";
            this.cbox_DisplayMode.Size = new Size(180, 21);
            this.cbox_DisplayMode.TabIndex = 5;
            this.cbox_DisplayMode.SelectedIndexChanged += new EventHandler(this.cbox_DisplayMode_SelectedIndexChanged);
            // 
            // lab_DisplayMode
            // 
            this.lab_DisplayMode.AutoSize = true;
            this.lab_DisplayMode.Font = new Font("Tahoma", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
            this.lab_DisplayMode.Location = new Point(8, 264);
            this.lab_DisplayMode.Name = "lab_DisplayMode";
            this.lab_DisplayMode.Size = new Size(83, 13);
            this.lab_DisplayMode.TabIndex = 9;
            this.lab_DisplayMode.Text = "Display mode";
            // 
            // cbox_ColouringMethod
            // 
            this.cbox_ColouringMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbox_ColouringMethod.FormattingEnabled = true;
            this.cbox_ColouringMethod.Location = new Point(8, 336);
            this.cbox_ColouringMethod.Name = "cbox_ColouringMethod";
            this.cbox_ColouringMethod.Size = new Size(180, 21);
            this.cbox_ColouringMethod.TabIndex = 6;
            this.cbox_ColouringMethod.SelectedIndexChanged += new EventHandler(this.cbox_ColouringMethod_SelectedIndexChanged);
            // 
            // lab_ColouringMethod
            // 
            this.lab_ColouringMethod.AutoSize = true;
            this.lab_ColouringMethod.Font = new Font("Tahoma", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
            this.lab_ColouringMethod.Location = new Point(8, 316);
            this.lab_ColouringMethod.Name = "lab_ColouringMethod";
            this.lab_ColouringMethod.Size = new Size(107, 13);
            this.lab_ColouringMethod.TabIndex = 11;
            this.lab_ColouringMethod.Text = "Colouring method";
            // 
            // cbox_TileSet
            // 
            this.cbox_TileSet.FormattingEnabled = true;
            this.cbox_TileSet.Location = new Point(8, 388);
            this.cbox_TileSet.Name = "cbox_TileSet";
            this.cbox_TileSet.Size = new Size(180, 21);
            this.cbox_TileSet.TabIndex = 7;
            this.cbox_TileSet.SelectedIndexChanged += new EventHandler(this.cbox_TileSet_SelectedIndexChanged);
            // 
            // lab_TileSet
            // 
            this.lab_TileSet.AutoSize = true;
            this.lab_TileSet.Font = new Font("Tahoma", 8.25F, ((FontStyle)(FontStyle.Bold)), GraphicsUnit.Point, ((byte)(0)));
            this.lab_TileSet.Location = new Point(8, 368);
            this.lab_TileSet.Name = "lab_TileSet";
            this.lab_TileSet.Size = new Size(48, 13);
            this.lab_TileSet.TabIndex = 13;
            this.lab_TileSet.Text = "Tile set";
            // 
            // Form_Project_Pro
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(194, 518);
            this.Controls.Add(this.lab_TileSet);
            this.Controls.Add(this.cbox_TileSet);
            this.Controls.Add(this.lab_ColouringMethod);
            this.Controls.Add(this.cbox_ColouringMethod);
            this.Controls.Add(this.lab_DisplayMode);
            this.Controls.Add(this.cbox_DisplayMode);
            this.Controls.Add(this.lab_KeyMap);
            this.Controls.Add(this.cbox_KeyMap);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gbox_Materials);
            this.Controls.Add(this.gbox_Colours);
            this.DoubleBuffered = true;
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Project_Pro";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Project Palette";
            this.Click += new EventHandler(this.Form_Project_Click);
            this.FormClosing += new FormClosingEventHandler(this.Form_Project_FormClosing);
            this.gbox_Colours.ResumeLayout(false);
            this.gbox_Colours.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_Colours)).EndInit();
            this.gbox_Materials.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbox_Materials)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public Form_Project_Pro(CP_Project project)
        {
            InitializeComponent();

            // Proj must be assigned before UpdateForm runs, because UpdateForm returns at once on
            // null. Setting SelectedIndex there can also raise the change handlers, which read
            // Proj.
            Proj = project;
            
            // UpdateForm selects by (int)Proj.Settings.DisplayMode, while the change handler maps
            // index 0, 1, 2 back to HiRes, MCM and ECM. This item order and the enum's integer
            // values must therefore agree.
            cbox_DisplayMode.Items.Clear();
            cbox_DisplayMode.Items.Add("High Resolution");
            cbox_DisplayMode.Items.Add("Multi-colour");
            cbox_DisplayMode.Items.Add("Extended Colour");

            // Both UpdateForm and the change handler map these positions explicitly: 0 PerMap, 1
            // PerTile, 2 PerChar.
            cbox_ColouringMethod.Items.Clear();
            cbox_ColouringMethod.Items.Add("Per Map");
            cbox_ColouringMethod.Items.Add("Per Tile");
            cbox_ColouringMethod.Items.Add("Per Char");
            
            // The selection is not stored anywhere; UpdateForm derives it from whether Proj.Tiles
            // is null (0 for none, 1 for tiles).
            cbox_TileSet.Items.Clear();
            cbox_TileSet.Items.Add("No");
            cbox_TileSet.Items.Add("Yes");

            // Indices are cast directly to and from KeyCharMap in UpdateForm and
            // cbox_KeyMap_SelectedIndexChanged, so this list must follow that enum's order.
            cbox_KeyMap.Items.Clear();
            cbox_KeyMap.Items.Add("None");
            cbox_KeyMap.Items.Add("SUBSCII x96");
            cbox_KeyMap.Items.Add("SUBSCII x64");
            cbox_KeyMap.Items.Add("SUBSCII x48");
            cbox_KeyMap.Items.Add("SUBSCII x37");
            cbox_KeyMap.Items.Add("ASCII x95");
            cbox_KeyMap.Items.Add("PETSCII Shifted x91");
            cbox_KeyMap.Items.Add("PETSCII Unshifted x62");
            cbox_KeyMap.Items.Add("C64 ROM Mixed x91");
            cbox_KeyMap.Items.Add("C64 ROM Upper x64");

            UpdateForm();
        }

        /// <summary>
        /// On a user close the event is cancelled and the window hidden, keeping the instance for
        /// reuse. The flag lets other forms react to the change in visibility. Any other close
        /// reason, such as an application exit, lets the form close normally.
        /// </summary>
        private void Form_Project_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                if (Proj != null) { Proj.Rqst_UpdateAllForms = true; }
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Re-syncs every control from Proj and is called after nearly every change. Order matters:
        /// the combos are set first, then pens are enabled for the display mode, then the radio is
        /// picked. After that the char colour is refreshed from the current char or tile, and only
        /// then are the swatches painted. Assigning a different SelectedIndex raises that combo's
        /// change handler.
        /// </summary>
        public void UpdateForm()
        {
            if (Proj == null) { return; }

            if (cbox_DisplayMode.Items.Count > 0)
            {
                // If this differs from the current selection,
                // cbox_DisplayMode_SelectedIndexChanged fires and resets the undo history.
                cbox_DisplayMode.SelectedIndex = (int)Proj.Settings.DisplayMode;
            }

            if (cbox_ColouringMethod.Items.Count > 0)
            {
                switch (Proj.Settings.ColouringMethod)
                {
                    case ColouringMethods.PerMap:
                        {
                            cbox_ColouringMethod.SelectedIndex = 0;
                            break;
                        }
                    case ColouringMethods.PerTile:
                        {
                            cbox_ColouringMethod.SelectedIndex = 1;
                            break;
                        }
                    case ColouringMethods.PerChar:
                        {
                            cbox_ColouringMethod.SelectedIndex = 2;
                            break;
                        }
                    default:
                        {
                            cbox_ColouringMethod.SelectedIndex = 0;
                            break;
                        }
                }
            }

            if (cbox_TileSet.Items.Count > 0)
            {
                if (Proj.Tiles != null)
                {
                    cbox_TileSet.SelectedIndex = 1;
                }
                else
                {
                    cbox_TileSet.SelectedIndex = 0;
                }
            }

            if (cbox_KeyMap.Items.Count > 0)
            {
                cbox_KeyMap.SelectedIndex = (int)Proj.KeyMap;
            }

            // Pen numbers used throughout are 0 Bg1, 1 Bg2/Mc1, 2 Bg3/Mc2, 3 Char and 4 Bg4. HiRes
            // enables only Char and Bg1, so pens 1, 2 and 4 fall back to 3. MCM disables only Bg4,
            // so pen 4 falls back to 3. ECM enables all five. Any other mode leaves the enabled
            // states as they were.
            switch (Proj.Settings.DisplayMode)
            {
                case DisplayModes.HiRes:
                    {
                        rdo_ColourChr.Enabled = pan_ColourChr.Enabled = true;
                        rdo_ColourBg1.Enabled = pan_ColourBg1.Enabled = true;
                        rdo_ColourBg2Mc1.Enabled = pan_ColourBg2Mc1.Enabled = false;
                        rdo_ColourBg3Mc2.Enabled = pan_ColourBg3Mc2.Enabled = false;
                        rdo_ColourBg4.Enabled = pan_ColourBg4.Enabled = false;
                        if (Proj.Settings.ActiveColour == 1 ||
                            Proj.Settings.ActiveColour == 2 ||
                            Proj.Settings.ActiveColour == 4)
                        {
                            Proj.Settings.ActiveColour = 3;
                        }
                        break;
                    }
                case DisplayModes.MCM:
                    {
                        rdo_ColourChr.Enabled = pan_ColourChr.Enabled = true;
                        rdo_ColourBg1.Enabled = pan_ColourBg1.Enabled = true;
                        rdo_ColourBg2Mc1.Enabled = pan_ColourBg2Mc1.Enabled = true;
                        rdo_ColourBg3Mc2.Enabled = pan_ColourBg3Mc2.Enabled = true;
                        rdo_ColourBg4.Enabled = pan_ColourBg4.Enabled = false;
                        if (Proj.Settings.ActiveColour == 4)
                        {
                            Proj.Settings.ActiveColour = 3;
                        }
                        break;
                    }
                case DisplayModes.ECM:
                    {
                        rdo_ColourChr.Enabled = pan_ColourChr.Enabled = true;
                        rdo_ColourBg1.Enabled = pan_ColourBg1.Enabled = true;
                        rdo_ColourBg2Mc1.Enabled = pan_ColourBg2Mc1.Enabled = true;
                        rdo_ColourBg3Mc2.Enabled = pan_ColourBg3Mc2.Enabled = true;
                        rdo_ColourBg4.Enabled = pan_ColourBg4.Enabled = true;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // An unknown pen value checks the Char radio but leaves ActiveColour unchanged.
            switch (Proj.Settings.ActiveColour)
            {
                case 0:
                    {
                        rdo_ColourBg1.Checked = true;
                        break;
                    }
                case 3:
                    {
                        rdo_ColourChr.Checked = true;
                        break;
                    }
                case 1:
                    {
                        rdo_ColourBg2Mc1.Checked = true;
                        break;
                    }
                case 2:
                    {
                        rdo_ColourBg3Mc2.Checked = true;
                        break;
                    }
                case 4:
                    {
                        rdo_ColourBg4.Checked = true;
                        break;
                    }
                default:
                    {
                        rdo_ColourChr.Checked = true;
                        break;
                    }
            }

            // In HiRes, a checked Bg2/Mc1 or Bg3/Mc2 radio is switched to Char, and the setting is
            // switched with it.
            if (Proj.Settings.DisplayMode == DisplayModes.HiRes)
            {
                if (rdo_ColourBg2Mc1.Checked || rdo_ColourBg3Mc2.Checked)
                {
                    rdo_ColourChr.Checked = true;
                    Proj.Settings.ActiveColour = 3;
                }
            }

            // Under PerChar the Char pen shows the colour of the current char (Cs), and under
            // PerTile that of the current tile, so Colr_Chr is overwritten from that item. Under
            // PerMap the stored Colr_Chr is kept.
            if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
            {
                if (Proj.Chars != null)
                {
                    Proj.Settings.Colr_Chr = Proj.Chars.Items[Proj.Chars.Cs].Colour;
                }
            }
            else
            {
                if (Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
                {
                    if (Proj.Tiles != null)
                    {
                        Proj.Settings.Colr_Chr = Proj.Tiles.Items[Proj.Tiles.Cs].Colour;
                    }
                }
            }
            // In MCM only the low three bits choose the swatch colour; bit 3 is the per-colour
            // mode flag shown by the picker. For example, Colr_Chr 13 gives 13 & 7 = 5, so palette
            // entry 5 is used.
            if (Proj.Settings.DisplayMode == DisplayModes.MCM)
            {
                pan_ColourChr.BackColor = Color.FromArgb((int)(SOLDENIA_ColourPalettePresetsARGB.Default[Proj.Settings.Colr_Chr & 7]));
            }
            else
            {
                pan_ColourChr.BackColor = Color.FromArgb((int)(SOLDENIA_ColourPalettePresetsARGB.Default[Proj.Settings.Colr_Chr]));
            }
            // The remaining pens index the preset palette table directly, so each stored colour
            // must be a valid index into it.
            pan_ColourBg1.BackColor = Color.FromArgb((int)(SOLDENIA_ColourPalettePresetsARGB.Default[Proj.Settings.Colr_Bg1]));
            pan_ColourBg2Mc1.BackColor = Color.FromArgb((int)(SOLDENIA_ColourPalettePresetsARGB.Default[Proj.Settings.Colr_Bg2Mc1]));
            pan_ColourBg3Mc2.BackColor = Color.FromArgb((int)(SOLDENIA_ColourPalettePresetsARGB.Default[Proj.Settings.Colr_Bg3Mc2]));
            pan_ColourBg4.BackColor = Color.FromArgb((int)(SOLDENIA_ColourPalettePresetsARGB.Default[Proj.Settings.Colr_Bg4]));

            // Refresh repaints at once, so the pickers' marker cells follow the new pen and the
            // current char's material.
            pbox_Colours.Refresh();
            pbox_Materials.Refresh();
        }

        // *********************************************************************
        // M E T H O D S   C A L L E D   B Y   E V E N T   H A N D L E R S
        // *********************************************************************

        private void pbox_Colours_Paint(object sender, PaintEventArgs e)
        {
            int w, h;
            int cw, ch;
            int j;
            int xx, yy;
            
            // The picker is 8 columns by 2 rows. With the 160x32 box each cell is 20x16 (w >> 3 =
            // 20, h >> 1 = 16), and the marker image is drawn at that cell size.
            w = pbox_Colours.Width;
            h = pbox_Colours.Height;

            cw = w >> 3;
            ch = h >> 1;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
            e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            // The multi-colour picker image is shown only while the Char pen is active in MCM,
            // where the second row stands for the multi-colour variants.
            if (rdo_ColourChr.Checked && Proj.Settings.DisplayMode == DisplayModes.MCM)
            {
                e.Graphics.DrawImage(imageList1.Images[1], 0, 0, w, h);
            }
            else
            {
                e.Graphics.DrawImage(imageList1.Images[0], 0, 0, w, h);
            }
            
            byte[] ss;
            // GetPenColours returns the pen colours indexed by pen number. The marker cell is at
            // column j & 7 and row bit 3: j = 10 gives column 2 (x 40) and row 1 (y 16).
            ss = Proj.Settings.GetPenColours();
            j = ss[Proj.Settings.ActiveColour];
            xx = (j & 7) * cw;
            yy = ((j >> 3) & 1) * ch;
            e.Graphics.DrawImage(imageList2.Images[0], xx, yy, cw, ch);
        }

        private void pbox_Colours_MouseMove(object sender, MouseEventArgs e)
        {
            if (Proj == null) { return; }

            int w, h;
            int j;
            int cw, ch;
            int g, n;
            // Sixteen names, one for each picker cell, indexed by cell number 0 to 15.
            string[] colnames = { "Black", "White", "Red", "Cyan", "Purple", "Green", "Blue", "Yellow", "Orange", "Brown", "Pink", "Dark Grey", "Mid Grey", "Light Green", "Light Blue", "Light Grey" };
            string[] mmode  = { "High-Res", "Multi-colour" };

            w = pbox_Colours.Width;
            h = pbox_Colours.Height;

            cw = w >> 3;
            ch = h >> 1;
            // While a button is held the box keeps receiving MouseMove with coordinates outside
            // itself, so those positions clear the status text instead of indexing the name table.
            if (e.X >= 0 && e.X < w && e.Y >= 0 && e.Y < h)
            {
                g = e.X;
                n = e.Y;
                // Cell index is row * 8 + column. The point (45, 20) gives row 20 / 16 = 1 and
                // column 45 / 20 = 2, so j = 10.
                j = (n / ch) * 8 + (g / cw);
                // For the MCM char pen the colour is named from the low three bits and the mode
                // from bit 3. j = 10 reads "Colour : Red/Multi-colour (10)".
                if (rdo_ColourChr.Checked && Proj.Settings.DisplayMode == DisplayModes.MCM)
                {
                    statusLabel1.Text = "Colour : " + colnames[j & 7];
                    statusLabel1.Text += "/" + mmode[(j >> 3) & 1];
                    statusLabel1.Text += " (" + j.ToString() + ")";
                }
                else
                {
                    statusLabel1.Text = "Colour : " + colnames[j];
                    statusLabel1.Text += " (" + j.ToString() + ")";
                }
            }
            else
            {
                statusLabel1.Text = "";
            }
        }

        private void pbox_Colours_MouseDown(object sender, MouseEventArgs e)
        {
            if (Proj == null) { return; }

            int w, h;
            int cw, ch;
            int g, n;
            int j;
            int i;

            w = pbox_Colours.Width;
            h = pbox_Colours.Height;

            cw = w >> 3;
            ch = h >> 1;
            g = e.X;
            n = e.Y;
            // Same cell mapping as pbox_Colours_MouseMove.
            j = (n / ch) * 8 + (g / cw);
            // Only a left click stores the colour, into the setting of the active pen; every click
            // still ends with UpdateForm and the refresh request.
            if (e.Button == MouseButtons.Left)
            {
                switch (Proj.Settings.ActiveColour)
                {
                    case 0:
                        {
                            Proj.Settings.Colr_Bg1 = (byte)j;
                            break;
                        }
                    case 1:
                        {
                            Proj.Settings.Colr_Bg2Mc1 = (byte)j;
                            break;
                        }
                    case 2:
                        {
                            Proj.Settings.Colr_Bg3Mc2 = (byte)j;
                            break;
                        }
                    case 3:
                        {
                            Proj.Settings.Colr_Chr = (byte)j;
                            break;
                        }
                    case 4:
                        {
                            Proj.Settings.Colr_Bg4 = (byte)j;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                // For the Char pen under PerTile or PerChar, the colour is also written to every
                // selected tile or char in the inclusive range Ca to Cb, and one undo step is
                // recorded. Under PerMap only the setting changes.
                if (Proj.Settings.ActiveColour == 3)
                {
                    if (Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
                    {
                        if (Proj.Tiles != null)
                        {
                            for (i = Proj.Tiles.Ca; i < Proj.Tiles.Cb + 1; i++)
                            {
                                Proj.Tiles.Items[i].Colour = (byte)j;
                            }
                            if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); }
                        }
                    }
                    if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
                    {
                        if (Proj.Chars != null)
                        {
                            for (i = Proj.Chars.Ca; i < Proj.Chars.Cb + 1; i++)
                            {
                                Proj.Chars.Items[i].Colour = (byte)j;
                            }
                            if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); }
                        }
                    }
                }
            }
            // Under PerChar or PerTile, UpdateForm reloads Colr_Chr from the current item (Cs), so
            // the swatch shows that item's colour.
            UpdateForm();
            Proj.Rqst_UpdateAllForms = true;
        }

        private void pbox_Colours_MouseLeave(object sender, EventArgs e)
        {
            statusLabel1.Text = "Ready";
        }

        private void pbox_Materials_Paint(object sender, PaintEventArgs e)
        {
            if (Proj == null) { return; }
            if (Proj.Chars == null) { return; }

            int w, h;
            int cw, ch;
            int g, n;
            int j;

            w = pbox_Colours.Width;
            h = pbox_Colours.Height;

            cw = w >> 3;
            ch = h >> 1;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
            e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            // The materials image is the background; the marker sits on the current char's
            // material, using the same column (j & 7) and row (bit 3) math as the colour picker.
            e.Graphics.DrawImage(imageList1.Images[2], 0, 0, w, h);

            j = Proj.Chars.Items[Proj.Chars.Cs].Material;
            g = (j & 7) * cw;
            n = ((j >> 3) & 1) * ch;
            e.Graphics.DrawImage(imageList2.Images[1], g, n, cw, ch);
        }

        private void pbox_Materials_MouseMove(object sender, MouseEventArgs e)
        {
            int w, h;
            int j;
            int cw, ch;
            int g, n;
            
            w = pbox_Materials.Width;
            h = pbox_Materials.Height;

            cw = w >> 3;
            ch = h >> 1;
            // Status shows the raw cell number 0 to 15 as the material; the cell math and bounds
            // check are as in the colour picker.
            if (e.X >= 0 && e.X < w && e.Y >= 0 && e.Y < h)
            {
                g = e.X;
                n = e.Y;
                j = (n / ch) * 8 + (g / cw);
                statusLabel1.Text = "Material : " + j;
            }
            else
            {
                statusLabel1.Text = "";
            }
        }

        private void pbox_Materials_MouseDown(object sender, MouseEventArgs e)
        {
            if (Proj == null) { return; }
            if (Proj.Chars == null) { return; }

            int w, h;
            int cw, ch;
            int g, n;
            int j;
            int i;

            w = pbox_Materials.Width;
            h = pbox_Materials.Height;

            cw = w >> 3;
            ch = h >> 1;
            g = e.X;
            n = e.Y;
            j = (n / ch) * 8 + (g / cw);
            // A left click assigns the material to every char in the inclusive selection Ca to Cb,
            // repaints the marker and records one undo step.
            if (e.Button == MouseButtons.Left)
            {
                for (i = Proj.Chars.Ca; i < Proj.Chars.Cb + 1; i++)
                {
                    Proj.Chars.Items[i].Material = (byte)j;
                }
                pbox_Materials.Refresh();
                if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); }
                Proj.Rqst_UpdateAllForms = true;
            }
        }

        private void pbox_Materials_MouseLeave(object sender, EventArgs e)
        {
            statusLabel1.Text = "Ready";
        }

        /// <summary>
        /// These pen handlers run only on mouse presses, so the Checked changes UpdateForm makes in
        /// code never alter ActiveColour. Each sets its pen number (here 0) and repaints the picker
        /// marker.
        /// </summary>
        private void rdo_ColourBg1_MouseDown(object sender, MouseEventArgs e)
        {
            if (Proj == null) { return; }
            rdo_ColourBg1.Checked = true;
            Proj.Settings.ActiveColour = 0;
            pbox_Colours.Refresh();
        }

        /// <summary>
        /// Char pen is number 3.
        /// </summary>
        private void rdo_ColourChr_MouseDown(object sender, MouseEventArgs e)
        {
            if (Proj == null) { return; }
            rdo_ColourChr.Checked = true;
            Proj.Settings.ActiveColour = 3;
            pbox_Colours.Refresh();
        }

        /// <summary>
        /// Bg2/Mc1 pen is number 1.
        /// </summary>
        private void rdo_ColourBg2Mc1_MouseDown(object sender, MouseEventArgs e)
        {
            if (Proj == null) { return; }
            rdo_ColourBg2Mc1.Checked = true;
            Proj.Settings.ActiveColour = 1;
            pbox_Colours.Refresh();
        }

        /// <summary>
        /// Bg3/Mc2 pen is number 2.
        /// </summary>
        private void rdo_ColourBg3Mc2_MouseDown(object sender, MouseEventArgs e)
        {
            if (Proj == null) { return; }
            rdo_ColourBg3Mc2.Checked = true;
            Proj.Settings.ActiveColour = 2;
            pbox_Colours.Refresh();
        }

        /// <summary>
        /// Bg4 pen is number 4.
        /// </summary>
        private void rdo_ColourBg4_MouseDown(object sender, MouseEventArgs e)
        {
            if (Proj == null) { return; }
            rdo_ColourBg4.Checked = true;
            Proj.Settings.ActiveColour = 4;
            pbox_Colours.Refresh();
        }

        /// <summary>
        /// A valid index sets the display mode, then empties the undo history and seeds it with a
        /// fresh snapshot, so undo cannot step back across a mode change. An index outside 0 to 2
        /// only requests the refresh.
        /// </summary>
        private void cbox_DisplayMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool rcd;

            rcd = false;
            if (Proj == null) { return; }

            switch (cbox_DisplayMode.SelectedIndex)
            {
                case 0:
                    {
                        Proj.Settings.DisplayMode = DisplayModes.HiRes;
                        rcd = true;
                        break;
                    }
                case 1:
                    {
                        Proj.Settings.DisplayMode = DisplayModes.MCM;
                        rcd = true;
                        break;
                    }
                case 2:
                    {
                        Proj.Settings.DisplayMode = DisplayModes.ECM;
                        rcd = true;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            if (rcd) { if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Empty(); Proj.UndoRecorder.Add(); } }
            Proj.Rqst_UpdateAllForms = true;
        }

        private void cbox_ColouringMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool rcd;

            rcd = false;
            if (Proj == null) { return; }

            // Each branch returns early if the project already uses that method. This matters
            // because UpdateForm setting SelectedIndex re-enters this handler. PerMap switches
            // with translation always on and leaves the undo history alone.
            if (cbox_ColouringMethod.SelectedIndex == 0)
            {
                if (Proj.Settings.ColouringMethod == ColouringMethods.PerMap)
                { return; }
                Proj.SwitchColourMethod(ColouringMethods.PerMap, true);
                Proj.Rqst_UpdateAllForms = true;
            }

            if (cbox_ColouringMethod.SelectedIndex == 1)
            {
                if (Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
                { return; }

                // Without tiles the switch is refused, and UpdateForm moves the combo back to the
                // current method; that re-entry then returns early.
                if (Proj.Tiles == null)
                {
                    MessageBox.Show("The Per-Tile colouring method is only available to projects that have tiles.", "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    UpdateForm();
                    return;
                }

                if (MessageBox.Show("Translate the colouring from the current method?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    rcd = true;
                }

                // When leaving PerChar, each tile is checked for more than one visible char
                // colour, since one colour per tile cannot show that. The user is warned with the
                // count and may cancel, which returns before anything is switched.
                if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
                {
                    int j,c;
                    int tc;
                    CP_XTile xt;
                    
                    tc = Proj.Tiles.Count;
                    c = 0;
                    for (j = 0; j < tc; j++)
                    {
                        xt = CP_XTileTransport.Fetch(Proj, j);
                        if (xt.CountVisibleCharColoursInTile(Proj.Settings) > 1)
                        {
                            c++;
                        }
                    }
                    if (c > 0)
                    {
                        if (c == 1)
                        {
                            if (MessageBox.Show("This project contains 1 tile that uses multiple char colours.\r\n\r\nYou may proceed but will probably notice some difference using this colour method.", "CharPad", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(string.Format("This project contains {0} tiles that use multiple char colours.", c) + "\r\n\r\nYou may proceed but will probably notice some differences using this colour method.", "CharPad", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    }
                }
                // Unlike the PerMap and PerChar branches, this one also resets the undo history
                // after switching.
                Proj.SwitchColourMethod(ColouringMethods.PerTile, rcd);
                if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Empty(); Proj.UndoRecorder.Add(); }
                Proj.Rqst_UpdateAllForms = true;
            }

            if (cbox_ColouringMethod.SelectedIndex == 2)
            {
                if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
                { return; }

                // The translate answer is passed to SwitchColourMethod; "No" switches without
                // translating the existing colours.
                if (MessageBox.Show("Translate the colouring from the current method?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    rcd = true;
                }

                Proj.SwitchColourMethod(ColouringMethods.PerChar, rcd);
                Proj.Rqst_UpdateAllForms = true;
            }

        }

        private void cbox_TileSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Proj == null) { return; }

            // If tiles already exist nothing happens, which also covers the re-entry caused by
            // UpdateForm. Otherwise the user picks a tile size. A cancelled dialog leaves the
            // project unchanged, and the final UpdateForm sets the combo back to "No".
            if (cbox_TileSet.SelectedIndex == 1)
            {
                if (Proj.Tiles != null)
                {
                    return;
                }
                bool res;
                res = false;
                Form_TileSizeDialog f = new Form_TileSizeDialog();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    res = false;
                    if (!Proj.Map.IsClear())
                    {
                        if (MessageBox.Show("Translate existing data into tiles?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            res = true;
                        }
                    }
                    if (res)
                    {
                        // The tile count is (map width / tile width) * (map height / tile height)
                        // with integer division. A 40x25 map with 4x4 tiles needs 10 * 6 = 60
                        // tiles; anything above 65536 is refused.
                        int mx = Proj.Map.Width / f.ChosenTileWidth * (Proj.Map.Height / f.ChosenTileHeight);
                        if (mx > 65536)
                        {
                            MessageBox.Show("The re-tiling operation failed, it would require the creation of " + mx.ToString() + " tiles, the limit is " + 65536.ToString(), "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            // Retiling can create many identical tiles, so duplicates are removed
                            // only when it succeeds.
                            if (Proj.Retile(f.ChosenTileWidth, f.ChosenTileHeight))
                            {
                                CP_ProjectPowerTools.Tiles_SafeRemoveDuplicates(Proj);
                            }
                        }
                    }
                    else
                    {
                        // Without translation, new tiles start pointing at char 0, so the user is
                        // offered a blank char inserted at position 0. The ECM flag is passed on
                        // to InsertBlanks.
                        if (!Proj.Chars.Items[0].IsClear())
                        {
                            if (MessageBox.Show("Tiles will initially use char image zero as a blank but the current image zero is not blank, insert one now?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                            {
                                Proj.Chars.InsertBlanks(0, 1, Proj.Settings.DisplayMode == DisplayModes.ECM);
                            }
                        }
                        Proj.Tiles = new CP_TileArray(8, f.ChosenTileWidth, f.ChosenTileHeight);
                        Proj.Map.Clear();
                        // The map is cleared and its size is recounted in tiles: a 40x25 char map
                        // with 4x4 tiles becomes 10x6.
                        Proj.Map.Resize(Proj.Map.Width / Proj.Tiles.Width, Proj.Map.Height / Proj.Tiles.Height);
                    }
                    // The tile set change cannot be undone, so history restarts from the new
                    // state. Child forms are regenerated because the project now has tiles.
                    if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Empty(); Proj.UndoRecorder.Add(); }
                    Proj.Rqst_RegenChildForms = true;
                    Proj.Rqst_UpdateAllForms = true;
                }
                UpdateForm();
            }

            if (cbox_TileSet.SelectedIndex == 0)
            {
                if (Proj.Tiles == null)
                {
                    return;
                }
                // Detiling cannot be undone. If it is declined or fails, UpdateForm puts the combo
                // back to "Yes", and that re-entry returns early because tiles still exist.
                if (MessageBox.Show("The tiles for this project are about to be removed.\r\n\r\nThe map data will be converted to refer directly to character images instead of tiles.\r\n\r\nThis operation cannot be undone, Proceed?", "CharPad", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    if (Proj.Detile())
                    {
                        Proj.Rqst_RegenChildForms = true;
                        Proj.Rqst_UpdateAllForms = true;
                    }
                }
                UpdateForm();
            }
        } //end of cbox_TileSet_SelectedIndexChanged

        private void cbox_KeyMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is cast directly to KeyCharMap, so the item order set in the
            // constructor decides which map is chosen.
            Proj.SetKeyMap((KeyCharMap)cbox_KeyMap.SelectedIndex);
        }

        private void Form_Project_Click(object sender, EventArgs e)
        {
            // Clicking the bare form moves keyboard focus to the status strip, away from any combo
            // box that had it.
            statusStrip1.Focus();
        }

    }
}
