/*
 * Keeps a fixed-length array of CP_CharImage items and edits it: resizing, inserting, deleting,
 * cutting, copying, pasting, swapping, cycling, de-duplicating, sorting, and loading or saving raw
 * 8-byte bitmaps and one-byte attributes. Count, not Items.Length, is the size every method
 * checks, and each method that replaces Items resets Count to match. Cs, Ca and Cb are public
 * selection indices that ClipSelectors pulls back into 0..Count-1 after most size changes. Methods
 * taking charModeECM hand the work to a CP_ECM_Splitter built from this array when it is true,
 * then adopt the Items and Count of the array it returns from Combine.
 */
namespace Nordevan.Chars
{
	using System;
	using System.Collections.Generic;
    using System.Drawing.Imaging;
	using System.Windows.Forms;
    using System.Runtime.InteropServices;

	/// <summary>
	/// CP_CharImageArray
	/// </summary>
	public class CP_CharImageArray
	{
        /// Constants

        public const int DefaultSpaceItem = 0;

        /// Private Members
        
        private int Count;

        /// <summary>
        /// Index of the item marked as the space; kept within 0..Count-1 by the property setter and
        /// by ClipSelectors.
        /// </summary>
        private int spaceItem;


        /// Public Members
        
        public CP_CharImage[] Items;

        /// Multi-purpose selection variables

        public int Cs, Ca, Cb;

        /// <summary>
        /// Properties
        /// </summary>

        public int SpaceItem
        {
            get { return this.spaceItem; }
            // Any out-of-range value falls back to 0 rather than being clamped; with Count 10,
            // setting 12 or -3 both give 0.
            set { this.spaceItem = (value < 0) ? 0 : (value > this.Count - 1) ? 0 : value; }
        }

        /// <summary>
        /// CP_CharImageArray
        /// </summary>
        /// Constructor for N number of totally blank characters

		public CP_CharImageArray (int quantity)
		{
			int a;

			this.Count = 0;

			// A request of zero or less still yields one blank item, so Count is never below 1
			// after construction.
			quantity = (quantity < 1) ? 1 : quantity;

			if ((this.Items = new CP_CharImage[quantity]) != null)
			{
				this.Count = quantity;

				for (a = 0; a < quantity; a ++)
				{
                    this.Items[a] = new CP_CharImage();
				}
			}

            // Selectors start on item 1 when there is more than one item, otherwise on item 0, so
            // they are always a valid index.
            if (this.Count > 1)
            {
                this.Cs = 1;
                this.Ca = 1;
                this.Cb = 1;
            }
            else
            {
                this.Cs = 0;
                this.Ca = 0;
                this.Cb = 0;
            }

            this.spaceItem = DefaultSpaceItem;
		}
			
        /// <summary>
        /// CP_CharImageArray
        /// </summary>
        /// Constructor for conversion from non-native hybrid format

		public CP_CharImageArray (CP_HybridImageArray hybrids)
		{
			int a, b;
			bool complete = false;

			// Each hybrid item is converted one by one through the CP_CharImage constructor, and
			// Count is set only after all of them are built.
			if (hybrids != null)
			{
				a = hybrids.GetCount();
	
				if ((this.Items = new CP_CharImage[a]) != null)
				{
					for (b = 0; b < a; b ++)
					{
                        this.Items[b] = new CP_CharImage(hybrids.Items[b]);
					}

					this.Count = a;
					complete = true;
				}
			}

			// With no source, a one-slot array is used so Count is still 1 and the selector logic
			// below holds.
			if (!complete)
			{
				this.Items = new CP_CharImage[1];
				this.Count = 1;
			}

            if (this.Count > 1)
            {
                this.Cs = 1;
                this.Ca = 1;
                this.Cb = 1;
            }
            else
            {
                this.Cs = 0;
                this.Ca = 0;
                this.Cb = 0;
            }

            this.spaceItem = DefaultSpaceItem;
		}
	

		public int GetCount ()
		{
			return this.Count;
		}
        
		public bool SelectNext ()
		{
			// Stops at the last item and reports false there; a successful step moves all three
			// selectors together to the new index.
			if (this.Cs >= this.Count - 1)
			{
				this.Cs = this.Count - 1;
				this.Ca = this.Count - 1;
				this.Cb = this.Count - 1;
				return false;
			}
			else
			{
				this.Cs += 1;
				this.Ca = this.Cs;
				this.Cb = this.Cs;
				return true;
			}
		}

