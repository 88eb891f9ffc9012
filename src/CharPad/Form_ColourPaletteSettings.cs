/*
 * Edits a sixteen-colour palette in a modal form, keeping the selected colour in step across RGB,
 * HSL and YUV controls and applying brightness, contrast and channel-balance filters. Three base
 * palettes hold the same colours in each colour space. An edit in one space writes the selected
 * entry there, rebuilds the other two palettes from it, then calls UpdateForm. UpdateForm copies
 * the base values into every scrollbar and up-down pair under the PreventActions guard, rebuilds
 * Pal_ARGB_Final from the base with the filters, repaints the previews and hands the result to
 * Coma. Presets, hex entry, palette files and menu actions all write the ARGB base and then follow
 * the same rebuild path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using Nordevan;
using Nordevan.Chars;
namespace CharPad
{
	public class Form_ColourPaletteSettings : Form
	{
		/// <summary>
		/// Project whose FormRequests flag UpdateForm raises after each change, so other forms
		/// redraw.
		/// </summary>
		private CP_Project Proj;
		/// <summary>
		/// Colour manager that supplies the starting palette and receives each rebuilt final
		/// palette through MakePalettes; UpdateForm skips that call when it is null.
		/// </summary>
		private SOLDENIA_ColourManagerARGB Coma;		
		/// <summary>
		/// Unfiltered palette in ARGB; presets, hex entry, files and menu actions all write into
		/// it.
		/// </summary>
		private SOLDENIA_ColourPaletteARGB Pal_ARGB_Base;
		/// <summary>
		/// HSL and YUV views of the same colours; they must be regenerated whenever another base
		/// palette changes, or the controls will show stale values.
		/// </summary>
		private SOLDENIA_ColourPaletteHSL Pal_HSL_Base;
		private SOLDENIA_ColourPaletteYUV Pal_YUV_Base;
		
		/// <summary>
		/// Base palette with the filters applied when Show Filtered is checked; it is rebuilt on
		/// every UpdateForm and read by the swatch painter, Apply/Reset and SavePalette.
		/// </summary>
		public SOLDENIA_ColourPaletteARGB Pal_ARGB_Final;

		/// <summary>
		/// Filter amounts, each in -128..127 to match their scrollbar and up-down ranges; the
		/// constructor and menu actions reset all five to zero together.
		/// </summary>
		private int FilterBrightness;
		private int FilterContrast;
		private int FilterRedBalance;
		private int FilterGreenBalance;
		private int FilterBlueBalance;
		
		/// <summary>
		/// Palette entry, 0 to 15, being edited; every per-colour handler and strip painter reads
		/// Items[Cc].
		/// </summary>
		private int Cc;
		/// <summary>
		/// Four preset palettes whose order matches the cbox_Presets items, so the combo index
		/// selects the array entry.
		/// </summary>
		private SOLDENIA_ColourPaletteARGB[] presets;
		/// <summary>
		/// Set while UpdateForm writes control values, so the ValueChanged events this raises
		/// return at once instead of writing half-updated values back and re-entering UpdateForm.
		/// </summary>
		private bool PreventActions;
		#region MyRegion
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pbox_Palette;
		private System.Windows.Forms.CheckBox chk_LuminanceOrder;
		private System.Windows.Forms.CheckBox chk_Greyscale;
		private System.Windows.Forms.Button btn_Ok;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tsLbl_Info;
		private System.Windows.Forms.ComboBox cbox_Presets;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.Button btn_LoadPreset;
		private System.Windows.Forms.CheckBox chk_ShowFiltered;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnu_FILE;
		private System.Windows.Forms.ToolStripMenuItem mnu_OpenPalette;
		private System.Windows.Forms.ToolStripMenuItem mnu_SavePalette;
		private System.Windows.Forms.ToolStripMenuItem mnu_OPTIONS;
		private System.Windows.Forms.ToolStripMenuItem mnu_ResetFilters;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.NumericUpDown updn_BlueBalance;
		private System.Windows.Forms.NumericUpDown updn_GreenBalance;
		private System.Windows.Forms.NumericUpDown updn_RedBalance;
		private System.Windows.Forms.Label lab_BlueBalance;
		private System.Windows.Forms.Label lab_GreenBalance;
		private System.Windows.Forms.Label lab_RedBalance;
		private System.Windows.Forms.HScrollBar scrb_BlueBalance;
		private System.Windows.Forms.HScrollBar scrb_GreenBalance;
		private System.Windows.Forms.HScrollBar scrb_RedBalance;
		private System.Windows.Forms.CheckBox chk_LockBW;
		private System.Windows.Forms.NumericUpDown updn_Contrast;
		private System.Windows.Forms.HScrollBar scrb_Contrast;
		private System.Windows.Forms.Label lab_Contrast;
		private System.Windows.Forms.NumericUpDown updn_Brightness;
		private System.Windows.Forms.HScrollBar scrb_Brightness;
		private System.Windows.Forms.Label lab_Brightness;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.PictureBox pbox_HSL_L;
		private System.Windows.Forms.PictureBox pbox_HSL_S;
		private System.Windows.Forms.NumericUpDown updn_HSL_L;
		private System.Windows.Forms.NumericUpDown updn_HSL_S;
		private System.Windows.Forms.NumericUpDown updn_HSL_H;
		private System.Windows.Forms.PictureBox pbox_HSL_H;
		private System.Windows.Forms.Label lab_HSL_L;
		private System.Windows.Forms.Label lab_HSL_S;
		private System.Windows.Forms.HScrollBar scrb_HSL_H;
		private System.Windows.Forms.HScrollBar scrb_HSL_L;
		private System.Windows.Forms.Label lab_HSL_H;
		private System.Windows.Forms.HScrollBar scrb_HSL_S;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label lab_RGB;
		private System.Windows.Forms.TextBox tbox_RGB;
		private System.Windows.Forms.NumericUpDown updn_RGB_B;
		private System.Windows.Forms.NumericUpDown updn_RGB_G;
		private System.Windows.Forms.NumericUpDown updn_RGB_R;
		private System.Windows.Forms.PictureBox pbox_RGB_B;
		private System.Windows.Forms.PictureBox pbox_RGB_G;
		private System.Windows.Forms.PictureBox pbox_RGB_R;
		private System.Windows.Forms.Label lab_RGB_B;
		private System.Windows.Forms.Label lab_RGB_G;
		private System.Windows.Forms.Label lab_RGB_R;
		private System.Windows.Forms.HScrollBar scrb_RGB_B;
		private System.Windows.Forms.HScrollBar scrb_RGB_G;
		private System.Windows.Forms.HScrollBar scrb_RGB_R;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.HScrollBar scrb_YUV_V;
		private System.Windows.Forms.HScrollBar scrb_YUV_U;
		private System.Windows.Forms.HScrollBar scrb_YUV_Y;
		private System.Windows.Forms.Label lab_YUV_V;
		private System.Windows.Forms.Label lab_YUV_U;
		private System.Windows.Forms.Label lab_YUV_Y;
		private System.Windows.Forms.NumericUpDown updn_YUV_U;
		private System.Windows.Forms.NumericUpDown updn_YUV_Y;
		private System.Windows.Forms.NumericUpDown updn_YUV_V;
		private System.Windows.Forms.PictureBox pbox_YUV_V;
		private System.Windows.Forms.PictureBox pbox_YUV_U;
		private System.Windows.Forms.PictureBox pbox_YUV_Y;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem mnu_ApplyResetFilters;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnu_PaletteToGreyscale;
		#endregion
		/// <summary>
		/// Disposes the designer components before the base form cleanup.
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
		/// Builds the controls. Filter and U/V ranges are -128..127 (the Minimum decimal with the
		/// sign bit set is -128), RGB and Y are 0..255, hue is 0..359, and saturation and lightness
		/// keep the control default of 0..100. LargeChange of 1 lets each scrollbar reach its
		/// Maximum.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ColourPaletteSettings));
			this.pbox_Palette = new System.Windows.Forms.PictureBox();
			this.chk_LuminanceOrder = new System.Windows.Forms.CheckBox();
			this.chk_Greyscale = new System.Windows.Forms.CheckBox();
			this.btn_Ok = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsLbl_Info = new System.Windows.Forms.ToolStripStatusLabel();
			this.cbox_Presets = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.btn_LoadPreset = new System.Windows.Forms.Button();
			this.chk_ShowFiltered = new System.Windows.Forms.CheckBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnu_FILE = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_OpenPalette = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SavePalette = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_OPTIONS = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ResetFilters = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ApplyResetFilters = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_PaletteToGreyscale = new System.Windows.Forms.ToolStripMenuItem();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.updn_BlueBalance = new System.Windows.Forms.NumericUpDown();
			this.updn_GreenBalance = new System.Windows.Forms.NumericUpDown();
			this.updn_RedBalance = new System.Windows.Forms.NumericUpDown();
			this.lab_BlueBalance = new System.Windows.Forms.Label();
			this.lab_GreenBalance = new System.Windows.Forms.Label();
			this.lab_RedBalance = new System.Windows.Forms.Label();
			this.scrb_BlueBalance = new System.Windows.Forms.HScrollBar();
			this.scrb_GreenBalance = new System.Windows.Forms.HScrollBar();
			this.scrb_RedBalance = new System.Windows.Forms.HScrollBar();
			this.chk_LockBW = new System.Windows.Forms.CheckBox();
			this.updn_Contrast = new System.Windows.Forms.NumericUpDown();
			this.scrb_Contrast = new System.Windows.Forms.HScrollBar();
			this.lab_Contrast = new System.Windows.Forms.Label();
			this.updn_Brightness = new System.Windows.Forms.NumericUpDown();
			this.scrb_Brightness = new System.Windows.Forms.HScrollBar();
			this.lab_Brightness = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.pbox_HSL_L = new System.Windows.Forms.PictureBox();
			this.pbox_HSL_S = new System.Windows.Forms.PictureBox();
			this.updn_HSL_L = new System.Windows.Forms.NumericUpDown();
			this.updn_HSL_S = new System.Windows.Forms.NumericUpDown();
			this.updn_HSL_H = new System.Windows.Forms.NumericUpDown();
			this.pbox_HSL_H = new System.Windows.Forms.PictureBox();
			this.lab_HSL_L = new System.Windows.Forms.Label();
			this.lab_HSL_S = new System.Windows.Forms.Label();
			this.scrb_HSL_H = new System.Windows.Forms.HScrollBar();
			this.scrb_HSL_L = new System.Windows.Forms.HScrollBar();
			this.lab_HSL_H = new System.Windows.Forms.Label();
			this.scrb_HSL_S = new System.Windows.Forms.HScrollBar();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.lab_RGB = new System.Windows.Forms.Label();
			this.tbox_RGB = new System.Windows.Forms.TextBox();
			this.updn_RGB_B = new System.Windows.Forms.NumericUpDown();
			this.updn_RGB_G = new System.Windows.Forms.NumericUpDown();
			this.updn_RGB_R = new System.Windows.Forms.NumericUpDown();
			this.pbox_RGB_B = new System.Windows.Forms.PictureBox();
			this.pbox_RGB_G = new System.Windows.Forms.PictureBox();
			this.pbox_RGB_R = new System.Windows.Forms.PictureBox();
			this.lab_RGB_B = new System.Windows.Forms.Label();
			this.lab_RGB_G = new System.Windows.Forms.Label();
			this.lab_RGB_R = new System.Windows.Forms.Label();
			this.scrb_RGB_B = new System.Windows.Forms.HScrollBar();
			this.scrb_RGB_G = new System.Windows.Forms.HScrollBar();
			this.scrb_RGB_R = new System.Windows.Forms.HScrollBar();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.pbox_YUV_V = new System.Windows.Forms.PictureBox();
			this.pbox_YUV_U = new System.Windows.Forms.PictureBox();
			this.pbox_YUV_Y = new System.Windows.Forms.PictureBox();
			this.updn_YUV_V = new System.Windows.Forms.NumericUpDown();
			this.updn_YUV_U = new System.Windows.Forms.NumericUpDown();
			this.updn_YUV_Y = new System.Windows.Forms.NumericUpDown();
			this.lab_YUV_V = new System.Windows.Forms.Label();
			this.lab_YUV_U = new System.Windows.Forms.Label();
			this.lab_YUV_Y = new System.Windows.Forms.Label();
			this.scrb_YUV_V = new System.Windows.Forms.HScrollBar();
			this.scrb_YUV_U = new System.Windows.Forms.HScrollBar();
			this.scrb_YUV_Y = new System.Windows.Forms.HScrollBar();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Palette)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updn_BlueBalance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_GreenBalance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_RedBalance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_Contrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_Brightness)).BeginInit();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_HSL_L)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_HSL_S)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_HSL_L)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_HSL_S)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_HSL_H)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_HSL_H)).BeginInit();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updn_RGB_B)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_RGB_G)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_RGB_R)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_RGB_B)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_RGB_G)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_RGB_R)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_YUV_V)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_YUV_U)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_YUV_Y)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_YUV_V)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_YUV_U)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_YUV_Y)).BeginInit();
			this.SuspendLayout();
			// 
			// pbox_Palette
			// 
			this.pbox_Palette.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_Palette.Location = new System.Drawing.Point(8, 32);
			this.pbox_Palette.Name = "pbox_Palette";
			this.pbox_Palette.Size = new System.Drawing.Size(280, 64);
			this.pbox_Palette.TabIndex = 0;
			this.pbox_Palette.TabStop = false;
			this.pbox_Palette.MouseLeave += new System.EventHandler(this.pbox_Palette_MouseLeave);
			this.pbox_Palette.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_Palette_MouseMove);
			this.pbox_Palette.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_Palette_MouseDown);
			this.pbox_Palette.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Palette_Paint);
			// 
			// chk_LuminanceOrder
			// 
			this.chk_LuminanceOrder.AutoSize = true;
			this.chk_LuminanceOrder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chk_LuminanceOrder.Location = new System.Drawing.Point(300, 32);
			this.chk_LuminanceOrder.Name = "chk_LuminanceOrder";
			this.chk_LuminanceOrder.Size = new System.Drawing.Size(150, 17);
			this.chk_LuminanceOrder.TabIndex = 1;
			this.chk_LuminanceOrder.Text = "Luminance Order (VIC-II )";
			this.chk_LuminanceOrder.UseVisualStyleBackColor = true;
			this.chk_LuminanceOrder.CheckedChanged += new System.EventHandler(this.chk_LuminanceOrder_CheckedChanged);
			// 
			// chk_Greyscale
			// 
			this.chk_Greyscale.AutoSize = true;
			this.chk_Greyscale.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chk_Greyscale.Location = new System.Drawing.Point(300, 52);
			this.chk_Greyscale.Name = "chk_Greyscale";
			this.chk_Greyscale.Size = new System.Drawing.Size(102, 17);
			this.chk_Greyscale.TabIndex = 2;
			this.chk_Greyscale.Text = "Show Greyscale";
			this.chk_Greyscale.UseVisualStyleBackColor = true;
			this.chk_Greyscale.CheckedChanged += new System.EventHandler(this.chk_Greyscale_CheckedChanged);
			// 
			// btn_Ok
			// 
			this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_Ok.Location = new System.Drawing.Point(304, 459);
			this.btn_Ok.Name = "btn_Ok";
			this.btn_Ok.Size = new System.Drawing.Size(75, 23);
			this.btn_Ok.TabIndex = 5;
			this.btn_Ok.Text = "Ok";
			this.btn_Ok.UseVisualStyleBackColor = true;
			this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLbl_Info});
			this.statusStrip1.Location = new System.Drawing.Point(0, 491);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(465, 22);
			this.statusStrip1.TabIndex = 8;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsLbl_Info
			// 
			this.tsLbl_Info.Name = "tsLbl_Info";
			this.tsLbl_Info.Size = new System.Drawing.Size(450, 17);
			this.tsLbl_Info.Spring = true;
			this.tsLbl_Info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbox_Presets
			// 
			this.cbox_Presets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbox_Presets.FormattingEnabled = true;
			this.cbox_Presets.Location = new System.Drawing.Point(8, 120);
			this.cbox_Presets.Name = "cbox_Presets";
			this.cbox_Presets.Size = new System.Drawing.Size(116, 21);
			this.cbox_Presets.TabIndex = 12;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "Presets";
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(380, 459);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
			this.btn_Cancel.TabIndex = 17;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
			// 
			// btn_LoadPreset
			// 
			this.btn_LoadPreset.Location = new System.Drawing.Point(132, 116);
			this.btn_LoadPreset.Name = "btn_LoadPreset";
			this.btn_LoadPreset.Size = new System.Drawing.Size(40, 23);
			this.btn_LoadPreset.TabIndex = 19;
			this.btn_LoadPreset.Text = "Load";
			this.btn_LoadPreset.UseVisualStyleBackColor = true;
			this.btn_LoadPreset.Click += new System.EventHandler(this.btn_LoadPreset_Click);
			// 
			// chk_ShowFiltered
			// 
			this.chk_ShowFiltered.AutoSize = true;
			this.chk_ShowFiltered.Checked = true;
			this.chk_ShowFiltered.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk_ShowFiltered.Location = new System.Drawing.Point(300, 72);
			this.chk_ShowFiltered.Name = "chk_ShowFiltered";
			this.chk_ShowFiltered.Size = new System.Drawing.Size(91, 17);
			this.chk_ShowFiltered.TabIndex = 20;
			this.chk_ShowFiltered.Text = "Show Filtered";
			this.chk_ShowFiltered.UseVisualStyleBackColor = true;
			this.chk_ShowFiltered.CheckedChanged += new System.EventHandler(this.chk_ShowFiltered_CheckedChanged);
			// 
			// menuStrip1
			// 
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_FILE,
            this.mnu_OPTIONS});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip1.Size = new System.Drawing.Size(465, 24);
			this.menuStrip1.TabIndex = 21;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// mnu_FILE
			// 
			this.mnu_FILE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_OpenPalette,
            this.mnu_SavePalette});
			this.mnu_FILE.Name = "mnu_FILE";
			this.mnu_FILE.Size = new System.Drawing.Size(35, 20);
			this.mnu_FILE.Text = "File";
			// 
			// mnu_OpenPalette
			// 
			this.mnu_OpenPalette.Image = ((System.Drawing.Image)(resources.GetObject("mnu_OpenPalette.Image")));
			this.mnu_OpenPalette.Name = "mnu_OpenPalette";
			this.mnu_OpenPalette.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.mnu_OpenPalette.Size = new System.Drawing.Size(191, 24);
			this.mnu_OpenPalette.Text = "Open Palette...";
			this.mnu_OpenPalette.Click += new System.EventHandler(this.mnu_OpenPalette_Click);
			// 
			// mnu_SavePalette
			// 
			this.mnu_SavePalette.Image = ((System.Drawing.Image)(resources.GetObject("mnu_SavePalette.Image")));
			this.mnu_SavePalette.Name = "mnu_SavePalette";
			this.mnu_SavePalette.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.mnu_SavePalette.Size = new System.Drawing.Size(191, 24);
			this.mnu_SavePalette.Text = "Save Palette...";
			this.mnu_SavePalette.Click += new System.EventHandler(this.mnu_SavePalette_Click);
			// 
			// mnu_OPTIONS
			// 
			this.mnu_OPTIONS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ResetFilters,
            this.mnu_ApplyResetFilters,
            this.toolStripSeparator1,
            this.mnu_PaletteToGreyscale});
			this.mnu_OPTIONS.Name = "mnu_OPTIONS";
			this.mnu_OPTIONS.Size = new System.Drawing.Size(56, 20);
			this.mnu_OPTIONS.Text = "Options";
			// 
			// mnu_ResetFilters
			// 
			this.mnu_ResetFilters.Name = "mnu_ResetFilters";
			this.mnu_ResetFilters.Size = new System.Drawing.Size(202, 22);
			this.mnu_ResetFilters.Text = "Reset Palette Filters";
			this.mnu_ResetFilters.Click += new System.EventHandler(this.mnu_ResetFilters_Click);
			// 
			// mnu_ApplyResetFilters
			// 
			this.mnu_ApplyResetFilters.Name = "mnu_ApplyResetFilters";
			this.mnu_ApplyResetFilters.Size = new System.Drawing.Size(202, 22);
			this.mnu_ApplyResetFilters.Text = "Apply/Reset Palette Filters";
			this.mnu_ApplyResetFilters.Click += new System.EventHandler(this.mnu_ApplyResetFilters_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
			// 
			// mnu_PaletteToGreyscale
			// 
			this.mnu_PaletteToGreyscale.Name = "mnu_PaletteToGreyscale";
			this.mnu_PaletteToGreyscale.Size = new System.Drawing.Size(202, 22);
			this.mnu_PaletteToGreyscale.Text = "Palette to Greyscale";
			this.mnu_PaletteToGreyscale.Click += new System.EventHandler(this.mnu_PaletteToGreyscale_Click);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.updn_BlueBalance);
			this.tabPage4.Controls.Add(this.updn_GreenBalance);
			this.tabPage4.Controls.Add(this.updn_RedBalance);
			this.tabPage4.Controls.Add(this.lab_BlueBalance);
			this.tabPage4.Controls.Add(this.lab_GreenBalance);
			this.tabPage4.Controls.Add(this.lab_RedBalance);
			this.tabPage4.Controls.Add(this.scrb_BlueBalance);
			this.tabPage4.Controls.Add(this.scrb_GreenBalance);
			this.tabPage4.Controls.Add(this.scrb_RedBalance);
			this.tabPage4.Controls.Add(this.chk_LockBW);
			this.tabPage4.Controls.Add(this.updn_Contrast);
			this.tabPage4.Controls.Add(this.scrb_Contrast);
			this.tabPage4.Controls.Add(this.lab_Contrast);
			this.tabPage4.Controls.Add(this.updn_Brightness);
			this.tabPage4.Controls.Add(this.scrb_Brightness);
			this.tabPage4.Controls.Add(this.lab_Brightness);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(440, 266);
			this.tabPage4.TabIndex = 2;
			this.tabPage4.Text = "Palette Filters";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// updn_BlueBalance
			// 
			this.updn_BlueBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_BlueBalance.Location = new System.Drawing.Point(376, 208);
			this.updn_BlueBalance.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.updn_BlueBalance.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.updn_BlueBalance.Name = "updn_BlueBalance";
			this.updn_BlueBalance.Size = new System.Drawing.Size(52, 21);
			this.updn_BlueBalance.TabIndex = 15;
			this.updn_BlueBalance.ValueChanged += new System.EventHandler(this.updn_filter_ValueChanged);
			// 
			// updn_GreenBalance
			// 
			this.updn_GreenBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_GreenBalance.Location = new System.Drawing.Point(376, 164);
			this.updn_GreenBalance.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.updn_GreenBalance.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.updn_GreenBalance.Name = "updn_GreenBalance";
			this.updn_GreenBalance.Size = new System.Drawing.Size(52, 21);
			this.updn_GreenBalance.TabIndex = 14;
			this.updn_GreenBalance.ValueChanged += new System.EventHandler(this.updn_filter_ValueChanged);
			// 
			// updn_RedBalance
			// 
			this.updn_RedBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_RedBalance.Location = new System.Drawing.Point(376, 116);
			this.updn_RedBalance.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.updn_RedBalance.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.updn_RedBalance.Name = "updn_RedBalance";
			this.updn_RedBalance.Size = new System.Drawing.Size(52, 21);
			this.updn_RedBalance.TabIndex = 13;
			this.updn_RedBalance.ValueChanged += new System.EventHandler(this.updn_filter_ValueChanged);
			// 
			// lab_BlueBalance
			// 
			this.lab_BlueBalance.AutoSize = true;
			this.lab_BlueBalance.Location = new System.Drawing.Point(8, 188);
			this.lab_BlueBalance.Name = "lab_BlueBalance";
			this.lab_BlueBalance.Size = new System.Drawing.Size(67, 13);
			this.lab_BlueBalance.TabIndex = 12;
			this.lab_BlueBalance.Text = "Blue Balance";
			// 
			// lab_GreenBalance
			// 
			this.lab_GreenBalance.AutoSize = true;
			this.lab_GreenBalance.Location = new System.Drawing.Point(8, 144);
			this.lab_GreenBalance.Name = "lab_GreenBalance";
			this.lab_GreenBalance.Size = new System.Drawing.Size(76, 13);
			this.lab_GreenBalance.TabIndex = 11;
			this.lab_GreenBalance.Text = "Green Balance";
			// 
			// lab_RedBalance
			// 
			this.lab_RedBalance.AutoSize = true;
			this.lab_RedBalance.Location = new System.Drawing.Point(8, 100);
			this.lab_RedBalance.Name = "lab_RedBalance";
			this.lab_RedBalance.Size = new System.Drawing.Size(66, 13);
			this.lab_RedBalance.TabIndex = 10;
			this.lab_RedBalance.Text = "Red Balance";
			// 
			// scrb_BlueBalance
			// 
			this.scrb_BlueBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_BlueBalance.LargeChange = 1;
			this.scrb_BlueBalance.Location = new System.Drawing.Point(8, 208);
			this.scrb_BlueBalance.Maximum = 127;
			this.scrb_BlueBalance.Minimum = -128;
			this.scrb_BlueBalance.Name = "scrb_BlueBalance";
			this.scrb_BlueBalance.Size = new System.Drawing.Size(360, 16);
			this.scrb_BlueBalance.TabIndex = 9;
			this.scrb_BlueBalance.ValueChanged += new System.EventHandler(this.scrb_filter_ValueChanged);
			// 
			// scrb_GreenBalance
			// 
			this.scrb_GreenBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_GreenBalance.LargeChange = 1;
			this.scrb_GreenBalance.Location = new System.Drawing.Point(8, 164);
			this.scrb_GreenBalance.Maximum = 127;
			this.scrb_GreenBalance.Minimum = -128;
			this.scrb_GreenBalance.Name = "scrb_GreenBalance";
			this.scrb_GreenBalance.Size = new System.Drawing.Size(360, 16);
			this.scrb_GreenBalance.TabIndex = 8;
			this.scrb_GreenBalance.ValueChanged += new System.EventHandler(this.scrb_filter_ValueChanged);
			// 
			// scrb_RedBalance
			// 
			this.scrb_RedBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_RedBalance.LargeChange = 1;
			this.scrb_RedBalance.Location = new System.Drawing.Point(8, 120);
			this.scrb_RedBalance.Maximum = 127;
			this.scrb_RedBalance.Minimum = -128;
			this.scrb_RedBalance.Name = "scrb_RedBalance";
			this.scrb_RedBalance.Size = new System.Drawing.Size(360, 16);
			this.scrb_RedBalance.TabIndex = 7;
			this.scrb_RedBalance.ValueChanged += new System.EventHandler(this.scrb_filter_ValueChanged);
			// 
			// chk_LockBW
			// 
			this.chk_LockBW.AutoSize = true;
			this.chk_LockBW.Location = new System.Drawing.Point(8, 236);
			this.chk_LockBW.Name = "chk_LockBW";
			this.chk_LockBW.Size = new System.Drawing.Size(129, 17);
			this.chk_LockBW.TabIndex = 6;
			this.chk_LockBW.Text = "Lock Black and White ";
			this.chk_LockBW.UseVisualStyleBackColor = true;
			this.chk_LockBW.CheckedChanged += new System.EventHandler(this.chk_LockBW_CheckedChanged);
			// 
			// updn_Contrast
			// 
			this.updn_Contrast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_Contrast.Location = new System.Drawing.Point(376, 76);
			this.updn_Contrast.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.updn_Contrast.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.updn_Contrast.Name = "updn_Contrast";
			this.updn_Contrast.Size = new System.Drawing.Size(52, 21);
			this.updn_Contrast.TabIndex = 5;
			this.updn_Contrast.ValueChanged += new System.EventHandler(this.updn_filter_ValueChanged);
			// 
			// scrb_Contrast
			// 
			this.scrb_Contrast.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_Contrast.LargeChange = 1;
			this.scrb_Contrast.Location = new System.Drawing.Point(8, 76);
			this.scrb_Contrast.Maximum = 127;
			this.scrb_Contrast.Minimum = -128;
			this.scrb_Contrast.Name = "scrb_Contrast";
			this.scrb_Contrast.Size = new System.Drawing.Size(360, 16);
			this.scrb_Contrast.TabIndex = 4;
			this.scrb_Contrast.ValueChanged += new System.EventHandler(this.scrb_filter_ValueChanged);
			// 
			// lab_Contrast
			// 
			this.lab_Contrast.AutoSize = true;
			this.lab_Contrast.Location = new System.Drawing.Point(8, 56);
			this.lab_Contrast.Name = "lab_Contrast";
			this.lab_Contrast.Size = new System.Drawing.Size(49, 13);
			this.lab_Contrast.TabIndex = 3;
			this.lab_Contrast.Text = "Contrast";
			// 
			// updn_Brightness
			// 
			this.updn_Brightness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_Brightness.Location = new System.Drawing.Point(376, 32);
			this.updn_Brightness.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.updn_Brightness.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.updn_Brightness.Name = "updn_Brightness";
			this.updn_Brightness.Size = new System.Drawing.Size(52, 21);
			this.updn_Brightness.TabIndex = 2;
			this.updn_Brightness.ValueChanged += new System.EventHandler(this.updn_filter_ValueChanged);
			// 
			// scrb_Brightness
			// 
			this.scrb_Brightness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_Brightness.LargeChange = 1;
			this.scrb_Brightness.Location = new System.Drawing.Point(8, 32);
			this.scrb_Brightness.Maximum = 127;
			this.scrb_Brightness.Minimum = -128;
			this.scrb_Brightness.Name = "scrb_Brightness";
			this.scrb_Brightness.Size = new System.Drawing.Size(360, 16);
			this.scrb_Brightness.TabIndex = 1;
			this.scrb_Brightness.ValueChanged += new System.EventHandler(this.scrb_filter_ValueChanged);
			// 
			// lab_Brightness
			// 
			this.lab_Brightness.AutoSize = true;
			this.lab_Brightness.Location = new System.Drawing.Point(8, 12);
			this.lab_Brightness.Name = "lab_Brightness";
			this.lab_Brightness.Size = new System.Drawing.Size(57, 13);
			this.lab_Brightness.TabIndex = 0;
			this.lab_Brightness.Text = "Brightness";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.pbox_HSL_L);
			this.tabPage2.Controls.Add(this.pbox_HSL_S);
			this.tabPage2.Controls.Add(this.updn_HSL_L);
			this.tabPage2.Controls.Add(this.updn_HSL_S);
			this.tabPage2.Controls.Add(this.updn_HSL_H);
			this.tabPage2.Controls.Add(this.pbox_HSL_H);
			this.tabPage2.Controls.Add(this.lab_HSL_L);
			this.tabPage2.Controls.Add(this.lab_HSL_S);
			this.tabPage2.Controls.Add(this.scrb_HSL_H);
			this.tabPage2.Controls.Add(this.scrb_HSL_L);
			this.tabPage2.Controls.Add(this.lab_HSL_H);
			this.tabPage2.Controls.Add(this.scrb_HSL_S);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(440, 266);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Colour HSL";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// pbox_HSL_L
			// 
			this.pbox_HSL_L.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_HSL_L.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_HSL_L.Location = new System.Drawing.Point(8, 188);
			this.pbox_HSL_L.Name = "pbox_HSL_L";
			this.pbox_HSL_L.Size = new System.Drawing.Size(360, 16);
			this.pbox_HSL_L.TabIndex = 21;
			this.pbox_HSL_L.TabStop = false;
			this.pbox_HSL_L.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_HSL_L_Paint);
			// 
			// pbox_HSL_S
			// 
			this.pbox_HSL_S.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_HSL_S.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_HSL_S.Location = new System.Drawing.Point(8, 120);
			this.pbox_HSL_S.Name = "pbox_HSL_S";
			this.pbox_HSL_S.Size = new System.Drawing.Size(360, 16);
			this.pbox_HSL_S.TabIndex = 20;
			this.pbox_HSL_S.TabStop = false;
			this.pbox_HSL_S.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_HSL_S_Paint);
			// 
			// updn_HSL_L
			// 
			this.updn_HSL_L.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_HSL_L.Location = new System.Drawing.Point(376, 168);
			this.updn_HSL_L.Name = "updn_HSL_L";
			this.updn_HSL_L.Size = new System.Drawing.Size(52, 21);
			this.updn_HSL_L.TabIndex = 19;
			this.updn_HSL_L.ValueChanged += new System.EventHandler(this.updn_HSL_ValueChanged);
			// 
			// updn_HSL_S
			// 
			this.updn_HSL_S.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_HSL_S.Location = new System.Drawing.Point(376, 100);
			this.updn_HSL_S.Name = "updn_HSL_S";
			this.updn_HSL_S.Size = new System.Drawing.Size(52, 21);
			this.updn_HSL_S.TabIndex = 18;
			this.updn_HSL_S.ValueChanged += new System.EventHandler(this.updn_HSL_ValueChanged);
			// 
			// updn_HSL_H
			// 
			this.updn_HSL_H.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_HSL_H.Location = new System.Drawing.Point(376, 32);
			this.updn_HSL_H.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
			this.updn_HSL_H.Name = "updn_HSL_H";
			this.updn_HSL_H.Size = new System.Drawing.Size(52, 21);
			this.updn_HSL_H.TabIndex = 17;
			this.updn_HSL_H.ValueChanged += new System.EventHandler(this.updn_HSL_ValueChanged);
			// 
			// pbox_HSL_H
			// 
			this.pbox_HSL_H.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_HSL_H.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_HSL_H.Location = new System.Drawing.Point(8, 52);
			this.pbox_HSL_H.Name = "pbox_HSL_H";
			this.pbox_HSL_H.Size = new System.Drawing.Size(360, 16);
			this.pbox_HSL_H.TabIndex = 7;
			this.pbox_HSL_H.TabStop = false;
			this.pbox_HSL_H.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_HSL_H_Paint);
			// 
			// lab_HSL_L
			// 
			this.lab_HSL_L.AutoSize = true;
			this.lab_HSL_L.Location = new System.Drawing.Point(8, 148);
			this.lab_HSL_L.Name = "lab_HSL_L";
			this.lab_HSL_L.Size = new System.Drawing.Size(52, 13);
			this.lab_HSL_L.TabIndex = 4;
			this.lab_HSL_L.Text = "Lightness";
			// 
			// lab_HSL_S
			// 
			this.lab_HSL_S.AutoSize = true;
			this.lab_HSL_S.Location = new System.Drawing.Point(8, 80);
			this.lab_HSL_S.Name = "lab_HSL_S";
			this.lab_HSL_S.Size = new System.Drawing.Size(57, 13);
			this.lab_HSL_S.TabIndex = 10;
			this.lab_HSL_S.Text = "Saturation";
			// 
			// scrb_HSL_H
			// 
			this.scrb_HSL_H.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_HSL_H.LargeChange = 1;
			this.scrb_HSL_H.Location = new System.Drawing.Point(8, 32);
			this.scrb_HSL_H.Maximum = 359;
			this.scrb_HSL_H.Name = "scrb_HSL_H";
			this.scrb_HSL_H.Size = new System.Drawing.Size(360, 16);
			this.scrb_HSL_H.TabIndex = 14;
			this.scrb_HSL_H.ValueChanged += new System.EventHandler(this.scrb_HSL_ValueChanged);
			// 
			// scrb_HSL_L
			// 
			this.scrb_HSL_L.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_HSL_L.LargeChange = 1;
			this.scrb_HSL_L.Location = new System.Drawing.Point(8, 168);
			this.scrb_HSL_L.Name = "scrb_HSL_L";
			this.scrb_HSL_L.Size = new System.Drawing.Size(360, 16);
			this.scrb_HSL_L.TabIndex = 16;
			this.scrb_HSL_L.ValueChanged += new System.EventHandler(this.scrb_HSL_ValueChanged);
			// 
			// lab_HSL_H
			// 
			this.lab_HSL_H.AutoSize = true;
			this.lab_HSL_H.Location = new System.Drawing.Point(8, 12);
			this.lab_HSL_H.Name = "lab_HSL_H";
			this.lab_HSL_H.Size = new System.Drawing.Size(26, 13);
			this.lab_HSL_H.TabIndex = 9;
			this.lab_HSL_H.Text = "Hue";
			// 
			// scrb_HSL_S
			// 
			this.scrb_HSL_S.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_HSL_S.LargeChange = 1;
			this.scrb_HSL_S.Location = new System.Drawing.Point(8, 100);
			this.scrb_HSL_S.Name = "scrb_HSL_S";
			this.scrb_HSL_S.Size = new System.Drawing.Size(360, 16);
			this.scrb_HSL_S.TabIndex = 15;
			this.scrb_HSL_S.ValueChanged += new System.EventHandler(this.scrb_HSL_ValueChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.lab_RGB);
			this.tabPage1.Controls.Add(this.tbox_RGB);
			this.tabPage1.Controls.Add(this.updn_RGB_B);
			this.tabPage1.Controls.Add(this.updn_RGB_G);
			this.tabPage1.Controls.Add(this.updn_RGB_R);
			this.tabPage1.Controls.Add(this.pbox_RGB_B);
			this.tabPage1.Controls.Add(this.pbox_RGB_G);
			this.tabPage1.Controls.Add(this.pbox_RGB_R);
			this.tabPage1.Controls.Add(this.lab_RGB_B);
			this.tabPage1.Controls.Add(this.lab_RGB_G);
			this.tabPage1.Controls.Add(this.lab_RGB_R);
			this.tabPage1.Controls.Add(this.scrb_RGB_B);
			this.tabPage1.Controls.Add(this.scrb_RGB_G);
			this.tabPage1.Controls.Add(this.scrb_RGB_R);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(440, 266);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Colour RGB";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// lab_RGB
			// 
			this.lab_RGB.AutoSize = true;
			this.lab_RGB.Location = new System.Drawing.Point(8, 224);
			this.lab_RGB.Name = "lab_RGB";
			this.lab_RGB.Size = new System.Drawing.Size(38, 13);
			this.lab_RGB.TabIndex = 13;
			this.lab_RGB.Text = "RGB #";
			// 
			// tbox_RGB
			// 
			this.tbox_RGB.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbox_RGB.Location = new System.Drawing.Point(48, 220);
			this.tbox_RGB.MaxLength = 6;
			this.tbox_RGB.Name = "tbox_RGB";
			this.tbox_RGB.Size = new System.Drawing.Size(60, 21);
			this.tbox_RGB.TabIndex = 12;
			this.tbox_RGB.Text = "000000";
			this.tbox_RGB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbox_RGB_KeyDown);
			this.tbox_RGB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbox_RGB_KeyPress);
			// 
			// updn_RGB_B
			// 
			this.updn_RGB_B.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_RGB_B.Location = new System.Drawing.Point(376, 168);
			this.updn_RGB_B.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.updn_RGB_B.Name = "updn_RGB_B";
			this.updn_RGB_B.Size = new System.Drawing.Size(52, 21);
			this.updn_RGB_B.TabIndex = 11;
			this.updn_RGB_B.ValueChanged += new System.EventHandler(this.updn_RGB_ValueChanged);
			// 
			// updn_RGB_G
			// 
			this.updn_RGB_G.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_RGB_G.Location = new System.Drawing.Point(376, 100);
			this.updn_RGB_G.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.updn_RGB_G.Name = "updn_RGB_G";
			this.updn_RGB_G.Size = new System.Drawing.Size(52, 21);
			this.updn_RGB_G.TabIndex = 10;
			this.updn_RGB_G.ValueChanged += new System.EventHandler(this.updn_RGB_ValueChanged);
			// 
			// updn_RGB_R
			// 
			this.updn_RGB_R.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_RGB_R.Location = new System.Drawing.Point(376, 32);
			this.updn_RGB_R.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.updn_RGB_R.Name = "updn_RGB_R";
			this.updn_RGB_R.Size = new System.Drawing.Size(52, 21);
			this.updn_RGB_R.TabIndex = 9;
			this.updn_RGB_R.ValueChanged += new System.EventHandler(this.updn_RGB_ValueChanged);
			// 
			// pbox_RGB_B
			// 
			this.pbox_RGB_B.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_RGB_B.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_RGB_B.Location = new System.Drawing.Point(8, 188);
			this.pbox_RGB_B.Name = "pbox_RGB_B";
			this.pbox_RGB_B.Size = new System.Drawing.Size(360, 16);
			this.pbox_RGB_B.TabIndex = 8;
			this.pbox_RGB_B.TabStop = false;
			this.pbox_RGB_B.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_RGB_B_Paint);
			// 
			// pbox_RGB_G
			// 
			this.pbox_RGB_G.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_RGB_G.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_RGB_G.Location = new System.Drawing.Point(8, 120);
			this.pbox_RGB_G.Name = "pbox_RGB_G";
			this.pbox_RGB_G.Size = new System.Drawing.Size(360, 16);
			this.pbox_RGB_G.TabIndex = 7;
			this.pbox_RGB_G.TabStop = false;
			this.pbox_RGB_G.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_RGB_G_Paint);
			// 
			// pbox_RGB_R
			// 
			this.pbox_RGB_R.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_RGB_R.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_RGB_R.Location = new System.Drawing.Point(8, 52);
			this.pbox_RGB_R.Name = "pbox_RGB_R";
			this.pbox_RGB_R.Size = new System.Drawing.Size(360, 16);
			this.pbox_RGB_R.TabIndex = 6;
			this.pbox_RGB_R.TabStop = false;
			this.pbox_RGB_R.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_RGB_R_Paint);
			// 
			// lab_RGB_B
			// 
			this.lab_RGB_B.AutoSize = true;
			this.lab_RGB_B.Location = new System.Drawing.Point(8, 148);
			this.lab_RGB_B.Name = "lab_RGB_B";
			this.lab_RGB_B.Size = new System.Drawing.Size(27, 13);
			this.lab_RGB_B.TabIndex = 5;
			this.lab_RGB_B.Text = "Blue";
			// 
			// lab_RGB_G
			// 
			this.lab_RGB_G.AutoSize = true;
			this.lab_RGB_G.Location = new System.Drawing.Point(8, 80);
			this.lab_RGB_G.Name = "lab_RGB_G";
			this.lab_RGB_G.Size = new System.Drawing.Size(36, 13);
			this.lab_RGB_G.TabIndex = 4;
			this.lab_RGB_G.Text = "Green";
			// 
			// lab_RGB_R
			// 
			this.lab_RGB_R.AutoSize = true;
			this.lab_RGB_R.Location = new System.Drawing.Point(8, 12);
			this.lab_RGB_R.Name = "lab_RGB_R";
			this.lab_RGB_R.Size = new System.Drawing.Size(26, 13);
			this.lab_RGB_R.TabIndex = 3;
			this.lab_RGB_R.Text = "Red";
			// 
			// scrb_RGB_B
			// 
			this.scrb_RGB_B.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_RGB_B.LargeChange = 1;
			this.scrb_RGB_B.Location = new System.Drawing.Point(8, 168);
			this.scrb_RGB_B.Maximum = 255;
			this.scrb_RGB_B.Name = "scrb_RGB_B";
			this.scrb_RGB_B.Size = new System.Drawing.Size(360, 16);
			this.scrb_RGB_B.TabIndex = 2;
			this.scrb_RGB_B.ValueChanged += new System.EventHandler(this.scrb_RGB_ValueChanged);
			// 
			// scrb_RGB_G
			// 
			this.scrb_RGB_G.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_RGB_G.LargeChange = 1;
			this.scrb_RGB_G.Location = new System.Drawing.Point(8, 100);
			this.scrb_RGB_G.Maximum = 255;
			this.scrb_RGB_G.Name = "scrb_RGB_G";
			this.scrb_RGB_G.Size = new System.Drawing.Size(360, 16);
			this.scrb_RGB_G.TabIndex = 1;
			this.scrb_RGB_G.ValueChanged += new System.EventHandler(this.scrb_RGB_ValueChanged);
			// 
			// scrb_RGB_R
			// 
			this.scrb_RGB_R.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_RGB_R.LargeChange = 1;
			this.scrb_RGB_R.Location = new System.Drawing.Point(8, 32);
			this.scrb_RGB_R.Maximum = 255;
			this.scrb_RGB_R.Name = "scrb_RGB_R";
			this.scrb_RGB_R.Size = new System.Drawing.Size(360, 16);
			this.scrb_RGB_R.TabIndex = 0;
			this.scrb_RGB_R.ValueChanged += new System.EventHandler(this.scrb_RGB_ValueChanged);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControl1.Location = new System.Drawing.Point(8, 156);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(448, 292);
			this.tabControl1.TabIndex = 18;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.pbox_YUV_V);
			this.tabPage3.Controls.Add(this.pbox_YUV_U);
			this.tabPage3.Controls.Add(this.pbox_YUV_Y);
			this.tabPage3.Controls.Add(this.updn_YUV_V);
			this.tabPage3.Controls.Add(this.updn_YUV_U);
			this.tabPage3.Controls.Add(this.updn_YUV_Y);
			this.tabPage3.Controls.Add(this.lab_YUV_V);
			this.tabPage3.Controls.Add(this.lab_YUV_U);
			this.tabPage3.Controls.Add(this.lab_YUV_Y);
			this.tabPage3.Controls.Add(this.scrb_YUV_V);
			this.tabPage3.Controls.Add(this.scrb_YUV_U);
			this.tabPage3.Controls.Add(this.scrb_YUV_Y);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(440, 266);
			this.tabPage3.TabIndex = 3;
			this.tabPage3.Text = "Colour YUV";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// pbox_YUV_V
			// 
			this.pbox_YUV_V.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_YUV_V.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_YUV_V.Location = new System.Drawing.Point(8, 188);
			this.pbox_YUV_V.Name = "pbox_YUV_V";
			this.pbox_YUV_V.Size = new System.Drawing.Size(360, 16);
			this.pbox_YUV_V.TabIndex = 11;
			this.pbox_YUV_V.TabStop = false;
			this.pbox_YUV_V.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_YUV_V_Paint);
			// 
			// pbox_YUV_U
			// 
			this.pbox_YUV_U.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_YUV_U.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_YUV_U.Location = new System.Drawing.Point(8, 120);
			this.pbox_YUV_U.Name = "pbox_YUV_U";
			this.pbox_YUV_U.Size = new System.Drawing.Size(360, 16);
			this.pbox_YUV_U.TabIndex = 10;
			this.pbox_YUV_U.TabStop = false;
			this.pbox_YUV_U.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_YUV_U_Paint);
			// 
			// pbox_YUV_Y
			// 
			this.pbox_YUV_Y.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbox_YUV_Y.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_YUV_Y.Location = new System.Drawing.Point(8, 52);
			this.pbox_YUV_Y.Name = "pbox_YUV_Y";
			this.pbox_YUV_Y.Size = new System.Drawing.Size(360, 16);
			this.pbox_YUV_Y.TabIndex = 9;
			this.pbox_YUV_Y.TabStop = false;
			this.pbox_YUV_Y.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_YUV_Y_Paint);
			// 
			// updn_YUV_V
			// 
			this.updn_YUV_V.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_YUV_V.Location = new System.Drawing.Point(376, 168);
			this.updn_YUV_V.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.updn_YUV_V.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.updn_YUV_V.Name = "updn_YUV_V";
			this.updn_YUV_V.Size = new System.Drawing.Size(52, 21);
			this.updn_YUV_V.TabIndex = 8;
			this.updn_YUV_V.ValueChanged += new System.EventHandler(this.updn_YUV_ValueChanged);
			// 
			// updn_YUV_U
			// 
			this.updn_YUV_U.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_YUV_U.Location = new System.Drawing.Point(376, 100);
			this.updn_YUV_U.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.updn_YUV_U.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
			this.updn_YUV_U.Name = "updn_YUV_U";
			this.updn_YUV_U.Size = new System.Drawing.Size(52, 21);
			this.updn_YUV_U.TabIndex = 7;
			this.updn_YUV_U.ValueChanged += new System.EventHandler(this.updn_YUV_ValueChanged);
			// 
			// updn_YUV_Y
			// 
			this.updn_YUV_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updn_YUV_Y.Location = new System.Drawing.Point(376, 32);
			this.updn_YUV_Y.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.updn_YUV_Y.Name = "updn_YUV_Y";
			this.updn_YUV_Y.Size = new System.Drawing.Size(52, 21);
			this.updn_YUV_Y.TabIndex = 6;
			this.updn_YUV_Y.ValueChanged += new System.EventHandler(this.updn_YUV_ValueChanged);
			// 
			// lab_YUV_V
			// 
			this.lab_YUV_V.AutoSize = true;
			this.lab_YUV_V.Location = new System.Drawing.Point(12, 148);
			this.lab_YUV_V.Name = "lab_YUV_V";
			this.lab_YUV_V.Size = new System.Drawing.Size(96, 13);
			this.lab_YUV_V.TabIndex = 5;
			this.lab_YUV_V.Text = "V (Red Difference)";
			// 
			// lab_YUV_U
			// 
			this.lab_YUV_U.AutoSize = true;
			this.lab_YUV_U.Location = new System.Drawing.Point(8, 80);
			this.lab_YUV_U.Name = "lab_YUV_U";
			this.lab_YUV_U.Size = new System.Drawing.Size(98, 13);
			this.lab_YUV_U.TabIndex = 4;
			this.lab_YUV_U.Text = "U (Blue Difference)";
			// 
			// lab_YUV_Y
			// 
			this.lab_YUV_Y.AutoSize = true;
			this.lab_YUV_Y.Location = new System.Drawing.Point(8, 12);
			this.lab_YUV_Y.Name = "lab_YUV_Y";
			this.lab_YUV_Y.Size = new System.Drawing.Size(49, 13);
			this.lab_YUV_Y.TabIndex = 3;
			this.lab_YUV_Y.Text = "Y (Luma)";
			// 
			// scrb_YUV_V
			// 
			this.scrb_YUV_V.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_YUV_V.LargeChange = 1;
			this.scrb_YUV_V.Location = new System.Drawing.Point(8, 168);
			this.scrb_YUV_V.Maximum = 127;
			this.scrb_YUV_V.Minimum = -128;
			this.scrb_YUV_V.Name = "scrb_YUV_V";
			this.scrb_YUV_V.Size = new System.Drawing.Size(360, 16);
			this.scrb_YUV_V.TabIndex = 2;
			this.scrb_YUV_V.ValueChanged += new System.EventHandler(this.scrb_YUV_ValueChanged);
			// 
			// scrb_YUV_U
			// 
			this.scrb_YUV_U.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_YUV_U.LargeChange = 1;
			this.scrb_YUV_U.Location = new System.Drawing.Point(8, 100);
			this.scrb_YUV_U.Maximum = 127;
			this.scrb_YUV_U.Minimum = -128;
			this.scrb_YUV_U.Name = "scrb_YUV_U";
			this.scrb_YUV_U.Size = new System.Drawing.Size(360, 16);
			this.scrb_YUV_U.TabIndex = 1;
			this.scrb_YUV_U.ValueChanged += new System.EventHandler(this.scrb_YUV_ValueChanged);
			// 
			// scrb_YUV_Y
			// 
			this.scrb_YUV_Y.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scrb_YUV_Y.LargeChange = 1;
			this.scrb_YUV_Y.Location = new System.Drawing.Point(8, 32);
			this.scrb_YUV_Y.Maximum = 255;
			this.scrb_YUV_Y.Name = "scrb_YUV_Y";
			this.scrb_YUV_Y.Size = new System.Drawing.Size(360, 16);
			this.scrb_YUV_Y.TabIndex = 0;
			this.scrb_YUV_Y.ValueChanged += new System.EventHandler(this.scrb_YUV_ValueChanged);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.AutoUpgradeEnabled = false;
			this.saveFileDialog1.DefaultExt = "pal";
			this.saveFileDialog1.FileName = "Untitled";
			this.saveFileDialog1.Filter = "CharPad palette files (*.pal)|*.pal|Any file (*.*)|*.*";
			this.saveFileDialog1.Title = "Save Colour Palette";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.AutoUpgradeEnabled = false;
			this.openFileDialog1.DefaultExt = "pal";
			this.openFileDialog1.Filter = "CharPad palette files (*.pal)|*.pal|Any file (*.*)|*.*";
			this.openFileDialog1.Title = "Open Colour Palette";
			// 
			// Form_ColourPaletteSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(465, 513);
			this.Controls.Add(this.chk_ShowFiltered);
			this.Controls.Add(this.btn_LoadPreset);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cbox_Presets);
			this.Controls.Add(this.btn_Ok);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.chk_Greyscale);
			this.Controls.Add(this.chk_LuminanceOrder);
			this.Controls.Add(this.pbox_Palette);
			this.Controls.Add(this.tabControl1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(700, 540);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(473, 540);
			this.Name = "Form_ColourPaletteSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = "";
			this.Text = "Colour Palette Settings";
			((System.ComponentModel.ISupportInitialize)(this.pbox_Palette)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.updn_BlueBalance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_GreenBalance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_RedBalance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_Contrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_Brightness)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_HSL_L)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_HSL_S)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_HSL_L)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_HSL_S)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_HSL_H)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_HSL_H)).EndInit();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.updn_RGB_B)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_RGB_G)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_RGB_R)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_RGB_B)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_RGB_G)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_RGB_R)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_YUV_V)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_YUV_U)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbox_YUV_Y)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_YUV_V)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_YUV_U)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updn_YUV_Y)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Takes the project and colour manager, fills the base palettes and presets, zeroes the
		/// filters and selects entry 0.
		/// </summary>
		public Form_ColourPaletteSettings(CP_Project project, SOLDENIA_ColourManagerARGB coma)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// 
			// Setup Data
			//
			Proj = project;
			Coma = coma;
			
			// Builds the base from the manager's current compound values; the HSL and YUV views
			// follow at once, since UpdateForm reads all three.
			Pal_ARGB_Base = new SOLDENIA_ColourPaletteARGB(coma.PaletteColour_RegBright.GetCompoundValues(), "Temp");
			Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
			Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
			
			// ComboBox Items
			presets = new SOLDENIA_ColourPaletteARGB[4];
			// Presets are built once; the combo items use each preset's Name, so the item order
			// must stay the same as the array order.
			presets[0] = new SOLDENIA_ColourPaletteARGB(SOLDENIA_ColourPalettePresetsARGB.PeptoLight, "Default");
			presets[1] = new SOLDENIA_ColourPaletteARGB(SOLDENIA_ColourPalettePresetsARGB.Colodore, "Colodore");
			presets[2] = new SOLDENIA_ColourPaletteARGB(SOLDENIA_ColourPalettePresetsARGB.JamPal, "JamPal");
			presets[3] = new SOLDENIA_ColourPaletteARGB(SOLDENIA_ColourPalettePresetsARGB.Pepto, "Pepto");
			cbox_Presets.Items.Clear();
			cbox_Presets.Items.Add(presets[0].Name);
			cbox_Presets.Items.Add(presets[1].Name);
			cbox_Presets.Items.Add(presets[2].Name);
			cbox_Presets.Items.Add(presets[3].Name);
			// Selecting index 0 only sets the combo; a preset reaches the base palette only
			// through the Load button.
			cbox_Presets.SelectedIndex = 0;
			
			FilterBrightness=0;
			FilterContrast=0;
			FilterRedBalance=FilterGreenBalance=FilterBlueBalance=0;
			
			Cc=0; //First colour active
			
			PreventActions = false;
			
			// Fills every control and pushes the starting palette to Coma before the form is
			// shown.
			UpdateForm();
		}
		/// <summary>
		/// Central refresh called after every change. It reads the selected colour from the three
		/// base palettes, mirrors it and the filter values into the controls, rebuilds the filtered
		/// final palette, repaints and publishes it.
		/// </summary>
		public void UpdateForm()
		{
			//get base values
			int r, g, b, h, s, l, y, u, v;
			r = Pal_ARGB_Base.Items[Cc].R;
			g = Pal_ARGB_Base.Items[Cc].G;
			b = Pal_ARGB_Base.Items[Cc].B;
			
			h = Pal_HSL_Base.Items[Cc].H;
			s = Pal_HSL_Base.Items[Cc].S;
			l = Pal_HSL_Base.Items[Cc].L;
			
			y = Pal_YUV_Base.Items[Cc].Y;
			u = Pal_YUV_Base.Items[Cc].U;
			v = Pal_YUV_Base.Items[Cc].V;
			
			PreventActions = true; //Stop all actions to run without disruption
			
			//update and link scrollbars and number controls
			scrb_RGB_R.Value = r;
			// Each scrollbar and its up-down box are both set so they stay equal; each assignment
			// fires ValueChanged, which the guard turns into a no-op.
			updn_RGB_R.Value = (decimal)r;
			scrb_RGB_G.Value = g;
			updn_RGB_G.Value = (decimal)g;
			scrb_RGB_B.Value = b;
			updn_RGB_B.Value = (decimal)b;
			
			scrb_HSL_H.Value = h;
			updn_HSL_H.Value = (decimal)h;
			scrb_HSL_S.Value = s;
			updn_HSL_S.Value = (decimal)s;
			scrb_HSL_L.Value = l;
			updn_HSL_L.Value = (decimal)l;
			
			scrb_YUV_Y.Value = y;
			updn_YUV_Y.Value = (decimal)y;
			scrb_YUV_U.Value = u;
			updn_YUV_U.Value = (decimal)u;
			scrb_YUV_V.Value = v;
			updn_YUV_V.Value = (decimal)v;
			
			//Update Palette Filters
			scrb_Brightness.Value = FilterBrightness;
			// Filter controls are refreshed too, so a menu reset shows as zero.
			updn_Brightness.Value = (decimal)FilterBrightness;
			scrb_Contrast.Value = FilterContrast;
			updn_Contrast.Value = (decimal)FilterContrast;
			scrb_RedBalance.Value = FilterRedBalance;
			updn_RedBalance.Value = (decimal)FilterRedBalance;
			scrb_GreenBalance.Value = FilterGreenBalance;
			updn_GreenBalance.Value = (decimal)FilterGreenBalance;
			scrb_BlueBalance.Value = FilterBlueBalance;
			updn_BlueBalance.Value = (decimal)FilterBlueBalance;
			
			PreventActions = false; //Release control
			
			// Masking with 0xFFFFFF drops alpha; for example, a compound value of 0xFF123456 shows
			// as 123456. The text box has no change handler, so this write needs no guard.
			tbox_RGB.Text = ((Pal_ARGB_Base.Items[Cc].GetCompoundValue())&0xFFFFFF).ToString("X6"); //Update RGB (#) hex field 
			
			//Update FINAL palette with the base palette
			Pal_ARGB_Final = new SOLDENIA_ColourPaletteARGB(Pal_ARGB_Base.GetCompoundValues(), "Final");
			//Modify colours according to filters
			if (chk_ShowFiltered.Checked)
			{
				// Filters work on a fresh copy of the base each time, so moving a slider never
				// compounds earlier adjustments. Contrast runs first, then brightness, then
				// per-channel balance, each given the Lock Black and White state.
				Pal_ARGB_Final.AdjustContrast(FilterContrast, chk_LockBW.Checked);
				Pal_ARGB_Final.AdjustBrightness(FilterBrightness, chk_LockBW.Checked);
				// The three-value overload takes the red, green and blue balances.
				Pal_ARGB_Final.AdjustBrightness(FilterRedBalance, FilterGreenBalance, FilterBlueBalance, chk_LockBW.Checked);
			}
			
			
			//Update All Pictureboxes
			pbox_Palette.Refresh();
			// Every strip is repainted because each gradient is built around the current colour.
			pbox_RGB_R.Refresh();
			pbox_RGB_G.Refresh();
			pbox_RGB_B.Refresh();
			pbox_HSL_H.Refresh();
			pbox_HSL_S.Refresh();
			pbox_HSL_L.Refresh();
			pbox_YUV_Y.Refresh();
			pbox_YUV_U.Refresh();
			pbox_YUV_V.Refresh();
			
			//update *system* palette globally
			if (Coma != null && Pal_ARGB_Final != null) Coma.MakePalettes( Pal_ARGB_Final.GetCompoundValues() );
			// The Coma call above sends the final palette on every change, so the rest of the
			// program sees edits while the form is open; this flag then asks for the redraw.
			Proj.FormRequests.Rqst_UpdateAllForms = true; //This automatically updates pbox_FormColours too
		}
		/// <summary>
		/// Draws the 16 swatches as an 8 by 2 grid from a copy of the final palette, then frames
		/// the selected colour.
		/// </summary>
		private void pbox_Palette_Paint(object sender, PaintEventArgs e)
		{
			int i,x,y,c,sizew,sizeh;
			Int32 ClrValue;
			SolidBrush myBrush;
			
			// Identity order: cell n shows palette entry n.
			int[] LumaOrder = new int[ 16 ] {
				0x0,	// Black
				0x1,	// White
				0x2,	// Red
				0x3,	// Cyan
				0x4,	// Purple
				0x5,	// Green
				0x6,	// Blue
				0x7,	// Yellow
				0x8,	// Orange
				0x9,	// Brown
				0xA,	// Pink
				0xB,	// Grey
				0xC,	// MidGrey
				0xD,	// LightGreen
				0xE,	// LightBlue
				0xF,	// LightGrey
			};
			// Order used when the Luminance Order box is checked; cell n shows palette entry
			// VicIIorder[n].
			int[] VicIIorder = new int[ 16 ] {
				0,	// Black
				6,	// Blue
				2,	// Red
				4,	// Purple
				14, // LightBlue
				5,	// Green
				3,	// Cyan
				7,	// Yellow
				1,	// White
				9,	// Brown
				11, // DarkGrey
				8,	// Orange
				12, // MidGrey
				10, // Pink
				15, // LightGrey
				13	// LightGreen
			};
			int[] IndexOrder;
			
			
			// Greyscale is applied to this copy, so the checkbox changes only the display and
			// never Pal_ARGB_Final.
			SOLDENIA_ColourPaletteARGB myPal = new SOLDENIA_ColourPaletteARGB(Pal_ARGB_Final.GetCompoundValues(),"Temp" );
			
			if (chk_Greyscale.Checked) myPal.ToGrey();
			
			if (chk_LuminanceOrder.Checked) IndexOrder = VicIIorder;
			else IndexOrder = LumaOrder;
			
			myBrush = new SolidBrush(Color.Black);
			
			// At the designer size of 280 by 64, each cell is 35 by 32; integer division leaves
			// any remainder unpainted if the box is resized.
			sizew = pbox_Palette.Width/8;
			sizeh = pbox_Palette.Height/2;
			
			for (y=0;y<2;y++)
			{
				for (x=0;x<8;x++)
				{
					// Cell 10 (second row, third column) shows entry 10 in identity order, or
					// entry 11 in the other order.
					c = y*8+x;
					myBrush.Color = Color.FromArgb( (Int32)(myPal.Items[IndexOrder[c]].GetCompoundValue()));
					e.Graphics.FillRectangle(myBrush,x*sizew,y*sizeh,sizew,sizeh);
				}
			}
			
			//Determine which colour needs activating
			Pen myPen = new Pen(Color.Black);
			
			c=0;
			// Reverse lookup that finds the cell holding entry Cc. For example, with the
			// alternative order and Cc = 6 the match is cell 1, so the frame sits at x = 36, y =
			// 1.
			for (i=0;i<16;i++)
			{
				if (IndexOrder[i]==Cc) c=i;
			}
			
			x = ((c%8)*sizew)+1;
			y = ((c/8)*sizeh)+1;
			
			myPen.Color = Color.Black;
			myPen.Width = 2f;
			myPen.DashStyle = DashStyle.Solid;
			// Drawing white dots over a solid black line leaves the frame alternating black and
			// white.
			e.Graphics.DrawRectangle(myPen,x,y,sizew-2,sizeh-2);
			
			myPen.Color = Color.White;
			myPen.Width = 2f;
			myPen.DashStyle = DashStyle.Dot;
			e.Graphics.DrawRectangle(myPen,x,y,sizew-2,sizeh-2);
			
			// One brush and one pen serve every cell and the frame, and both are disposed here.
			myBrush.Dispose();
			myPen.Dispose();
		}
		/// <summary>
		/// Shows the name of the colour under the cursor in the status bar, mapping the cell
		/// through the same order table the painter uses.
		/// </summary>
		private void pbox_Palette_MouseMove(object sender, MouseEventArgs e)
		{
			int x,y,c;
			// Names are indexed by palette entry, not by cell.
			string[] C64colornames = new string[16] {
				"Black", // 0x0
				"White", // 0x1
				"Red", // 0x2
				"Cyan", // 0x3
				"Purple", // 0x4
				"Green", // 0x5
				"Blue", // 0x6
				"Yellow", // 0x7
				"Orange", // 0x8
				"Brown", // 0x9
				"Pink", // 0xA
				"Dark Grey", // 0xB
				"Mid Grey", // 0xC
				"Light Green", // 0xD
				"Light Blue", // 0xE
				"Light Grey", // 0xF
			};
			int[] LumaOrder = new int[ 16 ] {
				0x0,	// Black
				0x1,	// White
				0x2,	// Red
				0x3,	// Cyan
				0x4,	// Purple
				0x5,	// Green
				0x6,	// Blue
				0x7,	// Yellow
				0x8,	// Orange
				0x9,	// Brown
				0xA,	// Pink
				0xB,	// Grey
				0xC,	// MidGrey
				0xD,	// LightGreen
				0xE,	// LightBlue
				0xF,	// LightGrey
			};
			int[] VicIIorder = new int[ 16 ] {
				0,	// Black
				6,	// Blue
				2,	// Red
				4,	// Purple
				14, // LightBlue
				5,	// Green
				3,	// Cyan
				7,	// Yellow
				1,	// White
				9,	// Brown
				11, // DarkGrey
				8,	// Orange
				12, // MidGrey
				10, // Pink
				15, // LightGrey
				13	// LightGreen
			};
			int[] IndexOrder;
			
			//First ensure mouse is within the picturebox
			if (e.X>=0 && e.X<pbox_Palette.Width &&
			    e.Y>=0 && e.Y<pbox_Palette.Height)
			{
				// Example: at (100, 40) the column is 100/35 = 2 and the row is 40/32 = 1, giving
				// cell 10.
				x = e.X/(pbox_Palette.Width/8);
				y = e.Y/(pbox_Palette.Height/2);
				
				if (chk_LuminanceOrder.Checked) IndexOrder = VicIIorder;
				else IndexOrder = LumaOrder;
				
				// The cell is translated to its palette entry before the name lookup, so the label
				// matches the swatch drawn there.
				c = IndexOrder[(y*8)+x];
				
				tsLbl_Info.Text = "Colour : "+C64colornames[c];
			}
			
		}
		/// <summary>
		/// Makes the clicked swatch's palette entry the current colour and refreshes every control
		/// for it.
		/// </summary>
		private void pbox_Palette_MouseDown(object sender, MouseEventArgs e)
		{
			int x,y;
			int[] LumaOrder = new int[ 16 ] {
				0x0,	// Black
				0x1,	// White
				0x2,	// Red
				0x3,	// Cyan
				0x4,	// Purple
				0x5,	// Green
				0x6,	// Blue
				0x7,	// Yellow
				0x8,	// Orange
				0x9,	// Brown
				0xA,	// Pink
				0xB,	// Grey
				0xC,	// MidGrey
				0xD,	// LightGreen
				0xE,	// LightBlue
				0xF,	// LightGrey
			};
			int[] VicIIorder = new int[ 16 ] {
				0,	// Black
				6,	// Blue
				2,	// Red
				4,	// Purple
				14, // LightBlue
				5,	// Green
				3,	// Cyan
				7,	// Yellow
				1,	// White
				9,	// Brown
				11, // DarkGrey
				8,	// Orange
				12, // MidGrey
				10, // Pink
				15, // LightGrey
				13	// LightGreen
			};
			int[] IndexOrder;
			
			// Uses the same cell arithmetic and order tables as the painter and MouseMove; the
			// three copies of the tables must stay identical, or a click selects a different
			// colour from the one drawn.
			x = e.X/(pbox_Palette.Width/8);
			y = e.Y/(pbox_Palette.Height/2);
			
			if (chk_LuminanceOrder.Checked) IndexOrder = VicIIorder;
			else IndexOrder = LumaOrder;
			
			// Cc stores the palette entry, not the cell, so it stays valid when the display order
			// is switched.
			Cc = IndexOrder[(y*8)+x];
			
			//Selected a new colour, now update everything
			UpdateForm();
			
		}
		void pbox_Palette_MouseLeave(object sender, EventArgs e)
		{
			// Restores the status text when the cursor leaves the swatches.
			tsLbl_Info.Text = "Ready";
		}
		#region RGB

		/// <summary>
		/// Paints a red gradient with green and blue fixed at the current colour's values.
		/// </summary>
		private void pbox_RGB_R_Paint(object sender, PaintEventArgs e)
		{
			int x,r,g,b;
			Pen myPen;
			
			// Maps the box width onto 0..255; at the designer width of 360 the step is about
			// 0.711, so column 359 gives 255.
			float step = (256f/(float)pbox_RGB_R.Width);
			
			r = Pal_ARGB_Base.Items[Cc].R;
			g = Pal_ARGB_Base.Items[Cc].G;
			b = Pal_ARGB_Base.Items[Cc].B;
			
			myPen = new Pen(Color.FromArgb(r,g,b));

			for (x=0;x<pbox_RGB_R.Width;x++)
			{
				e.Graphics.DrawLine(myPen,x,0,x,pbox_RGB_R.Height);
				// The pen changes after each line, so column 0 shows the current colour and each
				// later column x uses the value computed for x - 1.
				myPen.Color = Color.FromArgb((int)(x*step),g,b);
			}
		}
		/// <summary>
		/// Green gradient with red and blue fixed, built the same way as the red strip.
		/// </summary>
		private void pbox_RGB_G_Paint(object sender, PaintEventArgs e)
		{
			int x,r,g,b;
			Pen myPen;
			
			float step = (256f/(float)pbox_RGB_G.Width);
			
			r = Pal_ARGB_Base.Items[Cc].R;
			g = Pal_ARGB_Base.Items[Cc].G;
			b = Pal_ARGB_Base.Items[Cc].B;
			
			myPen = new Pen(Color.FromArgb(r,g,b));

			for (x=0;x<pbox_RGB_G.Width;x++)
			{
				e.Graphics.DrawLine(myPen,x,0,x,pbox_RGB_G.Height);
				myPen.Color = Color.FromArgb(r,(int)(x*step),b);
			}
		}
		/// <summary>
		/// Blue gradient with red and green fixed, built the same way as the red strip.
		/// </summary>
		private void pbox_RGB_B_Paint(object sender, PaintEventArgs e)
		{
			int x,r,g,b;
			Pen myPen;
			
			float step = (256f/(float)pbox_RGB_B.Width);
			
			r = Pal_ARGB_Base.Items[Cc].R;
			g = Pal_ARGB_Base.Items[Cc].G;
			b = Pal_ARGB_Base.Items[Cc].B;
			
			myPen = new Pen(Color.FromArgb(r,g,b));

			for (x=0;x<pbox_RGB_B.Width;x++)
			{
				e.Graphics.DrawLine(myPen,x,0,x,pbox_RGB_B.Height);
				myPen.Color = Color.FromArgb(r,g,(int)(x*step));
			}
		}
		#endregion
		#region HSL
		
		/// <summary>
		/// Hue strip drawn at fixed saturation 100 and lightness 50, so it shows the same
		/// full-strength hues whatever colour is selected.
		/// </summary>
		void pbox_HSL_H_Paint(object sender, PaintEventArgs e)
		{
			int x;
			Pen myPen = new Pen(Color.Black);
			SOLDENIA_ColourHSL tempHSL;
			
			// At width 360 the step is exactly 1, giving one hue degree per column.
			float step = (360f / (float)pbox_HSL_H.Width );
			
			tempHSL = new SOLDENIA_ColourHSL(0,100,50);
			
			for (x=0;x<pbox_HSL_H.Width;x++)
			{
				tempHSL.H = (int)((float)x*step);
				myPen.Color = Color.FromArgb( (int)((tempHSL.ToColourARGB().GetCompoundValue())));
				
				e.Graphics.DrawLine(myPen,x,0,x,pbox_HSL_H.Height);
			}
		}
		void pbox_HSL_S_Paint(object sender, PaintEventArgs e)
		{
			int x;
			Pen myPen = new Pen(Color.Black);
			SOLDENIA_ColourHSL tempHSL;
			
			float step = (100f / (float)pbox_HSL_S.Width );
			
			// Works on a copy of the current HSL colour, so only S varies and the base palette is
			// left unchanged.
			tempHSL = Pal_HSL_Base.Items[Cc].Copy();
			
			for (x=0;x<pbox_HSL_S.Width;x++)
			{
				tempHSL.S = (int)((float)x*step);
				myPen.Color = Color.FromArgb( (int)((tempHSL.ToColourARGB().GetCompoundValue())));
				
				e.Graphics.DrawLine(myPen,x,0,x,pbox_HSL_S.Height);
			}
		}
		void pbox_HSL_L_Paint(object sender, PaintEventArgs e)
		{
			int x;
			Pen myPen = new Pen(Color.Black);
			SOLDENIA_ColourHSL tempHSL;
			
			// Step 100/width maps the columns onto 0..100, the lightness control range; L varies
			// on a copy as in the saturation strip.
			float step = (100f / (float)pbox_HSL_L.Width );
			
			tempHSL = Pal_HSL_Base.Items[Cc].Copy();
			
			for (x=0;x<pbox_HSL_L.Width;x++)
			{
				tempHSL.L = (int)((float)x*step);
				myPen.Color = Color.FromArgb( (int)((tempHSL.ToColourARGB().GetCompoundValue())));
				
				e.Graphics.DrawLine(myPen,x,0,x,pbox_HSL_L.Height);
			}
		}
		#endregion
		#region YUV
		void pbox_YUV_Y_Paint(object sender, PaintEventArgs e)
		{
			int x;
			Pen myPen = new Pen(Color.Black);
			SOLDENIA_ColourYUV tempYUV;
			
			float step = (256f / (float)pbox_YUV_Y.Width );
			
			// Luma strip from a copy of the current YUV colour; Y runs 0..255 across the width.
			tempYUV = Pal_YUV_Base.Items[Cc].Copy();
			
			for (x=0;x<pbox_YUV_Y.Width;x++)
			{
				tempYUV.Y = (Byte)((float)x*step);
				myPen.Color = Color.FromArgb( (int)((tempYUV.ToColourARGB().GetCompoundValue())));
				
				e.Graphics.DrawLine(myPen,x,0,x,pbox_YUV_Y.Height);
			}
		}
		void pbox_YUV_U_Paint(object sender, PaintEventArgs e)
		{
			int x;
			Pen myPen = new Pen(Color.Black);
			SOLDENIA_ColourYUV tempYUV;
			
			float step = (256f / (float)pbox_YUV_U.Width );
			
			tempYUV = Pal_YUV_Base.Items[Cc].Copy();
			
			for (x=0;x<pbox_YUV_U.Width;x++)
			{
				// Shifts 0..256 down by 128 into the signed range: at width 360, x = 0 gives -128,
				// x = 180 gives 0 and x = 359 gives 127.
				tempYUV.U = (SByte)(((float)x*step) - 128f );
				myPen.Color = Color.FromArgb( (int)((tempYUV.ToColourARGB().GetCompoundValue())));
				
				e.Graphics.DrawLine(myPen,x,0,x,pbox_YUV_U.Height);
			}
		}
		void pbox_YUV_V_Paint(object sender, PaintEventArgs e)
		{
			int x;
			Pen myPen = new Pen(Color.Black);
			SOLDENIA_ColourYUV tempYUV;
			
			float step = (256f / (float)pbox_YUV_V.Width );
			
			// V strip built like the U strip, varying only V on a copy of the current colour.
			tempYUV = Pal_YUV_Base.Items[Cc].Copy();
			
			for (x=0;x<pbox_YUV_V.Width;x++)
			{
				tempYUV.V = (SByte)(((float)x*step) - 128f );
				myPen.Color = Color.FromArgb( (int)((tempYUV.ToColourARGB().GetCompoundValue())));
				
				e.Graphics.DrawLine(myPen,x,0,x,pbox_YUV_V.Height);
			}
		}
		#endregion
		#region Event Handlers
		
		/// <summary>
		/// Copies the chosen preset's values into the existing base palette and regenerates the HSL
		/// and YUV views; filter values are kept, so they apply on top of the preset.
		/// </summary>
		void btn_LoadPreset_Click(object sender, EventArgs e)
		{
			int sel = cbox_Presets.SelectedIndex;
			
			Pal_ARGB_Base.LoadCompoundValues(presets[sel].GetCompoundValues());
			Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
			Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
			
			UpdateForm();
		}
		
		/// <summary>
		/// The checkbox handlers only refresh, since UpdateForm and the painter read each box's
		/// state directly.
		/// </summary>
		void chk_ShowFiltered_CheckedChanged(object sender, EventArgs e)
		{
			UpdateForm();
		}
		void chk_LuminanceOrder_CheckedChanged(object sender, EventArgs e)
		{
			UpdateForm();
		}
		void chk_Greyscale_CheckedChanged(object sender, EventArgs e)
		{
			UpdateForm();
		}
		void chk_LockBW_CheckedChanged(object sender, EventArgs e)
		{
			UpdateForm();
		}
		
		/// <summary>
		/// All three channels are read from the scrollbars, not just the one that moved; this works
		/// because UpdateForm keeps every scrollbar equal to the base colour.
		/// </summary>
		void scrb_RGB_ValueChanged(object sender, EventArgs e)
		{
			if (PreventActions) return;
			
			Pal_ARGB_Base.Items[Cc].R = (byte)scrb_RGB_R.Value;
			Pal_ARGB_Base.Items[Cc].G = (byte)scrb_RGB_G.Value;
			Pal_ARGB_Base.Items[Cc].B = (byte)scrb_RGB_B.Value;
			
			// The whole HSL and YUV palettes are regenerated from ARGB, the order every RGB-side
			// edit follows.
			Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
			Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
			
			UpdateForm();
		}
		void updn_RGB_ValueChanged(object sender, EventArgs e)
		{
			if (PreventActions) return;
			
			Pal_ARGB_Base.Items[Cc].R = (byte)updn_RGB_R.Value;
			Pal_ARGB_Base.Items[Cc].G = (byte)updn_RGB_G.Value;
			Pal_ARGB_Base.Items[Cc].B = (byte)updn_RGB_B.Value;
			
			Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
			Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
			
			UpdateForm();
		}
		
		/// <summary>
		/// HSL edits make HSL the source: ARGB is rebuilt from it, then YUV from the new ARGB.
		/// </summary>
		void scrb_HSL_ValueChanged(object sender, EventArgs e)
		{
			if (PreventActions) return;
			
			Pal_HSL_Base.Items[Cc].H = scrb_HSL_H.Value;
			Pal_HSL_Base.Items[Cc].S = scrb_HSL_S.Value;
			Pal_HSL_Base.Items[Cc].L = scrb_HSL_L.Value;
			
			Pal_ARGB_Base = Pal_HSL_Base.ToColourPaletteARGB();
			Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
			
			UpdateForm();
		}
		void updn_HSL_ValueChanged(object sender, EventArgs e)
		{
			if (PreventActions) return;
			
			Pal_HSL_Base.Items[Cc].H = (int)updn_HSL_H.Value;
			Pal_HSL_Base.Items[Cc].S = (int)updn_HSL_S.Value;
			Pal_HSL_Base.Items[Cc].L = (int)updn_HSL_L.Value;
			
			Pal_ARGB_Base = Pal_HSL_Base.ToColourPaletteARGB();
			Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
			
			UpdateForm();
		}
		
		/// <summary>
		/// YUV edits follow the same pattern: ARGB is rebuilt from YUV, then HSL from ARGB.
		/// </summary>
		void scrb_YUV_ValueChanged(object sender, EventArgs e)
		{
			if (PreventActions) return;
			
			Pal_YUV_Base.Items[Cc].Y = (byte)scrb_YUV_Y.Value;
			// U and V are cast to sbyte, whose range matches their -128..127 controls exactly.
			Pal_YUV_Base.Items[Cc].U = (sbyte)scrb_YUV_U.Value;
			Pal_YUV_Base.Items[Cc].V = (sbyte)scrb_YUV_V.Value;
			
			Pal_ARGB_Base = Pal_YUV_Base.ToColourPaletteARGB();
			Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
			
			UpdateForm();
		}
		void updn_YUV_ValueChanged(object sender, EventArgs e)
		{
			if (PreventActions) return;
			
			Pal_YUV_Base.Items[Cc].Y = (byte)updn_YUV_Y.Value;
			Pal_YUV_Base.Items[Cc].U = (sbyte)updn_YUV_U.Value;
			Pal_YUV_Base.Items[Cc].V = (sbyte)updn_YUV_V.Value;
			
			Pal_ARGB_Base = Pal_YUV_Base.ToColourPaletteARGB();
			Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
			
			UpdateForm();
		}
		
		/// <summary>
		/// Reads all five filter scrollbars at once; UpdateForm then copies the values into the
		/// up-down group.
		/// </summary>
		void scrb_filter_ValueChanged(object sender, EventArgs e)
		{
			//Palette Filters
			if (PreventActions) return;
			
			FilterBrightness = scrb_Brightness.Value;
			FilterContrast = scrb_Contrast.Value;
			FilterRedBalance = scrb_RedBalance.Value;
			FilterGreenBalance =scrb_GreenBalance.Value;
			FilterBlueBalance = scrb_BlueBalance.Value;
			
			UpdateForm();
		}
		/// <summary>
		/// Same as the scrollbar handler, reading the up-down boxes instead.
		/// </summary>
		void updn_filter_ValueChanged(object sender, EventArgs e)
		{
			//Palette Filters
			if (PreventActions) return;
			
			FilterBrightness = (int)updn_Brightness.Value;
			FilterContrast = (int)updn_Contrast.Value;
			FilterRedBalance = (int)updn_RedBalance.Value;
			FilterGreenBalance = (int)updn_GreenBalance.Value;
			FilterBlueBalance = (int)updn_BlueBalance.Value;
			
			UpdateForm();
		}
		
		/// <summary>
		/// Suppresses every key except those listed. Key values 48 to 57 and 65 to 70 are the key
		/// codes for 0-9 and A-F, so lowercase a-f also pass, and the box's upper-case setting
		/// turns them into A-F.
		/// </summary>
		void tbox_RGB_KeyDown(object sender, KeyEventArgs e)
		{
			e.SuppressKeyPress = true; //Eat up general key-presses signalled
			
			if (e.KeyValue>=48 && e.KeyValue <= 57) e.SuppressKeyPress = false; //Allow 0-9
			if (e.KeyValue>=65 && e.KeyValue <= 70) e.SuppressKeyPress = false; //Allow A-F
			if (e.KeyCode==Keys.Back) e.SuppressKeyPress = false; //Allow Back space
			if (e.KeyCode==Keys.Delete) e.SuppressKeyPress = false; //Allow Delete
			if (e.KeyCode==Keys.Left || e.KeyCode==Keys.Right) e.SuppressKeyPress = false;
			// Return is let through so KeyPress receives '\r' and commits the value.
			if (e.KeyCode==Keys.Return) e.SuppressKeyPress = false;
		}
		void tbox_RGB_KeyPress(object sender, KeyPressEventArgs e)
		{
			UInt32 temp;
			if (e.KeyChar == '\r') //Enter
			{
				// Parses the text as hex; for example, FF8000 becomes 0xFF8000, and adding
				// 0xFF000000 gives the opaque value 0xFFFF8000. If parsing fails, for example on
				// an empty box, the text is reset to the current colour.
				if (UInt32.TryParse(tbox_RGB.Text, System.Globalization.NumberStyles.HexNumber, null,out temp))
				{
					Pal_ARGB_Base.Items[Cc].LoadCompoundValue( ((UInt32)0xFF000000)+temp);
					Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
					Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
					UpdateForm();
				}
				else
				{
					//Revert back to previous value
					tbox_RGB.Text = (Pal_ARGB_Base.Items[Cc].GetCompoundValue() & 0xFFFFFF).ToString("X6");
				}
				
			}
		}
		
		/// <summary>
		/// Zeroes the filters only; the base palette is untouched, so the final palette returns to
		/// the base.
		/// </summary>
		void mnu_ResetFilters_Click(object sender, EventArgs e)
		{
			FilterBrightness=0;
			FilterContrast=0;
			FilterRedBalance=FilterGreenBalance=FilterBlueBalance=0;
			UpdateForm();
		}
		/// <summary>
		/// Copies the current final palette into the base and then zeroes the filters, so the look
		/// is kept but the sliders start from zero; with Show Filtered off, Final equals the base
		/// and this only resets.
		/// </summary>
		void mnu_ApplyResetFilters_Click(object sender, EventArgs e)
		{
			Pal_ARGB_Base.LoadCompoundValues( Pal_ARGB_Final.GetCompoundValues() );
			Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
			Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
			FilterBrightness=0;
			FilterContrast=0;
			FilterRedBalance=FilterGreenBalance=FilterBlueBalance=0;
			UpdateForm();
		}
		/// <summary>
		/// Converts the base itself to grey, unlike the Show Greyscale box, which only affects the
		/// swatches; filters are reset as well.
		/// </summary>
		void mnu_PaletteToGreyscale_Click(object sender, EventArgs e)
		{
			Pal_ARGB_Base.ToGrey();
			Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
			Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
			FilterBrightness=0;
			FilterContrast=0;
			FilterRedBalance=FilterGreenBalance=FilterBlueBalance=0;
			UpdateForm();
		}
		
		/// <summary>
		/// Loads only when the dialog is confirmed.
		/// </summary>
		void mnu_OpenPalette_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				LoadPalette(openFileDialog1.FileName);
			}
		}
		void mnu_SavePalette_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				SavePalette(saveFileDialog1.FileName);
			}
		}
		
		/// <summary>
		/// Reads up to 16 colours written as '#' followed by six hex digits and loads them into the
		/// base palette.
		/// </summary>
		public bool LoadPalette(string path)
		{
			int a;
			Char[] temp = new Char[6];
			string part;
			UInt32[] thevalues;
			StreamReader inFile;
			
			// Slots the file does not fill keep the array default of 0.
			thevalues = new UInt32[16];
			
			if (path == null) return false;
			if ((inFile = new StreamReader(path)) == null) return false;
			
			a=0;
			while (true)
			{
				// Reads one character at a time; only after a '#' are the next six characters
				// taken as a colour, so spaces, newlines and other text between entries are
				// skipped.
				if (inFile.Read()=='#') //skip to first hash character
				{
					if (inFile.EndOfStream == false)
					{
						inFile.ReadBlock(temp,0,6);
						part = new string(temp);
						// A failed parse does not advance a, so the next valid colour fills the
						// same slot.
						if (UInt32.TryParse(part, System.Globalization.NumberStyles.HexNumber , null, out thevalues[a]))
						{
							// Forces alpha to fully opaque, matching what the hex box does.
							thevalues[a] |= 0xFF000000;
							a++;
						}
					}
				}
				// Stops after 16 colours or at end of file, whichever comes first.
				if (a>=16 || inFile.EndOfStream) break;
			}
			
			// Values go into the base, so any active filters still apply on top of the loaded
			// colours.
			Pal_ARGB_Base.LoadCompoundValues(thevalues);
			Pal_HSL_Base = Pal_ARGB_Base.ToColourPaletteHSL();
			Pal_YUV_Base = Pal_ARGB_Base.ToColourPaletteYUV();
			UpdateForm();
			
			inFile.Close();
			inFile.Dispose();
			
			return true;
		}
		/// <summary>
		/// Writes the 16 final colours, filters included, as '#RRGGBB ' entries on one line, the
		/// format LoadPalette reads back.
		/// </summary>
		public bool SavePalette(string path)
		{
			int i;
			StreamWriter outFile;
			
			if (path == null) return false;
			if ((outFile = new StreamWriter(path)) == null) return false;
			
			for (i = 0 ; i < 16;i++)
			{
				outFile.Write("#{0} ",(Pal_ARGB_Final.Items[i].GetCompoundValue() & 0xFFFFFF).ToString("X6"));
			}
			
			outFile.Close();
			outFile.Dispose();
			
			return true;
		}
		
		/// <summary>
		/// Both buttons only close the form; the DialogResult each sets in the designer is what
		/// tells the caller which one was pressed.
		/// </summary>
		void btn_Ok_Click(object sender, EventArgs e)
		{
			Close();
		}
		void btn_Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion
	}
}
