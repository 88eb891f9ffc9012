using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nordevan.Chars;

namespace CharPad
{
	public partial class Form_CharEdit : Form
	{
		// *************************************************************************
		// *** Constants                                                         ***
		// *************************************************************************

		private const int SCALE_MIN     =  8;
		private const int SCALE_MAX     = 32;
		private const int SCALE_DEF     = 24;
		private const int SCALE_STEP    =  4;

		private const int FORM_SLACK    = 10; // For setting the edit form size


		// *************************************************************************
		// *** Variables                                                         ***
		// *************************************************************************

		Nordevan.Chars.CP_Project          Proj;
		Nordevan.Chars.CP_CopyStore        Copier;
		Nordevan.Chars.CP_Renderer         Rend;

		Bitmap                              Image;
		int                                 ScaleSz;
		Pen                                 PenGrid;

		// NOTE : This is used internally by the onMouse__() functions. Yes,
		// it's a rubbish hack but at least it works.
		bool                                SnapshotOnButtonUp;


		// *************************************************************************
		// *** Basic Routines                                                    ***
		// *************************************************************************

		/// <summary>
		/// Edit Char form constructor.
		/// </summary>
		/// <param name="project">A valid CP_Project object.</param>
		/// <param name="copier">A valid CP_CopyStore object.</param>
		/// <param name="renderer">A valid CP_Renderer object.</param>
		public Form_CharEdit (Nordevan.Chars.CP_Project project,
							  Nordevan.Chars.CP_CopyStore copier,
							  Nordevan.Chars.CP_Renderer renderer)
		{
			InitializeComponent();

			Proj     = project;
			Copier   = copier;
			Rend     = renderer;
			pbox_Main.BackColor = Color.FromArgb((int)Rend.COLR_GRID1);
			panel1.BackColor    = Color.FromArgb((int)Rend.COLR_GRID1);
			PenGrid  = new Pen(Color.FromArgb((int)Rend.COLR_GRID1));
			PenGrid.Width     = 1.0F;
			PenGrid.DashStyle = DashStyle.Dash;

			ResetControls();
			SnapshotOnButtonUp = false;
			UpdateImage();
			UpdateForm();
			this.MouseWheel += new MouseEventHandler( Form_CharEdit_MouseWheel );
		}


		private void Form_CharEdit_MouseWheel (Object sender, MouseEventArgs e)
		{
			// Each wheel notch gives Delta / MouseWheelScrollDelta = ±1, so Ctrl+wheel changes the
			// zoom by 1 per notch, not by SCALE_STEP. A two-notch spin gives ±2.
			int step = e.Delta / SystemInformation.MouseWheelScrollDelta;
			if ((ModifierKeys & Keys.Control) == Keys.Control)
			{
				int tmp_val = ScaleSz + step;
				// A step that would leave SCALE_MIN..SCALE_MAX is ignored rather than clamped. At
				// 32, one notch up gives 33, so nothing changes.
				if (tmp_val >= SCALE_MIN && tmp_val <= SCALE_MAX)
				{
					ScaleSz = tmp_val;
					UpdateImage();
					UpdateForm();
				}
			}
		}


		// If the form is closed, it is instead shown as hidden.
		private void Form_CharEdit_FormClosing ( object sender,
												 FormClosingEventArgs e )
		{
			// When the user closes the window it is only hidden, so the same instance and its
			// settings can be shown again. Any other close reason, such as the application
			// exiting, lets the form really close.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel  = true;
				Hide();

				if (Proj != null) { Proj.Rqst_UpdateAllForms = true; }
			}
			else
			{
				e.Cancel  = false;
			}
		}


		// Used by the Main form to re-initialize stuff.
		public void ResetControls()
		{
			ScaleSz             = SCALE_DEF;
			btn_Grid.Checked    = true;
			btn_Pen1.Checked    = true;

			ResetSize();
			UpdateForm();
		}


