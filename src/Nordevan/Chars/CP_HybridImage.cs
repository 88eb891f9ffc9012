/*
 * Stores an image as a byte array indexed [row, column], one colour index per pixel, plus a colour
 * byte and a multicolour flag. Images are built blank, decoded from an 8x8 character bitmap, or
 * quantised from a bitmap through a palette. Other methods query pixel content, mirror or rotate
 * pixels, and cut the image into a CP_HybridImageArray of equal blocks, in plain grid order or
 * grouped into tiles. Methods that need pixels return false, 0 or null while Data is null, as the
 * bitmap constructor leaves it without a bitmap or palette.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace Nordevan.Chars
{
	public class CP_HybridImage
	{
		private int Width = 0;
		private int Height = 0;
		public byte[,] Data = null;
		public byte Colour = 0;
		public bool MulticolourMode = false;

		/// <summary>
		/// Sizes below 1 are raised to 1, so the new image has at least one pixel.
		/// </summary>
		public 
		CP_HybridImage( int imageWidth, int imageHeight )
		{
			imageWidth = ( imageWidth < 1 ) ? 1 : imageWidth;
			imageHeight = ( imageHeight < 1 ) ? 1 : imageHeight;
		
			Data = new byte[imageHeight,imageWidth];

			for ( int Y = 0; Y < imageHeight; ++Y )
				for ( int X = 0; X < imageWidth; ++X )
					Data[Y,X] = 0;

			Width = imageWidth;
			Height = imageHeight;

		}

		/// <summary>
		/// In standard mode each bit becomes a 0 or 1 pixel, with bit 7 leftmost. In multicolour
		/// mode each bit pair becomes a value 0..3 written to two neighbouring pixels, so row byte
		/// 0x6C gives 1,1,2,2,3,3,0,0. A null charImage leaves an all-zero 8x8 image.
		/// </summary>
		public
		CP_HybridImage( CP_CharImage charImage, bool mcMode )
		{
			Width = 8;
			Height = 8;
			Data = new byte[Height,Width];
			
			if ( charImage == null )
				return;

			int X, Y;
			byte data, tmp, val;

			if ( mcMode == true ) {			// multicolor mode

				for ( Y = 0; Y < 8; ++Y ) {
					for ( X = 0; X < 8; X += 2 ) {
						data = charImage.Data[Y];
						tmp = (byte)(data & ( (0xC0) >> (X & 6) ));
						val = (byte)(tmp >> (6 - (X & 6)));
						Data[Y,X] = val;
						Data[Y,X+1] = val;
					}
				}

			}
			else {							// standard mode

				for ( Y = 0; Y < 8; ++Y ) {
					for ( X = 0; X < 8; ++X ) {
						data = charImage.Data[Y];
						tmp = (byte)(data & ( (0x80) >> (X & 7) ));
						val = (byte)(tmp >> (7 - (X & 7)));
						Data[Y,X] = val;
					}
				}

			}
			
			MulticolourMode = mcMode;
			Colour = charImage.Colour;
		}

		public
		CP_HybridImage( System.Drawing.Bitmap bitmapImage, SOLDENIA_ColourPaletteARGB palette )
		{
			Width = Height = 0;
			Data = null;

			if ( bitmapImage == null )
				return;

			if ( palette == null )
				return;

			Width = bitmapImage.Width;
			Height = bitmapImage.Height;
			Data = new byte[Height,Width];

			int X, Y;
			uint argbValue = 0xffaabbcc;
			// The previous pixel's ARGB value and palette index are cached, so a run of equal
			// pixels costs one FindClosestColour call.
			uint oldARGB = 0x31415926; // special
			byte oldValue = 0;

			for ( Y = 0; Y < Height; ++Y ) {
				for ( X = 0; X < Width; ++X ) {
					
					argbValue = (uint)bitmapImage.GetPixel( X, Y ).ToArgb();

					if ( argbValue != oldARGB ) {
						oldValue = palette.FindClosestColour( argbValue );
						oldARGB = argbValue;
					}
					
					Data[Y,X] = oldValue;
			
				}
			}

		}

		public int GetWidth()
		{
			return Width;
		}

		public int GetHeight()
		{
			return Height;
		}

		public int GetArea()
		{
			return Height * Width;
		}

		public CP_HybridImage Copy()
		{
			if ( Data == null )
				return null;

			int X, Y;
			CP_HybridImage copy = new CP_HybridImage( Width, Height );
			
			for ( Y = 0; Y < Height; ++Y )
				for ( X = 0; X < Width; ++X )
					copy.Data[Y,X] = Data[Y,X];
			
			copy.Colour = Colour;
			copy.MulticolourMode = MulticolourMode;
			
			return copy;
		}

		/// <summary>
		/// Counts how many of the values 0..15 occur, looking only at the low 4 bits of each pixel.
		/// </summary>
		public int CountColours()
		{
			int i, X, Y, count;
			int[] list = new int[16];

			if ( Data == null )
				return 0;

			for ( i = 0; i < 16; ++i )
				list[i] = 0;

			for ( Y = 0; Y < Height; ++Y )
				for ( X = 0; X < Width; ++X )
					++list[Data[Y,X] & 0x0F];

			count = 0;
			for ( i = 0; i < 16; ++i )
				if ( list[i] != 0 )
					++count;
			
			return count;
		}

		public bool ContainsColour( byte c )
		{
			if ( Data == null )
				return false;

			if ( c < 0 || c > 15 )
				return false;

			int X, Y;
			for ( Y = 0; Y < Height; ++Y )
				for ( X = 0; X < Width; ++X )
					if ( Data[Y,X] == c )
						return true;
			
			return false;

		}

		/// <summary>
		/// True when the width is even and columns 2k and 2k+1 match in every row, which is the
		/// layout the multicolour decoder produces.
		/// </summary>
		public bool IsWidePixel()
		{
			if ( Data == null )
				return false;

			if ( ( Width % 2 ) != 0 )
				return false;

			int X, Y;
			for ( Y = 0; Y < Height; ++Y )
				for ( X = 0; X < Width; X += 2 )
					if ( Data[Y,X] != Data[Y,X+1] )
						return false;
						
			return true;
		}

		/// <summary>
		/// Copies the left half over the mirrored right half, so the result is symmetric; for odd
		/// widths the middle column is untouched.
		/// </summary>
		public bool ReflectLR()
		{
			if ( Data == null )
				return false;
			
			int X, Y;
			for ( Y = 0; Y < Height; ++Y )
				for ( X = 0; X < ( Width >> 1 ); ++X )
					Data[Y,Width-1-X] = Data[Y,X];

			return true;
		}

		/// <summary>
		/// Copies the top half over the mirrored bottom half, in the same way.
		/// </summary>
		public bool ReflectTB()
		{
			if ( Data == null )
				return false;

			int X, Y;
			for ( Y = 0; Y < ( Height >> 1 ); ++Y )
				for ( X = 0; X < Width; ++X )
					Data[Height-1-Y,X] = Data[Y,X];

			return true;
		}

		/// <summary>
		/// Only 24x21 images succeed; any other size returns false and leaves Data unchanged.
		/// </summary>
		public bool Rotate( int angle, int angles )
		{
			if ( Data == null )
				return false;

			CP_HybridImage destImg = RotateCopy(angle, angles);
			if(destImg != null) {
				Data = destImg.Data; 
				return true;
			}

			return false;
		}
		
		/// <summary>
		/// Works backwards from each destination pixel. It takes the pixel centre relative to (12,
		/// 10), gets its distance and angle, adds the turn, and samples the source pixel there,
		/// truncated to whole pixels. Sources outside the 24x21 grid give 0.
		/// </summary>
		public CP_HybridImage RotateCopy( int angle, int angles )
		{
			if ( Data == null )
				return null;

			if ( Width != 24 || Height != 21 )
				return null;

			CP_HybridImage destImg = new CP_HybridImage( 24, 21 );

			int n, srcX, srcY, dstX, dstY;
			double X, Y;
			double dX;
			double dY;
			double u;
			double v;
			double ofsX = 24.0 / 2.0;
			double ofsY = 10.0;
			
			// angles is the number of steps in a full turn, so angle / aspect turns angle steps
			// into radians, e.g. angles 16, angle 4 gives pi/2. Dividing by 2.0 keeps the
			// fraction of an odd angles.
			double aspect = angles / 2.0 / Math.PI;

			double angleRad;

			for ( Y = 0.5; Y < 21.0; Y += 1.0 ) {
				for ( X = 0.5; X < 24.0; X += 1.0 ) {

					dX = X - ofsX;
					dY = Y - ofsY;
				
					double int1, int2, int3, int4, int5;

					int1 = dX;
					int2 = dY;

					int3 = int1*int1;
					int4 = int2*int2;

					int3 = Math.Abs(int3);
					int4 = Math.Abs(int4);

					int5 = int3 + int4;

					// this calculates the distance from the center
					double dist;
					
					dist = Math.Sqrt(int5); 

					if ( dX == 0 && dY == 0 ) {

						dstX = 12;
						dstY = 10;

						destImg.Data[dstY,dstX] = Data[dstY,dstX];
						continue;
					}

					// Atan2(dX, dY) measures from the y axis, which is why Sin gives the x offset
					// and Cos the y offset; with angle 0 each pixel samples itself.
					u = Math.Atan2( dX, dY );
					angleRad = angle / aspect;
					v =  angleRad;

					int1 = (int)(Math.Sin(u+v) * dist + ofsX);
					int2 = (int)(Math.Cos(u+v) * dist + ofsY);

					// debuggers friendly assignment
					srcX = (int)int1;
					srcY = (int)int2;

					if ( srcX > -1 && srcX < 24 && srcY > -1 && srcY < 21 )
						n = Data[srcY,srcX];
					else	
						n = 0;
					
					dstX = (int)X;
					dstY = (int)Y;

					destImg.Data[dstY,dstX] = (byte)n;

				}
			}
			
			return destImg;
		}

		// returns a collection SubImages collected of current node.
		public CP_HybridImageArray CollectSubImages( int subimgWidth, int subimgHeight )
		{
			if ( Data == null )
				return null;

			int x, y, j, i, sortedIndex;
			int mapWidth = Width / subimgWidth;
			int mapHeight = Height / subimgHeight;
			int subimgCount = mapWidth * mapHeight;
			
			if ( subimgCount == 0 )
				return null;

			CP_HybridImageArray outputArray = new CP_HybridImageArray( subimgCount, subimgWidth, subimgHeight );

			// we set dimensions ourselves, so the newly created HybridImages container
			// of the underlying HybridImageArray keeps the automatically set dimensions.
			// we change these dimensions afterwards here. not a beautiful piece of code, but
			// works for now. 
			outputArray.MapWidth = mapWidth;
			outputArray.MapHeight = mapHeight;

			sortedIndex = 0;

			for ( y = 0; y < mapHeight; ++y ) {
				for ( x = 0; x < mapWidth; ++x ) {
					
					// image data blockwise copy
					for ( i = 0; i < subimgHeight; ++i )
						for ( j = 0; j < subimgWidth; ++j )
							outputArray.Items[sortedIndex].Data[i,j] = Data[y * subimgHeight + i, x * subimgWidth + j];

					++sortedIndex;
				}
			}
					
			return outputArray;
		}

		// returns a collection SubImages collected of current node.
		public CP_HybridImageArray CollectTiledSubImages( int subimgWidth, int subimgHeight, int tileWidth, int tileHeight )
		{
			if ( Data == null )
				return null;

			// mx,my loop variable of mapsubimages
			int mx, my, tx, ty, j, i, sortedIndex, x, y;
			int mapWidth = Width / subimgWidth;
			int mapHeight = Height / subimgHeight;
			int subimgCount = mapWidth * mapHeight;
			int tilesWidth = mapWidth / tileWidth;
			int tilesHeight = mapHeight / tileHeight;
			int tilesCount = tilesWidth * tilesHeight;

			if ( tilesCount == 0 )
				return null;

			CP_HybridImageArray outputArray = new CP_HybridImageArray( subimgCount, subimgWidth, subimgHeight );

			sortedIndex = 0;

			for ( ty = 0; ty < tilesHeight; ++ty ) {
				for ( tx = 0; tx < tilesWidth; ++tx ) {
					
					for ( my = 0; my < tileHeight; ++my ) {
						for ( mx = 0; mx < tileWidth; ++mx ) {
							// Each slot gets a freshly allocated image, replacing what the array
							// constructor put there.
							outputArray.Items[sortedIndex] = new CP_HybridImage( subimgWidth, subimgHeight );

							// image data blockwise copy
							for ( y = 0; y < subimgHeight; ++y )
								for ( x = 0; x < subimgWidth; ++x )
									outputArray.Items[sortedIndex].Data[y,x] = 
										// This notation works because "Data" is addressed here, and
										// not Items[].Data !
										Data[( ty * tileHeight + my ) * subimgHeight + y, // y
											(tx * tileWidth + mx ) * subimgWidth + x]; // x
							
							++sortedIndex;
						}
					} // my
				} // tx
			} // ty
					
			return outputArray;
		}
	}

}
