/*
 * Edits one project's colour settings, char materials, multi-colour mode, colouring method and
 * tile system through a small tool window. UpdateForm copies the state of Proj into the controls,
 * and the mouse and radio handlers write changes back into Proj and then set its
 * Rqst_UpdateAllForms flag. Both picture boxes are read as an 8 by 2 grid of 16 cells, so a cell
 * index is (y / q) * 8 + (x / p), where p and q are the cell width and height. A close by the user
 * only hides the window, so the instance and its Proj reference stay alive for the next show.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Nordevan;
using Nordevan.Chars;

namespace CharPad
{
	public partial class Form_Project_Free : Form
	{
		/// <summary>
		/// The project this window reads and edits; most handlers return at once when it is null.
		/// </summary>
		CP_Project Proj;

		// ------------------------------------------------------------------------------------------

		public Form_Project_Free(CP_Project project)
		{
			// The controls must exist before UpdateForm sets their properties, and Proj is
			// assigned first so CheckedChanged handlers raised by UpdateForm see the project.
			InitializeComponent();
			Proj = project;
			UpdateForm();
		}

		// ------------------------------------------------------------------------------------------

		private void Form_Project_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close started by the user is cancelled and turned into Hide; other close
			// reasons go ahead so the form can really close.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
				if (Proj != null) Proj.Rqst_UpdateAllForms = true;
			}
			else e.Cancel = false;
		}

		// ------------------------------------------------------------------------------------------

		public void UpdateForm()
		{
			// Setting Checked below can raise the CheckedChanged handlers, which may call
			// UpdateForm again; each of them stops because the setting already matches or the
			// radio is already checked.
			if (Proj == null) return;

			if (Proj.Settings.DisplayMode == DisplayModes.MCM)
			{
				rdo_MulticolourOn.Checked		= true;
				rdo_ColourMc1.Enabled			= true;
				rdo_ColourMc2.Enabled			= true;
				pnl_ColourMc1.Enabled			= true;
				pnl_ColourMc2.Enabled			= true;		
			}
			else
			{
				rdo_MulticolourOff.Checked		= true;
				rdo_ColourMc1.Enabled			= false;
				rdo_ColourMc2.Enabled			= false;
				pnl_ColourMc1.Enabled			= false;
				pnl_ColourMc2.Enabled			= false;						
			}

			// ActiveColour numbering is 0 background, 1 Mc #1, 2 Mc #2 and 3 char; any other
			// value, such as 4, shows Char checked but leaves ActiveColour unchanged.
			switch (Proj.Settings.ActiveColour)
			{
				case 0 : rdo_ColourBgr.Checked = true; break;
				case 3 : rdo_ColourChr.Checked = true; break;
				case 1 : rdo_ColourMc1.Checked = true; break;
				case 2 : rdo_ColourMc2.Checked = true; break;
				default : rdo_ColourChr.Checked = true; break;
			}

			// Mc #1 and Mc #2 are disabled outside MCM, so a selection left on them moves to Char,
			// and ActiveColour is set to 3 to match the radio.
			if (Proj.Settings.DisplayMode != DisplayModes.MCM)
			{
				if (rdo_ColourMc1.Checked || rdo_ColourMc2.Checked)
				{
					rdo_ColourChr.Checked = true;
					Proj.Settings.ActiveColour = 3;
				}
			}

			// The Tiles radios follow whether Proj.Tiles exists, and Per Tile colouring can only
			// be picked while tiles exist.
			if (Proj.Tiles != null)
			{
				rdo_TileSystemOn.Checked				= true;
				rdo_ColouringPerTile.Enabled			= true;
			}
			else
			{
				rdo_TileSystemOff.Checked				= true;
				rdo_ColouringPerTile.Enabled			= false;
			}

			switch(Proj.Settings.ColouringMethod)
			{
				case ColouringMethods.PerMap  : rdo_ColouringPerMap.Checked  = true; break;
				case ColouringMethods.PerTile : rdo_ColouringPerTile.Checked = true; break;
				case ColouringMethods.PerChar : rdo_ColouringPerChar.Checked = true; break;
				default						  : rdo_ColouringPerMap.Checked  = true; break;
			}

			// In per-char or per-tile mode, Colr_Chr is reloaded from the current char or tile
			// (index Cs), so the Char swatch shows that item's colour.
			if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
			{
				if (Proj.Chars != null)
					Proj.Settings.Colr_Chr = Proj.Chars.Items[Proj.Chars.Cs].Colour;
			}
			else if (Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
			{
				if (Proj.Tiles != null)
					Proj.Settings.Colr_Chr = Proj.Tiles.Items[Proj.Tiles.Cs].Colour;
			}

			pnl_ColourBgr.BackColor = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.Default[Proj.Settings.Colr_Bg1]);
			pnl_ColourMc1.BackColor = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.Default[Proj.Settings.Colr_Bg2Mc1]);
			pnl_ColourMc2.BackColor = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.Default[Proj.Settings.Colr_Bg3Mc2]);

			// In MCM only the low three bits choose the swatch colour: Colr_Chr 13 (binary 1101)
			// shows palette entry 5, while hi-res uses all 16 values directly.
			if (Proj.Settings.DisplayMode == DisplayModes.MCM)
				pnl_ColourChr.BackColor = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.Default[((int)Proj.Settings.Colr_Chr) & 0x7]);
			else
				pnl_ColourChr.BackColor = Color.FromArgb((int)SOLDENIA_ColourPalettePresetsARGB.Default[((int)Proj.Settings.Colr_Chr)]);

			// Refresh repaints at once, so the markers follow the new settings.
			pbox_Colours.Refresh();
			pbox_Materials.Refresh();
		}
		
		// ------------------------------------------------------------------------------------------
		// ------------------------------------------------------------------------------------------
		// ------------------------------------------------------------------------------------------

		private void pbox_Colours_Paint(object sender, PaintEventArgs e)
		{			
			if (Proj == null) return;

			// For the 160x32 box, p = 20 and q = 16, the size of the 20x16 marker image drawn
			// below.
			int t, w, h, p, q;
			
			w = pbox_Colours.Width;
			h = pbox_Colours.Height;
			
			p = w / 8;
			q = h / 2;
			
			e.Graphics.SmoothingMode		= SmoothingMode.None;
			e.Graphics.InterpolationMode	= InterpolationMode.Bilinear;
			e.Graphics.CompositingMode		= CompositingMode.SourceOver;
			e.Graphics.CompositingQuality	= CompositingQuality.HighSpeed;
			e.Graphics.PixelOffsetMode		= PixelOffsetMode.Half;
			
			// Palette image 1 is drawn only while the Char pen is active in MCM; every other case
			// draws image 0.
			if (rdo_ColourChr.Checked && (Proj.Settings.DisplayMode == DisplayModes.MCM))
				e.Graphics.DrawImage(imageList1.Images[1], 0, 0, w, h);
			else
				e.Graphics.DrawImage(imageList1.Images[0], 0, 0, w, h);
			
			int cx, cy;
			// The active pen's palette index picks the marker cell: the low three bits give the
			// column and bit 3 gives the row, so index 10 puts the marker at (40, 16).
			byte[] c = Proj.Settings.GetPenColours();			
			t = c[Proj.Settings.ActiveColour];
			cx = (t & 0x7) * p;
			cy = ((t & 0x8) >> 3) * q;
			
			e.Graphics.DrawImage(imageList2.Images[0], cx, cy, p, q);
		}
		
		// ------------------------------------------------------------------------------------------

		private void pbox_Colours_MouseMove(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;
			
			int x, y, i, w, h, p, q;
			
			// cn holds one name per palette index 0 to 15, and m labels bit 3 of the index in MCM
			// char mode.
			string[] cn = { "Black", "White", "Red", "Cyan", "Purple", "Green", "Blue", "Yellow", "Orange", "Brown", "Pink", "Dark Grey", "Mid Grey", "Light Green", "Light Blue", "Light Grey" };
			string[] m = { "High-Res", "Multi-colour" };
			
			w = pbox_Colours.Width;
			h = pbox_Colours.Height;
			
			p = w / 8;
			q = h / 2;
			
			// While a mouse button is held the box keeps getting moves from outside its bounds, so
			// coordinates are checked before i is used to index cn.
			if (e.X >= 0 && e.X < w && e.Y >= 0 && e.Y < h)
			{
				x = e.X;
				y = e.Y;
				
				// With p = 20 and q = 16, the point (45, 20) gives 1 * 8 + 2 = 10.
				i = (y / q) * 8 + (x / p);

				// For the Char pen in MCM, index 10 reads "Red/Multi-colour (10)": i & 7 names the
				// colour and bit 3 picks the mode label.
				if (rdo_ColourChr.Checked && (Proj.Settings.DisplayMode == DisplayModes.MCM))
				{
					this.statusLabel1.Text = "Colour : " + cn[i & 0x7];
					this.statusLabel1.Text += "/" + m[(i & 0x8) >> 3];
					this.statusLabel1.Text += " (" + i.ToString() + ")";
				}
				else
				{
					this.statusLabel1.Text = "Colour : " + cn[i];
					this.statusLabel1.Text += " (" + i.ToString() + ")";
				}
			}
			else
				this.statusLabel1.Text = "";
		}
		
		// ------------------------------------------------------------------------------------------
		
		private void pbox_Colours_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;
			
			int x = pbox_Colours.Width;
			int y = pbox_Colours.Height;
			
			int i, t;
			int p = x / 8;
			int q = y / 2;
			
			int mx = e.X;
			int my = e.Y;
			
			// Same cell index as in MouseMove; the clicked cell number becomes the colour value
			// stored below.
			i = (my / q) * 8 + (mx / p);
			
			// Only the left button stores a colour, but every button still reaches UpdateForm and
			// the flag at the end.
			if (e.Button == MouseButtons.Left)
			{
				// Each case writes the value for one pen; case 4 writes Colr_Bg4, which no radio
				// on this window selects.
				switch (Proj.Settings.ActiveColour)
				{
					case 0 : Proj.Settings.Colr_Bg1		= (byte)i; break;
					case 1 : Proj.Settings.Colr_Bg2Mc1	= (byte)i; break;
					case 2 : Proj.Settings.Colr_Bg3Mc2	= (byte)i; break;
					case 3 : Proj.Settings.Colr_Chr		= (byte)i; break;
					case 4 : Proj.Settings.Colr_Bg4		= (byte)i; break;
				}
				
				// For the Char pen in per-tile or per-char mode, the colour also goes to every
				// item in the selection Ca..Cb inclusive, followed by an undo snapshot; in per-map
				// mode only the setting changes.
				if (Proj.Settings.ActiveColour == 3)
				{
					if (Proj.Settings.ColouringMethod == ColouringMethods.PerTile)
						if (Proj.Tiles != null)
						{
							for (t = Proj.Tiles.Ca; t < Proj.Tiles.Cb + 1; t++)
								Proj.Tiles.Items[t].Colour = (byte)i;
							
							if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
						}

					if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
						if (Proj.Chars != null)
						{
							for (t = Proj.Chars.Ca; t < Proj.Chars.Cb + 1; t++)
								Proj.Chars.Items[t].Colour = (byte)i;
							
							if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
						}
				}
			}
			
			// UpdateForm reloads Colr_Chr from the current item Cs in per-char or per-tile mode,
			// so the swatch shows the new colour only when Cs lies in the selection just coloured.
			UpdateForm();
			Proj.Rqst_UpdateAllForms = true;			
		}
		
		// ------------------------------------------------------------------------------------------

		private void pbox_Colours_MouseLeave(object sender, EventArgs e)
		{
	 		// Restores the idle status text once the pointer leaves the palette.
	 		this.statusLabel1.Text = "Ready";
		}
				
		// ------------------------------------------------------------------------------------------
		// ------------------------------------------------------------------------------------------
		// ------------------------------------------------------------------------------------------

		private void pbox_Materials_Paint(object sender, PaintEventArgs e)
		{			
			if (Proj == null) return;
			// The marker shows the current char's material, so nothing is drawn without a char
			// set.
			if (Proj.Chars == null) return;

			int i, w, h, p, q;
			
			w = pbox_Colours.Width;
			h = pbox_Colours.Height;
			
			p = w / 8;
			q = h / 2;
			
			e.Graphics.SmoothingMode		= SmoothingMode.None;
			e.Graphics.InterpolationMode	= InterpolationMode.Bilinear;
			e.Graphics.CompositingMode		= CompositingMode.SourceOver;
			e.Graphics.CompositingQuality	= CompositingQuality.HighSpeed;
			e.Graphics.PixelOffsetMode		= PixelOffsetMode.Half;
			
			e.Graphics.DrawImage(imageList1.Images[2], 0, 0, w, h);
			
			int cx, cy;
			// The material value places its marker by the same rule as the colour marker: low
			// three bits give the column and bit 3 gives the row.
			i = Proj.Chars.Items[Proj.Chars.Cs].Material;
			cx = (i & 0x7) * p;
			cy = ((i & 0x8) >> 3) * q;
			
			e.Graphics.DrawImage(imageList2.Images[1], cx, cy, p, q);
		}
		
		// ------------------------------------------------------------------------------------------

		private void pbox_Materials_MouseMove(object sender, MouseEventArgs e)
		{
			int x, y, i, w, h, p, q;
			
			w = pbox_Materials.Width;
			h = pbox_Materials.Height;
			
			p = w / 8;
			q = h / 2;
			
			if (e.X >= 0 && e.X < w && e.Y >= 0 && e.Y < h)
			{
				x = e.X;
				y = e.Y;
				
				// The status text shows the raw cell number 0 to 15 as the material.
				i = (y / q) * 8 + (x / p);

				this.statusLabel1.Text = "Material : " + i.ToString();
			}
			else
				this.statusLabel1.Text = "";
		}
		
		// ------------------------------------------------------------------------------------------
		
		private void pbox_Materials_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;
			if (Proj.Chars == null) return;

			int x, i, w, h, p, q;
			
			w = pbox_Materials.Width;
			h = pbox_Materials.Height;
			
			p = w / 8;
			q = h / 2;
			
			int mx = e.X;
			int my = e.Y;
			
			i = (my / q) * 8 + (mx / p);
			
			if (e.Button == MouseButtons.Left)
			{
				// The clicked material is written to every char in the selection Ca..Cb inclusive,
				// then the box is repainted and an undo snapshot is recorded.
				for (x = Proj.Chars.Ca; x < Proj.Chars.Cb + 1; x++)
					Proj.Chars.Items[x].Material = (byte)i;
				
				pbox_Materials.Refresh();				
				if (Proj.UndoRecorder != null) Proj.UndoRecorder.Add();
				
				Proj.Rqst_UpdateAllForms = true;				
			}
		}
		
		// ------------------------------------------------------------------------------------------

		private void pbox_Materials_MouseLeave(object sender, EventArgs e)
		{
	 		this.statusLabel1.Text = "Ready";
		}
		
		// ------------------------------------------------------------------------------------------
		// ------------------------------------------------------------------------------------------
		// ------------------------------------------------------------------------------------------

		private void rdo_ColourBgr_MouseDown(object sender, MouseEventArgs e)
		{
			// These four handlers also serve the matching swatch panels, so clicking a swatch
			// selects its pen; the numbers match the switch in UpdateForm, and only the palette
			// box is repainted.
			if (Proj == null) return;
			
			rdo_ColourBgr.Checked	= true;
			Proj.Settings.ActiveColour = 0;
			pbox_Colours.Refresh();
		}

		// ------------------------------------------------------------------------------------------
		
		private void rdo_ColourChr_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;
			
			rdo_ColourChr.Checked	= true;
			Proj.Settings.ActiveColour = 3;
			pbox_Colours.Refresh();
		}
		
		// ------------------------------------------------------------------------------------------
		
		private void rdo_ColourMc1_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;
			
			rdo_ColourMc1.Checked	= true;
			Proj.Settings.ActiveColour = 1;
			pbox_Colours.Refresh();
		}
		
		// ------------------------------------------------------------------------------------------
		
		private void rdo_ColourMc2_MouseDown(object sender, MouseEventArgs e)
		{
			if (Proj == null) return;
			
			rdo_ColourMc2.Checked	= true;
			Proj.Settings.ActiveColour = 2;
			pbox_Colours.Refresh();
		}
		
		// ------------------------------------------------------------------------------------------
		
		private void rdo_MulticolourOn_CheckedChanged(object sender, EventArgs e)
		{
			if (Proj == null) return;

			// CheckedChanged fires for both the radio being cleared and the one being checked, so
			// only the checked one acts.
			if (rdo_MulticolourOn.Checked)
			{
				Proj.Settings.DisplayMode	= DisplayModes.MCM;
				UpdateForm();
				Proj.Rqst_UpdateAllForms	= true;
			}
		}

		private void rdo_MulticolourOff_CheckedChanged(object sender, EventArgs e)
		{
			if (Proj == null) return;

			if (rdo_MulticolourOff.Checked)
			{
				Proj.Settings.DisplayMode	= DisplayModes.HiRes;
				UpdateForm();
				Proj.Rqst_UpdateAllForms	= true;
			}
		}
		
		// ------------------------------------------------------------------------------------------

		private void rdo_ColouringPerMap_CheckedChanged(object sender, EventArgs e)
		{
			if (Proj == null) return;

			if (rdo_ColouringPerMap.Checked)
			{
				// Returning when the method already matches stops the assignment in UpdateForm
				// from starting a switch; this path always asks SwitchColourMethod to translate.
				if (Proj.Settings.ColouringMethod == ColouringMethods.PerMap) return;
				Proj.SwitchColourMethod(ColouringMethods.PerMap, true);
				Proj.Rqst_UpdateAllForms = true;				
			}
		}

		private void rdo_ColouringPerTile_CheckedChanged(object sender, EventArgs e)
		{
			bool chtl = false;
			
			if (Proj == null) return;

			if (rdo_ColouringPerTile.Checked)
			{
				if (Proj.Settings.ColouringMethod == ColouringMethods.PerTile) return;
				
				// The Yes/No answer is passed to SwitchColourMethod as its translate argument.
				if (MessageBox.Show("Translate the colouring from the current method?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					chtl = true;

				// When leaving per-char colouring, count the tiles whose visible chars use more
				// than one colour, since one tile colour cannot reproduce them; Cancel on the
				// warning returns before the switch.
				if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar)
				{
					int i, ctr;
					int ctz = Proj.Tiles.Count;
					
					ctr = 0;
					for (i = 0; i < ctz; i++)
					{
						CP_XTile tx = CP_XTileTransport.Fetch(Proj, i);
	
						if (tx.CountVisibleCharColoursInTile(Proj.Settings) > 1)
							ctr++;
					}
					
					if (ctr != 0)
					{
						if (ctr == 1)
						{
							if (MessageBox.Show("This project contains 1 tile that uses multiple char colours.\r\n\r\n" +
							                    "You may proceed but will probably notice some difference using this colour method.", 
							                    "CharPad", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
						}
						else
						{
							if (MessageBox.Show(string.Format("This project contains {0} tiles that use multiple char colours.", (int)ctr) + "\r\n\r\n" +
							                    "You may proceed but will probably notice some differences using this colour method.", 
							                    "CharPad", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
						}
					}
				}

				Proj.SwitchColourMethod(ColouringMethods.PerTile, chtl);
				Proj.Rqst_UpdateAllForms = true;
			}
		}

		private void rdo_ColouringPerChar_CheckedChanged(object sender, EventArgs e)
		{
			bool chtl = false;
			
			if (Proj == null) return;

			if (rdo_ColouringPerChar.Checked)
			{
				if (Proj.Settings.ColouringMethod == ColouringMethods.PerChar) return;
				
				if (MessageBox.Show("Translate the colouring from the current method?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					chtl = true;

				Proj.SwitchColourMethod(ColouringMethods.PerChar, chtl);
				Proj.Rqst_UpdateAllForms = true;
			}
		}
		
		// ------------------------------------------------------------------------------------------

		private void rdo_TileSystemOn_CheckedChanged(object sender, EventArgs e)
		{
			if (Proj == null) return;

			if (rdo_TileSystemOn.Checked)
			{
				// Acts only when tiles do not exist yet; this return also absorbs the assignment
				// made in UpdateForm.
				if (Proj.Tiles != null) return;

				Form_TileSizeDialog retile = new Form_TileSizeDialog();
				
				if (retile.ShowDialog() == DialogResult.OK)
				{				
					bool trans = false;

					// Translation is offered only when the map holds data; an empty map always
					// takes the blank-tiles path.
					if (!Proj.Map.IsClear())
						if (MessageBox.Show("Translate existing data into tiles?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							trans = true;
					
					if (trans)
					{
						int ctiles;
						
						// Integer division drops partial tiles: a 40x25 map with 4x4 tiles gives
						// 10 * 6 = 60 tiles.
						ctiles = (Proj.Map.Width / retile.ChosenTileWidth) * (Proj.Map.Height / retile.ChosenTileHeight);
						
						if (ctiles > 65536)
						{
							MessageBox.Show("The re-tiling operation failed, it would require the creation of " + ctiles.ToString() +
							                " tiles, the limit is " + 65536.ToString(), "CharPad",
							                MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							// Duplicate tiles are removed only after Retile reports success.
							if (Proj.Retile(retile.ChosenTileWidth, retile.ChosenTileHeight))
								CP_ProjectPowerTools.Tiles_SafeRemoveDuplicates(Proj);
						}
					}
					else
					{
						// New tiles start out pointing at image zero as their blank, so the user
						// is offered a blank image inserted at index 0 when image zero is not
						// clear.
						if (Proj.Chars.Items[0].IsClear() == false)
							if (MessageBox.Show("Tiles will initially use image zero as a blank but the current image zero is not blank, insert one now?",
							                    "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
								Proj.Chars.InsertBlanks(0, 1, false);

						Proj.Tiles = new CP_TileArray(8, retile.ChosenTileWidth, retile.ChosenTileHeight);
						// The map is cleared and then shrunk to tile units: with 4x4 tiles a 40x25
						// map becomes 10x6.
						Proj.Map.Clear();
						Proj.Map.Resize(Proj.Map.Width / Proj.Tiles.Width, Proj.Map.Height / Proj.Tiles.Height);
					}
					
					// Undo history is emptied and then a single snapshot of the new state is
					// recorded.
					if (Proj.UndoRecorder != null)
					{
						Proj.UndoRecorder.Empty();
						Proj.UndoRecorder.Add();
					}
					
					Proj.Rqst_RegenChildForms = true;
					Proj.Rqst_UpdateAllForms = true;
				}
				
				// Runs whether or not the dialog was confirmed; if it was cancelled, Tiles is
				// still null and this resets the radio to Disabled.
				UpdateForm();
				this.rdo_ColourChr.Focus();
			}
		}

		private void rdo_TileSystemOff_CheckedChanged(object sender, EventArgs e)
		{
			if (Proj == null) return;

			if (rdo_TileSystemOff.Checked)
			{
				if (Proj.Tiles == null) return;
				
				// Detile runs only after OK, and its result decides whether the request flags are
				// set.
				if (MessageBox.Show("The tiles for this project are about to be removed.\r\n\r\n" +
				                    "The map data will be converted to refer directly to character images instead of tiles.\r\n\r\n" +
				                    "This operation cannot be undone, Proceed?", 
				                    "CharPad", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
					
					if (Proj.Detile())
					{
						Proj.Rqst_RegenChildForms = true;
						Proj.Rqst_UpdateAllForms = true;
					}

				// If the user cancelled or Detile failed, Tiles still exists and this sets the
				// radio back to Enabled.
				UpdateForm();
				this.rdo_ColourChr.Focus();
			}
		}	
	}
}