		// Resizes the form window to match the current scale (zoom) setting.
		public void ResetSize()
		{
			// A character is 8 pixels wide, so the drawing area is ScaleSz * 8; at the default 24
			// that is 192. The form grows or shrinks by the difference between the panel and that
			// size, plus FORM_SLACK.
			Width  = Width  - panel1.Width  + (ScaleSz << 3) + FORM_SLACK;
			Height = Height - panel1.Height + (ScaleSz << 3) + FORM_SLACK;
		}


		// Recreates the internal image, resizes the picturebox and refreshes it.
		public void UpdateImage()
		{
			// The picture box is sized to the scaled character before the image is rebuilt,
			// because painting, the grid and the mouse mapping all use its Width and Height.
			pbox_Main.Width  = ScaleSz << 3;
			pbox_Main.Height = ScaleSz << 3;
			MakeImage();
			pbox_Main.Refresh();
		}


		// Set labels, and enable or disable the Copy and Paste Buttons.
		public void UpdateForm()
		{
			if ( Proj == null ) { return; }
			if ( Proj.Chars == null ) { return; }

			statLab2.Text  = "#" + Proj.Chars.Cs.ToString();
			statLab2.Text += " | Zoom x" + ScaleSz.ToString();

			// Disable editing buttons if we have no images.
			bool OK = false;
			// Paste is offered only while the copy store holds characters.
			if (Copier != null && Copier.Chars != null) { OK = true; }

			if (OK)
			{
				mnu_PasteOver.Enabled    = true;
				btn_Paste.Enabled        = true;
			}
			else
			{
				mnu_PasteOver.Enabled    = false;
				btn_Paste.Enabled        = false;
			}

			// Colour swapping only makes sense in multicolour mode, so the menu is enabled only
			// for MCM.
			switch (Proj.Settings.DisplayMode)
			{
			case DisplayModes.MCM:
				mnu_ColourSwap.Enabled = true;
				break;

			default:
				mnu_ColourSwap.Enabled = false;
				break;
			}
		}


		// Use the renderer module to make a correctly sized bitmap.
		private bool MakeImage()
		{
			if (Proj == null || Rend == null) { return false; }
			if (Proj.Chars == null) { return false; }

			// This should result in a high resolution image, without grid.
			Image = Rend.DrawChar( Proj, Proj.Chars.Cs, false, false );
			
			if (Image == null) { return false; }
			return true;
		}


		// Repaint the picturebox. Always. Don't care.
		private void pbox_Main_Paint ( Object sender, PaintEventArgs e )
		{
			if ( Proj == null || Image == null ) { return; }
			if ( Proj.Chars == null ) { return; }

			// Nearest-neighbour scaling with a half-pixel offset keeps each character pixel a
			// hard-edged block of ScaleSz screen pixels.
			e.Graphics.SmoothingMode       = SmoothingMode.None;
			e.Graphics.InterpolationMode   = InterpolationMode.NearestNeighbor;
			e.Graphics.CompositingMode     = CompositingMode.SourceCopy;
			e.Graphics.CompositingQuality  = CompositingQuality.HighSpeed;
			e.Graphics.PixelOffsetMode     = PixelOffsetMode.Half;

			int X  = 0,
				Y  = 0,
				XY = 1;

			// Use this to fetch correct image.
			bool isMcm = false;
			if (Proj.Tiles != null)
			{
				isMcm = CP_ProjectPowerTools.CharAppearsMulticolour
								    ( Proj, Proj.Chars.Cs, Proj.Tiles.Cs );
			}
			else
			{
				isMcm = CP_ProjectPowerTools.CharAppearsMulticolour
									( Proj, Proj.Chars.Cs, 0 );
			}

			// Display the image.
			e.Graphics.DrawImage ( Image,
				                   new Rectangle ( 0, 0,
								                   pbox_Main.Width,
								                   pbox_Main.Height )
				                 );

			// Display the grid.
			if ( btn_Grid.Checked )
			{
				// A multicolour pixel is two hi-res pixels wide, so the vertical grid lines are
				// spaced twice as far apart. At zoom 24 they fall every 48 screen pixels, while
				// the horizontal lines stay every 24.
				if ( isMcm ) {  XY = (ScaleSz << 1); }
				else         {  XY =  ScaleSz;       }

				X = XY;
				while ( X < pbox_Main.Width )
				{
					e.Graphics.DrawLine ( PenGrid,
										  X, 0,
										  X, pbox_Main.Height );
					X += XY;
				}

				Y = ScaleSz;
				while ( Y < pbox_Main.Height )
				{
					e.Graphics.DrawLine ( PenGrid,
										  0, Y,
										  pbox_Main.Width, Y );
					Y += ScaleSz;
				}
			}
		}


