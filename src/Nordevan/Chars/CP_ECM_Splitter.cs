namespace Nordevan.Chars
{
	/// <summary>
	/// CP_ECM_Splitter
	/// In ECM the top two bits of a char index choose one of four background colours and the low
	/// six bits choose the pattern, so the set is four banks of 64 images (0..63, 64..127, 128..191,
	/// 192..255) that all draw with the patterns of the first bank and keep only their own colour and
	/// material. An edit at index n is therefore made at position n modulo 64 in every bank, so
	/// that item p + 64k stays paired with pattern p, the same way the tiles and map are corrected
	/// in ECM (SOLDENIA_Map.CorrectDataInsertion and CorrectDataDeletion):
	/// - every bank keeps its size; items pushed past its end by an insert are lost, and a delete
	///   leaves blanks at the end of each bank.
	/// - a delete range a..b is taken modulo 64 at both ends, running to 63 when the start comes
	///   out greater. Example: 60..70 deletes 60..63 of each bank.
	/// - a paste over stops at the end of each bank.
	/// The banks are cut from the set by index (the last one short when the count is not a multiple
	/// of 64) and Combine joins them back into a set of the same count.
	/// </summary>
	public class CP_ECM_Splitter
	{
		private CP_CharImageArray[] banks;
		private int count;

		public CP_ECM_Splitter (CP_CharImageArray chars)
		{
			int a;

			this.count = chars.GetCount();
			this.banks = new CP_CharImageArray[(this.count + 63) / 64];

			for (a = 0; a < this.banks.Length; a ++)
			{
				this.banks[a] = chars.Copy(a * 64, a * 64 + 63, false);
			}
		}

		public bool InsertBlanks (int n, int quantity)
		{
			int a, size;

			for (a = 0; a < this.banks.Length; a ++)
			{
				size = this.banks[a].GetCount();

				// A short last bank that ends before the position is left alone.
				if (this.banks[a].InsertBlanks(n & 63, quantity, false))
				{
					this.banks[a].Resize(size);
				}
			}

			return true;
		}

		public bool Delete (int n)
		{
			return this.Delete(n, n);
		}

		public bool Delete (int a, int b)
		{
			int c, size;

			a &= 63;
			b &= 63;

			if (a > b)
			{
				b = 63;
			}

			for (c = 0; c < this.banks.Length; c ++)
			{
				size = this.banks[c].GetCount();

				// A bank's own Delete refuses to remove all of its items, so such a range is
				// cleared instead.
				if (this.banks[c].Delete(a, b, false))
				{
					this.banks[c].Resize(size);
				}
				else
				{
					this.banks[c].Reset(a, b);
				}
			}

			return true;
		}

		public bool PasteInsert (CP_CharImageArray images, int n)
		{
			int a, size;

			for (a = 0; a < this.banks.Length; a ++)
			{
				size = this.banks[a].GetCount();

				if (this.banks[a].PasteInsert(images, n & 63, false))
				{
					this.banks[a].Resize(size);
				}
			}

			return true;
		}

		public bool PasteOver (CP_CharImageArray images, int n)
		{
			int a, size;

			for (a = 0; a < this.banks.Length; a ++)
			{
				size = this.banks[a].GetCount();

				if (this.banks[a].PasteOver(images, n & 63, false))
				{
					this.banks[a].Resize(size);
				}
			}

			return true;
		}

		public CP_CharImageArray Combine ()
		{
			int a;
			CP_CharImageArray chars = new CP_CharImageArray(this.count);

			for (a = 0; a < this.banks.Length; a ++)
			{
				chars.PasteOver(this.banks[a], a * 64, false);
			}

			return chars;
		}
	}
}
