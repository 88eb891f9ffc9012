namespace CharPad
{
	/// <summary>
	/// converts a CP_HybridArray into a CP_Project
	/// can handle multicolour (MC4) or high-resolution mode (HR2), if they are available in the CP_HybridArray
	///
	/// May need to calculate the colours it wants to use.
	///
	/// Calculates the 3 most common colours in the picture (+ bg) and uses those.
	///
	/// Lifehack: for a B&W image, it seems to work to declare that not multicolour is being used, but give 2 prominent colours.
	/// </summary>
	public class CP_HybridArrayToProject
	{
		/// <summary>
		/// Row k holds a colour index in column 0 and its count in column 1; sorting moves whole
		/// rows, so row 0 is not colour 0 afterwards.
		/// </summary>
		public int[,] ColourStats;

		public CP_HybridArrayToProject()
		{
			ColourStats = new int[16, 2];
			ColourStats_Init();
		}

		/// <summary>
		/// Do the conversion.  Dituhserises the cells into chars, deciding on the 3 most popular colours
		/// Assigns the chars into a new CP_Project.
		///
		/// The assignment routine automatically strips blank areas off the right edge and bottom of the map.
		///
		/// This routine always returns a project in normal tile arrangement i.e. 1 x 1.
		/// If you want a different shape, call CP_ProjectTools.ConvertAllTilesToShape
		///
		/// You will still need to give the new project a .Titles object.
		/// </summary>
		/// <param name="hybrids">CP_HybridArray, see CP_ImageToHybrids</param>
		/// <param name="palette">the palette to use for the reduction.  Not sure why I made this an input.</param>
		/// <returns>returns a CP_Project. null if something went wrong</returns>
		public CP_Project MakeProject(CP_HybridArray hybrids, Nordevan.SOLDENIA_ColourPaletteARGB palette)
		{
			int i, uMC4;
			int uHR2;
			byte c = 0, b1, b2;
			bool isMC4, isHR2;

			if(hybrids == null) { return null; }
			if(hybrids.Items == null) { return null; }
			if(palette == null) { return null; }

			CP_Project proj = new CP_Project(hybrids.GetCount(), 0, 1, 1, hybrids.MapWidth, hybrids.MapHeight);
			if(proj == null) { return null; }

			if(hybrids.ContainsMulticolour(  )) { isMC4 = true; } else { isMC4 = false; }
			if(hybrids.ContainsHR2(  )) { isHR2 = true; } else { isHR2 = false; }

			if(isMC4) { uMC4 = hybrids.CountMC4(  ); } else { uMC4 = 0; }
			if(isHR2) { uHR2 = hybrids.CountHR2(  ); } else { uHR2 = 0; }

			// start by assuming all 2-bit modes...
			ColourStats_Create_All(hybrids);
			// After the sort, row 0 holds the colour found in the most cells, so rows 0 to 2
			// become the background and two shared colours.
			ColourStats_Sort();

			// Work out how many colours we have...
			i = ColourStats_Count_Used(  );

			// If we have 4 or fewer, use them
			// this handles B&W pictures correctly
			c = (byte)ColourStats[0, 0];

			if(isMC4) {
				b1 = (byte)ColourStats[1, 0];
				b2 = (byte)ColourStats[2, 0];
			} else {
				// set to sane values
				b1 = 0;
				b2 = 1;
			}


			// Only runs when more than one wide-pixel cell exists; with a single one the overall
			// counts from ColourStats_Create_All are kept.
			if(isMC4 && uMC4 > 1) {
				ColourStats_Create_MC4(hybrids);
				ColourStats_Sort();
				// Which mode gives us the best colours?
				if(ColourStats_Count_Winners(  ) == 3) {
					c = (byte)ColourStats[0, 0];
					b1 = (byte)ColourStats[1, 0];
					b2 = (byte)ColourStats[2, 0];
				} else if(ColourStats_Count_Winners(  ) == 4) {

					// With four colours tied for first and more than four colours in use, the
					// first tied colour below 8 that is not 0, 1 or the current background gets
					// its count zeroed. The sort then drops it out of the first three.
					if(i > 4) {
						int s;
						for(s = 0; s < 4; s++) {
							if(ColourStats[s, 0] < 8 && ColourStats[s, 0] != 0 && ColourStats[s, 0] != 1 && ColourStats[s, 0] != c) {
								ColourStats[s, 1] = 0;
								break;
							}
						}
					}

					// With exactly four colours in use, the first tied colour below 8 is dropped
					// instead, with no exclusions.
					if(i == 4) {
						int s;
						for(s = 0; s < 4; s++) {
							if(ColourStats[s, 0] < 8) {
								ColourStats[s, 1] = 0;
								break;
							}
						}
					}
					ColourStats_Sort();

					c = (byte)ColourStats[0, 0];
					b1 = (byte)ColourStats[1, 0];
					b2 = (byte)ColourStats[2, 0];
				}
			}

			if(isHR2 && uHR2 > 1) {
				ColourStats_Create_HR2(hybrids);
				ColourStats_Sort();

				// An HR2 colour only becomes background when it leads outright; a tie leaves c
				// unchanged. If it was already b1 or b2, the old background takes that slot so no
				// colour appears twice.
				if(ColourStats[0, 1] > ColourStats[1, 1]) {
					byte bX;
					bX = (byte)ColourStats[0, 0];
					if(b1 == bX) {
						// displace b1
						b1 = c;
					} else if(b2 == bX) {
						// displace b2
						b2 = c;
					}

					c = bX;
				}
			}

			// This is the step that reduces the cells to the colours chosen above. It must come
			// before the chars are copied into the project.
			hybrids.ToFourColour(isMC4, c, b1, b2, palette);

			// stuff all of the reduced hybrids into project object proj
			proj.Chars = new CP_CharImageArray(hybrids);

			proj.MulticolourMode = isMC4;
			proj.ColourMethod = VicColouringMethod.PerChar;

			proj.Colours[0] = c;
			proj.Colours[1] = b1;
			proj.Colours[2] = b2;

			// The map is renumbered only after Chars holds one char per cell.
			proj.Map.SequentializeData(  );

			return proj;
		}

		/// <summary>
		/// clears colour statistics
		/// </summary>
		public void ColourStats_Init()
		{
			int i;
			for(i = 0; i < 16; i++) {
				ColourStats[i, 0] = i;
				ColourStats[i, 1] = 0;
			}
		}

		/// <summary>
		/// sort the Colour Statistics
		/// </summary>
		public void ColourStats_Sort()
		{
			int j, t;
			int a, b;
			int c, d;

			// Bubble sort on the count column, in descending order. Sixteen passes over 15
			// adjacent pairs always finish, and rows with equal counts keep their relative order.
			for(j = 0; j < 16; j++) {
				for(t = 0; t < 15; t++) {
					if(ColourStats[t, 1] < ColourStats[t + 1, 1]) {
						// point swap
						a = ColourStats[t, 0]; c = ColourStats[t, 1];
						b = ColourStats[t + 1, 0]; d = ColourStats[t + 1, 1];

						ColourStats[t, 0] = b; ColourStats[t, 1] = d;
						ColourStats[t + 1, 0] = a; ColourStats[t + 1, 1] = c;
					}
				}
			}
		}

		/// <summary>
		/// Create (statistics) colour prevalence list
		/// </summary>
		/// <param name="hybrids"></param>
		public void ColourStats_Create_All(CP_HybridArray hybrids)
		{
			int i, j;
			ColourStats_Init();

			if(hybrids == null) { return; }
			if(hybrids.Items == null) { return; }

			// A cell adds at most 1 per colour, so a count means "cells containing this colour",
			// not pixels.
			for(i = 0; i < hybrids.GetCount(  ); i++) {
				for(j = 0; j < 16; j++) {
					if(hybrids.Items[i].ContainsColour(j)) {
						ColourStats[j, 1]++;
					}
				}
			}
		}

		public void ColourStats_Create_HR2(CP_HybridArray hybrids)
		{
			int i, j;
			ColourStats_Init();

			if(hybrids == null) { return; }
			if(hybrids.Items == null) { return; }

			for(i = 0; i < hybrids.GetCount(  ); i++) {
				// Only narrow-pixel cells with exactly 2 colours are counted here.
				if(!hybrids.Items[i].IsWidePixel()) {
					if(hybrids.Items[i].CountColours(  ) == 2) {
						for(j = 0; j < 16; j++) {
							if(hybrids.Items[i].ContainsColour(j)) {
								ColourStats[j, 1]++;
							}
						}
					}
				}
			}
		}

		public void ColourStats_Create_MC4(CP_HybridArray hybrids)
		{
			int i, j;
			ColourStats_Init();

			if(hybrids == null) { return; }
			if(hybrids.Items == null) { return; }

			for(i = 0; i < hybrids.GetCount(  ); i++) {
				// Only wide-pixel cells using exactly 4 colours are counted here.
				if(hybrids.Items[i].IsWidePixel()) {
					if(hybrids.Items[i].CountColours(  ) == 4) {
						for(j = 0; j < 16; j++) {
							if(hybrids.Items[i].ContainsColour(j)) {
								ColourStats[j, 1]++;
							}
						}
					}
				}
			}
		}

		public int ColourStats_Count_Used()
		{
			int j;
			int c = 0;

			for(j = 0; j < 16; j++) {
				if(ColourStats[j, 1] > 0) {
					c++;
				}
			}

			return c;
		}

		public bool ColourStats_ColourIsUsed(int c)
		{
			int j;

			for(j = 0; j < 16; j++) {
				if(ColourStats[j, 0] == c) {
					if(ColourStats[j, 1] > 0) {
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Counts how many leading rows share the top count, so it is only meaningful after
		/// ColourStats_Sort. Example: counts 9,9,9,4 give 3. If all 16 rows are equal it returns
		/// 16.
		/// </summary>
		public int ColourStats_Count_Winners()
		{
			int highscore;
			int j;
			int i;

			highscore = ColourStats[0, 1];

			i = 1;
			for(j = 1; j < 16; j++) {
				if(ColourStats[j, 1] == highscore) {
					i++;
				} else {
					return i;
				}
			}

			return i;
		}
	}
}
