using Nordevan.Chars;
using Xunit;

namespace CharPad.Tests
{
	public class EcmSplitterTests
	{
		// 256 chars: Data[0] is the pattern tag (position + 1) shared by the four banks, Data[1]
		// the bank tag (bank + 1), so a shifted item shows where it came from.
		private static CP_CharImageArray MakeSet()
		{
			var set = new CP_CharImageArray(256);
			for (int i = 0; i < 256; i++)
			{
				set.Items[i].Data[0] = (byte)(i % 64 + 1);
				set.Items[i].Data[1] = (byte)(i / 64 + 1);
			}
			return set;
		}

		// Every bank must hold the given pattern tags in order, each original item still in its
		// own bank (blanks and pasted images carry bank tag 0).
		private static void AssertBanks(CP_CharImageArray set, params int[] tags)
		{
			Assert.Equal(256, set.GetCount());
			for (int k = 0; k < 4; k++)
				for (int p = 0; p < 64; p++)
				{
					Assert.Equal(tags[p], set.Items[k * 64 + p].Data[0]);
					Assert.Equal(tags[p] >= 1 && tags[p] <= 64 ? k + 1 : 0, set.Items[k * 64 + p].Data[1]);
				}
		}

		private static int[] Tags(params int[] head)
		{
			var tags = new int[64];
			head.CopyTo(tags, 0);
			return tags;
		}

		[Fact]
		public void EcmInsertAndDeleteWorkOnEveryBank()
		{
			var set = MakeSet();

			// Insert 2 at 66 (bank 1, position 2): positions 2-3 blank, tags 63 and 64 fall off.
			Assert.True(set.InsertBlanks(66, 2, true));
			var tags = Tags(1, 2, 0, 0);
			for (int p = 4; p < 64; p++) tags[p] = p - 1;
			AssertBanks(set, tags);

			// Delete 130 (position 2): a blank moves in at 63.
			Assert.True(set.Delete(130, true));
			tags = Tags(1, 2, 0);
			for (int p = 3; p < 63; p++) tags[p] = p;
			AssertBanks(set, tags);

			// Delete 60..70 runs from position 60 to the end of each bank.
			Assert.True(set.Delete(60, 70, true));
			tags[60] = tags[61] = tags[62] = 0;
			AssertBanks(set, tags);
		}

		[Fact]
		public void EcmPasteInsertAndPasteOverWorkOnEveryBank()
		{
			var set = MakeSet();
			var images = new CP_CharImageArray(2);
			images.Items[0].Data[0] = 101;
			images.Items[1].Data[0] = 102;

			// Paste-insert at 195 (bank 3, position 3).
			set.PasteInsert(images, 195, true);
			var tags = Tags(1, 2, 3, 101, 102);
			for (int p = 5; p < 64; p++) tags[p] = p - 1;
			AssertBanks(set, tags);

			// Paste-over at 127 (position 63): the second image is cut off at the bank end.
			Assert.True(set.PasteOver(images, 127, true));
			tags[63] = 101;
			AssertBanks(set, tags);
		}

		[Fact]
		public void HiResEditsStillResizeTheSet()
		{
			var set = MakeSet();
			var images = new CP_CharImageArray(2);

			Assert.True(set.InsertBlanks(66, 2, false));
			Assert.Equal(258, set.GetCount());
			Assert.Equal(3, set.Items[68].Data[0]);
			Assert.True(set.Delete(10, 19, false));
			Assert.True(set.Delete(0, false));
			Assert.Equal(247, set.GetCount());
			Assert.True(set.PasteInsert(images, 0, false));
			Assert.True(set.PasteOver(images, 248, false));
			Assert.Equal(250, set.GetCount());
		}
	}
}
