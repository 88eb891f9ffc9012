using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nordevan;
using Nordevan.Chars;
using Xunit;

namespace CharPad.Tests
{
	public class FormTests
	{
		// Every built window reads its images, icons and image lists from its own .resx while it
		// is built; a missing resource set, a wrong type or too few list images throws here.
		[Fact]
		public void EveryFormBuildsWithItsResources()
		{
			// An exception in an event handler (Load, MdiChildActivate) would open a modal error
			// box; it is kept and reported instead.
			Exception thrown = null;
			ThreadExceptionEventHandler keep = ( s, e ) => thrown = thrown ?? e.Exception;
			Application.ThreadException += keep;
			// Load takes the test host's first argument as a project to open and tells in a modal
			// box that it could not; the box is closed, and Load goes on with the default project.
			System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
			closer.Tick += ( s, e ) => Application.OpenForms.Cast<Form>().Where( f => f.Modal ).ToList().ForEach( f => f.Close() );
			closer.Start();
			using( Form_CP_Main main = new Form_CP_Main() )
			{
				// Show runs Load, which sets the default 256-char 40x25 project and opens its children.
				main.Show();
				closer.Dispose();
				Application.ThreadException -= keep;
				Assert.Null( thrown );
				var children = main.MdiChildren.Select( f => f.GetType() ).ToList();
				Assert.Contains( typeof( Form_CP_Project ), children );
				Assert.Contains( typeof( Form_CP_CharSet ), children );
				Assert.Contains( typeof( Form_CP_CharEdit ), children );
				Assert.Contains( typeof( Form_CP_MapEdit ), children );

				// The default project has no tiles, so the tile windows are built for one that has.
				CP_Project proj = new CP_Project( 256, 16, 2,2, 40,25 );
				CP_Renderer rend = new CP_Renderer( new SOLDENIA_ColourManagerARGB() );
				CP_CopyStore copier = new CP_CopyStore();
				Form[] forms = {
					new Form_CP_TileSet( null, Form_CP_Main.AppName, proj, copier, rend ),
					new Form_CP_TileEdit( null, Form_CP_Main.AppName, proj, copier, rend ),
					new Form_CP_CompressDialog( main, proj ),
					new Form_CP_ImageImport( main, rend.ComaARGB.PaletteColour_RegBright ),
					new Form_SOLDENIA_DirectorySelect( main, "FolderHistory.tmp" ),
					new Form_ColourPaletteSettings( proj, rend.ComaARGB ),
					new Form_FlexiGridSettings( new CP_FlexiGrid() ),
				};
				foreach( Form f in forms ) f.Dispose();
			}
		}

		// Delete is a shortcut of the Character Set's hidden menu only. Under Mono it ran that
		// item whichever child was active; it must act only while the Character Set is active.
		[Fact]
		public void ShortcutGoesToTheActiveChildOnly()
		{
			using( Form_CP_Main main = WindowTests.Open() )
			{
				CP_Project proj = WindowTests.Proj( main );
				foreach( Form child in new Form[] { main.MdiChildren.OfType<Form_CP_CharEdit>().Single(), main.MdiChildren.OfType<Form_CP_CharSet>().Single() } )
				{
					child.Activate();
					// The main form's timer follows the active child under Mono; it is let run.
					for( int i = 0; i < 30; i ++ ) { Application.DoEvents(); Thread.Sleep( 10 ); }
					Message key = Message.Create( child.Handle, 0x0100, (IntPtr)Keys.Delete, IntPtr.Zero ); // WM_KEYDOWN
					child.PreProcessMessage( ref key );
				}
				// Only the Delete typed while the Character Set was active removed a char.
				Assert.Equal( 255, proj.Chars.GetCount() );
			}
		}
	}
}
