/*
 * Counts, for each of 16 colours, how many hybrid images in a collection contain that colour.
 * Variants count only narrow-pixel images with two colours, or only wide-pixel images with four.
 * Each row of Data pairs a colour number with its count: a Create_ method resets and fills the
 * counts, SortByCountHighToLow orders the rows, and the utility methods read the result.
 * CountWinners needs the sorted order, while the lookups that search by colour work either way.
 */
namespace Nordevan.Chars
{
    public class CP_HybridColourStats
    {
        /// <summary>
        /// Row i holds a colour number in column 0 and its count in column 1. Before any sort, row
        /// i holds colour i.
        /// </summary>
        public int[,] Data;

        // Constructor.
        public CP_HybridColourStats()
        {
            Data = new int[16, 2];
            Initialize();
        }

        // Reset count and counted colour, to zero for
        // all colours.
        public void Initialize()
        {
            for (int c = 0; c < 16; c++)
            {
                // Also restores row c to colour c, undoing any earlier sort. The Create_ methods
                // rely on this when they index counts directly by colour.
                Data[c, 0] = c;
                Data[c, 1] = 0;
            }
        }

        // Sort Data by most frequent to least frequent.
        public void SortByCountHighToLow()
        {
            // A bubble sort run for 16 passes. The strict less-than never swaps equal counts, so
            // ties keep their order. For example, after Initialize, counts of 2 for colour 1 and 5
            // for colours 3 and 7 sort as 3, 7, 1.
            for (int k = 0; k < 16; k++)
            {
                for (int i = 0; i < 15; i++)
                {
                    if (Data[i, 1] < Data[i + 1, 1])
                    {
                        int temp = Data[i, 0];
                        int tempCount = Data[i, 1];

                        Data[i, 0] = Data[i + 1, 0];
                        Data[i, 1] = Data[i + 1, 1];

                        Data[i + 1, 0] = temp;
                        Data[i + 1, 1] = tempCount;
                    }
                }
            }
        }

        // Observe counted  total occurences in the given collection
        // of hybrid characters.
        public void Create_All(CP_HybridImageArray hybrids)
        {
            Initialize();
            
            if (hybrids == null)
            {
                return;
            }

            if (hybrids.Items == null)
            {
                return;
            }
            
            // Each image adds at most one to a colour, however many of its pixels use it, so a
            // count is the number of images that contain that colour.
            for (int i = 0; i < hybrids.GetCount(); i ++)
            {
                for (byte c = 0; c < 16; c ++)
                {
                    if (hybrids.Items[i].ContainsColour(c))
                    {
                        Data[c, 1] ++;
                    }
                }
            }
        }

        
        // Observe counted HiRes2 total occurences in the given
        // collection of hybrid characters.
        public void Create_HR2(CP_HybridImageArray hybrids)
        {
            Initialize();
            
            if (hybrids == null)
            {
                return;
            }

            if (hybrids.Items == null)
            {
                return;
            }
            
            for (int i = 0; i < hybrids.GetCount(); i ++)
            {
                // Only narrow-pixel images with exactly two colours are counted; all others leave
                // the counts unchanged.
                if (    hybrids.Items[i].IsWidePixel() == false
                     && hybrids.Items[i].CountColours() == 2
                   )
                {
                    for (byte c = 0; c < 16; c ++)
                    {
                        if (hybrids.Items[i].ContainsColour(c))
                        {
                            Data[c, 1] ++;
                        }
                    }
                }
            }
        }
        

        // Observe counted MultiColour4 total occurences in the
        // given collection of hybrid characters.
        public void Create_MC4(CP_HybridImageArray hybrids)
        {
            Initialize();
            
            if (hybrids == null)
            {
                return;
            }

            if (hybrids.Items == null)
            {
                return;
            }
            
            for (int i = 0; i < hybrids.GetCount(); i ++)
            {
                // Only wide-pixel images with exactly four colours are counted.
                if (    hybrids.Items[i].IsWidePixel() == true
                     && hybrids.Items[i].CountColours() == 4
                   )
                {
                    for (byte c = 0; c < 16; c ++)
                    {
                        if (hybrids.Items[i].ContainsColour(c))
                        {
                            Data[c, 1] ++;
                        }
                    }
                }
            }
        }

        // Count how many colours are used.
        // (Utility function.)
        public int CountUsed()
        {
            int r;
            int count = 0;
            for (r = 0; r < 16; r ++)
            {
                // Counts rows with a nonzero count, so the result is the same before or after
                // sorting.
                if (Data[r, 1] > 0)
                {
                    count ++;
                }
            }
            return count;
        }

        // Determine if given colour is present.
        // (Utility function.)
        public bool ColourIsUsed
        (
            int c
        )
        {
            for (int i = 0; i < 16; i ++)
            {
                // Searches by the colour in column 0, so this also works on sorted data.
                if (Data[i, 0] == c && Data[i, 1] > 0)
                {
                    return true;
                }
            }
            return false;
        }

        // Count how many colours share the most frequent
        // total.  Must be a sorted list.
        // (Utility function.)
        public int CountWinners()
        {
            int winners;
            // Counts the leading rows that tie with the first. For example, sorted counts of 9, 9,
            // 4 give 2, and if all 16 counts are zero the result is 16.
            int winCount = Data[0, 1];
            
            winners = 1;
            for (int c = 1; c < 16; c ++)
            {
                if (Data[c, 1] == winCount)
                {
                    winners ++;
                }
                else
                {
                    return winners;
                }
            }

            return winners;
        }

        // Zero the count for a given colour.
        // (Utility function.)
        public void ZeroCount
        (
            int colour
        )
        {
            for (int i = 0; i < 16; i++)
            {
                // Matches by colour rather than by row and does not reorder the rows, so sorted
                // data may need sorting again afterwards.
                if (Data[i, 0] == colour)
                {
                    Data[i, 1] = 0;
                }
            }
        }
    }
}