		// React to user pointing at the picturebox
		private void pbox_Main_MouseMove ( Object sender, MouseEventArgs e )
		{
			if ( Proj == null ) { return; }
			if ( Proj.Chars == null ) { return; }

		 	// Handle displaying coordinates are very place in the picturebox.

			int lastX,
				lastY,
				SquareSz;

			int cs = Proj.Chars.Cs;
			// In ECM mode only 64 distinct character shapes exist, so the index is folded into
			// 0..63. For example, character 130 edits shape 2.
			if ( Proj.Settings.DisplayMode == DisplayModes.ECM )
				{ cs &= 63; }

			if ( e.X >= 0 && e.X < pbox_Main.Width &&
				 e.Y >= 0 && e.Y < pbox_Main.Height)
			{
				// Get cursor position, translate to logical (picture) coords.
				lastX = e.X / ScaleSz;
				// lastX and lastY are always in hi-res pixel units, even for a multicolour
				// character. SetPixel is given isMcm to handle the pairing.
				lastY = e.Y / ScaleSz;

				// Use this to fetch correct image.
				bool isMcm = false;
				if (Proj.Tiles != null)
				{
					isMcm = CP_ProjectPowerTools.CharAppearsMulticolour
								        ( Proj, cs, Proj.Tiles.Cs );
				}
				else
				{
					isMcm = CP_ProjectPowerTools.CharAppearsMulticolour
									    ( Proj, cs, 0 );
				}

				if ( isMcm ) { SquareSz = 2; }
				else         { SquareSz = 1; }

				// The shown X is in the character's own pixel units. In a multicolour character,
				// hi-res column 5 appears as 2.
				statLab1.Text = "(" +
					            (lastX / SquareSz) +
								"," +
								lastY +
								")";

				// React to clicking.
				if ( e.Button == MouseButtons.Left ||
					 e.Button == MouseButtons.Right )
				{
				  // The left button draws with the active colour and the right button erases to
				  // colour 0.
				  byte targetCol;
				  if ( e.Button == MouseButtons.Left )
					  targetCol = (byte)Proj.Settings.ActiveColour;
				  else
					  targetCol = 0; // Background colour

				  // A hi-res character in MCM mode cannot hold colours 1 or 2. The pen is refused
				  // before any snapshot or change is made.
				  if ( Proj.Settings.DisplayMode == DisplayModes.MCM && !isMcm )
				  {
					  // Check colours 1 and 2.
					  if (targetCol == 1 || targetCol == 2)
					  {
						  MessageBox.Show("You cannot draw into a high " +
										  "resolution character with a " +
										  "multi-colour pen.\r\n\r\nHint: " +
										  "Try changing the char colour " +
										  "to it's multi-colour version.",
										  "CharPad", MessageBoxButtons.OK,
										  MessageBoxIcon.Exclamation);
						  return;
					  }
				  }
				  // In ECM mode, colours 1, 2 and 4 are not accepted as pens.
				  if ( Proj.Settings.DisplayMode == DisplayModes.ECM )
				  {
					  // Check colour 4.
					  if (targetCol == 1 || targetCol == 2 || targetCol == 4)
					  {
						  MessageBox.Show("The selected colour cannot be " +
										  "used as a pen.",
										  "CharPad", MessageBoxButtons.OK,
										  MessageBoxIcon.Exclamation);
						  return;
					  }
				  }

				  // Create a snapshot of the current char image.
				  CP_CharImage undoChar = Proj.Chars.Items[cs].Copy();

				  // Use the current pen on the picture.
				  if (btn_Pen1.Checked)
				  {
					  Proj.Chars.Items[cs].SetPixel
										( lastX, lastY,
										  targetCol, isMcm );
				  }

				  // Or use the current pen on multiple places, to make
				  // a bigger pen.
				  if (btn_Pen2.Checked)
				  {
					  Proj.Chars.Items[cs].SetPixel ( lastX, lastY,
													  targetCol, isMcm );
					  // The horizontal neighbours are SquareSz apart so that, in multicolour, they
					  // land on the adjacent double-width pixel rather than on the other half of
					  // the same one.
					  Proj.Chars.Items[cs].SetPixel ( lastX-SquareSz, lastY,
													  targetCol, isMcm );
					  Proj.Chars.Items[cs].SetPixel ( lastX+SquareSz, lastY,
													  targetCol, isMcm );
					  Proj.Chars.Items[cs].SetPixel ( lastX, lastY-1,
													  targetCol, isMcm );
					  Proj.Chars.Items[cs].SetPixel ( lastX, lastY+1,
													  targetCol, isMcm );
				  }

				  // Don't update screen if nothing has changed.
				  if ( !Proj.Chars.AreDuplicates(cs, undoChar, false, false) )
				  {
					  UpdateImage();
					  // The undo entry is not recorded per mouse move. The flag makes MouseUp add
					  // one entry for the whole stroke.
					  SnapshotOnButtonUp = true;
				  }
				}
			}
			else
			{
				statLab1.Text = "";
			}
		}


