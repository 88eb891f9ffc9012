/*
 * Keeps an ordered, resizable list of 8-byte character images along with three selector indices
 * and a space index, which are clamped whenever the list shrinks. Every structural edit (insert,
 * delete, cut, paste, crop) is built from Copy, Reset, Resize and PasteOver, so image contents
 * move by copying into slots rather than by sharing objects. The exceptions are the range cycles
 * and RemoveDuplicates, which rearrange references directly. There are also helpers that build a
 * shifted image from a character and its neighbour, detect and remove duplicates, and read or
 * write raw 8-bytes-per-item and 1-byte-per-item attribute files.
 */
using System.IO;

namespace CharPad
{
	public class CP_CharImageArray
	{
		public const int MaxCount = 500000;
		public const int DefaultSpaceItem = 0;

		/// <summary>
		/// Every method here that replaces this array also updates Count to match its length.
		/// </summary>
		public CP_CharImage[] Items;
		private int Count;

		/// <summary>
		/// Cs, Ca and Cb are indices kept within 0..Count-1 by ClipSelectors; SelectNext and
		/// SelectPrevious move all three together.
		/// </summary>
		public int Cs;
		public int Ca;
		public int Cb;
		/// <summary>
		/// Index into Items, clamped with the selectors after a resize and restored to 0 by Crop.
		/// </summary>
		private int SpaceItem;

		public CP_CharImageArray(int quantity)
		{
			// Clamps the size to 1..MaxCount, so 0 gives a one-item list and 600000 gives 500000.
			quantity = quantity < 1 ? 1 : quantity > MaxCount ? MaxCount : quantity;
			Items = new CP_CharImage[quantity];

			for (int n = 0; n < quantity; n++)
				Items[n] = new CP_CharImage();
			Count = quantity;

			// Selectors start at index 1 only when that index exists; a one-item list starts them
			// at 0.
			if (Count > 1)
				Cs = Ca = Cb = 1;
			else
				Cs = Ca = Cb = 0;
			SpaceItem = DefaultSpaceItem;
		}

		/// <summary>
		/// Builds one image per hybrid item, in the same order and count.
		/// </summary>
		public CP_CharImageArray(CP_HybridArray hybrids) // hybrid convertor
		{
			Count = hybrids.GetCount();
			Items= new CP_CharImage[Count];

			for (int n = 0; n < Count; n++)
				Items[n] = new CP_CharImage(hybrids.Items[n]);

			if (Count > 1)
				Cs = Ca = Cb = 1;
			else
				Cs = Ca = Cb = 0;
			SpaceItem = DefaultSpaceItem;
		}

		public int GetCount()
		{
			return Count;
		}

		/// <summary>
		/// Returns false without changing anything when the size is unchanged or out of range, so
		/// callers that need growth must check the result.
		/// </summary>
		public bool Resize(int quantity)
		{
			if (Items == null)
				return false;

			if (quantity == Count)
				return false;
			
			if (quantity < 1 || quantity > MaxCount)
				return false;

			// Allocates a fresh array, copies the overlapping prefix into it, and leaves any new
			// tail slots blank.
			CP_CharImage[] newArray = new CP_CharImage[quantity];
			for (int n = 0; n < quantity; n++)
				newArray[n] = new CP_CharImage();

			for (int n = 0; n < quantity && n < Count; n++)
			{
				CP_CharImage image = Items[n].Copy();
				newArray[n].PasteOver(image);
			}

			Items = newArray;
			Count = quantity;

			// Shrinking can leave selectors past the new end, so they are pulled back here.
			ClipSelectors();
			return true;
		}

		public void ClipSelectors()
		{
			Cs = Cs < 0 ? 0 : Cs > Count-1 ? Count-1 : Cs;
			Ca = Ca < 0 ? 0 : Ca > Count-1 ? Count-1 : Ca;
			Cb = Cb < 0 ? 0 : Cb > Count-1 ? Count-1 : Cb;
			SpaceItem = SpaceItem < 0 ? 0 : SpaceItem > Count-1 ? Count-1 : SpaceItem;
		}