        public bool SelectPrevious()
        {
            // The mirror of SelectNext: stops at 0 and returns false, otherwise steps all three
            // selectors back by one.
            if (this.Cs <= 0)
            {
                this.Cs = 0;
                this.Ca = 0;
                this.Cb = 0;
                return false;
            }
            else
            {
                this.Cs -= 1;
                this.Ca = this.Cs;
                this.Cb = this.Cs;
                return true;
            }
        }

		public bool Resize (int quantity)
		{
			CP_CharImage[] chars;
			int a;

			if (this.Items == null)
			{
                return false;
			}

			if (quantity < 1)
			{
				return false;
			}

			// Asking for the current size is refused, so callers such as PasteAppend see false
			// when nothing needs adding.
			if (quantity == this.Count)
			{
				return false;
			}
			
			// The new array is filled with blank items first, then the overlapping leading items
			// are copied in, so growing leaves blank items at the end and shrinking drops the
			// tail.
			chars = new CP_CharImage[quantity];

			for (a = 0; a < quantity; a ++)
			{
                chars[a] = new CP_CharImage();
			}

			for (a = 0; a < quantity && a < this.Count; a ++)
			{
				chars[a].PasteOver(this.Items[a]);
			}
			
			// The old array is replaced rather than edited, and ClipSelectors pulls any selector
			// past the new end back to Count-1.
			this.Items = chars;
			this.Count = quantity;
            this.ClipSelectors();

			return true;
		}

		public void ClipSelectors ()
		{
			// Each selector is clamped into 0..Count-1; unlike the SpaceItem setter, spaceItem
			// above the end becomes Count-1 here, not 0.
			this.Cs = (this.Cs < 0) ? 0 : (this.Cs > this.Count - 1) ? this.Count - 1 : this.Cs;
			this.Ca = (this.Ca < 0) ? 0 : (this.Ca > this.Count - 1) ? this.Count - 1 : this.Ca;
			this.Cb = (this.Cb < 0) ? 0 : (this.Cb > this.Count - 1) ? this.Count - 1 : this.Cb;
            this.spaceItem = (this.spaceItem < 0) ? 0 : (this.spaceItem > this.Count - 1) ? this.Count - 1 : this.spaceItem;
        }
		
		public void Reset ()
		{
			this.Reset (0, this.Count - 1);
		}

		public bool Reset (int a, int b)
		{
			int c;

			if (this.Items == null)
			{
                return false;
			}

			if (a < 0 || a >= this.Count)
			{
				return false;
			}

			// Only the start must be valid; an end below the start becomes the start and an end
			// past the array becomes Count-1, so Reset(2, 99) on 10 items resets 2..9.
			b = (b < a) ? a : (b > this.Count - 1) ? this.Count - 1 : b;

			for (c = a; c <= b; c ++)
			{
				this.Items[c].Reset();
			}

			return true;
		}

        public bool InsertBlanks(int n, int quantity, bool charModeECM)
        {
            CP_CharImageArray ins;
            CP_ECM_Splitter ecm;

            if (this.Items == null)
            {
                return false;
            }

            if (n < 0 || n > this.Count - 1)
            {
                return false;
            }

            if (quantity < 1)
            {
                return false;
            }

            // In ECM mode the splitter inserts the blanks and the rebuilt array replaces this one;
            // if it reports failure, the array is left as it was.
            if (charModeECM)
            {
                if ((ecm = new CP_ECM_Splitter(this)) != null)
                {
                    if (ecm.InsertBlanks(n, quantity))
                    {
                        CP_CharImageArray newArray = ecm.Combine();
                        this.Items = newArray.Items;
                        this.Count = newArray.Count;
                        this.ClipSelectors();
                    }
                }
            }
            else
            {
                // With Count 10, n 3 and quantity 2: items 3..9 are copied, cleared in place, the
                // array grows to 12 with 10 and 11 blank, and the copy is pasted back at 5,
                // leaving 3 and 4 blank and the old 3..9 at 5..11.
                ins = this.Copy(n, this.Count - 1, false);       // N-size array starting one up from the insertion point
                this.Reset(n, this.Count - 1);                   // Clear area of possible ghosting
                this.Resize(this.Count + quantity);              // Enlarge self by N items
                this.PasteOver(ins, n + quantity, false);                       // Paste overlarge copy back in at offset position
            }

            return true;
        }

