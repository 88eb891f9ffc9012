using System.Windows.Forms;
using Nordevan.Chars;
using Xunit;

namespace CharPad.Tests
{
	public class DialogTests
	{
		// Accepts the dialog as the user would, then runs what the project palette runs on Ok
		// with a painted map and "Yes" to translating it.
		[Fact]
		public void TileSizeDialog_Ok_RetilesMapAtChosenSize()
		{
			CP_Project proj = new CP_Project(256, 0, 1, 1, 40, 25);
			proj.Map.Data[5, 4] = 7;

			Form_CP_TileSizeDialog dlg = new Form_CP_TileSizeDialog(null);
			dlg.Shown += (s, e) => {
				((NumericUpDown)dlg.Controls["updn_TileWidth"]).Value = 4;
				((NumericUpDown)dlg.Controls["updn_TileHeight"]).Value = 5;
				((Button)dlg.AcceptButton).PerformClick();
			};

			Assert.Equal(DialogResult.OK, dlg.ShowDialog());
			Assert.True(proj.Retile(dlg.ChosenTileWidth, dlg.ChosenTileHeight));
			Assert.Equal(4, proj.Tiles.GetWidth());
			Assert.Equal(5, proj.Tiles.GetHeight());
			Assert.Equal(10, proj.Map.GetWidth());
			Assert.Equal(5, proj.Map.GetHeight());
			Assert.Equal(7u, proj.Tiles.Items[11].Data[0, 0]);
		}

		// 1x1 would give no tile set at all, so the dialog must not accept it.
		[Fact]
		public void TileSizeDialog_OneByOne_OkDisabled()
		{
			Form_CP_TileSizeDialog dlg = new Form_CP_TileSizeDialog(null);
			((NumericUpDown)dlg.Controls["updn_TileWidth"]).Value = 1;
			((NumericUpDown)dlg.Controls["updn_TileHeight"]).Value = 1;

			Assert.False(dlg.Controls["btn_Ok"].Enabled);
		}
	}
}