		/// <summary>
		/// n must be an existing index, so blanks cannot be inserted after the last item
		/// (PasteAppend covers that). For example, with Count 10, n 4 and quantity 3, items 4..9
		/// are saved, the array grows to 13, and the saved items land at 7..12, leaving 4..6 blank.
		/// </summary>
		public bool InsertBlanks(int n, int quantity)
		{
			if (Items == null)
				return false;

			if (n < 0 || n > Count-1)
				return false;

			if (quantity < 1)
				return false;

			if (Count + quantity > MaxCount)
				return false;

			CP_CharImageArray otherArray = Copy(n,Count-1);
			// Resize keeps old contents in the prefix, so without this reset slots n..n+quantity-1
			// would still show the old images.
			Reset(n,Count-1);

			Resize(Count + quantity);
			if (otherArray != null)
				PasteOver(otherArray,n + quantity);

			return true;
		}

		public bool Delete(int n)
		{
			if (Items == null)
				return false;

			// The list never drops below one item.
			if (Count == 1)
				return false;

			if (n < 0 || n > Count-1)
				return false;

			// no need to Reset() empty space

			for (int z = n; z < Count-1; z++)
			{
				CP_CharImage image = Items[z+1].Copy();
				Items[z].PasteOver(image);
			}

			Resize(Count-1);

			return true;
		}

		public bool Delete(int a, int b)
		{
			if (Items == null)
				return false;

			if (Count == 1)
				return false;

			if (a > b)
				return false;

			if (a < 0 || a > Count-1)
				return false;

			if (b < 0 || b > Count-1)
				return false;

			int quantity = (b-a)+1;
			// Deleting the whole list is refused for the same reason.
			if (quantity == Count)
				return false;

			// no need to Reset() empty space
			
			for (int z = b + 1; z < Count; z++)
			{
				CP_CharImage image = Items[z].Copy();
				Items[z-quantity].PasteOver(image);
			}

			Resize(Count-quantity);

			return true;
		}

		public bool Reset(int a, int b)
		{
			if (Items == null)
				return false;

			if (a > b)
				return false;

			if (a < 0 || a > Count-1)
				return false;

			if (b < 0 || b > Count-1)
				return false;

			for (int n = a; n <= b; n++)
				Items[n].Reset();

			return true;
		}

		public void ResetAll()
		{
			if (Items == null)
				return;

			for (int n = 0; n < Count; n++)
				Items[n].Reset();
		}

		public bool Clear(int a, int b)
		{
			if (Items == null)
				return false;

			if (a > b)
				return false;

			if (a < 0 || a > Count-1)
				return false;

			if (b < 0 || b > Count-1)
				return false;

			for (int n = a; n <= b; n++)
				Items[n].Clear();

			return true;
		}

		/// <summary>
		/// Returns a copy of the item and then removes it from the list.
		/// </summary>
		public CP_CharImage Cut(int n)
		{
			if (Items == null)
				return null;

			if (n < 0 || n > Count-1)
				return null;

			CP_CharImage image = Items[n].Copy();
			Delete(n);
			return image;
		}

		public CP_CharImageArray Cut(int a, int b)
		{
			if (Items == null)
				return null;

			if (a > b)
				return null;

			if (a < 0 || a > Count-1)
				return null;

			if (b < 0 || b > Count-1)
				return null;

			CP_CharImageArray images;
			images = Copy(a,b);
			Delete(a,b);
			return images;
		}

		public CP_CharImageArray Copy()
		{
			if (Items == null)
				return null;

			CP_CharImageArray newArray;
			newArray = Copy(0,Count-1);
			return newArray;
		}

		public CP_CharImageArray Copy(int a, int b)
		{
			if (Items == null)
				return null;

			if (a > b)
				return null;

			if (a < 0 || a > Count-1)
				return null;

			if (b < 0 || b > Count-1)
				return null;

			int quantity;
			quantity = (b-a)+1;

			// The new array's constructor sets its own selectors, independent of this one's.
			CP_CharImageArray newArray = new CP_CharImageArray(quantity);
			for (int n = 0; n < quantity; n++)
			{
				CP_CharImage image = Items[a+n].Copy();
				newArray.Items[n].PasteOver(image);
			}

			return newArray;
		}

		public bool PasteInsert(CP_CharImage image, int n)
		{
			if (Items == null || image == null)
				return false;
			if (InsertBlanks(n,1))
			{
				Items[n].PasteOver(image);
				return true;
			}
			return false;
		}

		public bool PasteInsert(CP_CharImageArray images, int n)
		{
			if (Items == null || images == null)
				return false;
			if (images.Items == null)
				return false;
			// Grows by the source's count at n, then copies the source into the gap.
			if (InsertBlanks(n,images.Count))
			{
				PasteOver(images,n);
				return true;
			}
			return false;
		}