        public bool Delete(int n, bool charModeECM)
        {
            int a;
            CP_ECM_Splitter ecm;

            if (this.Items == null)
            {
                return false;
            }

            // A one-item array is never emptied.
            if (this.Count == 1)
            {
                return false;
            }

            if (n < 0 || n > this.Count - 1)
            {
                return false;
            }

            if (charModeECM)
            {
                if ((ecm = new CP_ECM_Splitter(this)) != null)
                {
                    if (ecm.Delete(n))
                    {
                        CP_CharImageArray newArray = ecm.Combine();
                        this.Items = newArray.Items;
                        this.Count = newArray.Count;
                        this.ClipSelectors();
                    }
                }
            }
            else
            {
                // Each item after n is pasted one place down, then the now-duplicate last item is
                // dropped by shrinking.
                for (a = n; a < this.Count - 1; a ++)
                {
                    this.Items[a].PasteOver(this.Items[a + 1]);
                }

                this.Resize(this.Count - 1);
            }

            return true;
        }


        public bool Delete(int a, int b, bool charModeECM)
        {
            int c, i;
            CP_ECM_Splitter ecm;

            if (this.Items == null)
            {
                return false;
            }

            if (this.Count == 1)
            {
                return false;
            }

            if (a < 0 || a > this.Count - 1)
            {
                return false;
            }

            b = (b < a) ? a : (b > this.Count - 1) ? this.Count - 1 : b;

            // c is the number of items removed; deleting every item is refused so at least one
            // always remains.
            c = b - a + 1;

            if (c == this.Count)
            {
                return false;
            }

            if (charModeECM)
            {
                if ((ecm = new CP_ECM_Splitter(this)) != null)
                {
                    if (ecm.Delete(a, b))
                    {
                        CP_CharImageArray newArray = ecm.Combine();
                        this.Items = newArray.Items;
                        this.Count = newArray.Count;
                        this.ClipSelectors();
                    }
                }
            }
            else
            {
                // With Count 10, a 2 and b 4, c is 3 and the loop runs 5 times, pasting items 5..9
                // onto 2..6 before the array shrinks to 7.
                for (i = 0; i < this.Count - b - 1; i++)
                {
                    this.Items[a + i].PasteOver(this.Items[b + i + 1]);
                }

                this.Resize(this.Count - c);
            }

            return true;
        }

		public CP_CharImage Cut (int n, bool charModeECM)
		{
            CP_CharImage retChar;

			if (this.Items == null)
			{
                return null;
			}

			if (this.Count == 1)
			{
				return null;
			}

			if (n < 0 || n > this.Count - 1)
			{
				return null;
			}

            // The item is copied before Delete runs, because Delete pastes later items over this
            // slot.
            retChar = this.Items[n].Copy();
			this.Delete(n, charModeECM);

            return retChar;
		}

		public CP_CharImageArray Cut (int a, int b, bool charModeECM)
		{
			CP_CharImageArray arrow;

			if (this.Items == null)
			{
                return null;
			}

			if (a < 0 || a > this.Count - 1)
			{
				return null;
			}

			b = (b < a) ? a : (b > this.Count - 1) ? this.Count - 1 : b;

			// Cutting the whole array is refused, matching Delete, which will not leave the array
			// empty.
			if (a == 0 && b == this.Count - 1)
			{
				return null;
			}

			arrow = this.Copy(a, b, charModeECM);
			this.Delete(a, b, charModeECM);

			return arrow;
		}

