/*
 * Provides a zoomable editor window for a single character. It renders the project's selected char
 * through the shared renderer into a bitmap and stretches that bitmap onto a picture box, with an
 * optional grid. Mouse clicks and drags become pixel writes on that char. Drawing, pasting and
 * transforms all follow one pattern: change Proj.Chars.Items[index], redraw through UpdateImage,
 * record an undo snapshot, then set the project's Rqst_UpdateAllForms flag. ScaleSz holds the
 * zoom: it sizes the picture box at eight cells of ScaleSz pixels, maps mouse positions to pixel
 * coordinates and spaces the grid lines. In ECM display mode, drawing, paste and transforms mask
 * the selected index to its low six bits before editing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Nordevan.Chars;

namespace CharPad
{
	public class Form_CP_CharEdit : Form
	{

		/// <summary>
		/// Every operation TransformChar can apply to the current char; each menu item or button
		/// handler passes one of these values.
		/// </summary>
		private enum TransformOps : int {
			Clear = 0,
			ScrollUp, ScrollDown, ScrollLeft, ScrollRight,
			FlipLR, FlipTB,
			ReflectLR, ReflectTB,
			SwapChrMc1, SwapChrMc2, SwapChrBgr, SwapMc1Mc2, SwapMc1Bgr, SwapMc2Bgr,
			Negative
		};

		//
		// Definitions
		//

		private const int SCALE_MIN = 8;
		/// <summary>
		/// Zoom limits, in screen pixels per char pixel. The mouse wheel moves ScaleSz by 1 and
		/// rejects values outside SCALE_MIN..SCALE_MAX, while the zoom buttons move it by
		/// SCALE_STEP and clamp it to the limits.
		/// </summary>
		private const int SCALE_MAX = 32;
		private const int SCALE_DEF = 24;
		private const int SCALE_STEP = 4;

		/// <summary>
		/// Extra pixels that ResetSize adds to the picture area when it sizes the form, so the
		/// panel has a little room around the image.
		/// </summary>
		private const int SLACK_SZ = 10;

		//
		// Components
		//

		private System.ComponentModel.IContainer components;

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel statLab1;
		private ToolStripStatusLabel statLab2;
		private Panel panel1;
		private PictureBox pbox_Main;
		private ToolStripMenuItem mnu_EDIT;
		private ToolStripMenuItem mnu_Clear;
		private ToolStripMenuItem mnu_Copy;
		private ToolStripMenuItem mnu_PasteOver;
		private ToolStripMenuItem mnu_SCROLL;
		private ToolStripMenuItem mnu_ScrollUp;
		private ToolStripMenuItem mnu_ScrollDown;
		private ToolStripMenuItem mnu_ScrollLeft;
		private ToolStripMenuItem mnu_ScrollRight;
		private ToolStripMenuItem mnu_FLIP;
		private ToolStripMenuItem mnu_FlipLR;
		private ToolStripMenuItem mnu_FlipTB;
		private ToolStripMenuItem mnu_REFLECT;
		private ToolStripMenuItem mnu_ReflectLR;
		private ToolStripMenuItem mnu_ReflectTB;
		private ToolStripMenuItem mnu_Negative;
		private ToolStripMenuItem mnu_COLOURSWAP;
		private ToolStripMenuItem mnu_SwapChrMc1;
		private ToolStripMenuItem mnu_SwapChrMc2;
		private ToolStripMenuItem mnu_SwapChrBgr;
		private ToolStripMenuItem mnu_SwapMc1Mc2;
		private ToolStripMenuItem mnu_SwapMc1Bgr;
		private ToolStripMenuItem mnu_SwapMc2Bgr;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem mnu_NextImage;
		private ToolStripMenuItem mnu_PrevImage;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStrip toolStrip_Main;
		private ToolStripButton btn_Pen1;
		private ToolStripButton btn_Pen2;
		private ToolStripButton btn_Flood;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton btn_Grid;
		private ToolStripButton btn_ZoomOut;
		private ToolStripButton btn_ZoomIn;
		protected MenuStrip menuStrip1;
		public ToolStrip toolStrip2;
		private ToolStripButton btn_Copy;
		private ToolStripButton btn_Paste;
		private ToolStripSeparator toolStripSeparator16;
		private ToolStripButton btn_ScrollUp;
		private ToolStripButton btn_ScrollDown;
		private ToolStripButton btn_ScrollLeft;
		private ToolStripButton btn_ScrollRight;
		private ToolStripSeparator toolStripSeparator17;
		private ToolStripButton btn_FlipLR;
		private ToolStripButton btn_FlipTB;
		private ToolStripSeparator toolStripSeparator18;
		private ToolStripButton btn_ReflectLR;
		private ToolStripButton btn_ReflectTB;
		private ToolStripSeparator toolStripSeparator1;

		/// <summary>
		/// Builds the controls. The Char menu strip and toolStrip2 start hidden. The toolStrip2
		/// buttons share their Click handlers with the matching menu items, so both run the same
		/// code. The picture box starts at 192x192, which is 8 times SCALE_DEF.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharPad.Form_CP_CharEdit));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statLab1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statLab2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.pbox_Main = new System.Windows.Forms.PictureBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnu_EDIT = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Clear = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_PasteOver = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_SCROLL = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollUp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollDown = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ScrollRight = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FLIP = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FlipLR = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_FlipTB = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_REFLECT = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ReflectLR = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_ReflectTB = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_COLOURSWAP = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapChrMc1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapChrMc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapChrBgr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapMc1Mc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapMc1Bgr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_SwapMc2Bgr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_Negative = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_PrevImage = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu_NextImage = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolStrip_Main = new System.Windows.Forms.ToolStrip();
			this.btn_Pen1 = new System.Windows.Forms.ToolStripButton();
			this.btn_Pen2 = new System.Windows.Forms.ToolStripButton();
			this.btn_Flood = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Grid = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomOut = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Copy = new System.Windows.Forms.ToolStripButton();
			this.btn_Paste = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_ScrollUp = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollDown = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollLeft = new System.Windows.Forms.ToolStripButton();
			this.btn_ScrollRight = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_FlipLR = new System.Windows.Forms.ToolStripButton();
			this.btn_FlipTB = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_ReflectLR = new System.Windows.Forms.ToolStripButton();
			this.btn_ReflectTB = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.toolStrip_Main.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.statLab1,
						this.statLab2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 264);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(276, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// statLab1
			// 
			this.statLab1.Name = "statLab1";
			this.statLab1.Size = new System.Drawing.Size(38, 17);
			this.statLab1.Text = "Ready";
			this.statLab1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// statLab2
			// 
			this.statLab2.Name = "statLab2";
			this.statLab2.Size = new System.Drawing.Size(223, 17);
			this.statLab2.Spring = true;
			this.statLab2.Text = "#0 | Zoom x16";
			this.statLab2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pbox_Main
			// 
			this.pbox_Main.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbox_Main.Location = new System.Drawing.Point(0, 0);
			this.pbox_Main.Name = "pbox_Main";
			this.pbox_Main.Size = new System.Drawing.Size(192, 192);
			this.pbox_Main.TabIndex = 2;
			this.pbox_Main.TabStop = false;
			this.pbox_Main.MouseLeave += new System.EventHandler(this.pbox_Main_MouseLeave);
			this.pbox_Main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseMove);
			this.pbox_Main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseDown);
			this.pbox_Main.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Main_Paint);
			this.pbox_Main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbox_Main_MouseUp);
			// 
			// menuStrip1
			// 
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.mnu_EDIT});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.menuStrip1.Size = new System.Drawing.Size(276, 24);
			this.menuStrip1.TabIndex = 24;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// mnu_EDIT
			// 
			this.mnu_EDIT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.mnu_Clear,
						this.mnu_Copy,
						this.mnu_PasteOver,
						this.toolStripSeparator2,
						this.mnu_SCROLL,
						this.mnu_FLIP,
						this.mnu_REFLECT,
						this.toolStripSeparator3,
						this.mnu_COLOURSWAP,
						this.mnu_Negative,
						this.toolStripSeparator4,
						this.mnu_PrevImage,
						this.mnu_NextImage});
			this.mnu_EDIT.Name = "mnu_EDIT";
			this.mnu_EDIT.Size = new System.Drawing.Size(42, 20);
			this.mnu_EDIT.Text = "Char";
			// 
			// mnu_Clear
			// 
			this.mnu_Clear.Name = "mnu_Clear";
			this.mnu_Clear.Size = new System.Drawing.Size(156, 26);
			this.mnu_Clear.Text = "Clear";
			this.mnu_Clear.Click += new System.EventHandler(this.mnu_Clear_Click);
			// 
			// mnu_Copy
			// 
			this.mnu_Copy.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Copy.Image")));
			this.mnu_Copy.Name = "mnu_Copy";
			this.mnu_Copy.Size = new System.Drawing.Size(156, 26);
			this.mnu_Copy.Text = "Copy";
			this.mnu_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
			// 
			// mnu_PasteOver
			// 
			this.mnu_PasteOver.Image = ((System.Drawing.Image)(resources.GetObject("mnu_PasteOver.Image")));
			this.mnu_PasteOver.Name = "mnu_PasteOver";
			this.mnu_PasteOver.Size = new System.Drawing.Size(156, 26);
			this.mnu_PasteOver.Text = "Paste";
			this.mnu_PasteOver.Click += new System.EventHandler(this.mnu_PasteOver_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(153, 6);
			// 
			// mnu_SCROLL
			// 
			this.mnu_SCROLL.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.mnu_ScrollUp,
						this.mnu_ScrollDown,
						this.mnu_ScrollLeft,
						this.mnu_ScrollRight});
			this.mnu_SCROLL.Name = "mnu_SCROLL";
			this.mnu_SCROLL.Size = new System.Drawing.Size(156, 26);
			this.mnu_SCROLL.Text = "Scroll";
			// 
			// mnu_ScrollUp
			// 
			this.mnu_ScrollUp.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollUp.Image")));
			this.mnu_ScrollUp.Name = "mnu_ScrollUp";
			this.mnu_ScrollUp.Size = new System.Drawing.Size(133, 26);
			this.mnu_ScrollUp.Text = "Scroll Up";
			this.mnu_ScrollUp.Click += new System.EventHandler(this.mnu_ScrollUp_Click);
			// 
			// mnu_ScrollDown
			// 
			this.mnu_ScrollDown.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollDown.Image")));
			this.mnu_ScrollDown.Name = "mnu_ScrollDown";
			this.mnu_ScrollDown.Size = new System.Drawing.Size(133, 26);
			this.mnu_ScrollDown.Text = "Scroll Down";
			this.mnu_ScrollDown.Click += new System.EventHandler(this.mnu_ScrollDown_Click);
			// 
			// mnu_ScrollLeft
			// 
			this.mnu_ScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollLeft.Image")));
			this.mnu_ScrollLeft.Name = "mnu_ScrollLeft";
			this.mnu_ScrollLeft.Size = new System.Drawing.Size(133, 26);
			this.mnu_ScrollLeft.Text = "Scroll Left";
			this.mnu_ScrollLeft.Click += new System.EventHandler(this.mnu_ScrollLeft_Click);
			// 
			// mnu_ScrollRight
			// 
			this.mnu_ScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ScrollRight.Image")));
			this.mnu_ScrollRight.Name = "mnu_ScrollRight";
			this.mnu_ScrollRight.Size = new System.Drawing.Size(133, 26);
			this.mnu_ScrollRight.Text = "Scroll Right";
			this.mnu_ScrollRight.Click += new System.EventHandler(this.mnu_ScrollRight_Click);
			// 
			// mnu_FLIP
			// 
			this.mnu_FLIP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.mnu_FlipLR,
						this.mnu_FlipTB});
			this.mnu_FLIP.Name = "mnu_FLIP";
			this.mnu_FLIP.Size = new System.Drawing.Size(156, 26);
			this.mnu_FLIP.Text = "Flip";
			// 
			// mnu_FlipLR
			// 
			this.mnu_FlipLR.Image = ((System.Drawing.Image)(resources.GetObject("mnu_FlipLR.Image")));
			this.mnu_FlipLR.Name = "mnu_FlipLR";
			this.mnu_FlipLR.Size = new System.Drawing.Size(165, 26);
			this.mnu_FlipLR.Text = "Flip Left to Right";
			this.mnu_FlipLR.Click += new System.EventHandler(this.mnu_FlipLR_Click);
			// 
			// mnu_FlipTB
			// 
			this.mnu_FlipTB.Image = ((System.Drawing.Image)(resources.GetObject("mnu_FlipTB.Image")));
			this.mnu_FlipTB.Name = "mnu_FlipTB";
			this.mnu_FlipTB.Size = new System.Drawing.Size(165, 26);
			this.mnu_FlipTB.Text = "Flip Top to Bottom";
			this.mnu_FlipTB.Click += new System.EventHandler(this.mnu_FlipTB_Click);
			// 
			// mnu_REFLECT
			// 
			this.mnu_REFLECT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.mnu_ReflectLR,
						this.mnu_ReflectTB});
			this.mnu_REFLECT.Name = "mnu_REFLECT";
			this.mnu_REFLECT.Size = new System.Drawing.Size(156, 26);
			this.mnu_REFLECT.Text = "Reflect";
			// 
			// mnu_ReflectLR
			// 
			this.mnu_ReflectLR.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ReflectLR.Image")));
			this.mnu_ReflectLR.Name = "mnu_ReflectLR";
			this.mnu_ReflectLR.Size = new System.Drawing.Size(183, 26);
			this.mnu_ReflectLR.Text = "Reflect Left to Right";
			this.mnu_ReflectLR.Click += new System.EventHandler(this.mnu_ReflectLR_Click);
			// 
			// mnu_ReflectTB
			// 
			this.mnu_ReflectTB.Image = ((System.Drawing.Image)(resources.GetObject("mnu_ReflectTB.Image")));
			this.mnu_ReflectTB.Name = "mnu_ReflectTB";
			this.mnu_ReflectTB.Size = new System.Drawing.Size(183, 26);
			this.mnu_ReflectTB.Text = "Reflect Top to Bottom";
			this.mnu_ReflectTB.Click += new System.EventHandler(this.mnu_ReflectTB_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(153, 6);
			// 
			// mnu_COLOURSWAP
			// 
			this.mnu_COLOURSWAP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.mnu_SwapChrMc1,
						this.mnu_SwapChrMc2,
						this.mnu_SwapChrBgr,
						this.mnu_SwapMc1Mc2,
						this.mnu_SwapMc1Bgr,
						this.mnu_SwapMc2Bgr});
			this.mnu_COLOURSWAP.Name = "mnu_COLOURSWAP";
			this.mnu_COLOURSWAP.Size = new System.Drawing.Size(156, 26);
			this.mnu_COLOURSWAP.Text = "Colour Swap";
			// 
			// mnu_SwapChrMc1
			// 
			this.mnu_SwapChrMc1.Name = "mnu_SwapChrMc1";
			this.mnu_SwapChrMc1.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapChrMc1.Text = "Char, Mc #1";
			this.mnu_SwapChrMc1.Click += new System.EventHandler(this.mnu_SwapChrMc1_Click);
			// 
			// mnu_SwapChrMc2
			// 
			this.mnu_SwapChrMc2.Name = "mnu_SwapChrMc2";
			this.mnu_SwapChrMc2.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapChrMc2.Text = "Char, Mc #2";
			this.mnu_SwapChrMc2.Click += new System.EventHandler(this.mnu_SwapChrMc2_Click);
			// 
			// mnu_SwapChrBgr
			// 
			this.mnu_SwapChrBgr.Name = "mnu_SwapChrBgr";
			this.mnu_SwapChrBgr.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapChrBgr.Text = "Char, Bg";
			this.mnu_SwapChrBgr.Click += new System.EventHandler(this.mnu_SwapChrBgr_Click);
			// 
			// mnu_SwapMc1Mc2
			// 
			this.mnu_SwapMc1Mc2.Name = "mnu_SwapMc1Mc2";
			this.mnu_SwapMc1Mc2.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapMc1Mc2.Text = "Mc #1, Mc #2";
			this.mnu_SwapMc1Mc2.Click += new System.EventHandler(this.mnu_SwapMc1Mc2_Click);
			// 
			// mnu_SwapMc1Bgr
			// 
			this.mnu_SwapMc1Bgr.Name = "mnu_SwapMc1Bgr";
			this.mnu_SwapMc1Bgr.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapMc1Bgr.Text = "Mc #1, Bg";
			this.mnu_SwapMc1Bgr.Click += new System.EventHandler(this.mnu_SwapMc1Bgr_Click);
			// 
			// mnu_SwapMc2Bgr
			// 
			this.mnu_SwapMc2Bgr.Name = "mnu_SwapMc2Bgr";
			this.mnu_SwapMc2Bgr.Size = new System.Drawing.Size(141, 22);
			this.mnu_SwapMc2Bgr.Text = "Mc #2, Bg";
			this.mnu_SwapMc2Bgr.Click += new System.EventHandler(this.mnu_SwapMc2Bgr_Click);
			// 
			// mnu_Negative
			// 
			this.mnu_Negative.Name = "mnu_Negative";
			this.mnu_Negative.Size = new System.Drawing.Size(156, 26);
			this.mnu_Negative.Text = "Negative";
			this.mnu_Negative.Click += new System.EventHandler(this.mnu_Negative_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(153, 6);
			// 
			// mnu_PrevImage
			// 
			this.mnu_PrevImage.Name = "mnu_PrevImage";
			this.mnu_PrevImage.ShortcutKeyDisplayString = "";
			this.mnu_PrevImage.Size = new System.Drawing.Size(156, 26);
			this.mnu_PrevImage.Text = "Previous Image";
			this.mnu_PrevImage.Click += new System.EventHandler(this.mnu_PrevImage_Click);
			// 
			// mnu_NextImage
			// 
			this.mnu_NextImage.Name = "mnu_NextImage";
			this.mnu_NextImage.ShortcutKeyDisplayString = "";
			this.mnu_NextImage.Size = new System.Drawing.Size(156, 26);
			this.mnu_NextImage.Text = "Next Image";
			this.mnu_NextImage.Click += new System.EventHandler(this.mnu_NextImage_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right;
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Controls.Add(this.pbox_Main);
			this.panel1.Location = new System.Drawing.Point(0, 30);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(275, 227);
			this.panel1.TabIndex = 26;
			// 
			// toolStrip_Main
			// 
			this.toolStrip_Main.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.btn_Pen1,
						this.btn_Pen2,
						this.btn_Flood,
						this.toolStripSeparator5,
						this.btn_Grid,
						this.btn_ZoomOut,
						this.btn_ZoomIn});
			this.toolStrip_Main.Location = new System.Drawing.Point(0, 0);
			this.toolStrip_Main.Name = "toolStrip_Main";
			this.toolStrip_Main.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip_Main.Size = new System.Drawing.Size(276, 27);
			this.toolStrip_Main.TabIndex = 27;
			this.toolStrip_Main.Text = "toolStrip1";
			// 
			// btn_Pen1
			// 
			this.btn_Pen1.Checked = true;
			this.btn_Pen1.CheckOnClick = true;
			this.btn_Pen1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_Pen1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pen1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pen1.Image")));
			this.btn_Pen1.Name = "btn_Pen1";
			this.btn_Pen1.Size = new System.Drawing.Size(24, 24);
			this.btn_Pen1.Text = "Pen : Size 1";
			this.btn_Pen1.Click += new System.EventHandler(this.btn_Pen1_Click);
			// 
			// btn_Pen2
			// 
			this.btn_Pen2.CheckOnClick = true;
			this.btn_Pen2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pen2.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pen2.Image")));
			this.btn_Pen2.Name = "btn_Pen2";
			this.btn_Pen2.Size = new System.Drawing.Size(24, 24);
			this.btn_Pen2.Text = "Pen : Size 2";
			this.btn_Pen2.Click += new System.EventHandler(this.btn_Pen2_Click);
			// 
			// btn_Flood
			// 
			this.btn_Flood.CheckOnClick = true;
			this.btn_Flood.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Flood.Image = ((System.Drawing.Image)(resources.GetObject("btn_Flood.Image")));
			this.btn_Flood.Name = "btn_Flood";
			this.btn_Flood.Size = new System.Drawing.Size(24, 24);
			this.btn_Flood.Text = "Flood Fill";
			this.btn_Flood.Click += new System.EventHandler(this.btn_Flood_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_Grid
			// 
			this.btn_Grid.Checked = true;
			this.btn_Grid.CheckOnClick = true;
			this.btn_Grid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_Grid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Grid.Image = ((System.Drawing.Image)(resources.GetObject("btn_Grid.Image")));
			this.btn_Grid.Name = "btn_Grid";
			this.btn_Grid.Size = new System.Drawing.Size(24, 24);
			this.btn_Grid.Text = "Grid (On/Off)";
			this.btn_Grid.CheckedChanged += new System.EventHandler(this.btn_Grid_CheckedChanged);
			// 
			// btn_ZoomOut
			// 
			this.btn_ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btn_ZoomOut.Image")));
			this.btn_ZoomOut.Name = "btn_ZoomOut";
			this.btn_ZoomOut.Size = new System.Drawing.Size(24, 24);
			this.btn_ZoomOut.Text = "Zoom Out";
			this.btn_ZoomOut.Click += new System.EventHandler(this.btn_ZoomOut_Click);
			// 
			// btn_ZoomIn
			// 
			this.btn_ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btn_ZoomIn.Image")));
			this.btn_ZoomIn.Name = "btn_ZoomIn";
			this.btn_ZoomIn.Size = new System.Drawing.Size(24, 24);
			this.btn_ZoomIn.Text = "Zoom In";
			this.btn_ZoomIn.Click += new System.EventHandler(this.btn_ZoomIn_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.toolStripSeparator1,
						this.btn_Copy,
						this.btn_Paste,
						this.toolStripSeparator16,
						this.btn_ScrollUp,
						this.btn_ScrollDown,
						this.btn_ScrollLeft,
						this.btn_ScrollRight,
						this.toolStripSeparator17,
						this.btn_FlipLR,
						this.btn_FlipTB,
						this.toolStripSeparator18,
						this.btn_ReflectLR,
						this.btn_ReflectTB});
			this.toolStrip2.Location = new System.Drawing.Point(0, 27);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip2.Size = new System.Drawing.Size(276, 27);
			this.toolStrip2.TabIndex = 28;
			this.toolStrip2.Text = "toolStrip2";
			this.toolStrip2.Visible = false;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_Copy
			// 
			this.btn_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Copy.Image = ((System.Drawing.Image)(resources.GetObject("btn_Copy.Image")));
			this.btn_Copy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_Copy.Name = "btn_Copy";
			this.btn_Copy.Size = new System.Drawing.Size(24, 24);
			this.btn_Copy.Text = "Copy";
			this.btn_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
			// 
			// btn_Paste
			// 
			this.btn_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Paste.Image = ((System.Drawing.Image)(resources.GetObject("btn_Paste.Image")));
			this.btn_Paste.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_Paste.Name = "btn_Paste";
			this.btn_Paste.Size = new System.Drawing.Size(24, 24);
			this.btn_Paste.Text = "Paste";
			this.btn_Paste.Click += new System.EventHandler(this.mnu_PasteOver_Click);
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripSeparator16.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_ScrollUp
			// 
			this.btn_ScrollUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollUp.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollUp.Image")));
			this.btn_ScrollUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ScrollUp.Name = "btn_ScrollUp";
			this.btn_ScrollUp.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollUp.Text = "Scroll Up";
			this.btn_ScrollUp.Click += new System.EventHandler(this.mnu_ScrollUp_Click);
			// 
			// btn_ScrollDown
			// 
			this.btn_ScrollDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollDown.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollDown.Image")));
			this.btn_ScrollDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ScrollDown.Name = "btn_ScrollDown";
			this.btn_ScrollDown.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollDown.Text = "Scroll Down";
			this.btn_ScrollDown.Click += new System.EventHandler(this.mnu_ScrollDown_Click);
			// 
			// btn_ScrollLeft
			// 
			this.btn_ScrollLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollLeft.Image")));
			this.btn_ScrollLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ScrollLeft.Name = "btn_ScrollLeft";
			this.btn_ScrollLeft.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollLeft.Text = "Scroll Left";
			this.btn_ScrollLeft.Click += new System.EventHandler(this.mnu_ScrollLeft_Click);
			// 
			// btn_ScrollRight
			// 
			this.btn_ScrollRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollRight.Image")));
			this.btn_ScrollRight.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ScrollRight.Name = "btn_ScrollRight";
			this.btn_ScrollRight.Size = new System.Drawing.Size(24, 24);
			this.btn_ScrollRight.Text = "Scroll Right";
			this.btn_ScrollRight.Click += new System.EventHandler(this.mnu_ScrollRight_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_FlipLR
			// 
			this.btn_FlipLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_FlipLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipLR.Image")));
			this.btn_FlipLR.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_FlipLR.Name = "btn_FlipLR";
			this.btn_FlipLR.Size = new System.Drawing.Size(24, 24);
			this.btn_FlipLR.Text = "Flip Left to Right";
			this.btn_FlipLR.Click += new System.EventHandler(this.mnu_FlipLR_Click);
			// 
			// btn_FlipTB
			// 
			this.btn_FlipTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_FlipTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipTB.Image")));
			this.btn_FlipTB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_FlipTB.Name = "btn_FlipTB";
			this.btn_FlipTB.Size = new System.Drawing.Size(24, 24);
			this.btn_FlipTB.Text = "Flip Top to Bottom";
			this.btn_FlipTB.Click += new System.EventHandler(this.mnu_FlipTB_Click);
			// 
			// toolStripSeparator18
			// 
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.toolStripSeparator18.Size = new System.Drawing.Size(6, 27);
			// 
			// btn_ReflectLR
			// 
			this.btn_ReflectLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ReflectLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectLR.Image")));
			this.btn_ReflectLR.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ReflectLR.Name = "btn_ReflectLR";
			this.btn_ReflectLR.Size = new System.Drawing.Size(24, 24);
			this.btn_ReflectLR.Text = "Reflect Left to Right";
			this.btn_ReflectLR.Click += new System.EventHandler(this.mnu_ReflectLR_Click);
			// 
			// btn_ReflectTB
			// 
			this.btn_ReflectTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ReflectTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectTB.Image")));
			this.btn_ReflectTB.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btn_ReflectTB.Name = "btn_ReflectTB";
			this.btn_ReflectTB.Size = new System.Drawing.Size(24, 24);
			this.btn_ReflectTB.Text = "Reflect Top to Bottom";
			this.btn_ReflectTB.Click += new System.EventHandler(this.mnu_ReflectTB_Click);
			// 
			// Form_CP_CharEdit
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(276, 286);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.toolStrip_Main);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(128, 160);
			this.Name = "Form_CP_CharEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Character Editor";
			this.Shown += new System.EventHandler(this.Form_CP_CharEdit_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_CP_CharEdit_FormClosing);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbox_Main)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.toolStrip_Main.ResumeLayout(false);
			this.toolStrip_Main.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Disposes the designer component container when disposing is true, then lets the base
		/// form release its own resources.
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

		/// <summary>
		/// Used as the caption of every warning box this form shows.
		/// </summary>
		private string AppName;

		private CP_Project Proj;
		private CP_CopyStore Copier;
		private CP_Renderer Rend;

		/// <summary>
		/// The most recent render from MakeImage. It is set to null when DrawChar returns null, and
		/// Paint then draws nothing.
		/// </summary>
		private Bitmap Bmp;

		/// <summary>
		/// Current zoom factor: the size, in screen pixels, of one character pixel.
		/// </summary>
		private int ScaleSz;

		/// <summary>
		/// Dashed pen in the grid colour, created once in the constructor and reused on every
		/// paint.
		/// </summary>
		private Pen PenGrid;

		/// <summary>
		/// Set when a mouse press or drag actually changes the char. MouseUp then takes a single
		/// undo snapshot for the whole stroke instead of one per pixel.
		/// </summary>
		private bool SnapshotOnButtonUp;

		public Form_CP_CharEdit(Form owner, string appName,
																		CP_Project project, CP_CopyStore copier,
																		CP_Renderer renderer)
		{
			// The designer controls must exist before the constructor sets shortcut keys, colours
			// and sizes on them.
			InitializeComponent();

			DoubleBuffered = true;

			Owner = owner;

			AppName = appName;

			Proj = project;
			Copier = copier;
			Rend = renderer;

			// Shortcut keys are assigned here rather than in the designer; each one triggers the
			// same handler as clicking its menu item.
			mnu_Clear.ShortcutKeys = Keys.Delete | Keys.Control;

			mnu_Copy.ShortcutKeys = Keys.C | Keys.Control;
			mnu_PasteOver.ShortcutKeys = Keys.V | Keys.Control;

			mnu_ScrollUp.ShortcutKeys = Keys.U | Keys.Control;
			mnu_ScrollDown.ShortcutKeys = Keys.D | Keys.Control;
			mnu_ScrollLeft.ShortcutKeys = Keys.L | Keys.Control;
			mnu_ScrollRight.ShortcutKeys = Keys.R | Keys.Control;

			mnu_FlipLR.ShortcutKeys = Keys.F | Keys.Control;
			mnu_FlipTB.ShortcutKeys = Keys.G | Keys.Control;

			mnu_ReflectLR.ShortcutKeys = Keys.H | Keys.Control;
			mnu_ReflectTB.ShortcutKeys = Keys.J | Keys.Control;

			mnu_Negative.ShortcutKeys = Keys.N | Keys.Control | Keys.Shift;

			mnu_PrevImage.ShortcutKeys = Keys.Left | Keys.Control;
			mnu_NextImage.ShortcutKeys = Keys.Right | Keys.Control;

			// The Char menu stays hidden on this form. With AllowMerge and MergeAction.Insert,
			// merging this strip into another menu strip inserts the Char menu at index 9 of the
			// target strip.
			menuStrip1.Visible = false;
			menuStrip1.AllowMerge = true;
			menuStrip1.Items[0].MergeAction = MergeAction.Insert;
			menuStrip1.Items[0].MergeIndex = 9;
			menuStrip1.Items[0].Visible = true;

			// The picture box, the panel and the grid pen all use the renderer's COLR_GRID1, so
			// any area the image does not cover matches the grid colour.
			pbox_Main.BackColor = Color.FromArgb((int)Rend.COLR_GRID1);
			panel1.BackColor = Color.FromArgb((int)Rend.COLR_GRID1);

			PenGrid = new Pen(Color.FromArgb((int)Rend.COLR_GRID1));
			PenGrid.Width = 1.0F;
			PenGrid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			// ResetControls must run before ResetSize, because ResetSize reads the ScaleSz value
			// that ResetControls sets.
			ResetControls();
			ResetSize();

			SnapshotOnButtonUp = false;

			// Ctrl plus mouse wheel changes the zoom for the whole form, not only over the picture
			// box.
			MouseWheel += new MouseEventHandler(Form_CP_CharEdit_MouseWheel);

		}

		//
		// Form Events
		//

		private void Form_CP_CharEdit_Shown(object sender, EventArgs e)
		{
			// Sizes the picture box and renders the bitmap before the first paint, then refreshes
			// the status text and menu states.
			UpdateImage();

			UpdateForm();
		}

		/// <summary>
		/// A close by the user only hides the form and keeps the instance for reuse. Closes for any
		/// other CloseReason go ahead normally.
		/// </summary>
		private void Form_CP_CharEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = false;

			if (e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;

				Hide();

				if (Proj != null) {
					// Asks the other forms to refresh, presumably so they can reflect that this
					// editor is now hidden.
					Proj.FormRequests.Rqst_UpdateAllForms = true;
				}
			}
		}

		//
		// Public
		//

		public void ResetControls()
		{
			// Returns the zoom to 24 and turns the grid and the size-1 pen on. Turning the grid on
			// raises CheckedChanged only if it was off.
			ScaleSz = SCALE_DEF;
			btn_Grid.Checked = true;
			btn_Pen1.Checked = true;

			UpdateForm();
		}

		public void ResetSize()
		{
			// Resizes the form so the panel holds exactly 8 cells of ScaleSz plus SLACK_SZ. For
			// example, at zoom 24 the panel's share becomes 192 + 10 = 202 pixels; the form's
			// border and toolbar size is kept by subtracting the panel's current size first.
			Width = Width - panel1.Width + (ScaleSz << 3) + SLACK_SZ;
			Height = Height - panel1.Height + (ScaleSz << 3) + SLACK_SZ;
		}

		public void UpdateForm()
		{
			if (Proj == null) {
				return;
			}

			if (Proj.Chars == null) {
				return;
			}

			// The status text shows the unmasked selected index and the zoom, for example "#65 |
			// Zoom x24".
			statLab2.Text = "#" + Proj.Chars.Cs;
			statLab2.Text += " | Zoom x" + ScaleSz;

			bool DoEnablePaste = false;

			// Paste is enabled only while the shared copy store holds chars.
			if (Copier != null) {
				if (Copier.Chars != null) {
					DoEnablePaste = true;
				}
			}

			mnu_PasteOver.Enabled = DoEnablePaste;
			btn_Paste.Enabled = DoEnablePaste;

			// Colour swapping is offered only in MCM display mode.
			if (Proj.Settings.DisplayMode == DisplayModes.MCM) {
				mnu_COLOURSWAP.Enabled = true;
			} else {
				mnu_COLOURSWAP.Enabled = false;
			}
		}

		public void UpdateImage()
		{
			// The picture box is sized to 8 cells of ScaleSz; for example, 24 << 3 gives 192
			// pixels.
			pbox_Main.Width = ScaleSz << 3;
			pbox_Main.Height = ScaleSz << 3;

			MakeImage();

			pbox_Main.Refresh();
		}

		/// <summary>
		/// Returns false, and leaves Bmp unchanged, when the project or renderer is missing.
		/// Otherwise it re-renders the selected char and returns whether the renderer produced a
		/// bitmap.
		/// </summary>
		private bool MakeImage()
		{

			if (Proj == null || Rend == null) {
				return false;
			}

			if (Proj.Chars == null) {
				return false;
			}

			if ((Bmp = Rend.DrawChar(Proj, Proj.Chars.Cs, false, false)) == null) {
				return false;
			}

			return true;
		}


		//
		// Char image
		//

		private void pbox_Main_Paint(object sender, PaintEventArgs e)
		{
			if (Proj == null || Bmp == null) {
				return;
			}

			if (Proj.Chars == null) {
				return;

			}

			// Nearest-neighbour sampling with a half-pixel offset stretches each char pixel into a
			// sharp ScaleSz square, without blurring and without a half-cell shift.
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

			e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
			e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

			bool DoAppearsMulti = false;

				if (Proj.Tiles != null) {
					DoAppearsMulti = CP_ProjectPowerTools.CharAppearsMulticolour(Proj, Proj.Chars.Cs, Proj.Tiles.Cs);
				} else {
					DoAppearsMulti = CP_ProjectPowerTools.CharAppearsMulticolour(Proj, Proj.Chars.Cs, 0);
				}

			// Stretches the small char bitmap to the whole picture box.
			e.Graphics.DrawImage(Bmp, new Rectangle(0, 0, pbox_Main.Width, pbox_Main.Height));

			if (btn_Grid.Checked) {
				int CellWidth;

				// Multicolour chars use double-width pixels, so vertical grid lines come every
				// 2*ScaleSz. At zoom 24 that means lines at 48, 96 and 144, compared with every 24
				// pixels for a hi-res char.
				if (DoAppearsMulti) {
					CellWidth = ScaleSz << 1;
				} else {
					CellWidth = ScaleSz;
				}

				int X, Y;

				for (X = CellWidth; X < pbox_Main.Width; X += CellWidth) {
					e.Graphics.DrawLine(PenGrid, X, 0, X, pbox_Main.Height);
				}

				// Rows are one ScaleSz tall in both modes. Lines start at ScaleSz and stop before
				// the edge, so no line is drawn on the border.
				for (Y = ScaleSz; Y < pbox_Main.Height; Y += ScaleSz) {
					e.Graphics.DrawLine(PenGrid, 0, Y, pbox_Main.Width, Y);
				}
			}
		}

		//
		// Panel events
		//

		private void pbox_Main_MouseMove(object sender, MouseEventArgs e)
		{

			if (Proj == null) {
				return;
			}

			if (Proj.Chars == null) {
				return;

			}

			// In ECM mode, edits go to the low six bits of the selection; for example, index 0x45
			// becomes 0x05.
			int MapChar = Proj.Chars.Cs;

			if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
				MapChar = MapChar & 0x3F;
			}

			if (e.X >= 0 && e.X < pbox_Main.Width && e.Y >= 0 && e.Y < pbox_Main.Height) {

				// 'Image pixel' coordinates.
				int X = e.X / ScaleSz;
				// Converts the mouse position to char pixel coordinates. For example, e.X = 100 at
				// zoom 24 gives X = 4.
				int Y = e.Y / ScaleSz;

				bool DoAppearsMulti = false;

				if (Proj.Tiles != null) {
					DoAppearsMulti = CP_ProjectPowerTools.CharAppearsMulticolour(Proj, MapChar, Proj.Tiles.Cs);
				} else {
					DoAppearsMulti = CP_ProjectPowerTools.CharAppearsMulticolour(Proj, MapChar, 0);
				}

				int MetaPix;

				// MetaPix is the width of one drawable pixel in X units. It scales the status
				// column (X = 4 shows as 2 in multicolour) and the horizontal reach of the size-2
				// pen.
				if (DoAppearsMulti) {
					MetaPix = 2;
				} else {
					MetaPix = 1;
				}

				statLab1.Text = "(" + (X / MetaPix).ToString() + "," + Y.ToString() + ")";

				// Dragging with the left button paints with the active colour. Dragging with the
				// right button paints colour 0. Flood fill is handled only on press, in MouseDown.
				if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
					byte PenColour;

					if (e.Button == MouseButtons.Left) {
						PenColour = (byte)Proj.Settings.ActiveColour;
					} else {
						PenColour = 0;
					}

					// In MCM mode, colours 1 and 2 are refused on a char that is not displayed as
					// multicolour. The handler returns before touching any pixel.
					if (Proj.Settings.DisplayMode == DisplayModes.MCM && !DoAppearsMulti) {
						if (PenColour == 1 || PenColour == 2) {
							MessageBox.Show("You cannot draw into a high resolution character with a multi-colour pen." + "\r\n\r\n" + "Hint: Try changing the char colour to it's multi-colour version.",
																AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}

					// In ECM mode, colours 1, 2 and 4 are refused as pens.
					if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
						if (PenColour == 1 || PenColour == 2 || PenColour == 4) {
							MessageBox.Show("The selected colour cannot be used as a pen.",
																AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}

					// Keeps a copy of the char so the editor can tell afterwards whether the
					// stroke changed anything. Dragging over pixels that already have the pen
					// colour then causes no redraw and no undo snapshot.
					CP_CharImage CheckPrevious = Proj.Chars.Items[MapChar].Copy();

					if (btn_Pen1.Checked) {
						Proj.Chars.Items[MapChar].SetPixel(X, Y, PenColour, DoAppearsMulti);
					}

					if (btn_Pen2.Checked) {
						Proj.Chars.Items[MapChar].SetPixel(X, Y, PenColour, DoAppearsMulti);

						// The size-2 pen also paints the four neighbours. Horizontally they are
						// MetaPix away, so in multicolour it steps to the next double-width pixel.
						// Neighbours may fall outside the char; those coordinates go straight to
						// SetPixel.
						Proj.Chars.Items[MapChar].SetPixel(X - MetaPix, Y, PenColour, DoAppearsMulti);
						Proj.Chars.Items[MapChar].SetPixel(X + MetaPix, Y, PenColour, DoAppearsMulti);
						Proj.Chars.Items[MapChar].SetPixel(X, Y - 1, PenColour, DoAppearsMulti);
						Proj.Chars.Items[MapChar].SetPixel(X, Y + 1, PenColour, DoAppearsMulti);
					}

					if (!Proj.Chars.AreDuplicates(MapChar, CheckPrevious, false, false)) {
						UpdateImage();

						SnapshotOnButtonUp = true;
					} else {
						return;
					}
				}
			} else {
				// Outside the picture box, the status coordinates are cleared.
				statLab1.Text = "";
			}
		}

		/// <summary>
		/// Repeats the MouseMove checks and pen logic for a single press, and also handles flood
		/// fill and the middle-button colour picker.
		/// </summary>
		private void pbox_Main_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) {
				return;
			}

			if (Proj.Chars == null) {
				return;
			}

			int MapChar = Proj.Chars.Cs;

			if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
				MapChar = MapChar & 0x3F;
			}

			if (e.X >= 0 && e.X < pbox_Main.Width && e.Y >= 0 && e.Y < pbox_Main.Height) {
				// 'Image pixel' coordinates.
				int X = e.X / ScaleSz;
				int Y = e.Y / ScaleSz;

				bool DoAppearsMulti = false;

				if (Proj.Tiles != null) {
					DoAppearsMulti = CP_ProjectPowerTools.CharAppearsMulticolour(Proj, MapChar, Proj.Tiles.Cs);
				} else {
					DoAppearsMulti = CP_ProjectPowerTools.CharAppearsMulticolour(Proj, MapChar, 0);
				}

				int MetaPix;

				if (DoAppearsMulti) {
					MetaPix = 2;
				} else {
					MetaPix = 1;
				}

				if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
					byte PenColour;

					if (e.Button == MouseButtons.Left) {
						PenColour = (byte)Proj.Settings.ActiveColour;
					} else {
						PenColour = 0;
					}

					if (Proj.Settings.DisplayMode == DisplayModes.MCM && !DoAppearsMulti) {
						if (PenColour == 1 || PenColour == 2) {
							MessageBox.Show("You cannot draw into a high resolution character with a multi-colour pen." + "\r\n\r\n" + "Hint: Try changing the char colour to it's multi-colour version.",
																AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}

					if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
						if (PenColour == 1 || PenColour == 2 || PenColour == 4) {
							MessageBox.Show("The selected colour cannot be used as a pen.",
																AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}

					CP_CharImage CheckPrevious = Proj.Chars.Items[MapChar].Copy();

					if (btn_Pen1.Checked) {
						Proj.Chars.Items[MapChar].SetPixel(X, Y, PenColour, DoAppearsMulti);
					}

					if (btn_Pen2.Checked) {
						Proj.Chars.Items[MapChar].SetPixel(X, Y, PenColour, DoAppearsMulti);

						Proj.Chars.Items[MapChar].SetPixel(X - MetaPix, Y, PenColour, DoAppearsMulti);
						Proj.Chars.Items[MapChar].SetPixel(X + MetaPix, Y, PenColour, DoAppearsMulti);
						Proj.Chars.Items[MapChar].SetPixel(X, Y - 1, PenColour, DoAppearsMulti);
						Proj.Chars.Items[MapChar].SetPixel(X, Y + 1, PenColour, DoAppearsMulti);
					}

					if (btn_Flood.Checked) {
						// The fill replaces the region that has the clicked pixel's current
						// colour. If that colour already equals the pen colour, the duplicate
						// check below sees no change.
						byte TargetColour = Proj.Chars.Items[MapChar].GetPixel(X, Y, DoAppearsMulti);

						Proj.Chars.Items[MapChar].FloodFill(X, Y, TargetColour, PenColour, DoAppearsMulti);
					}

					if (!Proj.Chars.AreDuplicates(MapChar, CheckPrevious, false, false)) {
						UpdateImage();

						SnapshotOnButtonUp = true;
					} else {
						return;
					}
				} else if (e.Button == MouseButtons.Middle) {
					// Pick colour
					Proj.Settings.ActiveColour = Proj.Chars.Items[MapChar].GetPixel(X, Y, DoAppearsMulti);

					// A colour pick changes only the active colour, not the char, so no undo
					// snapshot is taken.
					Proj.FormRequests.Rqst_UpdateAllForms = true;
				}
			}
		}

		private void pbox_Main_MouseUp(object sender, MouseEventArgs e)
		{
			if (Proj == null) {
				return;
			}

			// Ends a stroke. If any press or drag changed the char, exactly one undo entry is
			// added and the other forms are asked to refresh.
			if (SnapshotOnButtonUp) {
				SnapshotOnButtonUp = false;

				if (Proj.UndoRecorder != null) {
					Proj.UndoRecorder.Add();
				}

				Proj.FormRequests.Rqst_UpdateAllForms = true;

			}
		}

		private void pbox_Main_MouseLeave(object sender, EventArgs e)
		{
			// Restores the idle status text when the pointer leaves the image.
			statLab1.Text = "Ready";
		}

		//
		// Form
		//

		private void Form_CP_CharEdit_MouseWheel(object sender, MouseEventArgs e)
		{
			int Wheel;

			// One wheel notch reports a Delta of 120, so each notch changes the zoom by 1. For
			// example, zoom 24 becomes 25.
			Wheel = e.Delta / 120;

			if ((ModifierKeys & Keys.Control) == Keys.Control) {
				int NewScaleSz;

				NewScaleSz = ScaleSz + Wheel;

				// An out-of-range step is ignored rather than clamped. At zoom 32, scrolling up
				// leaves the zoom at 32.
				if (NewScaleSz >= SCALE_MIN && NewScaleSz <= SCALE_MAX) {
					ScaleSz = NewScaleSz;

					UpdateImage();

					UpdateForm();
				}
			}
		}

		//
		// Big Pix buttons
		//

		private void btn_Pen1_Click(object sender, EventArgs e)
		{
			// CheckOnClick has already toggled the clicked button before Click fires. The handler
			// forces it back on and clears the others, so exactly one of the three tools stays
			// selected.
			btn_Pen1.Checked = true;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = false;
		}

		private void btn_Pen2_Click(object sender, EventArgs e)
		{
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = true;
			btn_Flood.Checked = false;
		}

		private void btn_Flood_Click(object sender, EventArgs e)
		{
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = true;
		}

		//
		// Edit buttons
		//

		public void mnu_Copy_Click(object sender, EventArgs e)
		{
			if (Proj == null) {
				return;
			}

			if (Proj.Chars == null) {
				return;
			}

			if (Copier == null) {
				return;
			}

			int MapChar;

			MapChar = Proj.Chars.Cs;

			// Copies the single selected char into the shared copy store. The ECM flag tells Copy
			// whether to treat the index the ECM way. The copy is also written to a temp file, and
			// the forms are asked to refresh so their Paste items become enabled.
			Copier.Chars = Proj.Chars.Copy(MapChar, MapChar, (Proj.Settings.DisplayMode == DisplayModes.ECM));

			Copier.SaveCharsToTempFile();

			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		public void mnu_PasteOver_Click(object sender, EventArgs e)
		{
			if (Proj == null) {
				return;
			}

			if (Proj.Chars == null) {
				return;
			}

			if (Copier == null) {
				return;
			}

			int MapChar;

			MapChar = Proj.Chars.Cs;

			if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
				MapChar = MapChar & 0x3F;
			}

			if (Copier.Chars != null) {

				// Only a single copied item can be pasted here. Undo and refresh happen only when
				// PasteOver reports success.
				if (Copier.Chars.GetCount() == 1) {

					if (Proj.Chars.PasteOver(Copier.Chars, MapChar, false)) {

						UpdateImage();

						if (Proj.UndoRecorder != null) {
							Proj.UndoRecorder.Add();
						}

						Proj.FormRequests.Rqst_UpdateAllForms = true;
					}

				} else {
					MessageBox.Show("You cannot paste multiple items here.",
														 AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				}
			}

		}

		/// <summary>
		/// Applies one TransformOps operation to the current char. It redraws, adds an undo entry
		/// and requests a refresh only when the operation reports a change. An unchanged result,
		/// such as clearing an empty char, leaves undo history alone.
		/// </summary>
		private void TransformChar(TransformOps op)
		{
			if (Proj == null) {
				return;
			}

			if (Proj.Chars == null) {
				return;

			}

			int MapChar = Proj.Chars.Cs;

			if (Proj.Settings.DisplayMode == DisplayModes.ECM) {
				MapChar = MapChar & 0x3F;
			}

			int Tile;

			if (Proj.Tiles != null) {
				Tile = Proj.Tiles.Cs;
			} else {
				Tile = 0;
			}

			// Operations that move pixels sideways take this flag, so in multicolour they work on
			// double-width pixels.
			bool DoAppearsMulti = CP_ProjectPowerTools.CharAppearsMulticolour(Proj, MapChar, Tile);

			bool Changed = false;

			switch (op) {
				case TransformOps.Clear:
					Changed |= Proj.Chars.Items[MapChar].Clear();
					break;

				case TransformOps.ScrollUp:
					Changed |= Proj.Chars.Items[MapChar].ScrollUp();
					break;

				case TransformOps.ScrollDown:
					Changed |= Proj.Chars.Items[MapChar].ScrollDown();
					break;

				case TransformOps.ScrollLeft:
					Changed |= Proj.Chars.Items[MapChar].ScrollLeft(DoAppearsMulti);
					break;

				case TransformOps.ScrollRight:
					Changed |= Proj.Chars.Items[MapChar].ScrollRight(DoAppearsMulti);
					break;

				case TransformOps.FlipLR:
					Changed |= Proj.Chars.Items[MapChar].FlipLR(DoAppearsMulti);
					break;

				case TransformOps.FlipTB:
					Changed |= Proj.Chars.Items[MapChar].FlipTB();
					break;

				case TransformOps.ReflectLR:
					Changed |= Proj.Chars.Items[MapChar].ReflectLR(DoAppearsMulti);
					break;

				case TransformOps.ReflectTB:
					Changed |= Proj.Chars.Items[MapChar].ReflectTB();
					break;

				case TransformOps.SwapChrMc1:
					// Colour indices follow the operation names: char colour is 3, Mc #1 is 1, Mc
					// #2 is 2 and background is 0.
					Changed |= Proj.Chars.Items[MapChar].SwapMulticolours(3, 1);
					break;

				case TransformOps.SwapChrMc2:
					Changed |= Proj.Chars.Items[MapChar].SwapMulticolours(3, 2);
					break;

				case TransformOps.SwapChrBgr:
					Changed |= Proj.Chars.Items[MapChar].SwapMulticolours(3, 0);
					break;

				case TransformOps.SwapMc1Mc2:
					Changed |= Proj.Chars.Items[MapChar].SwapMulticolours(1, 2);
					break;

				case TransformOps.SwapMc1Bgr:
					Changed |= Proj.Chars.Items[MapChar].SwapMulticolours(1, 0);
					break;

				case TransformOps.SwapMc2Bgr:
					Changed |= Proj.Chars.Items[MapChar].SwapMulticolours(2, 0);
					break;

				case TransformOps.Negative:
					Changed |= Proj.Chars.Items[MapChar].Negative();
					break;
			}

			if (Changed) {
				UpdateImage();

				if (Proj.UndoRecorder != null) {
					Proj.UndoRecorder.Add();
				}

				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		private void mnu_Clear_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.Clear);
		}

		public void mnu_ScrollUp_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.ScrollUp);
		}

		public void mnu_ScrollDown_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.ScrollDown);
		}

		public void mnu_ScrollLeft_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.ScrollLeft);
		}

		public void mnu_ScrollRight_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.ScrollRight);
		}

		public void mnu_FlipLR_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.FlipLR);

		}

		public void mnu_FlipTB_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.FlipTB);

		}

		public void mnu_ReflectLR_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.ReflectLR);

		}

		public void mnu_ReflectTB_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.ReflectTB);
		}

		private void mnu_SwapChrMc1_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.SwapChrMc1);
		}

		private void mnu_SwapChrMc2_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.SwapChrMc2);
		}

		private void mnu_SwapChrBgr_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.SwapChrBgr);
		}

		private void mnu_SwapMc1Mc2_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.SwapMc1Mc2);
		}

		private void mnu_SwapMc1Bgr_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.SwapMc1Bgr);
		}

		private void mnu_SwapMc2Bgr_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.SwapMc2Bgr);
		}

		private void mnu_Negative_Click(object sender, EventArgs e)
		{
			TransformChar(TransformOps.Negative);
		}

		/// <summary>
		/// Repaints whenever the grid is switched on or off, including when ResetControls switches
		/// it.
		/// </summary>
		private void btn_Grid_CheckedChanged(object sender, EventArgs e)
		{
			UpdateImage();
		}

		private void btn_ZoomOut_Click(object sender, EventArgs e)
		{
			// Clamps at the minimum; for example, zoom 10 drops to 8 rather than 6.
			if (ScaleSz - SCALE_STEP < SCALE_MIN) {
				ScaleSz = SCALE_MIN;
			} else {
				ScaleSz -= SCALE_STEP;
			}

			UpdateImage();

			UpdateForm();
		}

		private void btn_ZoomIn_Click(object sender, EventArgs e)
		{
			// Clamps at the maximum; for example, zoom 30 rises to 32 rather than 34.
			if (ScaleSz + SCALE_STEP > SCALE_MAX) {
				ScaleSz = SCALE_MAX;
			} else {
				ScaleSz += SCALE_STEP;
			}

			UpdateImage();

			UpdateForm();
		}

		private void mnu_PrevImage_Click(object sender, EventArgs e)
		{
			// Moves the project's selection. The forms are asked to refresh only if the selection
			// actually moved. This form redraws later, through its own refresh path rather than
			// here.
			if (Proj.Chars.SelectPrevious()) {
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		private void mnu_NextImage_Click(object sender, EventArgs e)
		{
			if (Proj.Chars.SelectNext()) {
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}
	}

}