		public bool PasteOver(CP_CharImage image, int n)
		{
			if (Items == null || image == null)
				return false;
			if (n < 0 || n > Count-1)
				return false;
			Items[n].PasteOver(image);
			return true;
		}

		public bool PasteOver(CP_CharImageArray images, int n)
		{
			if (Items == null || images == null)
				return false;
			if (images.Items == null)
				return false;
			if (n < 0 || n > Count-1)
				return false;
			// With Count 10, n 8 and a 5-item source, the list grows to 13. If the resize fails
			// because of MaxCount, the loop guard stops copying at the end.
			if (n + images.Count > Count) // not enough room, resize
				Resize(n + images.Count);
			for (int q = 0; q < images.Count && (n + q) < Count; q++)
			{
				CP_CharImage image = images.Items[q].Copy(); // insert copies of the images, not the images themselves
				Items[n+q].PasteOver(image);
			}
			return true;
		}

		public bool PasteAppend(CP_CharImageArray images)
		{
			if (Items == null || images == null)
				return false;
			if (images.Items == null)
				return false;
			// Resize also fails for an empty source (size unchanged), so nothing is appended then.
			if (!Resize(Count + images.Count)) // failed, no room left
				return false;
			for (int n = 0; n < images.Count; n++)
			{
				CP_CharImage image = images.Items[n].Copy();
				// The appended block occupies the last images.Count slots of the enlarged list.
				Items[Count-images.Count + n].PasteOver(image);
			}
			return true;
		}

		public bool Crop(int a, int b)
		{
			if (Items == null)
				return false;

			CP_CharImageArray images;
			// Copy validates the range, so invalid bounds make the crop fail with no changes.
			if ((images = Copy(a,b)) == null)
				return false;

			// swap in place
			Items = images.Items;
			Count = images.Count;
			// After cropping, the selection spans the whole remaining list.
			Cs = Ca = 0;
			Cb = Count-1;
			SpaceItem = DefaultSpaceItem;
			return true;
		}

		/// <summary>
		/// Exchanges the contents of two slots through copies; swapping an index with itself
		/// returns false.
		/// </summary>
		public bool Swap(int a, int b)
		{
			if (Items == null)
				return false;

			if (a == b)
				return false;
			if (a < 0 || a > Count-1)
				return false;
			if (b < 0 || b > Count-1)
				return false;

			CP_CharImage imageOne = Items[a].Copy();
			CP_CharImage imageTwo = Items[b].Copy();
			if (imageOne == null || imageTwo == null)
				return false;

			Items[b].PasteOver(imageOne);
			Items[a].PasteOver(imageTwo);
			return true;
		}

		public bool ReverseOrder(int a, int b)
		{
			if (Items == null)
				return false;

			if (a >= b)
				return false;
			if (a < 0 || a > Count-1)
				return false;
			if (b < 0 || b > Count-1)
				return false;

			// Swaps pairs from both ends inward. For a=2 and b=6 there are two swaps (2↔6, 3↔5)
			// and the middle item 4 stays.
			for (int n = 0; n < (b-a+1) / 2; n++)
				Swap(a+n,b-n);

			return true;		
		}

		/// <summary>
		/// Overwrites b with a's image and clears a; nothing shifts, and b's previous image is
		/// lost.
		/// </summary>
		public bool Move(int a, int b)
		{
			if (Items == null)
				return false;

			if (a == b)
				return false;
			if (a < 0 || a > Count-1)
				return false;
			if (b < 0 || b > Count-1)
				return false;
			
			CP_CharImage imageOne = Items[a].Copy();
			Items[b].PasteOver(imageOne);
			Items[a].Clear();
			return true;
		}

		public bool ResetMaterials()
		{
			if (Items == null)
				return false;

			for (int n = 0; n < Count; n++)
				Items[n].SetMaterial(0);
			return true;
		}

		public bool ResetColours()
		{
			if (Items == null)
				return false;

			for (int n = 0; n < Count; n++)
				Items[n].SetColour(3);
			return true;
		}

		public bool ResetColourInBlanks()
		{
			if (Items == null)
				return false;

			for (int n = 0; n < Count; n++)
				if (Items[n].IsClear())
					Items[n].SetColour(3);
			return true;
		}