		public CP_CharImageArray Copy (int a, int b, bool charModeECM)
		{
			int c, i;
			CP_CharImageArray arrow;

			if (this.Items == null)
			{
                return null;
			}

			if (a < 0 || a > this.Count - 1)
			{
				return null;
			}

			b = (b < a) ? a : (b > this.Count - 1) ? this.Count - 1 : b;
            c = b - a + 1;
            // The result is a new array sized to the clamped range; with 10 items, Copy(8, 20)
            // gives 2 items.
            arrow = new CP_CharImageArray(c);

            if (charModeECM)
            {
                for (i = 0; i < c; i++)
                {
                    CP_CharImage from = this.Items[a + i].Copy();

                    // In ECM mode, an item at index 64 or above takes its bitmap Data from the
                    // item at the same position in the first 64; index 130 takes Data from item 2
                    // (130 & 63).
                    if (a + i >= 64)
                    {
                        CP_CharImage colourSource = this.Items[(a + i) & 63].Copy();
                        from.Data = colourSource.Data;
                    }

                    arrow.Items[i].PasteOver(from);
                }
            }
            else
            {
                for (i = 0; i < c; i++)
                {
                    arrow.Items[i].PasteOver(this.Items[a + i]);
                }
            }

            return arrow;
		}

        public CP_CharImageArray Copy()
        {
            CP_CharImageArray arrow;

            if (this.Items == null)
            {
                return null;
            }

            // A full non-ECM copy of items 0..Count-1.
            arrow = this.Copy(0, this.Count - 1, false);
            return arrow;
        }

        /// <summary>
        /// ECM-aware varient of PasteInsert
        /// </summary>

		public bool PasteInsert (CP_CharImage image, int n, bool charModeECM)
		{
			if (this.Items == null || image == null)
			{
                return false;
			}

			// A blank is inserted at n, pushing n and later items up by one, then the image is
			// pasted into the freed slot; n must already be a valid index, so this cannot append
			// at the end.
			if (InsertBlanks(n, 1, charModeECM))
			{
                this.Items[n].PasteOver(image);
                return true;
			}

			return false;
		}

        /// <summary>
        /// ECM-aware varient of PasteInsert
        /// </summary>

		public bool PasteInsert (CP_CharImageArray images, int n, bool charModeECM)
		{
            CP_ECM_Splitter ecm;

			if (this.Items == null || images == null)
			{
                return false;
			}

            if (images.Items == null)
            {
                return false;
            }

            // In ECM mode the splitter performs the paste and the set is rebuilt from its result.
            if (charModeECM)
            {
                if ((ecm = new CP_ECM_Splitter(this)) != null)
                {
                    ecm.PasteInsert(images, n);
                    CP_CharImageArray newArray = ecm.Combine();
                    this.Items = newArray.Items;
                    this.Count = newArray.Count;
                    this.ClipSelectors();
                    return true;
                }
            }
            else
            {
                // Room is made for every incoming item at n before pasting, so existing items from
                // n onward end up after the pasted block.
                if (InsertBlanks(n, images.Count, charModeECM))
                {
                    this.PasteOver(images, n, false);
                    return true;
                }
            }

            return false;
		}

		public bool PasteOver (CP_CharImage image, int n)
		{
            if (this.Items == null || image == null)
            {
                return false;
            }

            // Unlike the array overload below, a single paste never grows the array.
            if (n < 0 || n > this.Count - 1)
            {
                return false;
            }

            this.Items[n].PasteOver(image);
            return true;
        }

        /// <summary>
        /// ECM-aware varient of PasteOver
        /// </summary>

        public bool PasteOver(CP_CharImageArray images, int n, bool charModeECM)
        {
            int a;
            CP_ECM_Splitter ecm;

            if (this.Items == null || images == null)
            {
                return false;
            }

            if (images.Items == null)
            {
                return false;
            }

            if (n < 0 || n > this.Count - 1)
            {
                return false;
            }

            if (charModeECM)
            {
                if ((ecm = new CP_ECM_Splitter(this)) != null)
                {
                    ecm.PasteOver(images, n);
                    CP_CharImageArray newarray = ecm.Combine();
                    this.Items = newarray.Items;
                    this.Count = newarray.Count;
                    this.ClipSelectors();
                }
            }
            else
            {
                // A paste running past the end first grows the array, so pasting 5 items at n 8
                // into 10 items leaves 13.
                if (n + images.Count > this.Count)
                {
                    this.Resize(n + images.Count);
                }

                for (a = 0; a < images.Count && n + a < this.Count; a ++)
                {
                    this.Items[n + a].PasteOver(images.Items[a]);
                }
            }

            return true;
        }
        
        /// <summary>
        /// Special case, appends and pastes over starting from one up from the end of an array
        /// The purpose of this is to be able to create a single array from multiple small sets of char images
        /// in one call
        /// </summary>

