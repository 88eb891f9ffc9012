/*
 * Lets the user choose where in a loaded emulator snapshot's 64K of RAM the project's character
 * set, per-char attributes, tile set and map lie, and copies those bytes into the CP_Project
 * through CP_EmuSnapshotRipper. Control events copy a value into a private field and call
 * RipAndRefresh for just the affected part. RipAndRefresh then calls UpdateForm(false), which
 * writes the fields back to the controls under the Configuring guard and recomputes the address
 * labels. Closing by the user only hides the form and copies the settings into the Rc_ fields,
 * which the recall menu later restores, including project colours and tile and map sizes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using Nordevan.Chars;

namespace CharPad
{
//===========================================================================
	/// <summary>
	/// "Emulator Snapshot Ripper" form.
	/// </summary>
	public partial class Form_CP_EmuSnapshotRipper : Form
	{
//===========================================================================
	#region vars

	private String FormTitle = "Emulator Snapshot Ripper";

	/// <summary>
	/// Target of every rip; may be swapped by SetProject, so each entry point checks it for null.
	/// </summary>
	private CP_Project Proj;
	private CP_EmuSnapshotRipper Ripper;
	/// <summary>
	/// True while UpdateForm assigns control values, so the ValueChanged handlers return at once
	/// instead of ripping again in the middle of the update.
	/// </summary>
	private Boolean Configuring;

	/// <summary>
	/// Index of a 2K block, 0..31 from the scrollbar, so CharsSlot*0x800 spans $0000..$F800.
	/// </summary>
	private Int32 CharsSlot;
	/// <summary>
	/// Page 0..255 plus offset 0..255 gives Page*0x100+Ofst, so the largest start address is
	/// $FF00+$FF = $FFFF.
	/// </summary>
	private Int32 CharAttribsPage;
	private Int32 CharAttribsOfst;
	private Int32 TilesPage;
	private Int32 TilesOfst;
	private Int32 MapPage;
	private Int32 MapOfst;
	/// <summary>
	/// Index 0..7 into the eight order strings the constructor loads into both format combo boxes.
	/// </summary>
	private Int32 TileFormat;
	private Int32 MapFormat;
	/// <summary>
	/// XOR key 0..255 and rotate count 0..7, the ranges of their up/down controls, both passed to
	/// RipMapData.
	/// </summary>
	private Byte MapCipherXor;
	private Byte MapCipherRor;
	/// <summary>
	/// Overwritten from Proj.Map by UpdateForm whenever a map exists, so these mostly mirror the
	/// project map size.
	/// </summary>
	private Int32 MapWidth;
	private Int32 MapHeight;


	// for the recall
	private Int32 Rc_CharsSlot;
	private Int32 Rc_CharAttribsPage;
	private Int32 Rc_CharAttribsOfst;
	private Int32 Rc_TilesPage;
	private Int32 Rc_TilesOfst;
	private Int32 Rc_MapPage;
	private Int32 Rc_MapOfst;
	private Int32 Rc_TileFormat;
	private Int32 Rc_MapFormat;
	private Byte Rc_MapCipherXor;
	private Byte Rc_MapCipherRor;
	private Int32 Rc_MapWidth;
	private Int32 Rc_MapHeight;
	//
	private Int32 Rc_TileWidth;
	private Int32 Rc_TileHeight;
	/// <summary>
	/// Filled only by SaveRecall, which runs on closing before the recall menu item is enabled.
	/// </summary>
	private DisplayModes Rc_DisplayMode;
	private ColouringMethods Rc_ColouringMethod;
	private Byte Rc_Colr_Chr;
	private Byte Rc_Colr_Bg1;
	private Byte Rc_Colr_Bg2Mc1;
	private Byte Rc_Colr_Bg3Mc2;
	private Byte Rc_Colr_Bg4;


	#endregion



//===========================================================================
	#region constructor

	/// <summary>
	/// Constructor, with parent form handle.
	/// </summary>
	public Form_CP_EmuSnapshotRipper( Form owner, CP_Project project )
	{
		// Must run first, since every following line uses the designer-created controls.
		InitializeComponent();

		DoubleBuffered = true;

		// parent form handle
		this.Owner = owner;

		Proj = project;
		Ripper = new CP_EmuSnapshotRipper();

		// settings
		scrb_CharsSlot.Maximum = 31;
		scrb_CharAttribsPage.Maximum = 255;
		updn_CharAttribsOfst.Maximum = (Decimal)255;
		scrb_TilesPage.Maximum = 255;
		updn_TilesOfst.Maximum = (Decimal)255;
		scrb_MapPage.Maximum = 255;
		updn_MapOfst.Maximum = (Decimal)255;
		updn_MapCipherXor.Maximum = (Decimal)255;
		updn_MapCipherRor.Maximum = (Decimal)7;

		// Map size is limited to 1..the project's maximum width and height.
		updn_MapWidth.Minimum = (Decimal)1;
		updn_MapWidth.Maximum = (Decimal)CP_Project.MapMaxWidth;
		updn_MapHeight.Minimum = (Decimal)1;
		updn_MapHeight.Maximum = (Decimal)CP_Project.MapMaxHeight;

		// strings for cboxes
		String[] eightFormats = new String[] {
				"LRTB",
				"LRBT",
				"RLTB",
				"RLBT",
				"TBLR",
				"TBRL",
				"BTLR",
				"BTRL" };
		// Both boxes get the same eight order names, so indices 0..7 are valid SelectedIndex
		// values for TileFormat and MapFormat.
		cbox_TileDataFormat.Items.Clear();
		cbox_MapDataFormat.Items.Clear();
		for( Int32 i=0; i<8; ++i )
		{
			cbox_TileDataFormat.Items.Add( eightFormats[0+i] );
			cbox_MapDataFormat.Items.Add( eightFormats[0+i] );
		}



		// reset recall
		ResetRecall();

		// update window
		UpdateForm( true );

		// ready
	}

	#endregion



//---------------------------------------------------------------------------
	#region events

	private void Form_CP_EmuSnapshotRipper_Shown( Object sender, EventArgs e )
	{
	}


	/// <summary>
	/// Every close, even one that only hides, records the current settings for recall.
	/// </summary>
	private void Form_CP_EmuSnapshotRipper_FormClosing( Object sender, FormClosingEventArgs e )
	{
		// save the last settings for the recall
		SaveRecall();

		// recall now available
		mnu_ConfigRecall.Enabled = true;


		// Only a user close is cancelled and turned into Hide, so the instance and its fields
		// survive for the next show; other close reasons let the form really close.
		e.Cancel = false;

		// hide like a modeless dialog
		if( e.CloseReason == CloseReason.UserClosing )
		{
			e.Cancel = true;
			this.Hide();
		}
		//
	}



	/// <summary>
	/// Clicking the form moves focus away from the controls.
	/// </summary>
	private void Form_CP_EmuSnapshotRipper_Click( Object sender, EventArgs e )
	{
		// handy button
		statusStrip1.Focus();
	}



	#endregion



//---------------------------------------------------------------------------
	#region public Methods

	// Set the new CP_Project.
	public void SetProject( CP_Project project )
	{
		// Only swaps the reference; the caller must call UpdateForm to show and rip against the
		// new project.
		Proj = project;
	}



	// reset
	public void ResetConfig()
	{
		// Zeroes every address and format setting; 40x25 is used only when the project has no map.
		CharsSlot = 0;
		CharAttribsPage = 0;
		CharAttribsOfst = 0;
		TilesPage = 0;
		TilesOfst = 0;
		MapPage = 0;
		MapOfst = 0;
		TileFormat = 0;
		MapFormat = 0;
		MapCipherXor = 0;
		MapCipherRor = 0;
		MapWidth = 40;
		MapHeight = 25;

		// start with current map size
		if( Proj != null && Proj.Map != null )
		{
			MapWidth = Proj.Map.GetWidth();
			MapHeight = Proj.Map.GetHeight();
		}
	}


	// update window
	public void UpdateForm( Boolean allowRip )
	{
		// No project means no controls are touched and nothing is ripped.
		if( Proj == null )
			return;

		// projected map size
		if( Proj.Map != null )
		{
			MapWidth = Proj.Map.GetWidth();
			MapHeight = Proj.Map.GetHeight();
		}


		// Guard covers only the assignments below; after it is cleared, user edits fire handlers
		// normally.
		Configuring = true;

		scrb_CharsSlot.Value = CharsSlot;
		scrb_CharAttribsPage.Value = CharAttribsPage;
		updn_CharAttribsOfst.Value = (Decimal)CharAttribsOfst;
		scrb_TilesPage.Value = TilesPage;
		updn_TilesOfst.Value = (Decimal)TilesOfst;
		scrb_MapPage.Value = MapPage;
		updn_MapOfst.Value = (Decimal)MapOfst;
		cbox_TileDataFormat.SelectedIndex = TileFormat;
		cbox_MapDataFormat.SelectedIndex = MapFormat;
		updn_MapCipherXor.Value = (Decimal)MapCipherXor;
		updn_MapCipherRor.Value = (Decimal)MapCipherRor;
		updn_MapWidth.Value = (Decimal)MapWidth;
		updn_MapHeight.Value = (Decimal)MapHeight;

		Configuring = false;


		// some components in/active
		if( Proj.Tiles != null )
		{
			lab_Tiles.ForeColor = Color.FromKnownColor( KnownColor.ControlText );
			lab_TilesOfst.ForeColor = Color.FromKnownColor( KnownColor.ControlText );
			scrb_TilesPage.Enabled = true;
			updn_TilesOfst.Enabled = true;
			cbox_TileDataFormat.Enabled = true;
		}
		else
		{
			lab_Tiles.ForeColor = Color.FromKnownColor( KnownColor.GrayText );
			lab_TilesOfst.ForeColor = Color.FromKnownColor( KnownColor.GrayText );
			scrb_TilesPage.Enabled = false;
			updn_TilesOfst.Enabled = false;
			cbox_TileDataFormat.Enabled = false;
		}

		// Attribute controls are greyed unless the colouring method is PerChar, the only case in
		// which RipAndRefresh rips attributes.
		if( Proj.Settings.ColouringMethod != ColouringMethods.PerChar )
		{
			lab_CharAttribs.ForeColor = Color.FromKnownColor( KnownColor.GrayText );
			lab_CharsAttribsOfst.ForeColor = Color.FromKnownColor( KnownColor.GrayText );
			scrb_CharAttribsPage.Enabled = false;
			updn_CharAttribsOfst.Enabled = false;
		}
		else
		{
			lab_CharAttribs.ForeColor = Color.FromKnownColor( KnownColor.ControlText );
			lab_CharsAttribsOfst.ForeColor = Color.FromKnownColor( KnownColor.ControlText );
			scrb_CharAttribsPage.Enabled = true;
			updn_CharAttribsOfst.Enabled = true;
		}



		// char addresses
		Int32 addr = CharsSlot * 0x800;
		// Eight bytes per char; e.g. slot 3 with 256 chars gives $1800 - $1FFF.
		Int32 n = Proj.Chars.GetCount() * 8;
		String s = String.Format( "${0:X4} - ${1:X4}", addr, addr+n-1 );
		lab_CharsAddr.Text = String.Copy( s );

		// char attrib addresses
		if( Proj.Settings.ColouringMethod == ColouringMethods.PerChar )
		{
			addr = (CharAttribsPage*0x100) + CharAttribsOfst;
			// One attribute byte per char, starting at page*0x100+offset.
			n = Proj.Chars.GetCount();
			s = String.Format( "${0:X4} - ${1:X4}", addr, addr+n-1 );
			lab_CharAttribsAddr.Text = String.Copy( s );
		}
		else
		{
			lab_CharAttribsAddr.Text = "n/a";
		}

		// tile addresses
		if( Proj.Tiles != null )
		{
			addr = (TilesPage*0x100) + TilesOfst;
			// One byte per cell of each tile: count times width times height.
			n = Proj.Tiles.GetCount() * Proj.Tiles.GetWidth() * Proj.Tiles.GetHeight();
			s = String.Format( "${0:X4} - ${1:X4}", addr, addr+n-1 );
			lab_TilesAddr.Text = String.Copy( s );
		}
		else
		{
			lab_TilesAddr.Text = "n/a";
		}

		// map addresses
		addr = (MapPage*0x100) + MapOfst;
		// One byte per map cell; e.g. page $04, offset $10, 40x25 = 1000 ($3E8) bytes gives $0410
		// - $07F7.
		n = Proj.Map.GetWidth() * Proj.Map.GetHeight();
		s = String.Format( "${0:X4} - ${1:X4}", addr, addr+n-1 );
		lab_MapAddr.Text = String.Copy( s );

		// rip the selected parts
		if( allowRip )
			RipAndRefresh( true, true, true );

		// ready
	}



	// rip the selected parts and refresh
	private void RipAndRefresh( Boolean ripChars, Boolean ripTiles, Boolean ripMap )
	{
		// Each part is ripped only if asked for and present in the project, so handlers pass just
		// the flag for the part whose setting changed.
		if( Proj == null || Ripper == null )
			return;

		Int32 addr;

		// chars+colr
		if( ripChars && Proj.Chars != null )
		{
			// Get the char set's offset in RAM
			Ripper.RipCharData( Proj.Chars, CharsSlot * 0x800 ); // $0000 || $0800 || $1000 || $1800 || ... || $F800

			// And the char attributes, if applicable
			if( Proj.Settings.ColouringMethod == ColouringMethods.PerChar )
			{
				// Attributes use the page/offset pair, not the 2K char slot.
				addr = CharAttribsPage*0x100 + CharAttribsOfst;
				Ripper.RipCharAttribData( Proj.Chars, addr );
			}
		}


		// tiles
		if( ripTiles && Proj.Tiles != null )
		{
			// And the tile set's
			addr = TilesPage*0x100 + TilesOfst;

			// TileFormat is the 0..7 combo index.
			Ripper.RipTileData( Proj.Tiles, addr, TileFormat );
		}


		// map
		if( ripMap && Proj.Map != null )
		{
			// And the map set's
			addr = MapPage*0x100 + MapOfst;

			// The XOR and rotate values are applied by the ripper to the map bytes.
			Ripper.RipMapData( Proj.Map, addr, MapFormat, MapCipherXor, MapCipherRor );
		}


		// Put everything back together
		UpdateForm( false );

		// global refresh
		Proj.FormRequests.Rqst_UpdateAllForms = true;

		// done
	}


	#endregion



//---------------------------------------------------------------------------
	#region Recall

	// initial state
	private void ResetRecall()
	{
		// Same defaults as ResetConfig, so recalling before any save gives a zeroed 40x25 setup.
		Rc_CharsSlot = 0;
		Rc_CharAttribsPage = 0;
		Rc_CharAttribsOfst = 0;
		Rc_TilesPage = 0;
		Rc_TilesOfst = 0;
		Rc_MapPage = 0;
		Rc_MapOfst = 0;
		Rc_TileFormat = 0;
		Rc_MapFormat = 0;
		Rc_MapCipherXor = 0;
		Rc_MapCipherRor = 0;
		Rc_MapWidth = 40;
		Rc_MapHeight = 25;

		// 1x1 means no tiles, matching what SaveRecall records when the project has none.
		Rc_TileWidth = 1;
		Rc_TileHeight = 1;
	}

	// save last user settings
	private void SaveRecall()
	{
		// Form-level settings retrieved locally
		if( Proj == null )
			return;

		// Copies the form-level fields as they are, not reading the controls again.
		Rc_CharsSlot = CharsSlot;
		Rc_CharAttribsPage = CharAttribsPage;
		Rc_CharAttribsOfst = CharAttribsOfst;
		Rc_TilesPage = TilesPage;
		Rc_TilesOfst = TilesOfst;
		Rc_MapPage = MapPage;
		Rc_MapOfst = MapOfst;
		Rc_TileFormat = TileFormat;
		Rc_MapFormat = MapFormat;
		Rc_MapCipherXor = MapCipherXor;
		Rc_MapCipherRor = MapCipherRor;
		Rc_MapWidth = MapWidth;
		Rc_MapHeight = MapHeight;


		// Proj-level settings

		// tile size
		if( Proj.Tiles != null )
		{
			// Records the tile shape so LoadRecall can rebuild or detile the project to match.
			Rc_TileWidth = Proj.Tiles.GetWidth();
			Rc_TileHeight = Proj.Tiles.GetHeight();
		}
		else
		{
			// No tile set is recorded as 1x1.
			Rc_TileWidth = Rc_TileHeight = 1;
		}

		// settings values
		Rc_DisplayMode = Proj.Settings.DisplayMode;
		// Project-wide display settings are saved too, because ColouringMethod decides whether
		// attributes are ripped.
		Rc_ColouringMethod = Proj.Settings.ColouringMethod;
		Rc_Colr_Chr = Proj.Settings.Colr_Chr;
		Rc_Colr_Bg1 = Proj.Settings.Colr_Bg1;
		Rc_Colr_Bg2Mc1 = Proj.Settings.Colr_Bg2Mc1;
		Rc_Colr_Bg3Mc2 = Proj.Settings.Colr_Bg3Mc2;
		Rc_Colr_Bg4 = Proj.Settings.Colr_Bg4;
	}


	// recall last user settings
	private void LoadRecall()
	{
		// Form-level settings placed in local vars
		if( Proj == null )
			return;

		// Restores form fields only; the controls change when the caller's RipAndRefresh runs
		// UpdateForm.
		CharsSlot = Rc_CharsSlot;
		CharAttribsPage = Rc_CharAttribsPage;
		CharAttribsOfst = Rc_CharAttribsOfst;
		TilesPage = Rc_TilesPage;
		TilesOfst = Rc_TilesOfst;
		MapPage = Rc_MapPage;
		MapOfst = Rc_MapOfst;
		TileFormat = Rc_TileFormat;
		MapFormat = Rc_MapFormat;
		MapCipherXor = Rc_MapCipherXor;
		MapCipherRor = Rc_MapCipherRor;
		MapWidth = Rc_MapWidth;
		MapHeight = Rc_MapHeight;


		// Proj-level settings placed in Proj
		//
		Proj.Settings.DisplayMode = Rc_DisplayMode;
		Proj.Settings.ColouringMethod = Rc_ColouringMethod;
		Proj.Settings.Colr_Chr = Rc_Colr_Chr;
		Proj.Settings.Colr_Bg1 = Rc_Colr_Bg1;
		Proj.Settings.Colr_Bg2Mc1 = Rc_Colr_Bg2Mc1;
		Proj.Settings.Colr_Bg3Mc2 = Rc_Colr_Bg3Mc2;
		Proj.Settings.Colr_Bg4 = Rc_Colr_Bg4;

		// -dimensions of char-block array
		if( Proj.Tiles == null )
		{
			// if recall requires tiles
			if( Rc_TileWidth > 1 || Rc_TileHeight > 1 )
			{
				// A new set of 256 tiles is created only when the recalled shape is larger than
				// 1x1.
				Proj.Tiles = new CP_TileArray( 256, Rc_TileWidth, Rc_TileHeight );
			}
		}

		// if recalled tile size is 1x1, which means no tiles
		if( Proj.Tiles != null && (Rc_TileWidth == 1 && Rc_TileHeight == 1) )
		{
			// remove tile set, detile proj
			Proj.Detile();
		}

		// if tiles are in use
		if( Proj.Tiles != null )
		{
			// but tile set is not the same
			if( Proj.Tiles.GetWidth() != Rc_TileWidth || Proj.Tiles.GetHeight() != Rc_TileHeight )
			{
				// resize array
				Proj.Tiles.Resize( Rc_TileWidth, Rc_TileHeight );
			}
		}

		// -dimensions of map (should just be there)
		if( Proj.Map.GetWidth() != MapWidth || Proj.Map.GetHeight() != MapHeight )
			Proj.Map.Resize( MapWidth, MapHeight );


		// flag
		Proj.FormRequests.Rqst_RegenChildForms = true;


		// ready, refresh and re-rip from caller
	}

	#endregion



//---------------------------------------------------------------------------
	#region control events

	// open bin
	private void mnu_OpenSnapshot_Click( Object sender, EventArgs e )
	{
		// Cancelling the dialog leaves the current snapshot and settings untouched.
		if( dlg_OpenSnapshot.ShowDialog() != DialogResult.OK )
			return;

		// On a failed load the title, settings and project are left as they were.
		if( Ripper.LoadSnapshot(dlg_OpenSnapshot.FileName) == true )
		{
			// title on success
			this.Text = String.Format( "{0} - {1}", FormTitle, Path.GetFileName(dlg_OpenSnapshot.FileName) );

			// settings to defaults
			ResetConfig();

			// Pushes the reset defaults into the controls under the Configuring guard, so no
			// handler rips; the single full rip follows.
			UpdateForm( false );
			RipAndRefresh( true, true, true );
		}
		else
		{
			// failed
			MessageBox.Show( "There was a problem opening the file.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
		}
	}


	// save bin
	private void mnu_SaveRAMDump_Click( Object sender, EventArgs e )
	{
		if( dlg_SaveDump.ShowDialog() != DialogResult.OK )
			return;

		// Only a false return is reported; success shows nothing.
		if( Ripper.SaveRamDump(dlg_SaveDump.FileName) == false )
		{
			MessageBox.Show( "There was a problem saving the file, please try again.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
		}
	}


	// exit
	private void mnu_Exit_Click( Object sender, EventArgs e )
	{
		// Goes through FormClosing, which records the recall settings.
		Close();
	}



	// close
	private void btn_Close_Click( Object sender, EventArgs e )
	{
		// Same path as the Exit menu item.
		Close();
	}



	// reset the config
	private void mnu_ConfigReset_Click( Object sender, EventArgs e )
	{
		// Resets then rips all three parts, so the project shows data from the default addresses
		// at once.
		ResetConfig();
		RipAndRefresh( true, true, true );
	}

	// recall the config
	private void mnu_ConfigRecall_Click( Object sender, EventArgs e )
	{
		// LoadRecall does not rip; this call fills the project from the restored addresses.
		LoadRecall();
		RipAndRefresh( true, true, true );
	}





	// update vals from the controls
	private void scrb_CharsSlot_ValueChanged( Object sender, EventArgs e )
	{
		// Handlers that skip while Configuring keep UpdateForm's own assignments from starting
		// rips.
		if( Configuring )
			return;

		// Changing the char slot rips chars and, under PerChar colouring, attributes.
		CharsSlot = scrb_CharsSlot.Value;
		RipAndRefresh( true, false, false );
	}


	private void scrb_CharAttribsPage_ValueChanged( Object sender, EventArgs e )
	{
		// The designer wires both the page scrollbar and the offset box to this handler, so it
		// reads both controls each time.
		if( Configuring )
			return;

		CharAttribsPage = scrb_CharAttribsPage.Value;
		CharAttribsOfst = (Int32)(updn_CharAttribsOfst.Value);
		RipAndRefresh( true, false, false );
	}


	/// <summary>
	/// Shared by the tile page scrollbar and tile offset box.
	/// </summary>
	private void scrb_TilesPage_ValueChanged( Object sender, EventArgs e )
	{
		if( Configuring )
			return;

		TilesPage = scrb_TilesPage.Value;
		TilesOfst = (Int32)(updn_TilesOfst.Value);
		RipAndRefresh( false, true, false );
	}


	/// <summary>
	/// Shared by the map page scrollbar and map offset box.
	/// </summary>
	private void scrb_MapPage_ValueChanged( Object sender, EventArgs e )
	{
		if( Configuring )
			return;

		MapPage = scrb_MapPage.Value;
		MapOfst = (Int32)(updn_MapOfst.Value);
		RipAndRefresh( false, false, true );
	}


	private void updn_MapWidth_ValueChanged( Object sender, EventArgs e )
	{
		// Unlike the other handlers it also needs Proj, because it resizes the project map
		// directly.
		if( Configuring || Proj == null )
			return;

		// The project map is resized before UpdateForm runs, since UpdateForm reads MapWidth back
		// from Proj.Map and recomputes the map address range from it.
		MapWidth = (Int32)(updn_MapWidth.Value);

		// resize projected map
		Proj.Map.Resize( MapWidth, MapHeight );

		// display update for addresses
		UpdateForm( false );

		// but to see the vals
		RipAndRefresh( false, false, true );
	}


	/// <summary>
	/// Mirror of the width handler for the other dimension.
	/// </summary>
	private void updn_MapHeight_ValueChanged( Object sender, EventArgs e )
	{
		if( Configuring || Proj == null )
			return;

		MapHeight = (Int32)(updn_MapHeight.Value);

		// resize projected map
		Proj.Map.Resize( MapWidth, MapHeight );

		// display update for addresses
		UpdateForm( false );

		// but to see the vals
		RipAndRefresh( false, false, true );
	}


	/// <summary>
	/// The control's maximum of 255 keeps this byte cast in range.
	/// </summary>
	private void updn_MapCipherXor_ValueChanged( Object sender, EventArgs e )
	{
		if( Configuring )
			return;

		MapCipherXor = (Byte)(updn_MapCipherXor.Value);
		RipAndRefresh( false, false, true );
	}


	/// <summary>
	/// The control's maximum of 7 limits the rotate count.
	/// </summary>
	private void updn_MapCipherRor_ValueChanged( Object sender, EventArgs e )
	{
		if( Configuring )
			return;

		MapCipherRor = (Byte)(updn_MapCipherRor.Value);
		RipAndRefresh( false, false, true );
	}


	/// <summary>
	/// Changing the order re-rips tiles only.
	/// </summary>
	private void cbox_TileDataFormat_SelectedIndexChanged( Object sender, EventArgs e )
	{
		if( Configuring )
			return;

		TileFormat = cbox_TileDataFormat.SelectedIndex;
		RipAndRefresh( false, true, false );
	}

	/// <summary>
	/// Changing the order re-rips the map only.
	/// </summary>
	private void cbox_MapDataFormat_SelectedIndexChanged( Object sender, EventArgs e )
	{
		if( Configuring )
			return;

		MapFormat = cbox_MapDataFormat.SelectedIndex;
		RipAndRefresh( false, false, true );
	}






	// key handlers
	private void updn_KeyDown_DecInt( Object sender, KeyEventArgs e )
	{
		// Codes are Keys values: 0x30-0x39 digits, 0x08 Backspace, 0x2E Delete, 0x25 and 0x27 Left
		// and Right, 0x0D Enter; numeric keypad digits have other codes and are suppressed.
		Int32 keyVal = e.KeyValue;

		// = any mods or shift state
		if( e.Shift || e.Alt || e.Control )
		{
			// Any modifier blocks the key, so shifted symbols and shortcuts cannot reach the box.
			e.SuppressKeyPress = true;
			return;
		}

		// nothing passes
		e.SuppressKeyPress = true;


		// permitted decimal values
		if( keyVal >= 0x30 && keyVal <= 0x39 )
			e.SuppressKeyPress = false;


		// del / bkspc
		if( keyVal == 0x08 || keyVal == 0x2E )
			e.SuppressKeyPress = false;


		// lr cursor
		if( keyVal == 0x25 || keyVal == 0x27 )
			e.SuppressKeyPress = false;

		// return
		if( keyVal == 0x0D )
			e.SuppressKeyPress = false;
	}


	// key handlers
	private void updn_KeyDown_HexInt( Object sender, KeyEventArgs e )
	{
		// Same filter as updn_KeyDown_DecInt, plus 0x41-0x46 (A-F) for the hexadecimal boxes.
		Int32 keyVal = e.KeyValue;

		// = any mods or shift state
		if( e.Shift || e.Alt || e.Control )
		{
			// Because Shift is refused, letters arrive unshifted and only the A-F key codes pass.
			e.SuppressKeyPress = true;
			return;
		}

		// nothing passes
		e.SuppressKeyPress = true;

		// permitted decimal values
		if( keyVal >= 0x30 && keyVal <= 0x39 )
			e.SuppressKeyPress = false;

		// permitted hex values
		if( keyVal >= 0x41 && keyVal <= 0x46 )
			e.SuppressKeyPress = false;


		// del / bkspc
		if( keyVal == 0x08 || keyVal == 0x2E )
			e.SuppressKeyPress = false;


		// lr cursor
		if( keyVal == 0x25 || keyVal == 0x27 )
			e.SuppressKeyPress = false;

		// return
		if( keyVal == 0x0D )
			e.SuppressKeyPress = false;
	}


	#endregion
//===========================================================================


	}
}
