/*
 * Merges a foreground and a background project into one 1024-character set and two maps,
 * precomputing left-scroll transition characters for the background. The constructor checks both
 * projects and collects every distinct pair of horizontally adjacent background characters. It
 * renders each pair at four scroll offsets into four 256-character bands, each of which also
 * begins with the foreground characters. It then translates the background map into the indexes of
 * those pair characters. One pair list orders both the character placement and the map
 * translation, so their indexes agree. When any check fails, Chars8K stays null and SaveBinaries
 * writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CharPad
{
    public class CP_ProjectFlimbo
    {
        public CP_CharImageArray Chars8K;
        public CP_Map MapFG;
        public CP_Map MapBG;
        public byte[] Colours;
        public bool MulticolourMode;
        public byte ColourMethod;

        public CP_ProjectFlimbo(CP_Project projFG, CP_Project projBG)
        {
            Chars8K = null;
            MapFG = null;
            MapFG = null;
            //
            if (projFG == null || projBG == null) return;
            if (projFG.Chars == null || projBG.Chars == null) return;
            if (projFG.Map == null || projBG.Map == null) return;
            // Both projects need characters and maps, no tiles, and matching multicolour mode;
            // otherwise construction stops early.
            if (projFG.Tiles != null || projBG.Tiles != null) return;
            if (projFG.MulticolourMode != projBG.MulticolourMode) return;
            //
            Colours = new byte[4];
            // Only the first four colours of the foreground project are carried over.
            for (var i = 0; i < 4; i++)
            {
                Colours[i] = projFG.Colours[i];
            }
            MulticolourMode = projFG.MulticolourMode;
            ColourMethod = (byte)projFG.ColourMethod;
            //

            // Get the transition set from BG project.
            HashSet<UInt16> transitionSet = MapGetTransitionSet_LeftScrolling(projBG.Map);
            List<UInt16> pairList = transitionSet.ToList();

            // Check BG project - transitions will need to fit with FG project characters.
            int n = projFG.Chars.GetCount() + pairList.Count;
            // Foreground characters and pair characters share one band, so their total must stay
            // at 255 or below. Example: 200 foreground characters leave room for at most 55
            // distinct pairs.
            if (n > 255)
            {
                return;
            }

            // Initialise the 8k char set.
            Chars8K = new CP_CharImageArray(1024);

            // Copy the FG project to the first band in 8K.
            Chars8K.PasteOver(projFG.Chars, 0);
            // Each 256-character band starts with an identical copy of the foreground characters,
            // so a foreground map value selects the same shape whichever band is in use.
            Chars8K.PasteOver(projFG.Chars, 256);
            Chars8K.PasteOver(projFG.Chars, 512);
            Chars8K.PasteOver(projFG.Chars, 768);

            // Knit the characters from the BG project in.
            // E is x offset we're doing
            for (int e = 0; e < 4; e++)
            {
                // Each transition pair.
                CP_CharImage img;
                foreach (UInt16 pair in pairList)
                {
                    byte char1 = (byte)(pair & 0x00FF);
                    byte char2 = (byte)((pair & 0xFF00) >> 8);
                    //
                    if (char2 == 0xFF)
                    {
                        // A high byte of 0xFF marks a right-edge pair, and the last argument tells
                        // PairScrollLeft so; any real pair whose right character is 255 also takes
                        // this path.
                        img = projBG.Chars.PairScrollLeft(char1, char2, e * 2, true);
                    }
                    else
                    {
                        img = projBG.Chars.PairScrollLeft(char1, char2, e * 2, false);
                    }
                    //
                    if (img != null)
                    {
                        // Slot = foreground count + band start + pair index. Example: 100
                        // foreground characters, e = 2 and pair index 5 give 100 + 512 + 5 = 617.
                        // A null result leaves that slot as it was.
                        Chars8K.PasteOver(img, projFG.Chars.GetCount() + (e * 256) + pairList.IndexOf(pair));
                    }
                }
            }

            // Make the map.
            MapFG = projFG.Map.CopyAll();
            // Each background cell becomes offset + pair index, a number that is valid in every
            // band because all bands share the same layout.
            MapBG = MapGetTranslation_LeftScrolling(projBG.Map, pairList, projFG.Chars.GetCount());
        }

        public void SaveBinaries()
        {
            if (Chars8K == null || MapFG == null || MapBG == null) return;

            // The four copies follow the four 256-character bands in order and are written out
            // alongside both maps.
            CP_CharImageArray chars1 = Chars8K.Copy(0, 255);
            CP_CharImageArray chars2 = Chars8K.Copy(256, 511);
            CP_CharImageArray chars3 = Chars8K.Copy(512, 767);
            CP_CharImageArray chars4 = Chars8K.Copy(768, 1023);

            chars1.SaveBinary("chars2k_0.bin");
            chars2.SaveBinary("chars2k_1.bin");
            chars3.SaveBinary("chars2k_2.bin");
            chars4.SaveBinary("chars2k_3.bin");
            MapFG.SaveBinary("map_fg.bin");
            MapBG.SaveBinary("map_bg.bin");
        }

        /// <summary>
        /// Each key packs a cell's low byte into bits 0 to 7 and its right neighbour's low byte
        /// into bits 8 to 15, so 0x12 beside 0x34 gives 0x3412. The set drops duplicates, so each
        /// transition gets one character slot.
        /// </summary>
        public HashSet<UInt16> MapGetTransitionSet_LeftScrolling(CP_Map map)
        {
            int x, y;
            UInt16 pair;

            HashSet<UInt16> pairs = new HashSet<UInt16>();
            pairs.Clear();

            for (y = 0; y < map.GetHeight(); y++)
            {
                for (x = 0; x < map.GetWidth(); x++)
                {
                    if (x < (map.GetWidth() - 1))
                    {
                        // Normal.
                        pair = (UInt16)(map.Data[y, x] & 0xFF);
                        pair += (UInt16)((map.Data[y, x + 1] & 0xFF) << 8);
                    }
                    else
                    {
                        // On the right edge, there could be junk in the hidden column, so swap this out from the pair.
                        pair = (UInt16)(map.Data[y, x] & 0xFF);
                        pair += 0xFF00;
                    }

                    pairs.Add(pair);
                }
            }
            return pairs;
        }

        /// <summary>
        /// Rebuilds the map cell by cell using the same key as MapGetTransitionSet_LeftScrolling. A
        /// cell gets a value only when its key is in the list, and because the list holds distinct
        /// keys, at most one item matches.
        /// </summary>
        public CP_Map MapGetTranslation_LeftScrolling(CP_Map map, List<UInt16> pairs, int offset)
        {
            int x, y;
            UInt16 pair;

            CP_Map translated = new CP_Map(map.GetWidth(), map.GetHeight());

            for (y = 0; y < map.GetHeight(); y++)
            {
                for (x = 0; x < map.GetWidth(); x++)
                {
                    if (x < map.GetWidth() - 1)
                    {
                        // Normal.
                        pair = (UInt16)(map.Data[y, x] & 0xFF);
                        pair += (UInt16)((map.Data[y, x + 1] & 0xFF) << 8);
                    }
                    else
                    {
                        // On the right edge, there could be junk in the hidden column, so swap this out from the pair.
                        pair = (UInt16)(map.Data[y, x] & 0xFF);
                        pair += 0xFF00;
                    }

                    foreach (UInt16 item in pairs)
                    {
                        if (item == pair)
                        {
                            translated.Data[y, x] = (UInt16)(offset + pairs.IndexOf(item));
                        }
                    }
                }
            }
            return translated;
        }
    }
}