		public bool PasteAppend (CP_CharImageArray images)
		{
			int a;

			if (this.Items == null || images == null)
			{
                return false;
			}

			if (images.Items == null)
			{
				return false;
			}
	
			// Resize refuses a size equal to Count, so appending an empty array returns false.
			if (!Resize(this.Count + images.Count))
			{
                return false;
			}

			for (a = 0; a < images.Count; a ++)
			{
                // Slots from the old Count onward receive the incoming items in order.
                this.Items[this.Count - images.Count + a].PasteOver(images.Items[a]);
			}

			return true;
		}

        public bool Crop(int a, int b, bool charModeECM)
		{
			CP_CharImageArray arrow;

			if (this.Items == null)
			{
                return false;
			}

			if (a < 0 || a > this.Count - 1)
			{
				return false;
			}

			b = (b < a) ? a : (b > this.Count - 1) ? this.Count - 1 : b;

            // The kept range becomes the whole array; the selectors are reset to span it, Cs and
            // Ca on 0 and Cb on the last item.
            if ((arrow = this.Copy(a, b, charModeECM)) != null)
            {
                this.Items = arrow.Items;
                this.Count = arrow.Count;
                this.Cs = 0;
                this.Ca = 0;
                this.Cb = this.Count - 1;
                this.spaceItem = DefaultSpaceItem;
                return true;
            }

			return false;
		}
        
        /// <summary>
        /// ECM-aware varient of Swap
        /// </summary>

        public bool Swap(int a, int b, bool charModeECM)
		{
			int i;
			CP_CharImage c;

			if (this.Items == null)
			{
                return false;
			}

			if (a == b)
			{
				return false;
			}

			if (a < 0 || a > this.Count - 1)
			{
				return false;
			}

			if (b < 0 || b > this.Count - 1)
			{
				return false;
			}

            if (charModeECM)
            {
                // ECM aware mode needs to mirror colours from foreground to background attaches

                i = a & 63;
                b &= 63;

                byte temp;

                // Only the bitmap Data of the two items at a & 63 and b & 63 is exchanged;
                // attribute bytes are swapped separately below.
                byte[] temparr = this.Items[i].Data;
                this.Items[i].Data = this.Items[b].Data;
                this.Items[b].Data = temparr;

                // Do all colours 

                do
                {
                    // Attribute bytes are exchanged at i and b, then at i+64 and b+64 and so on,
                    // until either index passes the end.
                    temp = this.Items[i].GetAttributeByte();
                    this.Items[i].SetAttributeByte(this.Items[b].GetAttributeByte());
                    this.Items[b].SetAttributeByte(temp);

                    i += 64;
                    b += 64;

                    if (i >= this.Count)
                    {
                        break;
                    }
                }
                while (b < this.Count);
            }
            else
            {
                // The array slots trade object references, so each CP_CharImage object moves with
                // its contents.
                c = this.Items[a];
                this.Items[a] = this.Items[b];
                this.Items[b] = c;
            }

            return true;
		}

		public bool ReverseOrder (int a, int b)
		{
			int range, i;
			
			if (this.Items == null)
			{
                return false;
			}

			if (a < 0 || a > this.Count - 1)
			{
				return false;
			}

			b = (b < a) ? a : (b > this.Count - 1) ? this.Count - 1 : b;

			// Half the span, rounded down, is swapped pairwise from both ends; with a 2 and b 6
			// that is 2-6 and 3-5, leaving 4 in place.
			range = (b - a + 1) / 2;

			for (i = 0; i < range; i ++)
			{
                this.Swap(a + i, b - i, false);
			} 
	
			return true;
		}

		public bool Move (int a, int b)
		{
			if (this.Items == null)
			{
                return false;
			}

			if (a == b)
			{
				return false;
			}

			if (a < 0 || a > this.Count - 1)
			{
				return false;
			}

			if (b < 0 || b > this.Count - 1)
			{
				return false;
			}
				
			// The source is copied onto the target and then cleared, so the item's old slot is
			// left blank rather than removed.
			this.Items[b].PasteOver(this.Items[a]);
			this.Items[a].Clear();

			return true;
		}

		public bool ResetMaterials ()
		{
			int i;

			if (this.Items == null)
			{
                return false;
			}

			for (i = 0; i < this.Count; i ++)
			{
                this.Items[i].Material = 0;
			}

			return true;
		}

