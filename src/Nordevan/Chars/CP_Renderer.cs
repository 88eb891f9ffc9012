/*
 * Turns a project's character set, tiles and map into 32-bit ARGB bitmaps for display. Each method
 * picks a colour or greyscale palette from the colour manager (greyscale when material vision is
 * on), takes the pen colours from the settings and works out the fourth pen for each char from the
 * colouring method. It then fills an int array one pixel at a time and copies it into the locked
 * bitmap in one block. Multicolour chars are drawn as double-width pixel pairs, hires chars as one
 * bit per pixel, and ECM chooses the background from the top two bits of the char index. Material
 * numbers can be overlaid as small digits, and DrawTile builds its tile out of DrawChar results.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Nordevan;

namespace Nordevan.Chars {
	public class CP_Renderer {
		/// <summary>
		/// Chars are 8x8 pixels. Many calculations below multiply by 8 with &lt;&lt;3 instead of
		/// using this constant, so changing it alone would not resize the output.
		/// </summary>
		private const int GFXSIZE=8;
		/// <summary>
		/// Digits are placed 2 pixels right and 1 pixel down inside a char cell. DrawChar writes
		/// these offsets as literals. Each MatDigits row is a 3-bit mask whose value 4 is the
		/// leftmost column. Entry 0 is blank, so material 0 draws nothing, and entries exist only
		/// up to index 15.
		/// </summary>
		private const int DIGIT_OFST_X=2;
		private const int DIGIT_OFST_Y=1;
		//for installing material value digits
		private static byte[][] MatDigits={
            new byte[5],
            new byte[]{2,6,2,2,7},//1
            new byte[]{7,1,7,4,7},//2
            new byte[]{7,1,7,1,7},//3
            new byte[]{5,5,7,1,1},//4
            new byte[]{7,4,7,1,7},//5
            new byte[]{7,4,7,5,7},//6
            new byte[]{7,1,1,1,1},//7
            new byte[]{7,5,7,5,7},//8
            new byte[]{7,5,7,1,1},//9
            new byte[]{7,5,7,5,5},//A
            new byte[]{6,5,6,5,6},//B
            new byte[]{3,4,4,4,3},//C
            new byte[]{6,5,5,5,6},//D
            new byte[]{7,4,6,4,7},//E
            new byte[]{7,4,6,4,4}//F
        };

		/// <summary>
		/// Supplies the four palettes that every draw method reads, so it must be set before any
		/// drawing.
		/// </summary>
		public SOLDENIA_ColourManagerARGB ComaARGB; 
		/// <summary>
		/// ARGB values with full alpha. They are cast to int when stored in the pixel buffers. This
		/// one fills cells that have no char or tile.
		/// </summary>
		public uint COLR_GRID1=0xff353535;
		public uint COLR_GRID2=0xff00ffff;
		/// <summary>
		/// Colour of the material digit overlay.
		/// </summary>
		public uint COLR_DIGIT=0xff00ff00;

		//
		// constructor
		//
		public CP_Renderer(SOLDENIA_ColourManagerARGB colourManager) {
			this.ComaARGB=colourManager;
		}

		/// <summary>
		/// Renders char n into a new 8x8 bitmap, or returns null when the project or chars are
		/// missing or n is out of range. Under per-tile colouring, tile picks the tile whose colour
		/// is used, and -1 means the current tile Cs.
		/// </summary>
		public Bitmap DrawChar(CP_Project proj, int n, bool drawBright, bool matVision, int tile=-1) {
			if (proj==null) return null;
			if (proj.Chars==null) return null;
			if (n<0 || n>=proj.Chars.GetCount()) return null;
			Bitmap bmp=new Bitmap(GFXSIZE,GFXSIZE,PixelFormat.Format32bppArgb);
			BitmapData bmd=bmp.LockBits(new Rectangle(0,0,bmp.Width,bmp.Height),
				ImageLockMode.ReadWrite,PixelFormat.Format32bppArgb);
			int count=bmp.Width * bmp.Height;
			int[] pixels=new int[count];
			uint[] palette;
			// Material vision uses greyscale palettes so the green digits stand out. drawBright
			// switches to the high-brightness variant.
			if (matVision) {
				if (drawBright) {
					palette=ComaARGB.PaletteGreyscale_HighBright.GetCompoundValues();
				} else {
					palette=ComaARGB.PaletteGreyscale_RegBright.GetCompoundValues();
				}
			} else {
				if (drawBright) {
					palette=ComaARGB.PaletteColour_HighBright.GetCompoundValues();
				} else {
					palette=ComaARGB.PaletteColour_RegBright.GetCompoundValues();
				}
			}

			//work out which colours to use
			byte[] colrs=proj.Settings.GetPenColours();
			//mc
			if (proj.Settings.ColouringMethod==ColouringMethods.PerMap) {
				// Per-map colouring gives every char the same foreground pen.
				colrs[3]=proj.Settings.Colr_Chr;
			}
			//fcc
			if (proj.Settings.ColouringMethod==ColouringMethods.PerTile && proj.Tiles!=null) {
				// The per-tile colour comes from the given tile, or from the current tile Cs when
				// none is given.
				colrs[3]=proj.Tiles.Items[tile<0 ? proj.Tiles.Cs : tile].GetColour();
			}
			//ccm
			if (proj.Settings.ColouringMethod==ColouringMethods.PerChar) {
				// Per-char colouring takes the pen from the char itself.
				colrs[3]=proj.Chars.Items[n].Colour;
			}
			bool mc;
			// In MCM a colour above 7 marks a multicolour char, and its low three bits give the
			// real foreground. For example, 10 becomes multicolour with pen 3 set to 2, while 5
			// stays hires even in MCM.
			if (proj.Settings.DisplayMode==DisplayModes.MCM && colrs[3]>7) {
				mc=true;
				colrs[3]&=7;
			}else {
				mc=false;
			}
			//render with pixels[] IS FASTER THAN numerous DrawRectangle() commands
			int x,y,r,v,bp,bpx,ctp;
			byte chval,mask,val,k,pr;
			// Each byte holds four 2-bit pixels, and each one is drawn twice horizontally.
			if (mc) {//multicolour (overrides ECM, has precedence)
				for (y=0; y<GFXSIZE;y++) {
					val=proj.Chars.Items[n].Data[y];
					r=y*GFXSIZE;
					for (x=0;x<GFXSIZE;x+=2) {
						mask=(byte)(192>>x);
						// This reads as >>(6-x). For x=0 the mask is 192 with shift 6, for x=2 it
						// is 48 with shift 4, and for x=6 it is 3 with shift 0. The result 0..3
						// selects a pen in colrs.
						pr=(byte)((val&mask)>>6-x);
						chval=colrs[pr];
						v=(int)palette[chval];
						pixels[r+x]=v;
						pixels[r+x+1]=v;
					}
				}
			}else {//hires
				// ctp is the char whose shape is read. It differs from n only in ECM, so material
				// and colour lookups still use n.
				ctp=n;
				//ecm
				if (proj.Settings.DisplayMode==DisplayModes.ECM) {
					// The top two bits of the index choose the background. For example, n=130
					// gives (130&0xc0)>>6 = 2, so Bg3Mc2 is used and the shape comes from char
					// 130&0x3f = 2. This means only 64 shapes are reachable.
					int ecmPAL=(n&0xc0)>>6;
					switch(ecmPAL) {
						case 0: colrs[0]=proj.Settings.Colr_Bg1; break;
						case 1: colrs[0]=proj.Settings.Colr_Bg2Mc1; break;
						case 2: colrs[0]=proj.Settings.Colr_Bg3Mc2; break;
						case 3: colrs[0]=proj.Settings.Colr_Bg4; break;
					}
					ctp&=0x3f;
				}
				for (y=0; y<GFXSIZE;y++) {
					val=proj.Chars.Items[ctp].Data[y];
					//colrs[0] is bg/0
					//colrs[3] is fg/1
					r=y*GFXSIZE;
					for (x=0;x<GFXSIZE;x++) {
						mask=(byte)(128>>x);
						// Set bits use pen 3 (foreground) and clear bits use pen 0 (background).
						if ((val&mask)!=0) { k=3; } else { k=0; }
						chval=colrs[k];
						pixels[r+x]=(int)palette[chval];
					}
				}
			}
			//material image tag
			if (matVision) {
				// Read from n, not ctp, so an ECM char shows its own material.
				byte mat=proj.Chars.Items[n].Material;
				if (mat>0) {
					// The digit covers rows 1..5 and columns 2..4. A row value of 5 (binary 101)
					// lights columns 2 and 4 and leaves column 3 unchanged.
					for (y=0;y<5;y++) {
						bpx=(y+1) * GFXSIZE;
						for (x=0;x<3;x++) {
							bp=x+2;
							v=(byte)MatDigits[mat][y];
							if (((byte)(v & (4 >> x)))>0) {
								pixels[bpx+bp]=(int)COLR_DIGIT;
							}
						}
					}
				}
			}
			// The buffer is copied as one contiguous block. This matches the locked layout because
			// 32bpp rows are exactly width*4 bytes.
			System.Runtime.InteropServices.Marshal.Copy(pixels,0,bmd.Scan0,count);
			bmp.UnlockBits(bmd);
			return bmp;
		}

		//
		// DrawCharsetRegion( width, height, xoff, yoff )
		//
		public Bitmap DrawCharsetRegion(CP_Project proj, int width, int height, int yOff, bool brightSel, bool matVision) {
			// Draws a width by height grid of chars, starting yOff rows down into the set.
			// Positions past the end of the set are filled with the grid colour.
			if (proj==null) return null;
			if (proj.Chars==null) return null;
			if (width<1 || height<1) return null;
			uint[] paletteRegBright;
			uint[] paletteHighBright;
			if (matVision) {
				paletteRegBright=ComaARGB.PaletteGreyscale_RegBright.GetCompoundValues();
				paletteHighBright=ComaARGB.PaletteGreyscale_HighBright.GetCompoundValues();
			} else {
				paletteRegBright=ComaARGB.PaletteColour_RegBright.GetCompoundValues();
				paletteHighBright=ComaARGB.PaletteColour_HighBright.GetCompoundValues();
			}
			uint[] palette;
			int csetsiz=proj.Chars.GetCount();
			// Converts char counts to pixels. For example, 16 chars wide gives 128 pixels.
			int wdt=width<<3;
			int hgt=height<<3;
			Bitmap bmp=new Bitmap(wdt,hgt,PixelFormat.Format32bppArgb);
			BitmapData bmd=bmp.LockBits(new Rectangle(0,0,bmp.Width,bmp.Height),
				ImageLockMode.ReadWrite,PixelFormat.Format32bppArgb);
			int count=bmp.Width * bmp.Height;
			int[] pixels=new int[count];

			//work out which colours to use
			byte[] colrs=proj.Settings.GetPenColours();

			//render with pixels[] IS FASTER THAN numerous DrawRectangle() commands
			int x,y,tx,ty;
			int r,o,cp,cpx,bp,v;
			byte val;
			bool mc;
			for (ty=0;ty<height;ty++) {
				r=ty<<3;
				for (tx=0;tx<width;tx++) {
					bp=tx<<3;
					// The char index runs row-major from the scrolled row. For example, with width
					// 16, yOff 2, ty 0 and tx 3, cp is 35.
					cp=((ty+yOff) * width) + tx;
					if (cp<csetsiz) {
						byte mat=proj.Chars.Items[cp].Material;
						byte fgc;
						palette=paletteRegBright;
						// Chars in the selection range Ca..Cb are brightened, but only when the
						// set has more than one char.
						if (brightSel && csetsiz>1 && cp>=proj.Chars.Ca && cp<=proj.Chars.Cb) {
							palette=paletteHighBright;
						}
						//mc
						if (proj.Settings.ColouringMethod==ColouringMethods.PerMap) {
							fgc=proj.Settings.Colr_Chr;
						}
						//fcc
						else if (proj.Settings.ColouringMethod==ColouringMethods.PerTile && proj.Tiles!=null) {
							// Per-tile colouring here uses the current tile Cs for every char in
							// the set.
							fgc=proj.Tiles.Items[proj.Tiles.Cs].GetColour();
						}
						//ccm
						else if (proj.Settings.ColouringMethod==ColouringMethods.PerChar) {
							fgc=proj.Chars.Items[cp].Colour;
						} else {
							// Any other colouring method falls back to pen value 0.
							fgc=0;
						}

						// colrs is shared across all cells. Pen 3 is rewritten for every cell
						// before it is drawn.
						if (proj.Settings.DisplayMode==DisplayModes.MCM) {
							if (fgc>7) {
								mc=true;
								colrs[3]=(byte)(fgc&7);
							} else {
								mc=false;
								colrs[3]=fgc;
							}
						} else {
							mc=false;
							colrs[3]=fgc;
						}

						if (mc) {
							for (y=0;y<GFXSIZE;y++) {
								o=(r+y) * wdt;
								for(x=0;x<GFXSIZE;x+=2) {
									cpx=bp+x;
									// The value returned here is used directly as an index into
									// colrs, so it must be a pen number.
									val=proj.Chars.Items[cp].GetPixel(x,y,true);
									v=(int)palette[colrs[val]];
									pixels[o+cpx]=v;
									pixels[o+cpx+1]=v;
								}
							}
						} else { //hires
							//ecm
							if (proj.Settings.DisplayMode==DisplayModes.ECM) {
								// This changes cp, but cp is recomputed for each cell at the top
								// of the loop, and the material has already been read from the
								// unmasked index.
								int ecmPAL=(cp&0xc0)>>6;
								switch(ecmPAL) {
									case 0: colrs[0]=proj.Settings.Colr_Bg1; break;
									case 1: colrs[0]=proj.Settings.Colr_Bg2Mc1; break;
									case 2: colrs[0]=proj.Settings.Colr_Bg3Mc2; break;
									case 3: colrs[0]=proj.Settings.Colr_Bg4; break;
								}
								cp&=0x3f; //safety
							}

							//colrs[0] is bg/0, colrs[3] is fg/1
							for (y=0;y<GFXSIZE;y++) {
								o=(r+y) * wdt;
								for (x=0;x<GFXSIZE;x++) {
									cpx=bp+x;
									val=proj.Chars.Items[cp].GetPixel(x,y,false);
									pixels[o+cpx]=(int)palette[colrs[val]];
								}
							}
						}
						//material image tag
						if (matVision && mat>0) {
							for (y=0;y<5;y++) {
								// The row offset places the digit one pixel below the top of the
								// cell.
								o=(r+y+DIGIT_OFST_Y) * wdt;
								for (x=0;x<3;x++) {
									val= MatDigits[mat][y];
									if (((byte)(val & (4 >> x)))>0) {
										cpx=bp+x+DIGIT_OFST_X;
										pixels[o+cpx]=(int)COLR_DIGIT;
									}
								}
							}
						}
					}
					//display grid cell if char is out of bounds
					else {
						// Gives the empty part of the last rows a visible checker cell instead of
						// transparent pixels.
						for(y=0;y<GFXSIZE;y++) {
							o=(r+y) * wdt;
							for(x=0;x<GFXSIZE;x++) {
								cpx=bp+x;
								pixels[o+cpx]=(int)COLR_GRID1;
							}
						}
					}
				}
			}
			System.Runtime.InteropServices.Marshal.Copy(pixels,0,bmd.Scan0,count);
			bmp.UnlockBits(bmd);
			return bmp;
		}

		//
		// DrawTile()
		//
		public Bitmap DrawTile(CP_Project proj, int n, bool drawBright, bool brightSel, bool matVision) {
			// Builds a tile by drawing each cell with DrawChar and pasting it in place. Passing n
			// as the tile makes per-tile colouring use this tile's colour.
			if (proj==null) return null;
			if (proj.Tiles==null || proj.Chars==null) return null;
			if (n<0 || n>=proj.Tiles.GetCount()) return null;
			int tileWidth=proj.Tiles.GetWidth();
			int tileHeight=proj.Tiles.GetHeight();
			int ww=tileWidth<<3;
			int hh=tileHeight<<3;
			Bitmap bmp=new Bitmap(ww,hh,PixelFormat.Format32bppArgb);
			Bitmap cch=new Bitmap(GFXSIZE,GFXSIZE,PixelFormat.Format32bppArgb); //char cache
			int x,y; //pixels
			//graphics
			Graphics g=Graphics.FromImage(bmp);
			try {
				int r;
				int cc;
				bool b;
				for (y=0;y<tileHeight;y++) {
					r=y<<3;
					for (x=0;x<tileWidth;x++) {
						cc=x<<3;
						b=false;
						// drawBright brightens the whole tile. Otherwise brightSel brightens only
						// the cells inside the tile's selection rectangle.
						if (drawBright) {
							b=true;
						} else if (brightSel) {
							SOLDENIA_Rect rect=new SOLDENIA_Rect(proj.Tiles.Items[n].SelPointA,proj.Tiles.Items[n].SelPointB);								
							if (rect!=null) {
								if (y>=rect.Y && y < (rect.Y+rect.Height) &&
									x>=rect.X && x< (rect.X+rect.Width) ) b=true;
							}
						}
						// Tile data is indexed [row, column]. A char index past the end of the set
						// is drawn as char 0.
						int ch=(int)proj.Tiles.Items[n].Data[y,x];
						if (ch>=proj.Chars.GetCount()) ch=0; //safety
						//render tile to char cache
						cch=DrawChar(proj,ch,b,matVision,n);
						//draw the tile in-place on the tile spritesheet
						g.DrawImageUnscaled(cch,cc,r);
					}
				}	
			} finally { if (g!=null) g.Dispose(); }
			// The Graphics object is released by the finally block before the bitmap is returned.
			return bmp;
		}

		//
		// DrawTilesetRegion()
		//
		public Bitmap DrawTilesetRegion(CP_Project proj, int width, int height, int yOff, bool brightSel, bool matVision) {
			// Draws a width by height grid of whole tiles from the tileset, starting yOff rows
			// down. Tiles past the end of the set are filled with the grid colour.
			if (proj==null) return null;
			if (proj.Tiles==null) return null;
			if (proj.Chars==null) return null;
			if (width<1 || height<1) return null;
			uint[] paletteRegBright;
			uint[] paletteHighBright;
			if (matVision) {
				paletteRegBright=ComaARGB.PaletteGreyscale_RegBright.GetCompoundValues();
				paletteHighBright=ComaARGB.PaletteGreyscale_HighBright.GetCompoundValues();
			}else {
				paletteRegBright=ComaARGB.PaletteColour_RegBright.GetCompoundValues();
				paletteHighBright=ComaARGB.PaletteColour_HighBright.GetCompoundValues();
			}
			int csetsiz=proj.Chars.GetCount();
			int tsiz=proj.Tiles.GetCount();
			int ww=proj.Tiles.GetWidth(); //tile width
			int hh=proj.Tiles.GetHeight(); //tile height
			// Multiplication binds tighter than <<, so this is (width*ww)*8. For example, 4 tiles
			// that are 2 chars wide give 64 pixels.
			int wdt=width * ww << 3; //checker width (from given width)
			int hgt=height * hh << 3;
			Bitmap bmp=new Bitmap(wdt,hgt,PixelFormat.Format32bppArgb);
			BitmapData bmd=bmp.LockBits(new Rectangle(0,0,wdt,hgt),
				ImageLockMode.ReadWrite,PixelFormat.Format32bppArgb);
			int count=bmp.Width * bmp.Height;
			int[] pixels=new int[count];

			//work out which colours to use
			byte[] colrs=proj.Settings.GetPenColours();

			//render with pixels[] IS FASTER THAN numerous DrawRectangle() commands
			//pixel coordinates
			int x,y,tx,ty,cx,cy;
			int ch,px,pxx,r,o,bp,bpx,tp,tpx,v;
			byte val;
			bool mc;
			//render the checker!
			for (ty=0;ty<height;ty++) {
				r=ty * hh << 3;
				for (tx=0;tx<width;tx++) {
					bp=tx * ww << 3;
					// The tile index runs row-major from the scrolled row, the same way as the
					// charset region.
					tp=((ty+yOff) * width) + tx;
					if (tp<tsiz) {	//<-- IF THE TILE ROW*COLUMN IS INSIDE THE CHECKER LOOP
						//now for each tile cell in the x and y of the tile being rendered in the checker
						uint[] pal=paletteRegBright;
						// Tiles in the selection range Ca..Cb are brightened when the set has more
						// than one tile.
						if (brightSel && tsiz>1 && tp>=proj.Tiles.Ca && tp<=proj.Tiles.Cb) {
							pal=paletteHighBright;
						}
						for (cy=0;cy<hh;cy++) {
							bpx=(cy<<3);
							for (cx=0;cx<ww;cx++) {
								pxx=(cx<<3);
								ch=proj.Tiles.Items[tp].GetCell(cx,cy);
								// A cell pointing past the char set is drawn as char 0.
								if (ch>(csetsiz-1)) ch=0; //safety
								//material char tag
								byte mat=proj.Chars.Items[ch].Material;
								//mc
								byte cval;
								if (proj.Settings.ColouringMethod==ColouringMethods.PerMap) {
									cval=proj.Settings.Colr_Chr;
								}
								//fcc
								else if (proj.Settings.ColouringMethod==ColouringMethods.PerTile) {
									// The Tiles null check at the top of the method makes this
									// lookup reachable without a local check.
									cval=proj.Tiles.Items[tp].GetColour();
								}
								//ccm
								else if (proj.Settings.ColouringMethod==ColouringMethods.PerChar) {
									cval=proj.Chars.Items[ch].Colour;
								} else {
									cval=0;
								}

								if (proj.Settings.DisplayMode==DisplayModes.MCM) {
									if (cval>7) {
										mc=true;
										colrs[3]=(byte)(cval&7);
									} else {
										mc=false;
										colrs[3]=cval;
									}
								} else {
									mc=false;
									colrs[3]=cval;
								}

								if (mc) {
									for (y=0;y<GFXSIZE;y++) {
										tpx=(r+bpx+y)*wdt;
										for (x=0;x<GFXSIZE;x+=2) {
											px=bp+pxx+x;
											val=proj.Chars.Items[ch].GetPixel(x,y,true);
											v=(int)pal[colrs[val]];
											pixels[tpx+px]=v;
											pixels[tpx+px+1]=v;
										}
									}
								} else {	//hires
									//ecm
									if (proj.Settings.DisplayMode==DisplayModes.ECM) {
										// Same ECM background choice as for single chars. ch is
										// read fresh for each cell, so masking it does not carry
										// over.
										int ecmPAL=(ch&0xc0)>>6;
										switch(ecmPAL) {
											case 0: colrs[0]=proj.Settings.Colr_Bg1; break;
											case 1: colrs[0]=proj.Settings.Colr_Bg2Mc1; break;
											case 2: colrs[0]=proj.Settings.Colr_Bg3Mc2; break;
											case 3: colrs[0]=proj.Settings.Colr_Bg4; break;
										}
										ch&=0x3f;
									}
									//colrs[0] is bg/0, colrs[3] is fg/1
									for (y=0; y<GFXSIZE; y++) {
										tpx=(r+bpx+y)*wdt;
										for (x=0; x<GFXSIZE; x++) {
											px=bp+pxx+x;
											val=proj.Chars.Items[ch].GetPixel(x,y,false);
											pixels[tpx+px]=(int)pal[colrs[val]];
										}
									}
								}
								//install char material image tag
								if (matVision && mat>0) {
									for (y=0;y<5;y++) {
										// Digit rows are offset inside the current char cell of
										// the current tile.
										tpx=(r+bpx+y+DIGIT_OFST_Y)*wdt;
										for (x=0;x<3;x++) {
											val=(byte)MatDigits[mat][y];
											if (((byte)(val & (4 >> x)))>0) {
												px=bp+pxx+x+DIGIT_OFST_X;
												pixels[tpx+px]=(int)COLR_DIGIT;
											}
										}
									}
								}
							}
						}
					}
					//display grid cell if char is out of bounds
					else {
						// Fills the full tile area, which is ww*8 by hh*8 pixels.
						for(y=0;y<(hh<<3);y++) {
							o=(r+y)*wdt;
							for(x=0;x<(ww<<3);x++) {
								px=bp+x;
								pixels[o+px]=(int)COLR_GRID1;
							}
						}
					}
				}
			}
			System.Runtime.InteropServices.Marshal.Copy(pixels,0,bmd.Scan0,count);
			bmp.UnlockBits(bmd);
			return bmp;
		}

		//
		// DrawMapRegion()
		//
		public Bitmap DrawMapRegion(CP_Project proj, int widthCells, int heightCells, int cellOffX, int cellOffY, bool brightSel, bool matVision) {
			// Draws widthCells by heightCells map cells starting at the given cell offset. With a
			// tileset each map cell is a tile index. Without one each cell is a char index drawn
			// as a 1x1 tile.
			if (proj==null) return null;
			if (proj.Chars==null || proj.Map==null) return null;
			if (widthCells<1 || heightCells<1) return null;
			uint[] paletteRegBright;
			uint[] paletteHighBright;
			if (matVision) {
				paletteRegBright=ComaARGB.PaletteGreyscale_RegBright.GetCompoundValues();
				paletteHighBright=ComaARGB.PaletteGreyscale_HighBright.GetCompoundValues();
			} else {
				paletteRegBright=ComaARGB.PaletteColour_RegBright.GetCompoundValues();
				paletteHighBright=ComaARGB.PaletteColour_HighBright.GetCompoundValues();
			}
			int csetsiz=proj.Chars.GetCount();
			int mapWidth=proj.Map.GetWidth();
			int mapHeight=proj.Map.GetHeight();
			int tsiz, tileWidth, tileHeight;
			if (proj.Tiles!=null) {
				tsiz=proj.Tiles.GetCount();
				tileWidth=proj.Tiles.GetWidth();
				tileHeight=proj.Tiles.GetHeight();
			} else {
				// Without tiles each map cell is one char, so the size math below still works.
				tileWidth=tileHeight=1;
				tsiz=0;
			}
			int wdt=widthCells * tileWidth << 3;
			int hgt=heightCells * tileHeight << 3;

			Bitmap bmp=new Bitmap(wdt,hgt,PixelFormat.Format32bppArgb);
			BitmapData bmd=bmp.LockBits(new Rectangle(0,0,wdt,hgt),
				ImageLockMode.ReadWrite,PixelFormat.Format32bppArgb);
			int count=bmp.Width * bmp.Height;
			int[] pixels=new int[count];

			//work out which colours to use
			byte[] colrs=proj.Settings.GetPenColours();

			//determine custom selection
			SOLDENIA_Rect sel=new SOLDENIA_Rect(proj.Map.SelPointA,proj.Map.SelPointB);
			// Remembers the last freshly rendered tile: its index, its palette and its pixel
			// origin. A following cell with the same tile and palette is copied from there instead
			// of being redrawn. The palette test compares array references, and it works because
			// only the two arrays above are ever assigned.
			int tilec=-1;
			uint[] palc=null;
			int oldx=0;
			int oldy=0;
			//render with pixels[] IS FASTER THAN numerous DrawRectangle() commands
			//pixel coordinates
			int px,py,x,y,cx,cy;
			int ipx,ipy;
			int tx,ty; //tile coords
			int r,o,ch,tp,bp,bpx,tpx,v;
			byte val;
			bool mc;
			//render the checker!
			for (ty=0;ty<heightCells;ty++) {
				r=ty * tileHeight << 3;
				for (tx=0;tx<widthCells;tx++) {
					bp=tx * tileWidth << 3;

					// A cell value of -1 is treated as empty and drawn with the grid colour.
					tp=proj.Map.GetCell(cellOffX+tx,cellOffY+ty);
					if (tp!=-1) {
						uint[] paletteLoc=paletteRegBright;
						// The selection rectangle is in map cell coordinates, so the offset is
						// added before testing.
						if (brightSel && (cellOffY+ty)>=sel.Y && (cellOffY+ty)<(sel.Y+sel.Height) &&
							(cellOffX+tx)>=sel.X && (cellOffX+tx)<(sel.X+sel.Width)) {
							paletteLoc=paletteHighBright;
						}
						if (tp==tilec && paletteLoc==palc) {
							//here take the first calculated tile from the pixels[] array and
							//render the exact same tile by copying memory if it already
							//exists (massive saving in speed)
							int tk, tj;
							// sz is the tile height in pixels and sy is the tile width in pixels.
							// The copy moves one full tile block from its earlier origin to this
							// cell.
							int sz=tileHeight << 3;
							int sy=tileWidth << 3;
							for (tk=0; tk<sz; tk++) {
								cy=(oldy+tk)*wdt;
								cx=(r+tk)*wdt;
								for (tj=0; tj<sy; tj++) {
									ipy=oldx+tj;
									ipx=bp+tj;
									pixels[cx+ipx]=pixels[cy+ipy]; // <-- copy pixels in memory (fast!)
								}
							}
						}else {
							uint[] pal;
							for (cy=0; cy<tileHeight; cy++) {
								py=cy<<3; //*8
								for (cx=0; cx<tileWidth; cx++) {
									bpx=bp+(cx<<3); //*8
									if (proj.Tiles!=null) {
										// An out-of-range tile is drawn as tile 0. The clamped
										// value is what gets cached, so a later real tile 0 can
										// reuse this block.
										if (tp>=tsiz) tp=0; //safety
										ch=proj.Tiles.Items[tp].GetCell(cx,cy);
									} else {
										// With no tileset the cell value is the char index itself.
										ch=tp;
									}
									// A char index past the end of the set is drawn as char 0.
									if (ch>=csetsiz) ch=0;
									byte mat=proj.Chars.Items[ch].Material;
									//mc
									byte colourValue;
									if (proj.Settings.ColouringMethod==ColouringMethods.PerMap) {
										colourValue=proj.Settings.Colr_Chr;
									}
									//fcc
									else if (proj.Settings.ColouringMethod==ColouringMethods.PerTile && proj.Tiles!=null) {
										// Uses the possibly clamped tile index, so the colour
										// matches the tile that was drawn.
										colourValue=proj.Tiles.Items[tp].GetColour();
									}
									//ccm
									else if (proj.Settings.ColouringMethod==ColouringMethods.PerChar) {
										colourValue=proj.Chars.Items[ch].Colour;
									} else {
										colourValue=0;
									}

									if (proj.Settings.DisplayMode==DisplayModes.MCM) {
										if (colourValue>7) {
											mc=true;
											colrs[3]=(byte)(colourValue&7);
										} else {
											mc=false;
											colrs[3]=colourValue;
										}
									} else {
										mc=false;
										colrs[3]=colourValue;
									}
									//render char
									if (mc) {
										for (y=0;y<GFXSIZE;y++) {
											tpx=(r+py+y)*wdt;
											pal=paletteLoc;
											for(x=0;x<GFXSIZE;x+=2) {
												px=bpx+x;
												val=proj.Chars.Items[ch].GetPixel(x,y,true);
												v=(int)pal[colrs[val]];
												pixels[tpx+px]=v;
												pixels[tpx+px+1]=v;
											}
										}
									} else { //hires
										//ecm
										if (proj.Settings.DisplayMode==DisplayModes.ECM) {
											int ecmPAL=(ch&0xc0)>>6;
											switch(ecmPAL) {
												case 0: colrs[0]=proj.Settings.Colr_Bg1; break;
												case 1: colrs[0]=proj.Settings.Colr_Bg2Mc1; break;
												case 2: colrs[0]=proj.Settings.Colr_Bg3Mc2; break;
												case 3: colrs[0]=proj.Settings.Colr_Bg4; break;
											}
											// Masking ch does not affect the material, which was
											// read before this point.
											ch&=0x3f; //safety
										}

										//colrs[0] is bg/0, colrs[3] is fg/1
										pal=paletteLoc;
										for (y=0; y<GFXSIZE; y++) {
											tpx=(r+py+y)*wdt;
											for (x=0; x<GFXSIZE; x++) {
												px=bpx+x;
												val=proj.Chars.Items[ch].GetPixel(x,y,false);
												pixels[tpx+px]=(int)pal[colrs[val]];
											}
										}
									}
									//material char tag
									if (matVision && mat>0) {
										for (y=0;y<5;y++) {
											tpx=(r+py+y+DIGIT_OFST_Y)*wdt;
											for (x=0;x<3;x++) {
												val=(byte)MatDigits[mat][y];
												if (((byte)(val & (4 >> x)))>0) {
													px=bpx+x+DIGIT_OFST_X;
													pixels[tpx+px]=(int)COLR_DIGIT;
												}
											}
										}
									}
								}
							}//end of char rendering

							//store this so it can be copied if the next tile is the same
							tilec=tp;
							// The cache is updated only after a fresh render, so copies always
							// come from a fully drawn tile.
							palc=paletteLoc;
							oldx=bp;
							oldy=r;
						}
					}
					//display grid cell if char is out of bounds
					else {
						// An empty map cell is filled over the whole tile-sized area.
						for(y=0;y<(tileHeight<<3);y++) {
							o=(r+y)*wdt;
							for(x=0;x<(tileWidth<<3);x++) {
								px=bp+x;
								pixels[o+px]=(int)COLR_GRID1;
							}
						}
					}
				}
			}
			// Same single-block copy as the other methods, relying on unpadded 32bpp rows.
			System.Runtime.InteropServices.Marshal.Copy(pixels,0,bmd.Scan0,count);
			bmp.UnlockBits(bmd);
			return bmp;
		}
	}
}
