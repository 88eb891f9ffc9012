/*******************************************************************
* CP_XTile class
* This is just a 2D array of CP_CharImages. It is not directly
* tied to a project to allow for inter-project and inter-stack
* operations. Typically used for storing 2D areas of
* characters, as in the cut/copy/paste feature and the sprite
* editor data store. *****/

using System;
using System.Windows.Forms;
using Nordevan;

namespace Nordevan.Chars
{
/// <summary>
/// Stores Images as [row, column], so every index here is [y, x]. Pixel coordinates span Width*8 by
/// Height*8; for example, a 3x2 tile is 24x16 pixels.
/// </summary>
public class CP_XTile  // start of XTile class
{
// Members =================================================
public const byte DefaultColour = 3;   // default char colour

int Width;                            // the width of this Tile in 8x8 pixel chars
int Height;                           // the height of this tile in 8x8 pixel chars
public CP_CharImage[,] Images;        // the array of CharIamges that will display the 8x8 pixel chars

// Colours
public byte Colour;                   // limits the tile to 4 colours only

public string Name;   // The Tile Name is required when selecting xtiles from lists

public byte Tag;      // used to assign an id to a tile for various procedures

// Methods =================================================


// Constructor #1 - fresh/blank x-tile
public CP_XTile(int width, int height)
{
  // A zero or negative size is raised to 1, so a new tile always has at least one char image.
  width = (width < 1) ? 1 : width;
  height = (height < 1) ? 1 : height;

  Images = new CP_CharImage[height,width];

  int x, y;
  for (y = 0; y < height; y++) {
    for (x = 0; x < width; x++) {
      // Fresh/blank x-tile
      Images[y,x] = new CP_CharImage();   // all fields are default values
    }
  }

  Width = width;
  Height = height;

  Colour = DefaultColour;

  Name = "Untitled";

  Tag = 0;
}

// Constructor #2 - From a full-sized project tile
public CP_XTile(CP_Project proj, int tile_n, bool ghostImages)
{
  // On any of these early returns, Images stays null and Width and Height stay 0. Every other
  // method checks Images for null to cope with a tile left in that state.
  if (proj == null) { return; }
  if (proj.Tiles == null || proj.Chars == null) { return; }
  if (tile_n < 0 || tile_n > (proj.Tiles.GetCount() - 1)) { return; }

  Width = proj.Tiles.GetWidth();
  Height = proj.Tiles.GetHeight();

  Images = new CP_CharImage[Height,Width];

  int x, y;
  uint n;

  for (y = 0; y < Height; y++) {
    for (x = 0; x < Width; x++) {
      // from a tilemap tile
      n = proj.Tiles.Items[tile_n].Data[y,x];  // get char image number from tile data
      // A ghost tile shares the project's CP_CharImage objects, so any edit made through this tile
      // also changes the project chars.
      if (ghostImages)                         // 'ghost' image copies are just a reference the main project image
        Images[y,x] = proj.Chars.Items[n];     // share the same image
      else
        Images[y,x] = proj.Chars.Items[n].Copy();
    } // for x
  } // for y

  Colour = proj.Tiles.Items[tile_n].GetColour();  // get tile attribs

  Name = proj.Tiles.Items[tile_n].Name;

  Tag = proj.Tiles.Items[tile_n].Tag;
}

// Get accessors
public int GetWidth() { return Width; }

public int GetHeight() { return Height; }

public int GetArea() { return Height * Width; }

// Fetch a single pixel
public byte GetPixel(int x, int y, bool mcMode)
{
  if (Images == null) { return 0xFF; }

  // Width << 3 is Width*8, the width in pixels. Out-of-range or unset input returns 0xFF, which is
  // outside the 0-3 colour range.
  if (x < 0 || x >= (Width << 3)) { return 0xFF; }
  if (y < 0 || y >= (Height << 3)) { return 0xFF; }

  int cx, cy;
  byte pixelColour;

  // x >> 3 picks the char, and x & 7 gives the pixel within it. For example, x = 19 is char 2,
  // pixel 3.
  cx = x >> 3;              // char x
  cy = y >> 3;              // char y

  pixelColour = Images[cy,cx].GetPixel(x & 7, y & 7, mcMode);

  return pixelColour;
}

// Set a given pixel to a given colour
public bool SetPixel(int x, int y, byte colour, bool mcMode, CP_ProjectSettings settings)
{
  if (Images == null || settings == null) { return false; }

  if (x < 0 || x >= (Width << 3)) { return false; }
  if (y < 0 || y >= (Height << 3)) { return false; }

  if (colour > 3) { return false; }

  int cx, cy;

  cx = x >> 3;              // char x
  cy = y >> 3;              // char y

  // Colours 1 and 2 exist only in multicolour mode, so they force mcMode even when the caller
  // passed false.
  if (colour == 1 || colour == 2) { mcMode = true; }   // multicolour 1 or 2

  if (settings.ColouringMethod == ColouringMethods.PerChar)
  { // per-char colouring
    if (mcMode)
    {
      // Per-char colouring: switching a char between hi-res and multicolour sets or clears bit 3
      // of its colour and wipes its pixels, because the same bits mean different pixels in each
      // mode.
      if (!Images[cy,cx].IsMulticolour()) {
        Images[cy,cx].Colour |= 8;
        Images[cy,cx].Clear();
      }
    }
    else {
      if (settings.DisplayMode == DisplayModes.MCM) {
        if (Images[cy,cx].IsMulticolour()) {
          Images[cy,cx].Colour &= 7;
          Images[cy,cx].Clear();
        }
      }
    }

    if (colour == 3) {   // char colour
      Images[cy,cx].Colour = settings.Colr_Chr;
    }

  } // end if(settings.ColouringMethod........)

  // do pixel
  Images[cy,cx].SetPixel(x & 7, y & 7, colour, mcMode);

  return true;
}

// Flood fill an area of the image with a colour
public bool FloodFill(int x, int y, byte colourTarget, byte colour, bool mcMode, CP_ProjectSettings settings)
{
  if (Images == null) { return false; }
  if (settings == null) { return false; }

  if (x < 0 || x >= (Width << 3)) { return false; }
  if (y < 0 || y >= (Height << 3)) { return false; }

  if (colourTarget > 3 || colour > 3) { return false; }
  // The target and new colour must differ, otherwise filled pixels would still match the target
  // and the recursion would never end.
  if (colourTarget == colour) { return false; }

  if (colour == 1 || colour == 2) { mcMode = true; }   // multicolour 1 or 2

  // Is the pixel colour the same as target colour?
  if (GetPixel(x, y, mcMode) != colourTarget) { return false; }   // wrong colour

  // fill current point
  SetPixel(x, y, colour, mcMode, settings);

  // A multicolour pixel is two bits wide, so horizontal neighbours are two pixel columns apart.
  int xShift;
  if (mcMode)
    xShift = 2;
  else
    xShift = 1;

  // recursively check each point (left, right, up and down)
  FloodFill(x-xShift, y, colourTarget, colour, mcMode, settings);
  // The recursion goes one level deeper for each filled pixel, so a large connected area makes the
  // call stack deep.
  FloodFill(x+xShift, y, colourTarget, colour, mcMode, settings);
  FloodFill(x, y-1, colourTarget, colour, mcMode, settings);
  FloodFill(x, y+1, colourTarget, colour, mcMode, settings);

  return true;
}

// Vertical scrolling method (up)
public bool ScrollUp()
{
  if (Images == null) { return false; }

  int y, x;

  for (x = 0; x < Width; x++) {
    // backup top-most char image
    CP_CharImage tempChar = Images[0,x].Copy();

    // shuffle chars up
    for (y = 0; y < Height - 1; y++) {
     // Each char pulls one pixel row up from the char below it. The bottom char uses a copy of the
     // old top char, which was saved before it got overwritten, so the column wraps round.
     Images[y,x].PairScrollUp(Images[y+1,x], 1);
    }

    // place top row at the bottom
    Images[Height-1,x].PairScrollUp(tempChar, 1);

  } // for x

  return true;
}

// Vertical scrolling method (down)
public bool ScrollDown()
{
  if (Images == null) { return false; }

  int y, x;

  for (x = 0; x < Width; x++) {
    // backup bottom-most char image
    CP_CharImage tempChar = Images[Height-1,x].Copy();

    // shuffle chars down
    for (y = Height - 1; y > 0; y--) {
      // This goes from the bottom upward, so each char reads its partner above before that partner
      // has been changed.
      Images[y,x].PairScrollDown(Images[y-1,x], 1);
    }

    // place bottom-most row at the top
    Images[0,x].PairScrollDown(tempChar, 1);

  } // for x

  return true;
}

// Horizontal scrolling method (left)
public bool ScrollLeft(CP_ProjectSettings settings)
{
  if (Images == null) { return false; }

  // should this cell be treated as multicolour?
  int shift = 1;
  // In multicolour display, the scroll moves 2 bits so that bit pairs stay whole. Under per-char
  // colouring, a single multicolour char makes the whole tile scroll in pairs.
  if (settings.DisplayMode == DisplayModes.MCM) {
    if (settings.ColouringMethod == ColouringMethods.PerMap && settings.Colr_Chr > 7) { shift = 2; }   // treat as mc
    if (settings.ColouringMethod == ColouringMethods.PerTile && Colour > 7) { shift = 2; }   // treat as mc

    if (settings.ColouringMethod == ColouringMethods.PerChar && ContainsMulticolourChar()) { shift = 2; }   // pixel colours
  }

  int x, y;

  for (y = 0; y < Height; y++) {
    // backup left-most image
    CP_CharImage tempChar = Images[y,0].Copy();

    // shuffle chars left
    for (x = 0; x < Width - 1; x++) {
      // Going left to right, each char reads its right neighbour before that neighbour is changed.
      // The last char uses the saved copy of the first.
      Images[y,x].PairScrollLeft(Images[y,x+1], shift);
    } // for x

    // place left-most image into the right-most position
    Images[y,Width-1].PairScrollLeft(tempChar, shift);

  } // for i

  return true;
}

// Horizontal scrolling method (right)
public bool ScrollRight(CP_ProjectSettings settings)
{
  if (Images == null) { return false; }

  // should this cell be treated as multicolour?
  int shift = 1;
  if (settings.DisplayMode == DisplayModes.MCM) {
    if (settings.ColouringMethod == ColouringMethods.PerMap && settings.Colr_Chr > 7) { shift = 2; }   // treat as mc
    if (settings.ColouringMethod == ColouringMethods.PerTile && Colour > 7) { shift = 2; }   // treat as mc
    if (settings.ColouringMethod == ColouringMethods.PerChar && ContainsMulticolourChar()) { shift = 2; }  // pixel colours
  }

  int x, y;

  for (y = 0; y < Height; y++) {
    // backup right-most char image
    CP_CharImage tempChar = Images[y,Width-1].Copy();

    // shuffle char images right
    for (x = Width - 1; x > 0; x--) {
      // Going right to left for the same reason. The first char uses the saved copy of the last.
      Images[y,x].PairScrollRight(Images[y,x-1], shift);
    }  // for x

    // place right-most image into the left-most position
    Images[y,0].PairScrollRight(tempChar, shift);

  } // for y

  return true;
}

// Horizontal flipping method
public bool FlipLR(CP_ProjectSettings settings)
{
  if (Images == null) { return false; }

  int x, y;

  for (y = 0; y < Height; y++) {
    for (x = 0; x < Width; x++) {
      // First every char is mirrored in place, then the char columns swap ends. Both steps
      // together make a full-tile mirror.
      bool mc = CellIsMulticolour(x, y, settings);
      Images[y,x].FlipLR(mc);
    } // for x
  } // for y

  for (y = 0; y < Height; y++) {
    // Width/2 swaps each pair once. On an odd width, the middle column stays where it is and is
    // only mirrored internally.
    for (x = 0; x < (Width/2); x++) {
      // saves having to do temp char images
      CP_CharImage a = Images[y, x].Copy();
      CP_CharImage b = Images[y, Width - 1 - x].Copy();

      // PasteOver copies the contents into the existing objects rather than swapping references,
      // so ghost-shared images stay linked to the project.
      Images[y, x].PasteOver(b);
      Images[y, Width - 1 - x].PasteOver(a);
    }
  } // for y

  return true;
}

// Vertical flipping method
public bool FlipTB()
{
  if (Images == null) { return false; }

  int x, y;

  for (x = 0; x < Width; x++) {
    // This is the vertical counterpart of FlipLR: each char is flipped, then the rows swap top and
    // bottom. Multicolour does not matter here because rows are whole bytes.
    for (y = 0; y < Height; y++) {
      Images[y,x].FlipTB();
    } // for x
  } // for y

  for (x = 0; x < Width; x++) {
    for (y = 0; y < (Height/2); y++) {
      // saves having to do temp char images
      CP_CharImage a = Images[y, x].Copy();
      CP_CharImage b = Images[Height - 1 - y, x].Copy();

      Images[y, x].PasteOver(b);
      Images[Height - 1 - y, x].PasteOver(a);
    }
  } // for y

  return true;
}

// Horizontal reflection method
public bool ReflectLR(CP_ProjectSettings settings)
{
  if (Images == null) { return false; }

  int x, y;

  CP_CharImage temp;

  for (y = 0; y < Height; y++)
    for (x = 0; x < (Width/2); x++) {
      temp = Images[y,x].Copy();  // get copy of left half
      Images[y, Width - 1 - x].PasteOver(temp);    // paste onto right
      // The multicolour test reads the source cell (x, y), not the destination. This matters under
      // per-char colouring, where the colour copied from x decides the mirror mode.
      bool b = CellIsMulticolour(x, y, settings);
      Images[y, Width - 1 - x].FlipLR(b);  // mirror it
    } // for x

  if ((Width % 2) > 0) {
    x = Width / 2; // if there's a odd width, the middle column will also need to be mirrored
    for (y = 0; y < Height; y++) {
      bool b = CellIsMulticolour(x, y, settings);
      Images[y, x].ReflectLR(b);
    } // for y
  }

  return true;
}

// Vertical reflection method
public bool ReflectTB()
{
  if (Images == null) { return false; }

  int x, y;

  CP_CharImage temp;

  for (x = 0; x < Width; x++)
    for (y = 0; y < Height/2; y++) {
      temp = Images[y,x].Copy();  // get copy of top half
      Images[Height - 1 - y, x].PasteOver(temp);   // paste onto bottom
      Images[Height - 1 - y, x].FlipTB(); // mirror it
    } // for x

  if ((Height % 2) > 0) {
    y = Height / 2;     // if there's a odd height, the middle row col's will also need to be mirrored
    for (x = 0; x < Width; x++) {
      Images[y, x].ReflectTB();      // mirror it
    } // for y
  }

  return true;
}

// Negative the char image
public bool Negative()
{
  if (Images == null) { return false; }

  int x, y;

  for (y = 0; y < Height; y++)
    for (x = 0; x < Width; x++) {
      Images[y, x].Negative();
    } // for x,y

  return true;
}

// Swap 2 multicolours over in the image
public bool SwapMulticolours(byte c1, byte c2)
{
  if (Images == null) { return false; }
  if (c1 == c2) { return false; }

  int x, y;

  for (y = 0; y < Height; y++)
    for (x = 0; x < Width; x++) {
      Images[y, x].SwapMulticolours(c1, c2);
    } // for x,y

  return true;
}

// Clear entire x-tile
public bool Clear()
{
  if (Images == null) { return false; }

  int x, y;

  for (y = 0; y < Height; y++)
    for (x = 0; x < Width; x++) {
      Images[y,x].Clear();
    } // for x,y

  return true;
}

// Clear a selection of the x-tile
public bool Clear(SOLDENIA_Rect r)
{
  if (Images == null) { return false; }
  // Rect values are in chars, not pixels. The rect must lie fully inside the tile, with a size of
  // at least 1x1.
  if (r.X < 0 || r.X > Width - 1) { return false; }
  if (r.Y < 0 || r.Y > Height - 1) { return false; }
  if (r.Width < 1 || r.Height < 1) { return false; }
  if (r.X + r.Width > Width) { return false; }
  if (r.Y + r.Height > Height) { return false; }

  int x, y;

  for (y = 0; y < r.Height && (r.Y + y) < Height; y++)
    for (x = 0; x < r.Width && (r.X + x) < Width; x++) {
      Images[r.Y + y, r.X + x].Clear();
    } // for x,y

  return true;
}

// Cut a section (as a new XTile) out of the current one
public CP_XTile Cut(SOLDENIA_Rect r)
{
  CP_XTile cutSection;

  cutSection = Copy(r);              // duplicate the desired subset of the current xtile
  if (cutSection == null) { return null; }

  // Copy runs first, so the returned section holds the data from before the clear. A failed clear
  // makes the whole cut return null.
  if (Clear(r))
    return cutSection;              // clear cut area in current xtile

  return null;
}

// Copy a section from the X-tile to a new XTile
public CP_XTile Copy(SOLDENIA_Rect r)
{
  if (Images == null) { return null; }
  if (r.X < 0 || r.X > Width - 1) { return null; }
  if (r.Y < 0 || r.Y > Height - 1) { return null; }
  if (r.Width < 1 || r.Height < 1) { return null; }
  if (r.X + r.Width > Width) { return null; }
  if (r.Y + r.Height > Height) { return null; }

  int x, y;

  // The new tile gets fresh default images, and each one is overwritten by a copy, so the two
  // tiles share no objects.
  CP_XTile copy = new CP_XTile(r.Width, r.Height);

  for (y = 0; y < r.Height && (r.Y + y) < Height; y++) {
    for (x = 0; x < r.Width && (r.X + x) < Width; x++) {
      CP_CharImage img = Images[(r.Y + y),(r.X + x)].Copy();
      copy.Images[y,x].PasteOver(img);
    } // end copy loop x
  } // end copy loop y

  copy.Colour = this.Colour;

  return copy;  // return copy of 'cut 'n copy' area
}

// Paste an X-tile into current one
public bool Paste(CP_XTile xtile, int x, int y)
{
  if (Images == null || xtile == null) { return false; }
  if (xtile == null) { return false; }
  // Only the top-left corner has to be inside. Any part of xtile beyond the right or bottom edge
  // is clipped, not rejected.
  if (x < 0 || x > Width - 1) { return false; }
  if (y < 0 || y > Height - 1) { return false; }

  int xCount, yCount;

  for (yCount = 0; yCount < xtile.Height && (y + yCount) < Height; yCount++)
    for (xCount = 0; xCount < xtile.Width && (x + xCount) < Width; xCount++) {
      CP_CharImage img = xtile.Images[yCount,xCount].Copy();         // create a copy of the image
      Images[y + yCount, x + xCount].PasteOver(img);   // paste copy
    }

  return true;
}

// This method returns true if the current cell is multicolour
public bool CellIsMulticolour(int x, int y, CP_ProjectSettings settings)
{
  // Outside MCM, a cell is never multicolour. Within MCM, the colour source depends on the
  // colouring method. Values above 7 have bit 3 set, which marks multicolour.
  if (settings.DisplayMode == DisplayModes.MCM) {
    if (settings.ColouringMethod == ColouringMethods.PerMap && settings.Colr_Chr > 7) { return true; }   // treat as mc
    if (settings.ColouringMethod == ColouringMethods.PerTile && Colour > 7) { return true; }   // treat as mc
    if (settings.ColouringMethod == ColouringMethods.PerChar && Images[y,x].Colour > 7) { return true; }  // per character method
  }
  return false;
}

// This method returns true if the current cell is multicolour via pixel coords
public bool PixelsCellIsMulticolour(int x, int y, CP_ProjectSettings settings)
{
  if (Images == null) { return false; }

  if (x < 0 || x > (Width << 3) - 1) { return false; }
  if (y < 0 || y > (Height << 3) - 1) { return false; }

  x = x >> 3;
  y = y >> 3;

  if (CellIsMulticolour(x, y, settings)) { return true; }

  return false;
}

// This method returns true if the CXTile contains at least one multicolour character image
public bool ContainsMulticolourChar()
{
  int x, y;

  // This has no null check on Images, so it must only be called on a tile that has images.
  for (y = 0; y < Height; y++) {
    for (x = 0; x < Width; x++) {
      if (Images[y,x].Colour > 7)
        return true;
    }  // end outer for loop
  }  // end inner for loop

  return false;
}

// Count the number of visible colours in the tile
// used to identify native C64 or VIC20 colour tiles
// Count > 2 == native colour tile
// Colours are drawn from the character colours, which is quite limiting
// because characters can only be one colour.
public int CountVisibleCharColoursInTile(CP_ProjectSettings settings)
{
  int c, x, y;

  bool[] colourList = new bool[16];

  if (Images == null) { return 0; }

  Array.Clear(colourList, 0, colourList.Length);

  for (y = 0; y < Height; y++) {
    for (x = 0; x < Width; x++) {
      // it's not pixel coded, it's not 'No Colour'
      if (Images[y,x].UsingNativeColour(settings.DisplayMode == DisplayModes.MCM)) {
        // Colour is masked to 0-15, so it always indexes inside the 16-entry array.
        colourList[Images[y,x].Colour] = true;  // a unique colour found
      }
    } // for x
  } // for y

  int count = 0;
  for (c = 0; c < 16; c++) {
    if (colourList[c]) { count++; } // add to count
  }

  return count;
}

// Get the predominant character real or pixel colour in the tile
// This is used to set the 'colour' of the tile, which alters how the
// tile is displayed in the tileset pane.  This gives a better indication
// of what the tile looks like, rather than just being the C64 'background' colour.
public byte GetDominantCharColour(CP_ProjectSettings settings)
{
  int c, x, y;

  int[] colourList = new int[16];

  if (Images == null) { return 0; }

  Array.Clear(colourList, 0, colourList.Length);

  bool mcCalc;
  byte tempColour;
  byte selectedColour;
  bool containsMulticolours = false;
  for (y = 0; y < Height; y++) {
    for (x = 0; x < Width; x++) {
      // per character coloured tile
      if (CellIsMulticolour(x, y, settings)) { mcCalc = true; containsMulticolours = true; } 
      else { mcCalc = false; }

      tempColour = Images[y,x].Colour;
      if (Images[y,x].UsingNativeColour(mcCalc)) { colourList[tempColour]++; }
    } // for x
  } // for y

  // If no char counts, the fallback is 8 (multicolour bit set) when any cell is multicolour, or 0
  // otherwise. Because the test is strictly greater, the lowest colour number wins a tie.
  if (containsMulticolours) { selectedColour = 0x08; } else { selectedColour = 0x00; }
  int highestCount = 0;

  for (c = 0; c < 16; c++) {
   if (colourList[c] > highestCount) {
     highestCount = colourList[c];
     selectedColour = (byte) c;
   }
  }  // end of for loop c

  // return colour with highest cout
  return selectedColour;
}

} // end of CP_XTile class
}  // end of namespace Chars
