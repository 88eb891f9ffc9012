using Nordevan;

namespace Nordevan.Chars {
	public class CP_HybridImageArrayToProject {
		private CP_HybridColourStats ColourStatsAll;
		private CP_HybridColourStats ColourStatsMC4;
		private CP_HybridColourStats ColourStatsHR2;

		//
		// constructor
		//
		public CP_HybridImageArrayToProject() {
			ColourStatsAll=new CP_HybridColourStats();
			ColourStatsMC4=new CP_HybridColourStats();
			ColourStatsHR2=new CP_HybridColourStats();
		}

		//
		// MakeProject()
		//
		#region
		public CP_Project MakeProject(CP_HybridImageArray hybrids, SOLDENIA_ColourPaletteARGB palette) {
			if (hybrids==null) return null;
			if (hybrids.Items==null) return null;
			if (palette==null) return null;
			int p1,cm,cc;
			byte bg1,mc1,mc2,bg2;
			bool ismc=hybrids.ContainsMC();
			bool ishires2=hybrids.ContainsHR2();
			if (ismc) {
				cm=hybrids.CountMC4();
			}else {
				cm=0;
			}
			if (ishires2) {
				cc=hybrids.CountHR2();
			}else {
				cc=0;
			}

			//do the gruntwork: collect and sort the most to least used colour lists for both multicolour and hires1/2
			ColourStatsAll.Create_All(hybrids);
			ColourStatsAll.SortByCountHighToLow();
			p1=ColourStatsAll.CountUsed();
			//if there's some multicolour in the bitmap, assume last background colour is black in multicolour mode unless found otherwise
			bg1=(byte)ColourStatsAll.Data[0,0];
			if (ismc) {
				mc1=(byte)ColourStatsAll.Data[1,0];
				mc2=(byte)ColourStatsAll.Data[2,0];
			}else {
				mc1=0;
				mc2=1;
			}
			//check if there is a single most-used colour
			bool d;
			bool istv;
			// istv is true only when exactly one colour has the top count. The later checks use it
			// so that colour is not dropped as background.
			if (ColourStatsAll.CountWinners()==1) {
				istv=true;
			}else {
				istv=false;
			}

			//multicolour colour usage
			if (cm>1) {
				ColourStatsMC4.Create_MC4(hybrids);
				ColourStatsMC4.SortByCountHighToLow();
				// When the multicolour stats have exactly three winners, they fill bg, mc1 and mc2
				// directly.
				if (ColourStatsMC4.CountWinners()==3) {
					bg1=(byte)ColourStatsMC4.Data[0,0];
					mc1=(byte)ColourStatsMC4.Data[1,0];
					mc2=(byte)ColourStatsMC4.Data[2,0];
				}else if (ColourStatsMC4.CountWinners()==4) {
					d=false;
					if (p1>=4)	{
						int f;
						// The first pass zeroes the count of the first colour below 8 that is
						// neither 0 nor 1, unless it is the single background winner. Zeroing the
						// count pushes it out of the top three when the list is sorted again.
						for (f=0; f<4 && !d; f++) { //ignore second most used colour if it's black or in the greyscale range
							if (ColourStatsMC4.Data[f,0]<8 && ColourStatsMC4.Data[f,0]!=0 && 
								ColourStatsMC4.Data[f,0]!=1 && !(istv && ColourStatsMC4.Data[f,0]==bg1)) {
								ColourStatsMC4.Data[f,1]=0;
								d=true;
							}
						}
						//if out of choices, this creates a new MC4 colour List and eliminate any colour that is either in the greyscale range or is black
						if (!d) {
							ColourStatsMC4.Create_MC4(hybrids);
							ColourStatsMC4.SortByCountHighToLow();
							for (f=0; f<4 && !d; f++) {
								if (ColourStatsMC4.Data[f,0]<8 && !(istv && ColourStatsMC4.Data[f,0]==bg1)) {
									ColourStatsMC4.Data[f,1]=0;
									d=true;
								}
							}
						}
						//giving up, recreate MC4 list and this time remove the second most used colour to give a bit of colour accuracy
						if (!d) {
							ColourStatsMC4.Create_MC4(hybrids);
							ColourStatsMC4.SortByCountHighToLow();
							for (f=0; f<4 && !d; f++) {
								if (ColourStatsMC4.Data[f,0]<8) {
									ColourStatsMC4.Data[f,1]=0;
									d=true;
								}
							}
						}
					}
					//finally, whenever is possible, change global mc1 and mc2
					if (d) {
						ColourStatsMC4.SortByCountHighToLow();
						bg1=(byte)ColourStatsMC4.Data[0,0];
						mc1=(byte)ColourStatsMC4.Data[1,0];
						mc2=(byte)ColourStatsMC4.Data[2,0];
					}
				}
			}
			//hires2 colour usage, unused colour from bg1, mc1 or mc2 will replace bg2
			if (ishires2 && cc>1) {
				ColourStatsHR2.Create_HR2(hybrids);
				ColourStatsHR2.SortByCountHighToLow();
				if (ColourStatsHR2.CountWinners()==1) {
					bg2=(byte)ColourStatsHR2.Data[0,0];
					if (ismc) {
						if (bg2==mc1) {
							mc1=bg1;
						}else if (bg2==mc2) {
							mc2=bg1;
						}
					}
					bg1=bg2;
				}
			}
			//store the list of our chosen colours globally only on the converted bitmap
			hybrids.ToFourColour(ismc,bg1,mc1,mc2,palette);
			//now pass the new hybrid image array to a new project
			CP_Project proj=new CP_Project(hybrids.GetCount(),0,1,1,hybrids.MapWidth,hybrids.MapHeight);
			if (proj==null) return null;
			//retrieve the charset
			proj.Chars=new CP_CharImageArray(hybrids);
			//modify stuff as required for rendering it
			if (ismc) {
				proj.Settings.DisplayMode=DisplayModes.MCM;
			}else {
				proj.Settings.DisplayMode=DisplayModes.HiRes;
			}
			proj.Settings.ColouringMethod=ColouringMethods.PerChar;
			proj.Settings.Colr_Bg1=bg1;
			proj.Settings.Colr_Bg2Mc1=mc1;
			proj.Settings.Colr_Bg3Mc2=mc2;
			//make data linear
			proj.Map.SequentializeData();
			return proj;
		}
		#endregion
	}
}