		/// <summary>
		/// In the vicMcMode branch, items not using their native colour get 11, with multicolour
		/// status decided per item; otherwise such items get 3.
		/// </summary>
		public bool ResetUnusedColours(bool vicMcMode)
		{
			if (Items == null)
				return false;

			for (int n = 0; n < Count; n++)
			{
				if (vicMcMode)
				{
					bool isMulti = Items[n].IsMulticolour();
					if (!Items[n].UsingNativeColour(isMulti))
						Items[n].SetColour(11);
				}
				else
				{
					if (!Items[n].UsingNativeColour(false))
						Items[n].SetColour(3);
				}
			}
			return true;
		}

		/// <summary>
		/// Counts distinct material values by marking each seen value in a 16-slot table, so
		/// duplicates are counted once.
		/// </summary>
		public int CountMaterials()
		{
			if (Items == null)
				return 0;

			int n,quantity;

			bool[] useMaterial = new bool[16];
			for (n = 0; n < 16; n++)
				useMaterial[n] = false;

			for (n = 0; n < Count; n++)
			{
				byte h = Items[n].GetMaterial();
				useMaterial[h] = true;
			}

			n = 0;
			quantity = 0;
			for (n = 0; n < 16; n++)
				if (useMaterial[n])
					quantity++;

			return quantity;
		}

		public int CountColours()
		{
			if (Items == null)
				return 0;

			int n,quantity;

			bool[] useColour = new bool[16];
			for (n = 0; n < 16; n++)
				useColour[n] = false;

			for (n = 0; n < Count; n++)
			{
				byte h = Items[n].GetColour();
				useColour[h] = true;
			}

			n = 0;
			quantity = 0;
			for (n = 0; n < 16; n++)
				if (useColour[n])
					quantity++;

			return quantity;
		}

		public int GetSpaceItem()
		{
			return SpaceItem;
		}

		public bool SetSpaceItem(int v)
		{
			if (v < 0 || v >= Count)
				return false;

			SpaceItem = v;
			return true;
		}

		/// <summary>
		/// Collapses the selection onto the item after Cs; fails at the last item.
		/// </summary>
		public bool SelectNext()
		{
			if (Cs == Count-1)
				return false;
			Cs = Ca = Cb = Cs+1;
			return true;
		}

		public bool SelectPrevious()
		{
			if (Cs == 0)
				return false;
			Cs = Ca = Cb = Cs-1;
			return true;
		}

		/// <summary>
		/// Treats n's 8 rows followed by the partner's rows (or zeros) as a 16-row strip and takes
		/// 8 rows starting at quantity. With quantity 3, the result is n's rows 3..7 followed by
		/// partner rows 0..2. Colour and material come from n.
		/// </summary>
		public CP_CharImage PairScrollUp(int n, int partner, int quantity, bool blankPartner)
		{
			if (Items == null)
				return null;
			if (n < 0 || n > Count-1)
				return null;
			if (quantity < 0 || quantity > 7)
				return null;
			if (!blankPartner)
			{
				if (partner < 0 || partner > Count-1)
					return null;
			}

			int i;
			byte[] data;
			CP_CharImage image = new CP_CharImage();

			data = new byte[16];
			for (i = 0; i < 8; i++)
			{
				data[        i] = Items[n].Data[i];
				if (!blankPartner)
					data[8 + i] = Items[partner].Data[i];
				else
					data[8 + i] = 0;
			}
			for (i = 0; i < 8; i++)
				image.Data[i] = data[i + quantity];

			image.SetColour(Items[n].GetColour());
			image.SetMaterial(Items[n].GetMaterial());

			return image;
		}

		/// <summary>
		/// Here the partner's rows come first and n's follow, and the window starts at 8-quantity.
		/// With quantity 2, the result is partner rows 6..7 then n's rows 0..5.
		/// </summary>
		public CP_CharImage PairScrollDown(int n, int partner, int quantity, bool blankPartner)
		{
			if (Items == null)
				return null;
			if (n < 0 || n > Count-1)
				return null;
			if (quantity < 0 || quantity > 7)
				return null;
			if (!blankPartner)
			{
				if (partner < 0 || partner > Count-1)
					return null;
			}

			int i;
			byte[] data;
			CP_CharImage image = new CP_CharImage();

			data = new byte[16];
			for (i = 0; i < 8; i++)
			{
				data[8 + i] = Items[n].Data[i];
				if (!blankPartner)
					data[        i] = Items[partner].Data[i];
				else
					data[        i] = 0;
			}
			for (i = 0; i < 8; i++)
				image.Data[i] = data[8 + i - quantity];

			image.SetColour(Items[n].GetColour());
			image.SetMaterial(Items[n].GetMaterial());

			return image;
		}

