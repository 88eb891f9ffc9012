using Nordevan.Chars;
using Xunit;

namespace CharPad.Tests
{
	public class Gui1Tests
	{
		[Fact]
		public void UndoAndRedoAfterSaveMarkProjectUnsaved() {
			var p = new CP_Project(256, 0, 0, 0, 40, 25);
			p.Chars.Items[1].SetPixel(0, 0, 3, false);
			p.UndoRecorder.Add();

			p.UndoRecorder.ProjectChangedSinceLastSave = false;    // as a save leaves it
			Assert.True(p.UndoRecorder.Undo());
			Assert.True(p.UndoRecorder.ProjectChangedSinceLastSave);

			p.UndoRecorder.ProjectChangedSinceLastSave = false;
			Assert.True(p.UndoRecorder.Redo());
			Assert.True(p.UndoRecorder.ProjectChangedSinceLastSave);
		}
	}
}
