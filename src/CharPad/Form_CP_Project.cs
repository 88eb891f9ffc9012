/*
 * Shows and edits a project's palette settings: four colour slots, the char material, the display
 * mode, the colouring method and whether the project uses tiles. Every handler reads and writes
 * the shared CP_Project's Settings, Chars, Tiles, Map and UndoRecorder, and after a change it
 * raises Rqst_UpdateAllForms so other forms refresh. UpdateForm pushes project state back into the
 * controls, and assigning a combo box's SelectedIndex there raises that combo's
 * SelectedIndexChanged handler when the index changes. Both picture boxes map a mouse position to
 * a 0–15 index on an 8×2 grid of cells.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Nordevan;
using Nordevan.Chars;

namespace CharPad
{
	public partial class Form_CP_Project : Form
	{
		string AppName;
		/// <summary>
		/// Shared project that every handler reads and changes; each handler returns early when it
		/// is null.
		/// </summary>
		CP_Project Proj;


		public Form_CP_Project(Form owner, string appName, CP_Project project)
		{
			InitializeComponent();

			this.DoubleBuffered = true;

			Owner = owner;
			AppName = appName;

			Proj = project;

			// The position of each item must equal the numeric value of the matching enum, because
			// UpdateForm casts the setting straight to SelectedIndex.
			cbox_DisplayMode.Items.Clear();
			cbox_DisplayMode.Items.Add("High Resolution");
			cbox_DisplayMode.Items.Add("Multi-colour");


			cbox_ColouringMethod.Items.Clear();
			cbox_ColouringMethod.Items.Add("Per Map");
			cbox_ColouringMethod.Items.Add("Per Tile");
			cbox_ColouringMethod.Items.Add("Per Char");


			// Index 1 means the project has tiles and index 0 means it has none, matching how
			// UpdateForm tests Proj.Tiles.
			cbox_TileSet.Items.Clear();
			cbox_TileSet.Items.Add("No"); // is a tile set
			cbox_TileSet.Items.Add("Yes"); // is a tile set


			// The items must be filled before this call, because UpdateForm only sets an index
			// when a combo box already has items.
			UpdateForm();
		}


		/// <summary>
		/// Hides the form instead of closing it when the user closes it, so the same instance can
		/// be shown again; any other close reason goes ahead.
		/// </summary>
		void Form_CP_Project_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = false;

			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;

				Hide();

				if (Proj != null)
				{
					// Other forms are asked to refresh, so they can react to the palette being
					// hidden.
					Proj.FormRequests.Rqst_UpdateAllForms = true;
				}
			}
		}


		/// <summary>
		/// Copies project state into the controls: combo selections, which colour slots are
		/// enabled, the checked slot and each swatch colour. It then repaints both picture boxes.
		/// </summary>
		public void UpdateForm()
		{
			int cm;
			Color color;


			if (Proj == null) return;


			// url:  settings controls  --------------------------------

			if (cbox_DisplayMode.Items.Count > 0)
			{
				cbox_DisplayMode.SelectedIndex = (int)Proj.Settings.DisplayMode;
			}

			if (cbox_ColouringMethod.Items.Count > 0)
			{
				cbox_ColouringMethod.SelectedIndex = (int)Proj.Settings.ColouringMethod;
			}


			if (cbox_TileSet.Items.Count > 0)
			{
				if (Proj.Tiles != null) cbox_TileSet.SelectedIndex = 1;
				else cbox_TileSet.SelectedIndex = 0;
			}


			// Hi-res has only background and char colour, so a slot that is not enabled in this
			// mode (1, 2 or 4) falls back to the char slot 3; multi-colour also enables slots 1
			// and 2 and only moves slot 4.
			switch (Proj.Settings.DisplayMode)
			{
				case DisplayModes.HiRes: // hi-res

					rdo_ColourChr.Enabled = pan_ColourChr.Enabled = true;
					rdo_ColourBg1.Enabled = pan_ColourBg1.Enabled = true;

					rdo_ColourBg2Mc1.Enabled = pan_ColourBg2Mc1.Enabled = false;
					rdo_ColourBg3Mc2.Enabled = pan_ColourBg3Mc2.Enabled = false;

					if (Proj.Settings.ActiveColour == 1 || Proj.Settings.ActiveColour == 2 || Proj.Settings.ActiveColour == 4) Proj.Settings.ActiveColour = 3;

					break;


				case DisplayModes.MCM: // multi-colour

					rdo_ColourChr.Enabled = pan_ColourChr.Enabled = true;
					rdo_ColourBg1.Enabled = pan_ColourBg1.Enabled = true;

					rdo_ColourBg2Mc1.Enabled = pan_ColourBg2Mc1.Enabled = true;
					rdo_ColourBg3Mc2.Enabled = pan_ColourBg3Mc2.Enabled = true;

					if (Proj.Settings.ActiveColour == 4) Proj.Settings.ActiveColour = 3;

					break;


				case DisplayModes.ECM: // Ext-colour

					rdo_ColourChr.Enabled = pan_ColourChr.Enabled = true;
					rdo_ColourBg1.Enabled = pan_ColourBg1.Enabled = true;

					rdo_ColourBg2Mc1.Enabled = pan_ColourBg2Mc1.Enabled = true;
					rdo_ColourBg3Mc2.Enabled = pan_ColourBg3Mc2.Enabled = true;

					break;
			}


			// Slot numbers: 0 background, 1 background 2 or multi-colour 1, 2 background 3 or
			// multi-colour 2, 3 char colour. Any other value checks the char button.
			switch (Proj.Settings.ActiveColour)
			{
				case 0: // Bg 1'

					rdo_ColourBg1.Checked = true;

					break;


				case 3: // char multi-colour code or hires colour

					rdo_ColourChr.Checked = true;

					break;


				case 1: // Bg 2'

					rdo_ColourBg2Mc1.Checked = true;

					break;


				case 2: // Bg 3'

					rdo_ColourBg3Mc2.Checked = true;

					break;

				default:

					rdo_ColourChr.Checked = true;

					break;
			}
			// end of settings controls ...


			switch (Proj.Settings.ColouringMethod)
			{
			// In per-char and per-tile modes the char swatch follows the colour of the current
			// char or current tile, so Colr_Chr is refreshed from that item before it is drawn.
			case ColouringMethods.PerChar:
				if (Proj.Chars != null)
				{
					Proj.Settings.Colr_Chr = Proj.Chars.Items[Proj.Chars.Cs].Colour;
				}
				break;

			case ColouringMethods.PerTile:
				if (Proj.Tiles != null)
				{
					Proj.Settings.Colr_Chr = Proj.Tiles.Items[Proj.Tiles.Cs].GetColour();
				}
				break;
			}


			switch (Proj.Settings.DisplayMode)
			{
			case DisplayModes.MCM:
				// Multi-colour chars only use the low three bits for the colour, so an index of 13
				// shows palette entry 5.
				cm = (int)Proj.Settings.Colr_Chr & 0x07;
				color = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.PeptoLight[cm]);
				break;

			default:
				color = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.PeptoLight[(int)Proj.Settings.Colr_Chr]);
				break;
			}
			pan_ColourChr.BackColor = color;


			color = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.PeptoLight[(int)Proj.Settings.Colr_Bg1]);
			pan_ColourBg1.BackColor = color;

			color = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.PeptoLight[(int)Proj.Settings.Colr_Bg2Mc1]);
			pan_ColourBg2Mc1.BackColor = color;

			color = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.PeptoLight[(int)Proj.Settings.Colr_Bg3Mc2]);
			pan_ColourBg3Mc2.BackColor = color;


			pbox_Colours.Refresh();
			pbox_Materials.Refresh();
		}

		// ui events  ------------------------------

		void pbox_Colours_Paint(object sender, PaintEventArgs e)
		{
			if (Proj == null) return;

			int xOffset, yOffset, clrIndx;
			int w = pbox_Colours.Width;
			int h = pbox_Colours.Height;
			int tw = w >> 3;
			int th = h >> 1;

			e.Graphics.SmoothingMode = SmoothingMode.None;
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
			e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
			e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

			// For the char slot in multi-colour mode a second palette image is drawn, whose bottom
			// row is read as multi-colour versions of the top row.
			if (rdo_ColourChr.Checked && Proj.Settings.DisplayMode == DisplayModes.MCM)
			{
				e.Graphics.DrawImage(imageList1.Images[1], 0, 0, w, h);
			}
			else
			{
				e.Graphics.DrawImage(imageList1.Images[0], 0, 0, w, h);
			}


			// marker ...

			byte[] pc = Proj.Settings.GetPenColours();
			clrIndx = pc[Proj.Settings.ActiveColour];

			// Index bit 3 picks the row and bits 0–2 the column; index 13 puts the marker at x = 5
			// × 20 = 100 and y = 1 × 16 = 16.
			xOffset = (clrIndx & 0x07) * tw;
			yOffset = ((clrIndx & 0x08) >> 3) * th;

			e.Graphics.DrawImage(imageList2.Images[0], xOffset, yOffset, tw, th);
		}

		/// <summary>
		/// Shows the name and index of the colour under the pointer, and clears the text outside
		/// the box.
		/// </summary>
		void pbox_Colours_MouseMove(object sender, MouseEventArgs e)
		{
			int w, h;
			int tw, th;

			if (Proj == null) return;


			string[] cols1 = new string[] { "Black", "White", "Red", "Cyan",
											"Purple", "Green", "Blue", "Yellow",
											"Orange", "Brown", "Pink", "Dark Grey",
											"Mid Grey", "Light Green","Light Blue", "Light Grey" } ;

			string[] cols2 = new string[] { "High-res", "Multi-colour" } ;



			w = pbox_Colours.Width;
			h = pbox_Colours.Height;

			tw = w >> 3;
			th = h >> 1;

			if (e.X >= 0 && e.X < w &&
				e.Y >= 0 && e.Y < h)
			{
				int x = e.X;
				int y = e.Y;

				// Row times eight plus column; at x = 45 and y = 20 with 20×16 cells this is 1 × 8
				// + 2 = 10.
				int clrIndx = (y / th) * 8 + x / tw;


				if (rdo_ColourChr.Checked && Proj.Settings.DisplayMode == DisplayModes.MCM)
				{
					// For the multi-colour char slot the index is split into a colour name from
					// the low three bits and a mode from bit 3, so 10 reads "Red / Multi-colour
					// (10)".
					statusLabel1.Text = "Colour : " + cols1[clrIndx & 0x07];
					statusLabel1.Text += " / " + cols2[(clrIndx & 0x08) >> 3];
					statusLabel1.Text += " (" + clrIndx.ToString() + ")";
				}
				else
				{
					statusLabel1.Text = "Colour : " + cols1[clrIndx];
					statusLabel1.Text += " (" + clrIndx.ToString() + ")";
				}
			}
			else
			{
				statusLabel1.Text = "";
			}
		}

		/// <summary>
		/// A left click stores the clicked index in the active slot. For the char slot it also
		/// recolours the selected tiles or chars, depending on the colouring method. Any button
		/// then resyncs the form and asks every form to update.
		/// </summary>
		void pbox_Colours_MouseDown(object sender, MouseEventArgs e)
		{
			int i, tw, th;


			if (Proj == null) return;


			int w = pbox_Colours.Width;
			int h = pbox_Colours.Height;

			tw = w >> 3;
			th = h >> 1;



			int x = e.X;
			int y = e.Y;

			int clrIndx = (y / th) * 8 + x / tw;


			if (e.Button == MouseButtons.Left)
			{
				switch (Proj.Settings.ActiveColour)
				{
					case 0: // Bg 1'

						Proj.Settings.Colr_Bg1 = (byte)clrIndx;

						break;


					case 1: // Bg 2'

						Proj.Settings.Colr_Bg2Mc1 = (byte)clrIndx;

						break;


					case 2: // Bg 3'

						Proj.Settings.Colr_Bg3Mc2 = (byte)clrIndx;

						break;


					case 3: // char multi-colour code or hires colour

						Proj.Settings.Colr_Chr = (byte)clrIndx;

						break;


					case 4: // not used

						Proj.Settings.Colr_Bg4 = (byte)clrIndx;

						break;
				}



				if (Proj.Settings.ActiveColour == 3) // char multi-colour code or hires colour
				{

					// Ca to Cb is the selected range and includes both ends, so all tiles in it
					// get the colour. An undo snapshot is taken after the change.
					if (Proj.Settings.ColouringMethod == ColouringMethods.PerTile && Proj.Tiles != null)
					{
						for (i = Proj.Tiles.Ca; i < Proj.Tiles.Cb + 1; i++)
						{
							Proj.Tiles.Items[i].SetColour((byte)clrIndx);
						}

						if (Proj.UndoRecorder != null)
						{
							Proj.UndoRecorder.Add();
						}
					}


					if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar && Proj.Chars != null)
					{
						for (i = Proj.Chars.Ca; i < Proj.Chars.Cb + 1; i++)
						{
							Proj.Chars.Items[i].Colour = (byte)clrIndx;
						}

						if (Proj.UndoRecorder != null)
						{
							Proj.UndoRecorder.Add();
						}
					}
				}
			}


			// Runs after the per-char or per-tile write, so the char swatch is read back from the
			// current item.
			UpdateForm();

			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}

		void pbox_Colours_MouseLeave(object sender, EventArgs e)
		{
			statusLabel1.Text = "Ready";
		}

		// --------

		void pbox_Materials_Paint(object sender, PaintEventArgs e)
		{
			if (Proj == null)
			{
				return;
			}
			if (Proj.Chars == null)
			{
				return;
			}


			int xOffset, yOffset;
			int w = pbox_Colours.Width;
			int h = pbox_Colours.Height;
			int tw = w >> 3;
			int th = h >> 1;

			e.Graphics.SmoothingMode = SmoothingMode.None;
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
			e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
			e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;


			// url:  draw gradient  ------------------------------

			e.Graphics.DrawImage(imageList1.Images[2], 0, 0, w, h);


			// url:  draw marker  ------------------------------

			int material = (int)Proj.Chars.Items[Proj.Chars.Cs].Material;

			// Uses the same 8×2 grid as the colour marker; material 9 marks the second cell of the
			// bottom row.
			xOffset = (material & 0x07) * tw;
			yOffset = ((material & 0x08) >> 3) * th;

			e.Graphics.DrawImage(imageList2.Images[1], xOffset, yOffset, tw, th);
		}

		/// <summary>
		/// Shows the material number 0–15 under the pointer, and clears the text when it is outside
		/// the box.
		/// </summary>
		void pbox_Materials_MouseMove(object sender, MouseEventArgs e)
		{
			int w, h, tw, th;

			w = pbox_Materials.Width;
			h = pbox_Materials.Height;

			tw = w >> 3;
			th = h >> 1;

			if (e.X >= 0 && e.X < w &&
				e.Y >= 0 && e.Y < h)
			{
				int x = e.X;
				int y = e.Y;

				int val = (y / th) * 8 + x / tw;

				statusLabel1.Text = "Material : " + val;
			}
			else
			{
				statusLabel1.Text = "";
			}
		}

		/// <summary>
		/// A left click sets the material of every selected char from Ca to Cb, both included,
		/// repaints the strip, then records undo and asks all forms to update.
		/// </summary>
		void pbox_Materials_MouseDown(object sender, MouseEventArgs e)
		{
			int i, w, h, tw, th;

			if (Proj == null)
			{
				return;
			}
			if (Proj.Chars == null)
			{
				return;
			}

			w = pbox_Materials.Width;
			h = pbox_Materials.Height;

			tw = w >> 3;
			th = h >> 1;

			if (e.Button == MouseButtons.Left)
			{
				int x = e.X;
				int y = e.Y;

				int val = (y / th) * 8 + x / tw;

				for (i = Proj.Chars.Ca; i < Proj.Chars.Cb + 1; i++)
				{
					Proj.Chars.Items[i].Material = (byte)val;
				}

				pbox_Materials.Refresh();

				if (Proj.UndoRecorder != null)
				{
					Proj.UndoRecorder.Add();
				}

				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}

		void pbox_Materials_MouseLeave(object sender, EventArgs e)
		{
			statusLabel1.Text = "Ready";
		}

		// --------

		void rdo_ColourBg1_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;


			rdo_ColourBg1.Checked = true;

			Proj.Settings.ActiveColour = 0;

			pbox_Colours.Refresh();
		}

		void rdo_ColourChr_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;


			rdo_ColourChr.Checked = true;

			Proj.Settings.ActiveColour = 3;

			pbox_Colours.Refresh();
		}

		void rdo_ColourBg2Mc1_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;


			rdo_ColourBg2Mc1.Checked = true;

			Proj.Settings.ActiveColour = 1;

			pbox_Colours.Refresh();
		}

		void rdo_ColourBg3Mc2_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;


			rdo_ColourBg3Mc2.Checked = true;

			Proj.Settings.ActiveColour = 2;

			pbox_Colours.Refresh();
		}


		/// <summary>
		/// Only indices 0 and 1 change the mode. The undo history is emptied and a fresh snapshot
		/// added, so undo cannot step back across a mode change.
		/// </summary>
		void cbox_DisplayMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool gfxChanged = false;


			if (Proj == null) return;


			switch (cbox_DisplayMode.SelectedIndex)
			{
				case 0: Proj.Settings.DisplayMode = DisplayModes.HiRes; gfxChanged = true; break;
				case 1: Proj.Settings.DisplayMode = DisplayModes.MCM; gfxChanged = true; break;
			}

			if (gfxChanged)
			{
				if (Proj.UndoRecorder != null)
				{
					Proj.UndoRecorder.Empty();
					Proj.UndoRecorder.Add();
				}
			}

			Proj.FormRequests.Rqst_UpdateAllForms = true;
		}


		/// <summary>
		/// Switching to per-map always translates the colouring, with no prompt. Per-tile and
		/// per-char ask first whether to translate, and each branch returns early when that method
		/// is already active.
		/// </summary>
		void cbox_ColouringMethod_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool convert = false;


			if (Proj == null) return;


			if (cbox_ColouringMethod.SelectedIndex == 0)
			{
				if (Proj.Settings.ColouringMethod == ColouringMethods.PerMap)
				{
					return;
				}

				Proj.SwitchColouringMethod(ColouringMethods.PerMap, true);
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}


			if (cbox_ColouringMethod.SelectedIndex == 1)
			{
				if (Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
				{
					return;
				}

				// Per-tile needs tiles; without them UpdateForm puts the combo back on the current
				// method.
				if (Proj.Tiles == null)
				{
					string txt = "The Per-Tile colouring method is only available to projects that have tiles.";

					MessageBox.Show(txt, AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

					UpdateForm();

					return;
				}


				string msg = "Translate the colouring from the current method?";

				if (MessageBox.Show(msg, AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
				{
					convert = true;
				}


				// Going from per-char to per-tile keeps one colour per tile, so tiles whose
				// visible chars use more than one colour are counted. The user can then cancel
				// before anything changes.
				if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
				{
					int i;

					int tileCount = Proj.Tiles.GetCount();

					int tileCount_MoreThanOneCharColour = 0;

					for (i = 0; i < tileCount; i++)
					{
						CP_XTile xtile = new CP_XTile(Proj, i, false);

						if (xtile.CountVisibleCharColoursInTile(Proj.Settings) > 1)
						{
							tileCount_MoreThanOneCharColour++;
						}
					}

					if (tileCount_MoreThanOneCharColour != 0)
					{
						if (tileCount_MoreThanOneCharColour == 1)
						{
							msg = "This project contains 1 tile that uses multiple char colours.\r\n\r\nYou may proceed but will probably notice some difference using this colouring method.";

							if (MessageBox.Show(msg, AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
							{
								return; // dialog cancelled ...
							}
						}
						else
						{
							msg =  string.Format("This project contains {0} tiles that use multiple char colours.\r\n\r\nYou may proceed but will probably notice some differences using this colouring method.", tileCount_MoreThanOneCharColour);

							if (MessageBox.Show(msg, AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
							{
								return; // dialog cancelled ...
							}
						}
					}
				}

				// Undo is reset after this switch so that no earlier snapshot mixes the two
				// methods.
				Proj.SwitchColouringMethod(ColouringMethods.PerTile, convert);

				if (Proj.UndoRecorder != null)
				{
					Proj.UndoRecorder.Empty();
					Proj.UndoRecorder.Add();
				}

				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}


			if (cbox_ColouringMethod.SelectedIndex == 2)
			{
				if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
				{
					return;
				}


				string txt = "Translate the colouring from the current method?";

				if (MessageBox.Show(txt, AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					convert = true;
				}


				Proj.SwitchColouringMethod(ColouringMethods.PerChar, convert);
				Proj.FormRequests.Rqst_UpdateAllForms = true;
			}
		}


		/// <summary>
		/// Turns tiles on or off. Both branches end with UpdateForm, which puts the combo back to
		/// match Proj.Tiles if the dialog or confirmation is cancelled or the operation fails.
		/// </summary>
		void cbox_TileSet_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Proj == null) return;


			if (cbox_TileSet.SelectedIndex == 1)
			{
				if (Proj.Tiles != null)
				{
					return;
				}


				Form_CP_TileSizeDialog dlg = new Form_CP_TileSizeDialog(this);

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					bool convert = false;
					string txt;


					// The question is only asked when the map holds data; a clear map always
					// builds an empty tile set.
					if (!Proj.Map.IsClear())
					{
						txt = "Translate existing data into tiles?";

						if (MessageBox.Show(txt, AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							convert = true;
						}
					}


					if (convert)
					{
						// Integer division drops partial tiles; a 64×32 map with 4×4 tiles needs
						// 16 × 8 = 128 tiles.
						int newTileCount = ((Proj.Map.GetWidth() / dlg.ChosenTileWidth) * (Proj.Map.GetHeight() / dlg.ChosenTileHeight));

						if (newTileCount > 65536)
						{
							txt = string.Format("The re-tiling operation failed, it would require the creation of {0} tiles, the limit is {1}.", newTileCount, 65536);
							MessageBox.Show(txt, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							// Duplicate removal runs only when re-tiling returns true.
							if (Proj.Retile(dlg.ChosenTileWidth, dlg.ChosenTileHeight))
							{
								// url:  remove duplicates from chars  ------------------------------
								//
								// - ensures chars can be successfully reserialised by editor if this
								//   tileset gets deleted later ...

								CP_ProjectPowerTools.Tiles_SafeRemoveDuplicates(Proj);
							}
						}
					}
					else
					{
						// New tiles start out pointing at char zero, so a non-blank char zero can
						// be pushed down by inserting a blank char in front of it.
						if (Proj.Chars.Items[0].IsClear() == false)
						{
							txt = "Tiles will initially use char image zero as a blank but the current image zero is not blank, insert one now?";

							if (MessageBox.Show(txt, AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							{
								Proj.Chars.InsertBlanks(0, 1, Proj.Settings.DisplayMode == DisplayModes.ECM);
							}
						}

						// Creates the empty tile set and clears the map. The map is then shrunk to
						// tile units; a 40×25 map with 4×4 tiles becomes 10×6, dropping
						// remainders.
						Proj.Tiles = new CP_TileArray(8, dlg.ChosenTileWidth, dlg.ChosenTileHeight);

						Proj.Map.Clear();

						Proj.Map.Resize(Proj.Map.GetWidth() / Proj.Tiles.GetWidth(),
										Proj.Map.GetHeight() / Proj.Tiles.GetHeight());
					}


					if (Proj.UndoRecorder != null)
					{
						Proj.UndoRecorder.Empty();
						Proj.UndoRecorder.Add();
					}


					// Child forms are rebuilt as well as updated, since the tile set now exists.
					Proj.FormRequests.Rqst_RegenChildForms = true;
					Proj.FormRequests.Rqst_UpdateAllForms = true;
				}

				UpdateForm();
			}


			if (cbox_TileSet.SelectedIndex == 0)
			{
				if (Proj.Tiles == null)
				{
					return;
				}


				string txt = "The tiles for this project are about to be removed.";

				txt += "\r\n\r\nThe map data will be converted to refer directly to character images instead of tiles.";

				txt += "\r\n\r\nThis operation cannot be undone, Proceed?";


				// Removing tiles needs an explicit OK. Detile turns map cells back into char
				// references, and forms are only rebuilt when it returns true.
				if (MessageBox.Show(txt, AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
				{

					// url:  proceed ...  ------------------------------

					if (Proj.Detile())
					{
						Proj.FormRequests.Rqst_RegenChildForms = true;
						Proj.FormRequests.Rqst_UpdateAllForms = true;
					}

				}

				UpdateForm();
			}

		}

		// dummy events

		private void Form_CP_Project_Click(object sender, EventArgs e)
		{
			statusStrip1.Focus();
		}
	}
}