		public CP_CharImage PairScrollLeft(int n, int partner, int quantity, bool blankPartner)
		{
			if (Items == null)
				return null;
			if (n < 0 || n > Count-1)
				return null;
			if (quantity < 0 || quantity > 7)
				return null;
			if (!blankPartner)
			{
				if (partner < 0 || partner > Count-1)
					return null;
			}

			int i;
			ushort temp;
			CP_CharImage image = new CP_CharImage();

			for (i = 0; i < 8; i++)
			{
				// n is placed in the high byte and the partner in the low byte. Shifting left and
				// keeping the high byte makes the partner's top bits fill the vacated right side;
				// with quantity 3, n's row loses its top 3 bits and gains the partner's top 3.
				temp = (ushort)(Items[n].Data[i] << 8);
				if (!blankPartner)
					temp += Items[partner].Data[i];
				temp <<= quantity;
				image.Data[i] = (byte)((temp & 0xFF00) >> 8);
			}

			image.SetColour(Items[n].GetColour());
			image.SetMaterial(Items[n].GetMaterial());

			return image;
		}

		public CP_CharImage PairScrollRight(int n, int partner, int quantity, bool blankPartner)
		{
			if (Items == null)
				return null;

			if (n < 0 || n > Count-1)
				return null;

			if (quantity < 0 || quantity > 7)
				return null;

			if (!blankPartner)
			{
				if (partner < 0 || partner > Count-1)
					return null;
			}

			int i;
			ushort temp;
			CP_CharImage image = new CP_CharImage();

			for (i = 0; i < 8; i++)
			{
				// n is in the low byte and the partner in the high byte. After the right shift,
				// the low byte keeps the partner's low bits entering on the left; with quantity 2,
				// the row becomes (n >> 2) | (partner low 2 bits << 6).
				temp = Items[n].Data[i];
				if (!blankPartner)
					temp += (ushort)(Items[partner].Data[i] << 8);
				temp >>= quantity;
				image.Data[i] = (byte)(temp & 0x00FF);
			}

			image.SetColour(Items[n].GetColour());
			image.SetMaterial(Items[n].GetMaterial());

			return image;
		}

		public bool CycleRangeBackward(int a, int b) // 0 to 255, 254 -> 255 onto 0
		{
			if (Items == null)
				return false;

			if (a < 0 || a > Count-1)
				return false;

			if (b < 0 || b > Count-1)
				return false;

			int i;
			// Rotates object references without copying. For a=0 and b=3, [A,B,C,D] becomes
			// [B,C,D,A].
			CP_CharImage temp = Items[a];

			for (i = a; i < b; i++)
				Items[i] = Items[i+1];
			Items[b] = temp;

			return true;
		}

		public bool CycleRangeForward(int a, int b) // 0 to 255, 1 -> 0 onto 255
		{
			if (Items == null)
				return false;

			if (a < 0 || a > Count-1)
				return false;

			if (b < 0 || b > Count-1)
				return false;

			int i;
			// Rotates the other way by reference: for a=0 and b=3, [A,B,C,D] becomes [D,A,B,C].
			CP_CharImage temp = Items[b];

			for (i = b; i > a; i--)
				Items[i] = Items[i-1];
			Items[a] = temp;

			return true;
		}

		/// <summary>
		/// Compares the 8 data bytes first, then colour and material only if asked. The same index
		/// is never reported as its own duplicate.
		/// </summary>
		public bool AreDuplicates(int a, int b, bool careColour, bool careMaterial)
		{
			if (Items == null)
				return false;

			if (a == b)
				return false;

			if (a < 0 || a > Count-1)
				return false;

			if (b < 0 || b > Count-1)
				return false;

			for (int i = 0; i < 8; i++)
				if (Items[a].Data[i] != Items[b].Data[i])
					return false;

			if (careColour && Items[a].GetColour() != Items[b].GetColour())
				return false;

			if (careMaterial && Items[a].GetMaterial() != Items[b].GetMaterial())
				return false;

			return true;
		}

		public bool AreDuplicates(int n, CP_CharImage chr, bool careColour, bool careMaterial)
		{
			if (Items == null || chr == null)
				return false;

			if (n < 0 || n > Count-1)
				return false;

			for (int i = 0; i < 8; i++)
				if (Items[n].Data[i] != chr.Data[i])
					return false;

			if (careColour && Items[n].GetColour() != chr.GetColour())
				return false;

			if (careMaterial && Items[n].GetMaterial() != chr.GetMaterial())
				return false;

			return true;
		}