		// Similar to MouseMove, but for initial picturebox click only.
		private void pbox_Main_MouseDown ( Object sender, MouseEventArgs e )
		{
			if ( Proj == null )       { return; }
			if ( Proj.Chars == null ) { return; }

			// Handle displaying coordinates are very place in the picturebox.

			int lastX,
				lastY,
				SquareSz;
			byte targetCol;

			int cs = Proj.Chars.Cs;
			if ( Proj.Settings.DisplayMode == DisplayModes.ECM )
				{ cs &= 63; }

			if ( e.X >= 0 && e.X < pbox_Main.Width &&
				 e.Y >= 0 && e.Y < pbox_Main.Height)
			{
				// Get cursor position, translate to logical (picture) coords.
				lastX = e.X / ScaleSz;
				lastY = e.Y / ScaleSz;

				// Use this to fetch correct image.
				bool isMcm = false;
				if ( Proj.Tiles != null )
				{
					isMcm = CP_ProjectPowerTools.CharAppearsMulticolour
								        ( Proj, cs, Proj.Tiles.Cs );
				}
				else
				{
					isMcm = CP_ProjectPowerTools.CharAppearsMulticolour
									    ( Proj, cs, 0 );
				}

				if ( isMcm ) { SquareSz = 2; }
				else         { SquareSz = 1; }

				// React to clicking.
				if ( e.Button == MouseButtons.Left ||
					 e.Button == MouseButtons.Right )
				{
				  if ( e.Button == MouseButtons.Left )
					  targetCol = (byte)Proj.Settings.ActiveColour;
				  else
					  targetCol = 0; // Background colour

				  if ( Proj.Settings.DisplayMode == DisplayModes.MCM && !isMcm )
				  {
					  // Check colours 1 and 2.
					  if (targetCol == 1 || targetCol == 2)
					  {
						  MessageBox.Show("You cannot draw into a high " +
										  "resolution character with a " +
										  "multi-colour pen.\r\n\r\nHint: " +
										  "Try changing the char colour " +
										  "to it's multi-colour version.",
										  "CharPad", MessageBoxButtons.OK,
										  MessageBoxIcon.Exclamation);
						  return;
					  }
				  }
				  if ( Proj.Settings.DisplayMode == DisplayModes.ECM )
				  {
					  // Check colour 4.
					  if (targetCol == 1 || targetCol == 2 || targetCol == 4)
					  {
						  MessageBox.Show("The selected colour cannot be " +
										  "used as a pen.",
										  "CharPad", MessageBoxButtons.OK,
										  MessageBoxIcon.Exclamation);
						  return;
					  }
				  }

				  // Create a snapshot of the current char image.
				  CP_CharImage undoChar = Proj.Chars.Items[cs].Copy();

				  // Use the current pen on the picture.
				  if (btn_Pen1.Checked)
				  {
					  Proj.Chars.Items[cs].SetPixel ( lastX, lastY,
													  targetCol, isMcm );
				  }

				  // Or use the current pen on multiple places, to make
				  // a bigger pen.
				  if (btn_Pen2.Checked)
				  {
					  Proj.Chars.Items[cs].SetPixel ( lastX, lastY,
													  targetCol, isMcm );
					  Proj.Chars.Items[cs].SetPixel ( lastX-SquareSz, lastY,
													  targetCol, isMcm );
					  Proj.Chars.Items[cs].SetPixel ( lastX+SquareSz, lastY,
													  targetCol, isMcm );
					  Proj.Chars.Items[cs].SetPixel ( lastX, lastY-1,
													  targetCol, isMcm );
					  Proj.Chars.Items[cs].SetPixel ( lastX, lastY+1,
													  targetCol, isMcm );
				  }

				  // Flood fill on the picture.
				  if (btn_Flood.Checked)
				  {
					  byte originalCol;
					  // The fill replaces the colour under the cursor. If it already equals
					  // targetCol, the duplicate check below sees no change and records nothing.
					  originalCol = Proj.Chars.Items[cs].GetPixel (lastX,lastY,isMcm);
					  Proj.Chars.Items[cs].FloodFill ( lastX, lastY,
													   originalCol, targetCol,
													   isMcm );
				  }

				  // Don't update screen if nothing has changed.
				  if ( !Proj.Chars.AreDuplicates(cs, undoChar, false, false) )
				  {
					  UpdateImage();
					  SnapshotOnButtonUp = true;
				  }
				}
			}
		}


