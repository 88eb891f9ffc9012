using System;                  //for Byte
using System.Drawing;          //for Bitmap
using System.Drawing.Imaging;  //for ImageLockMode

namespace Nordevan.Chars
{
public class CP_HybridImageArray
    {
    int Count;      //Number of char images in the array
    public CP_HybridImage[] Items;
    public int MapWidth;
    public int MapHeight;

    public CP_HybridImageArray(int quantity, int width, int height)
        {//Constructor
        this.Count = 0;
        // Non-positive arguments are raised to 1, so the array always holds at least one 1x1 image
        // and Count is never zero after construction.
        quantity= (quantity < 1)? 1 : quantity;
        width = (width < 1)? 1 : width;
        height= (height < 1)? 1 : height;

        // An array creation never yields null, so this test always passes and Count always equals
        // quantity.
        if ((Items = new CP_HybridImage[quantity]) != null)
            {
            Count = quantity;
            for (int i = 0; i < quantity; i++)
                {
                Items[i] = new CP_HybridImage(width, height);
                }
            }
        // Map dimensions start at zero; nothing in this class sets them.
        this.MapWidth = this.MapHeight = 0;
        }


public int GetCount()
        {
        return Count;
        }

public bool ContainsMC()
        {
        //Are there pixels here to suggest MC is to be used for OCM/FLI display?
        for (int i = 0; i < Count; i++)
            {
            // More than two colours in any one char is taken as a sign of multicolour; the first
            // such char ends the scan.
            if (Items[i].CountColours() > 2)
                {
                return true;
                }
            }
        return false;
        }


public bool ContainsHR2()
        {
        //Are there pixels here to suggest HR2 is to be used for OCM/FLI display?
        for (int i = 0; i < Count; i++)
            {
            // A narrow-pixel char with exactly two colours counts as HR2; one- or three-colour
            // narrow chars do not.
            if ((!Items[i].IsWidePixel()) && (Items[i].CountColours() == 2))
                {
                return true;
                }
            }
        return false;
        }


public int CountHR2()
        {
        //How many HR2s are here?
        int count;
        count = 0;
        for (int i = 0; i < Count; i++)
            {
            // This test must stay in step with ContainsHR2, so that ContainsHR2 is true exactly
            // when this count is above zero.
            if ((!Items[i].IsWidePixel()) && (Items[i].CountColours() == 2))
                {
                count++;
                }
            }
        return count;
        }


public int CountMC4()
        {
        //How many MC4s are here?
        int count;
        count = 0;
        for (int i = 0; i < Count; i++)
            {
            // Only wide-pixel chars with exactly four colours count; a wide char with two or three
            // colours is not an MC4.
            if ((Items[i].IsWidePixel()) && (Items[i].CountColours() == 4))
                {
                count++;
                }
            }
        return count;
        }


//<summary>convert the internal representation of an image array to a 4-colour palette format, HR2 or MC4</summary>
//<param name = "mcMode">if true, force the conversion to MC4 (broad pixel) mode</param>
//<param name = "ci_bgr">the index to look for in the hybrid images data and treat as the background of a 4-colour image</param>
//<param name = "ci_mc1">the index to look for in the hybrid images data and treat as mc1 of a 4-colour image</param>
//<param name = "ci_mc2">the index to look for in the hybrid images data and treat as mc2 of a 4-colour image</param>
//<param name = "palette">the palette of colours to use when searching for "best match" colour indicies</param>
//
//<remarks>a foreground index in the range 0~7 is used directly as the char colour, an index in the range 8~255 is interpreted as the colour with that index in palette.</remarks>
public void ToFourColour(bool mcMode, byte ci_bgr, byte ci_mc1, byte ci_mc2, SOLDENIA_ColourPaletteARGB palette)
        {
        int x, y, ipen;

        //If we're in MC mode, convert all images to MC4 format - this will produce a broken display, but that's what has been requested
        if (mcMode == true)
            {
            //Convert everything to multicolour mode
            for (int i = 0; i < Count; i++)
                {
                //If the char contains a  middling colour, or it's a wide pixel, then multicolour mode is on
                if ((Items[i].CountColours() > 2) || Items[i].IsWidePixel())
                    {
                    // A char goes down this path if it has more than two colours or wide pixels,
                    // even when it has only two colours.
                    Items[i].MulticolourMode = true;
                    //Set a nominal colour value for this char
                    Items[i].Colour = 13;

                    //Scan through the values in the hybrid images data array
                    for (y = 0; y < Items[i].GetHeight(); y++)
                        {
                        for (x = 0; x < Items[i].GetWidth(); x++)
                            {
                            // The three special indices are tested in order, so if two of them are
                            // equal the earlier pen wins (bgr before mc1 before mc2).
                            if (Items[i].Data[y, x] == ci_bgr)
                                {
                                ipen = 0;
                                }
                            else
                            if (Items[i].Data[y, x] == ci_mc1)
                                {
                                ipen = 1;
                                }
                            else
                            if (Items[i].Data[y, x] == ci_mc2)
                                {
                                ipen = 2;
                                }
                            else
                                {
                                //It's a foreground colour of some kind
                                ipen = 3;

                                // Indices 0 to 7 are taken directly as the char colour; 0x08 is
                                // added so that, for example, index 3 gives colour 11.
                                if ((int)Items[i].Data[y, x] < 8)
                                    {
                                    Items[i].MulticolourMode = true;
                                    Items[i].Colour = (byte)(0x08 + (int)Items[i].Data[y, x]);
                                    }
                                else
                                    {
                                    SOLDENIA_ColourPaletteARGB p;
                                    Items[i].MulticolourMode = true;
                                    // The search uses a copy of the palette cut to its first 8
                                    // entries, so the result is 0 to 7 and the stored colour is 8
                                    // to 15.
                                    p = palette.Copy(0x08);
                                    Items[i].Colour = (byte)(0x08 + p.FindClosestColour(palette.Items[Items[i].Data[y, x]].GetCompoundValue()));
                                    }
                                }
                            // Each cell is overwritten with a pen number in place, so each later
                            // test in this loop sees pens rather than source indices.
                            Items[i].Data[y, x] = (byte)ipen;
                            }
                        }
                    }
                else
                    {
                    //CHAR IS HI-RES...

                    Items[i].MulticolourMode = false;
                    //Set the colour of this hires char to the vic green colour
                    Items[i].Colour = 5;      //vic green is 5


                    //Scan through the values in the colour bits array
                    for (y = 0; y < Items[i].GetHeight(); y++)
                        {
                        for (x = 0; x < Items[i].GetWidth(); x++)
                            {
                            if (Items[i].Data[y, x] == ci_bgr)
                                {
                                ipen = 0;
                                }
                            else
                                {
                                //It's a foreground colour
                                ipen = 1;

                                Items[i].MulticolourMode = false;
                                // Indices 0 to 7 are used directly, higher indices are matched in the
                                // first 8 palette entries; the last foreground pixel scanned sets the colour.
                                Items[i].Colour = ((int)Items[i].Data[y, x] < 8) ? Items[i].Data[y, x] : (byte)palette.Copy(0x08).FindClosestColour(palette.Items[Items[i].Data[y, x]].GetCompoundValue());
                                }


                            Items[i].Data[y, x] = (byte)ipen;
                            }
                        }
                    }
                }
            }

        else
            {
            //or if we're in HR2 mode, convert everything back to HR2
            for (int i = 0; i < Count; i++)
                {
                // Every char becomes a two-pen image whatever its width or colour count.
                Items[i].MulticolourMode = false;
                Items[i].Colour = 5;      //vic green is 5

                //Convert the hires chars with any colour available
                for (y = 0; y < Items[i].GetHeight(); y++)
                    {
                    for (x = 0; x < Items[i].GetWidth(); x++)
                        {
                        if (Items[i].Data[y, x] == ci_bgr)
                            {
                            ipen = 0;
                            }
                        else
                            {
                            //It's a foreground colour
                            ipen = 1;
                            Items[i].MulticolourMode = false;
                            // The raw source index is stored as the colour with no range check,
                            // and the last foreground pixel in scan order wins.
                            Items[i].Colour = Items[i].Data[y, x];
                            }
                        Items[i].Data[y, x] = (byte)ipen;
                        }
                    }
                }
            }
        }  //END CP_HybridImageArray::ToFourColour

    }  //END class CP_HybridImageArray
}  //END namespace