		public bool ResetColours ()
		{
			int i;

			if (this.Items == null)
			{
                return false;
			}

			for (i = 0; i < this.Count; i ++)
			{
                // Every item gets colour value 3, whatever it held before.
                this.Items[i].Colour = 3;
			}
	
			return true;
		}

		public bool ResetColourInBlanks ()
		{
			int i;

			if (this.Items == null)
			{
                return false;
			}

			for (i = 0; i < this.Count; i ++)
			{
				// Only items whose IsClear reports true get the colour, so colours of drawn items
				// are kept.
				if (this.Items[i].IsClear())
				{
                    this.Items[i].Colour = 3;
				}
			}

			return true;
		}

		public bool ResetUnusedColours (bool vicMcMode)
		{
			int i;
            bool mc;

			if (this.Items == null)
			{
                return false;
			}

            for (i = 0; i < this.Count; i++)
            {
                // In multicolour mode, items not using their native colour for their own
                // multicolour state get 11; otherwise such items get 3.
                if (vicMcMode)
                {
                    mc = this.Items[i].IsMulticolour();

                    if (!this.Items[i].UsingNativeColour(mc))
                    {
                        this.Items[i].Colour = 11;
                        continue;
                    }
                }
                else
                {
                    if (!this.Items[i].UsingNativeColour(false))
                    {
                        this.Items[i].Colour = 3;
                    }
                }
			}

			return true;
		}

		public int CountMaterials ()
		{
			int a, count;
			bool[] fnd;
			byte mat;

			if (this.Items == null)
			{
				return 0;
			}

			// A 16-slot table indexed by material; the count relies on every Material value being
			// below 16.
			fnd = new bool[16];

			for (a = 0; a < 16; a ++)
			{
				fnd[a] = false;
			}

			for (a = 0; a < this.Count; a ++)
			{
				mat = this.Items[a].Material;
				// Duplicates only set the same flag again, so the result is the number of distinct
				// materials, from 0 to 16.
				fnd[mat] = true;
			}

			for (a = 0, count = 0; a < 16; a ++)
			{
				if (fnd[a])
				{
					count ++;
				}
			}

			return count;
		}

		public int CountColours ()
		{
			int a, count;
			bool[] fnd;
			byte col;

			if (this.Items == null)
			{
				return 0;
			}

			fnd = new bool[16];

			for (a = 0; a < 16; a ++)
			{
				fnd[a] = false;
			}

			for (a = 0; a < this.Count; a ++)
			{
				col = this.Items[a].Colour;
				// Same scheme as CountMaterials, applied to Colour values.
				fnd[col] = true;
			}

			for (a = 0, count = 0; a < 16; a ++)
			{
				if (fnd[a])
				{
					count ++;
				}
			}

			return count;
		}

		public bool CycleRangeBackward(int a, int b)
		{
			int i;
			CP_CharImage temp;

			if (this.Items == null)
			{
                return false;
			}

			if (a < 0 || a > this.Count - 1)
			{
				return false;
			}

			b = (b < a) ? a : (b > this.Count - 1) ? this.Count - 1 : b;

			// Starting from the target items, move each item down by one 

			temp = this.Items[a].Copy();

			// Rotates the range down by one: items 2..5 holding W, X, Y, Z become X, Y, Z, W, with
			// W saved in temp before it is overwritten.
			for (i = a; i < b; i ++)
			{
                this.Items[i].PasteOver(this.Items[i + 1]);
			}
	
			this.Items[b].PasteOver(temp);

			return true;
		}

		public bool CycleRangeForward (int a, int b)
		{
			int i;
			CP_CharImage temp;

			if (this.Items == null)
			{
                return false;
			}

			if (a < 0 || a > this.Count - 1)
			{
				return false;
			}

			b = (b < a) ? a : (b > this.Count - 1) ? this.Count - 1 : b;

			// Starting for the target items and going end to start, move each item up by one 

			temp = this.Items[b].Copy();

			// Rotates the range up by one: items 2..5 holding W, X, Y, Z become Z, W, X, Y,
			// walking from the end so each source is read before it is overwritten.
			for (i = b; i > a; i --)
			{
                this.Items[i].PasteOver(this.Items[i - 1]);
			}
	
			this.Items[a].PasteOver(temp);

			return true;
		}