		// Record an undo snapshot.
		private void pbox_Main_MouseUp ( Object sender, MouseEventArgs e )
		{
			if (Proj == null) { return; }

			// The flag is cleared before recording, so a button-up with no drawing in between adds
			// no second entry.
			if (SnapshotOnButtonUp)
			{
				// Don't record another one until user draws again.
				SnapshotOnButtonUp = false;

				// Save a snapshot 
				if (Proj.UndoRecorder != null)
				{ Proj.UndoRecorder.Add(); }

				// This char will be different, so parent must update.
				Proj.Rqst_UpdateAllForms = true;
			}
		}


		// Reset status text.
		private void pbox_Main_MouseLeave ( Object sender, EventArgs e )
		{
			statLab1.Text = "Ready";
		}


		// When we press pen 1
		private void btn_Pen1_Click ( Object sender, EventArgs e )
		{
			btn_Pen1.Checked  = true;
			btn_Pen2.Checked  = false;
			btn_Flood.Checked = false;
		}


		// When we press pen 2
		private void btn_Pen2_Click ( Object sender, EventArgs e )
		{
			btn_Pen1.Checked  = false;
			btn_Pen2.Checked  = true;
			btn_Flood.Checked = false;
		}


		// When we press flood
		private void btn_Flood_Click ( Object sender, EventArgs e )
		{
			btn_Pen1.Checked  = false;
			btn_Pen2.Checked  = false;
			btn_Flood.Checked = true;
		}


		// Copy.
		private void mnu_Copy_Click ( Object sender, EventArgs e )
		{
			if (Proj == null) { return; }
			if (Proj.Chars == null) { return; }
			if (Copier == null) { return; }

			int cs = Proj.Chars.Cs;
			// The ECM flag is passed so the copy takes the folded 0..63 shape.
			Copier.Chars = Proj.Chars.Copy
								( cs, cs,
								  (Proj.Settings.DisplayMode == DisplayModes.ECM)
								);
			Copier.SaveCharsToTempFile();
			Proj.Rqst_UpdateAllForms = true;
		}