		/// <summary>
		/// Keeps the first occurrence of each image and marks every later match, always comparing
		/// material. For example, [A,B,A',C,B'] marks 2 and 4 and leaves [A,B,C]. Survivors are the
		/// same objects, re-packed in order.
		/// </summary>
		public bool RemoveDuplicates(bool careColour)
		{
			if (Items == null)
				return false;

			if (Count < 2)
				return false;

			int i,n,q,quantity,newQuantity;
			bool[] duplicate = new bool[Count];

			for (i = 0; i < Count; i++)
				duplicate[i] = false;

			quantity = 0;
			for (i = 0; i < Count; i++)
			{
				if (!duplicate[i])
				{
					for (n = i+1; n < Count; n++)
					{
						if (!duplicate[n] && AreDuplicates(i,n,careColour,true))
						{
							duplicate[n] = true;
							quantity++;
						}
					}
				}
			}

			newQuantity = Count-quantity;
			CP_CharImage[] clean = new CP_CharImage[newQuantity];

			q = 0;
			for (i = 0; i < Count; i++)
				if (!duplicate[i])
					clean[q++] = Items[i];

			Count = newQuantity;
			Items = clean;
			ClipSelectors();
			return true;
		}

		/// <summary>
		/// Writes only the 8 data bytes per item, back to back, with no header; a failure to create
		/// the file returns false.
		/// </summary>
		public bool SaveBinary(string path)
		{
			if (Items == null || path == null)
				return false;

			int n,q;
			FileStream file;
			try
			{
				file = File.Create(path);
			}
			catch
			{
				file = null;
				return false;}
			file.Seek(0,SeekOrigin.Begin);

			for (n = 0; n < Count; n++)
				for (q = 0; q < 8; q++)
					file.WriteByte(Items[n].Data[q]);

			file.Close();

			return true;
		}

		/// <summary>
		/// Writes one attribute byte per item, in item order.
		/// </summary>
		public bool SaveBinaryAttribs(string path)
		{
			if (Items == null || path == null)
				return false;

			int n;
			FileStream file;
			try
			{
				file = File.Create(path);
			}
			catch
			{
				file = null;
				return false;}
			file.Seek(0,SeekOrigin.Begin);

			for (n = 0; n < Count; n++)
				file.WriteByte(Items[n].GetAttributeByte());

			file.Close();

			return true;
		}

		public int LoadBinary(string path)
		{
			if (Items == null || path == null)
				return 0;

			int n,q,quantity;
			FileStream file;
			try
			{
				file = File.OpenRead(path);
			}
			catch
			{
				file = null;
				return 0;}
			file.Seek(0,SeekOrigin.Begin);

			// With an 8-byte remainder of 2, the first two bytes are skipped; a 2050-byte file
			// yields 256 items. Files shorter than 8 bytes load nothing and return 0, and data
			// beyond MaxCount items is ignored.
			quantity = (int)file.Length / 8;
			if (quantity > CP_CharImageArray.MaxCount)
				quantity = CP_CharImageArray.MaxCount;

			if (quantity > 0)
			{
				if (file.Length % 8 == 2) // some files include 2 bytes of load address, ignore
				{
					file.ReadByte();
					file.ReadByte();
				}
				// The list is resized to exactly the number of items in the file.
				Resize(quantity);

				for (n = 0; n < quantity; n++)
					for (q = 0; q < 8; q++)
						Items[n].Data[q] = (byte)file.ReadByte();
			}

			file.Close();

			return quantity;
		}

		public bool LoadBinaryAttribs(string path)
		{
			if (Items == null || path == null)
				return false;

			int n,inByte;
			FileStream file;
			try
			{
				file = File.OpenRead(path);
			}
			catch
			{
				file = null;
				return false;}
			file.Seek(0,SeekOrigin.Begin);

			if (file.Length == 0)
			{
				file.Close();
				return false;
			}

			n = 0;
			// Assigns bytes to items in order until either the file or the list runs out. Extra
			// bytes are ignored, and items past a short file keep their attributes.
			while ((inByte = file.ReadByte()) != -1 && n < Count)
				Items[n++].SetAttributeByte((byte)inByte);

			file.Close();

			return true;
		}
	}
}