		public bool AreDuplicates (int a, int b, bool careColour, bool careMaterial)
		{
			int i;

			if (this.Items == null)
			{
                return false;
			}
			
			if (a == b)
			{
				return false;
			}
			
			if (a < 0 || a > this.Count - 1)
			{
				return false;
			}
			
			if (b < 0 || b > this.Count - 1)
			{
				return false;
			}

			// Only the first 8 bytes of Data, the character bitmap, are compared; colour and
			// material count only when asked for.
			for (i = 0; i < 8; i ++)		// Do bitmap
			{
				if (this.Items[a].Data[i] != this.Items[b].Data[i])
				{
					return false;
				}
			}

			if (careColour && this.Items[a].Colour != this.Items[b].Colour)		// Optional colour check
			{
				return false;
			}

			if (careMaterial && this.Items[a].Material != this.Items[b].Material)	// Optional material check
			{
				return false;
			}

			return true;	
		}

        /// <summary>
        /// Compare a character in-place in this set to an external character
        /// </summary>

        public bool AreDuplicates(int n, CP_CharImage chr, bool careColour, bool careMaterial)
        {
            int i;

            if (this.Items == null || chr == null)
            {
                return false;
            }

            if (n < 0 || n > this.Count - 1)
            {
                return false;
            }

            for (i = 0; i < 8; i++)		// Do bitmap
            {
                if (this.Items[n].Data[i] != chr.Data[i])
                {
                    return false;
                }
            }

            if (careColour && this.Items[n].Colour != chr.Colour)		// Optional colour check
            {
                return false;
            }

            if (careMaterial && this.Items[n].Material != chr.Material)	// Optional material check
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// These are tough to do in-place so we will have to clone to another buffer, calculate and sterilise from that then copy back.
        /// </summary>

		public int[] RemoveDuplicateItems (bool careColour, bool careMaterial)
		{
			int a, b;
			int j;
			int[] remaps;
            CP_CharImage[] newimages;

            if (this.Items == null)
			{
                return null;
			}

			if (this.Count < 2)
			{
				return null;
			}
			
			remaps = new int[this.Count];
			for (a = 0; a < this.Count; a ++) remaps[a] = -1;

			// remaps maps each old index to its new one; a group number is given at the first item
			// of each duplicate set, and later matches share it. Items A, B, A, C give remaps 0,
			// 1, 0, 2 and 3 groups.
			j = 0;
			for (a = 0; a < this.Count; a ++)
			{
				if (remaps[a] == -1)
				{
					remaps[a] = j ++;

					for (b = a + 1; b < this.Count; b ++)
					{
						if (remaps[b] == - 1 && this.AreDuplicates(a, b, careColour, careMaterial))
						{
							remaps[b] = remaps[a];
						}
					}
				}
			}

			newimages = new CP_CharImage[j];

			// Groups are numbered in order of first appearance, so the first item whose remap
			// equals j is the first member of group j and is the one kept.
			j = 0;
			for (a = 0; a < this.Count; a ++)
			{
				if (remaps[a] == j)	// Match
				{
                    newimages[j ++] = this.Items[a].Copy();
				}
			}

            this.Items = newimages;
			this.Count = j;
            this.ClipSelectors();
			return remaps;
		}

        /// <summary>
        /// Unused item flushing
        /// </summary>

        public int[] RemoveUnusedItems(HashSet<uint> usedItems)
        {
			int a = 0;
            int[] remaps;
            CP_CharImage[] keptImages;

            if (usedItems == null)
            {
                return null;
            }

            // Returns null when the set covers as many items as there are, leaving the array
            // unchanged.
            if (usedItems.Count == Count)
            {
                return null;
            }

            keptImages = new CP_CharImage[usedItems.Count];
            remaps = new int[this.Count];
            for (a = 0; a < this.Count; a++) remaps[a] = -1;

            a = 0;
            // Kept items take their new positions in the set's enumeration order; indices not in
            // the set stay -1 in remaps.
            foreach (uint uniqueIndex in usedItems)
            {
                keptImages[a] = Items[uniqueIndex].Copy();
                remaps[uniqueIndex] = a++;
            }

            this.Items = keptImages;
            this.Count = usedItems.Count;
            this.ClipSelectors();
            return remaps;
        }

		public int[] SortByMaterial ()
		{
			int a, b, c;
			int[] remaps;
            CP_CharImage[] source;

            if (this.Items == null)
			{
                return null;
			}

			source = new CP_CharImage[Count];

			remaps = new int[this.Count];

			// A stable pass per material value 0..15: items keep their relative order within each
			// material, and remaps records old index to new index.
			c = 0;
			for (a = 0; a < 16; a ++)
			{
				for (b = 0; b < this.Count; b ++)
				{
					if (this.Items[b].Material == a)
					{
						source[c] = this.Items[b].Copy();
						remaps[b] = c ++;
					}
				}
			}

			// Count is not changed because every item is placed exactly once when all materials
			// are below 16.
			this.Items = source;
			return remaps;
		}

		public int[] SortByColour ()
		{
			int a, b, c;
			int[] remaps;
            CP_CharImage[] source;

            if (this.Items == null)
			{
                return null;
			}

			source = new CP_CharImage[Count];

			remaps = new int[this.Count];

			c = 0;
			for (a = 0; a < 16; a ++)
			{
				for (b = 0; b < this.Count; b ++)
				{
					if (this.Items[b].Colour == a)
					{
						source[c] = this.Items[b].Copy();
						remaps[b] = c ++;
					}
				}
			}

			this.Items = source;
			return remaps;
		}

		public bool SaveBinary (string path)
		{
			System.IO.FileStream file;
			int i;

			if (this.Items == null || path == null)
			{
                return false;
			}

			try
			{
				file = System.IO.File.Create(path);
			}
			catch
			{
				return false;
			}

			file.Seek(0, System.IO.SeekOrigin.Begin);

			// Each item writes its 8 Data bytes in order, with no header, so the file is Count * 8
			// bytes.
			for (i = 0; i < this.Count; i ++)
			{
				file.Write(Items[i].Data, 0, 8);
			}

			file.Close();
			return true;
		}

		public bool SaveBinaryAttribs (string path)
		{
			System.IO.FileStream file;
			int i;

			if (this.Items == null || path == null)
			{
				return false;
			}
			
			try
			{
				file = System.IO.File.Create(path);
			}
			catch
			{
				return false;
			}

			file.Seek(0, System.IO.SeekOrigin.Begin);
			
			for (i = 0; i < this.Count; i ++)
			{
				// One attribute byte per item, in item order.
				file.WriteByte(this.Items[i].GetAttributeByte());
			}

			file.Close();
			return true;
		}

		public int LoadBinary (string path)
		{
			System.IO.FileStream file;
			int i, count;
	
			if (this.Items == null || path == null)
			{
				return 0;
			}

			try
			{
				file = System.IO.File.OpenRead(path);
			}
			catch
			{
				return 0;
			}

			file.Seek (0, System.IO.SeekOrigin.Begin);

			// The item count is the whole number of 8-byte blocks; a 2050-byte file gives 256
			// items with 2 bytes left over.
			count = (int) file.Length / 8;

			if (count > 0)
			{
                // A remainder of exactly 2 is read as a two-byte load address in front of the
                // data, and those bytes are skipped so the blocks line up.
                if (file.Length % 8 == 2)   // PRG file, skip load addr
                {
                    file.ReadByte();
                    file.ReadByte();
                }

				// The array is resized to the file's item count before reading, so existing items
				// beyond it are dropped.
				this.Resize (count);

				for (i = 0; i < count; i ++)
				{
					file.Read (this.Items[i].Data, 0, 8);
				}
			}

			file.Close();
			return count;
		}

		public bool LoadBinaryAttribs (string path)
		{
			System.IO.FileStream file;
			int i, b;

			if (this.Items == null || path == null)
			{
				return false;
			}

			try
			{
				file = System.IO.File.OpenRead(path);
			}
			catch
			{
				return false;
			}

			file.Seek (0, System.IO.SeekOrigin.Begin);

			if (file.Length == 0)
			{
				file.Close();
				return false;
			}

			i = 0;
			// Bytes are applied to items in order until either the file or the array ends; extra
			// bytes are ignored and items past a short file keep their attributes.
			while ((b = file.ReadByte()) != -1 && i < this.Count)
			{
				this.Items[i ++].SetAttributeByte ((byte) b);
			}

			file.Close();
			return true;
		}

	}
}