		// Past overwrite (AKA insert)
		private void mnu_PasteOver_Click (Object sender, EventArgs e)
		{
			if ( Proj == null )       { return; }
			if ( Proj.Chars == null ) { return; }
			if ( Copier == null )     { return; }

			// This is like the formula in PasteChar()
			int cs = Proj.Chars.Cs;
			// The same ECM fold as in the drawing handlers keeps paste targeting the character
			// being shown.
			if ( Proj.Settings.DisplayMode == DisplayModes.ECM ) { cs &= 63; }

			// Only paste if we have single item.
			if ( Copier.Chars != null )
				if ( Copier.Chars.Count == 1 )
				{
					if ( Proj.Chars.PasteOver(Copier.Chars, cs, false) )
					{
						UpdateImage();
						// The undo entry and the update request follow only a paste that reported
						// success.
						if (Proj.UndoRecorder != null) {	Proj.UndoRecorder.Add();	}
						Proj.Rqst_UpdateAllForms = true;
					}
				}
				else
					MessageBox.Show( "You cannot paste multiple items here.",
									 "CharPad", MessageBoxButtons.OK,
									 MessageBoxIcon.Exclamation );
		}


		// Private function called by all transformer functions.
		// OK, it's nastier than the C++ jump table was, but hey, this is C#!
		private enum TransformOps
		{
			Clear,
			ScrollUp,
			ScrollDown,
			ScrollLeft,
			ScrollRight,
			FlipLR,
			FlipTB,
			ReflectLR,
			ReflectTB,
			SwapChrMc1,
			SwapChrMc2,
			SwapChrBgr,
			SwapMc1Mc2,
			SwapMc1Bgr,
			SwapMc2Bgr,
			Negative
		}
		/// <summary>
		/// This is the single path for all menu and toolbar transforms. It records undo and
		/// refreshes only when the character method reports a change.
		/// </summary>
		private void TransformChar ( TransformOps op )
		{
			if ( Proj == null )       { return; }
			if ( Proj.Chars == null ) { return; }

			int    cs;
			int    tl;
			bool   isMcm;
			bool   didOp = false;

			// A tiny bit more work than the C++ version. Gah!
			// See Proj.Chars.PasteOver() as to why 64 chars and/or tile offset.
			if ( Proj.Tiles != null ) tl = Proj.Tiles.Cs; else tl = 0;
			cs = Proj.Chars.Cs;
			if ( Proj.Settings.DisplayMode == DisplayModes.ECM ) { cs &= 63; }
			isMcm = CP_ProjectPowerTools.CharAppearsMulticolour ( Proj, cs, tl );

			// Do something useful, now.
			didOp = false;
			switch ( op )
			{
			case TransformOps.Clear:       didOp |= Proj.Chars.Items[cs].Clear();
										   break;
			case TransformOps.ScrollUp:    didOp |= Proj.Chars.Items[cs].ScrollUp();
										   break;
			case TransformOps.ScrollDown:  didOp |= Proj.Chars.Items[cs].ScrollDown();
											break;
			// Horizontal scrolls, flips and reflections take isMcm so they move whole double-width
			// pixels in multicolour characters.
			case TransformOps.ScrollLeft:  didOp |= Proj.Chars.Items[cs].ScrollLeft(isMcm);
											break;
			case TransformOps.ScrollRight: didOp |= Proj.Chars.Items[cs].ScrollRight(isMcm);
											break;
			case TransformOps.FlipLR:      didOp |= Proj.Chars.Items[cs].FlipLR(isMcm);
											break;
			case TransformOps.FlipTB:      didOp |= Proj.Chars.Items[cs].FlipTB();
											break;
			case TransformOps.ReflectLR:   didOp |= Proj.Chars.Items[cs].ReflectLR(isMcm);
											break;
			case TransformOps.ReflectTB:   didOp |= Proj.Chars.Items[cs].ReflectTB();
											break;
			// Colour index 3 is the char colour, matching the menu text "Char colour".
			case TransformOps.SwapChrMc1:  didOp |= Proj.Chars.Items[cs].SwapMulticolours( 3, 1 );
											break;
			case TransformOps.SwapChrMc2:  didOp |= Proj.Chars.Items[cs].SwapMulticolours( 3, 2 );
											break;
			case TransformOps.SwapChrBgr:  didOp |= Proj.Chars.Items[cs].SwapMulticolours( 3, 0 );
											break;
			case TransformOps.SwapMc1Mc2:  didOp |= Proj.Chars.Items[cs].SwapMulticolours( 1, 2 );
											break;
			case TransformOps.SwapMc1Bgr:  didOp |= Proj.Chars.Items[cs].SwapMulticolours( 1, 0 );
											break;
			case TransformOps.SwapMc2Bgr:  didOp |= Proj.Chars.Items[cs].SwapMulticolours( 2, 0 );
											break;
			case TransformOps.Negative:    didOp |= Proj.Chars.Items[cs].Negative();
											break;
			}

			// If anything did change
			if (didOp)
			{
				UpdateImage();
				if (Proj.UndoRecorder != null) { Proj.UndoRecorder.Add(); }
				Proj.Rqst_UpdateAllForms = true;
			}
		}
		private void mnu_Clear_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.Clear );       }

		private void mnu_ScrollUp_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.ScrollUp );    }
	
		private void mnu_ScrollDown_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.ScrollDown );  }

		private void mnu_ScrollLeft_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.ScrollLeft );  }

		private void mnu_ScrollRight_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.ScrollRight ); }


		private void mnu_FlipLR_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.FlipLR );      }

		private void mnu_FlipTB_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.FlipTB );      }


		private void mnu_ReflectLR_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.ReflectLR );   }

		private void mnu_ReflectTB_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.ReflectTB );   }


		private void mnu_PixelSwapChrMc1_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.SwapChrMc1 );  }

		private void mnu_PixelSwapChrMc2_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.SwapChrMc2 );  }

		private void mnu_PixelSwapChrBgr_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.SwapChrBgr );  }

		private void mnu_PixelSwapMc1Mc2_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.SwapMc1Mc2 );  }

		private void mnu_PixelSwapMc1Bgr_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.SwapMc1Bgr );  }

		private void mnu_PixelSwapMc2Bgr_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.SwapMc2Bgr );  }

		private void mnu_Negative_Click ( Object sender, EventArgs e )
		{ TransformChar ( TransformOps.Negative );    }



		/// <summary>
		/// If user toggles the grid, resize the picturebox and redraw.
		/// </summary>
		private void btn_Grid_CheckedChanged ( Object sender, EventArgs e )
		{ UpdateImage(); }


		/// <summary>
		/// Zoom out
		/// </summary>
		private void btn_ZoomOut_Click ( Object sender, EventArgs e )
		{
			// The zoom buttons clamp to the limit instead of ignoring the step. For example, 12 -
			// 4 gives 8, and from 8 the zoom stays at 8.
			if ( (ScaleSz - SCALE_STEP) < SCALE_MIN ) { ScaleSz = SCALE_MIN; }
			else                                      { ScaleSz -= SCALE_STEP; }

			UpdateImage();
			UpdateForm();
		}


		/// <summary>
		/// Zoom in
		/// </summary>
		private void btn_ZoomIn_Click ( Object sender, EventArgs e )
		{
			if ( (ScaleSz + SCALE_STEP) > SCALE_MAX ) { ScaleSz = SCALE_MAX; }
			else                                      { ScaleSz += SCALE_STEP; }
			UpdateImage();
			UpdateForm();
		}


		// Previous char.
		private void mnu_PrevImage_Click ( Object sender, EventArgs e )
		{
			// Other windows are told to refresh only when the selection actually moved.
			if ( Proj.Chars.SelectPrevious() ) { Proj.Rqst_UpdateAllForms = true; }
		}


		// Next char.
		private void mnu_NextImage_Click ( Object sender, EventArgs e )
		{
			if ( Proj.Chars.SelectNext() ) { Proj.Rqst_UpdateAllForms = true; }
		}
	}
}
