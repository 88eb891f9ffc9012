/*******************************************************************
* CP_CharImage class
* A 'character' image (8x8 pixels), and an attribute byte, including
* character/pixel colour and material for per-char colouring. *****/


using System.Windows.Forms;
using Nordevan;

namespace Nordevan.Chars
{
// This class stores an image char to represent something on the C64 screen
public class CP_CharImage  // start of image char class
{
    // Members =================================================
    public const byte DefaultColour = 3;   // default char colour
    public const byte DefaultMaterial = 0;   // default char material

    public byte[] Data;                    // an 8x8 image

    // Colour
    private byte colour;             // attribute byte used to set global image colours
                                     // d3 toggles from standard to multicolour, d0-d2 char colour (bits d3-d7 ignored on VIC20)

    // Material
    private byte material;           // d4-7 char material

    /// <summary>
    /// Only the low nibble is kept. Bit 3 marks multicolour, and bits 0-2 hold the char colour.
    /// </summary>
    public byte Colour { get { return (byte)(colour & 0x0F); } set { colour = (byte)(value & 0x0F); } }
    public byte Material { get { return (byte)(material & 0x0F); } set { material = (byte)(value & 0x0F); } }

    // Methods =================================================

    // The constructors

    // Constructor #1 - Only allocate minimum (blank) data
    public CP_CharImage() // constructor
    {
      Data = new byte[8];
      Reset();
    }

    // Constructor #2 - Build a char image from a hybrid image
    // Will transfer colour data as well
    public CP_CharImage (CP_HybridImage hybrid)
    {
      Data = new byte[8];
      Reset();

      if (hybrid == null) { return; }
      if (hybrid.GetWidth() != 8 || hybrid.GetHeight() != 8) { return; }

      int x, y;

      if (hybrid.MulticolourMode) {
        for (y = 0; y < 8; y++) {
          for (x = 0; x < 8; x+= 2) {
          // Each multicolour pixel pair takes its bits from the even hybrid column. For example, x
          // = 2 puts bits 5-4, with the leftmost pair in bits 7-6.
          Data[y] |= (byte)((hybrid.Data[y,x] & 3) << (6 - (x & 6)));
        } // for x
       } // for y
     } // if multi
     else {
        for (y = 0; y < 8; y++) {
          for (x = 0; x < 8; x++) {
          // Hi-res pixel x maps to bit 7-x, so the leftmost pixel is the most significant bit.
          Data[y] |= (byte)((hybrid.Data[y,x] & 1) << (7 - (x & 7)));
        } // for x
       } // for y
     } // if hi-res

     // Transfer colour
     colour = hybrid.Colour;  // transfer full colour byte
     material = 0;          // set zero'ed material
  }

  // Methods =================================================

  // Reset method
  public bool Reset()
  {
    if (Data == null) { return false; }

    // reset attributes
    int y;
    for (y = 0; y < 8; y++) {
      Data[y] = 0;
    }

    colour = DefaultColour;
    material = DefaultMaterial;

    return true;
  }

  // Get and set for installing attribute byte
  public void SetAttributeByte(byte value)
  {
    colour = (byte)(value & 0x0F);
    // Low nibble is colour, high nibble is material. For example, 0x5B gives colour 11 and
    // material 5. GetAttributeByte packs them back the same way.
    material = (byte)((value & 0xF0) >> 4);
  }

  // Get and set for attribute byte
  public byte GetAttributeByte()
  {
    byte tempAttribs = (byte)((material << 4) + (colour & 0x0F));

    return tempAttribs;
  }

  // Clear method - only erases the pixel data
  public bool Clear()
  {
    if (Data == null) { return false; }

    // Clear image data only
    int y;
    for (y = 0; y < 8; y++) {
      Data[y] = 0;
    }

    return true;
  }

  // Copy an image
  public CP_CharImage Copy()
  {
    if (Data == null) { return null; }

    CP_CharImage img = new CP_CharImage();

    // copy image pixel data
    int i;
    for (i=0; i < 8; i++) {
      img.Data[i] = Data[i];
    }

    // copy attributes
    img.colour = colour;
    img.material = material;

    return img;
  }

  // Paste an image
  public bool PasteOver(CP_CharImage image)
  {
    if (Data == null || image == null) { return false; }
    if (image.Data == null) { return false; }

    int x;

    for (x = 0; x < 8; x++) {
      Data[x] = image.Data[x];
    }

    // copy attributes
    colour = image.colour;
    material = image.material;

    return true;
  }

  // Get a pixels colour
  public byte GetPixel(int x, int y, bool mcMode)
  {
    if (Data == null) { return 0xFF; }

    if (x < 0 || x > 7 || y < 0 || y > 7) { return 0xFF; }

    byte pixelColour = Data[y];
    byte mask;

    if (mcMode) {
        // A multicolour pair is read at the even column x & 6, giving a value of 0-3. Odd x reads
        // the same pair as x-1.
        mask = (byte)(0xC0 >> (x & 0x06));
        pixelColour = (byte)((pixelColour & mask) >> (6 - (x & 0x06)));  // pixel mask
    }
    else {
        mask = (byte)(0x80 >> (x & 0x07));
        pixelColour = (byte)(pixelColour & mask);
        pixelColour = (byte)(pixelColour >> (7 - (x & 0x07)));
        // A hi-res pixel comes back as 0 or 3, so it compares directly with the colour numbers
        // used when setting pixels.
        pixelColour = (byte)(pixelColour * 3);
    }

    return pixelColour;
  }

  // Set a pixel's colour
  public bool SetPixel(int x, int y, byte pixelColour, bool mcMode)
  {
    if (Data == null) { return false; }

    if (x < 0 || x > 7 || y < 0 || y > 7) { return false; }
    if (pixelColour > 3) { return false; }

    if (pixelColour == 1 || pixelColour == 2) { mcMode = true; }

    byte mask;

    if (mcMode) {
      mask = (byte)(0xC0 >> (x & 0x06));
      // The pair is cleared before it is ORed, so an old value cannot mix with the new one.
      Data[y] &= (byte)(0xFF - mask);        // clear pixel

      if (pixelColour != 0)  // don't set the pixel bits if paint colour = 0
        Data[y] |= (byte)(pixelColour << (6 - (x & 0x06)));
    } else {
      mask = (byte)(0x80 >> (x & 0x07));
      if (pixelColour == 0) {
        Data[y] &= (byte)(0xFF - mask);      // clear pixel
      }
      else {
        Data[y] |= mask;   // set pixel
      }
    }

    return true;
  }

  // Flood fill method
  public bool FloodFill(int x, int y, byte colourTarget, byte colourNew, bool mcMode)
  {
    if (Data == null) { return false; }
    if (x < 0 || x > 7 || y < 0 || y > 7) { return false; }
    if (colourTarget > 3 || colourNew > 3) { return false; }
    if (colourTarget == colourNew) { return false; }

    if (colourNew == 1 || colourNew == 2) { mcMode = true; }   // multicolour 1 or 2

    // Is the pixel colour the same as target colour?
    if (GetPixel(x, y, mcMode) != colourTarget) { return false; }   // wrong colour

    // fill current point
    SetPixel(x, y, colourNew, mcMode);

    int xShift;
    if (mcMode)
      xShift = 2;
    else
      xShift = 1;

    // recursively check each point (left, right, up and down)
    FloodFill(x-xShift, y, colourTarget, colourNew, mcMode);
    FloodFill(x+xShift, y, colourTarget, colourNew, mcMode);
    FloodFill(x, y-1, colourTarget, colourNew, mcMode);
    FloodFill(x, y+1, colourTarget, colourNew, mcMode);

    return true;
  }

  // This method scrolls the image up
  public bool ScrollUp()
  {
    if (Data == null) { return false; }

    byte temp = Data[0];
    int i;

    // shuffle data
    for (i = 0; i < 7; i++) {
     Data[i] = Data[i+1];
    }

    // rotate
    Data[7] = temp;
    return true;
  }

  // This class scrolls the image down
  public bool ScrollDown()
  {
    if (Data == null) { return false; }

    byte temp = Data[7];
    int i;

    for (i = 0; i < 7; i++) {
      Data[7-i] = Data[7-i-1];
    }

    Data[0] = temp;
    return true;
  }

  // This method scrolls the image to the left
  public bool ScrollLeft(bool mcMode)
  {
    if (Data == null) { return false; }

    int i; byte shift;

    if (mcMode) {
      for (i = 0; i < 8; i++) {
        shift = (byte)((Data[i] & 0xC0) >> 6);
        // The bits pushed out of the top come back in at the bottom, so the row wraps round: 2
        // bits in multicolour mode, 1 in hi-res.
        Data[i] <<= 2;
        Data[i] |= shift;
      }
    } else {
      for (i = 0; i < 8; i++) {
        shift = (byte)((Data[i] & 0x80) >> 7);
        Data[i] <<= 1;
        Data[i] |= shift;
      }
    }

    return true;
  }

  // This method scrolls the image to the right
  public bool ScrollRight(bool mcMode)
  {
    if (Data == null) { return false; }

    int i; byte shift;

    if (mcMode) {
      for (i = 0; i < 8; i++) {
        shift = (byte)((Data[i] & 0x03) << 6);
        Data[i] >>= 2;
        Data[i] |= shift;
      }
    } else {
      for (i = 0; i < 8; i++) {
        shift = (byte)((Data[i] & 0x01) << 7);
        Data[i] >>= 1;
        Data[i] |= shift;
      }
    }

    return true;
  }

  // This method flips an image horizontally
  public bool FlipLR(bool mcMode)
  {
    int x, y;
    byte temp, mask;
    byte[] original = new byte[8];

    if (Data == null) { return false; }

    for (y = 0; y < 8; y++) {
      original[y] = Data[y];
    }

    if (mcMode) {
      for (y = 0; y < 8; y++) {
        temp = 0; // clear temp storage for next line
        for (x = 0; x < 8; x+=2) {
          // Bit pair at position x (counted from bit 0) moves to the mirrored position 6-x. This
          // keeps each pair's bit order, so colours stay the same.
          mask = (byte)(original[y] & (0x03 << x));

          if ((mask >> x) == 1)
            temp += (byte)(0x40 >> x);
          if ((mask >> x) == 2)
            temp += (byte)(0x80 >> x);
          if ((mask >> x) == 3)
            temp += (byte)(0xC0 >> x);
        }   // for x

        Data[y] = temp;

      }  // for y
    } else {
      for (y = 0; y < 8; y++) {
        temp = 0; // clear temp storage for next line
        for (x = 0; x < 8; x++) {
          mask = (byte)(original[y] & (1 << x));

          // Bit x moves to bit 7-x.
          if (mask != 0)
            temp += (byte)(0x80 >> x);
        }   // for x

        Data[y] = temp;

      } // for y
    } // end if mcMode

    return true;
  }

  // This method flips an image vertically
  public bool FlipTB()
  {
    int y;

    byte[] original = new byte[8];

    if (Data == null) { return false; }

    for (y = 0; y < 8; y++) {
      original[7-y] = Data[y];
    }

    for (y = 0; y < 8; y++) {
      Data[y] = original[y];
    } // for y

    return true;
  }

  // This method reflects an image horizontally
  public bool ReflectLR(bool mcMode)
  {
    if (Data == null) { return false; }

    int y; byte x;

    if (mcMode) {
      for (y = 0; y < 8; y++) {
        // The left half (bits 7-4) is kept and mirrored into the right half (bits 3-0). For
        // example, 0xC0 gives 0xC3.
        x = (byte)(Data[y] & 0xF0);                   // get right half only
        x += (byte)((x & 0xC0) >> 6);   // reflect the rightside's first 2 bits
        x += (byte)((x & 0x30) >> 2);  // reflect the rightside's next 2 bits
        Data[y] = x;
      }
    }
    else {
      for (y = 0; y < 8; y++) {
        x = (byte)(Data[y] & 0xF0);           // get right half only
        x += (byte)((x & 0x80) >> 7);
        x += (byte)((x & 0x40) >> 5);            // reflect the rightside bits
        x += (byte)((x & 0x20) >> 3);
        x += (byte)((x & 0x10) >> 1);
        Data[y] = x;
      }
    }

    return true;
  }

  // This class reflects an image vertically
  public bool ReflectTB()
  {
    if (Data == null) { return false; }

    int y;
    for (y = 0; y < 4; y++) {
      // Rows 0-3 are copied onto rows 7-4 in mirror order, so the top half is reflected downward.
      Data[7-y] = Data[y];
    }

    return true;
  }

  // This method rotates an image 90 degrees either clockwise or anti-clockwise
  // All rotation methods are made equal seeing as this can perform them all anyway
  public bool Rotate90(bool antiClockwise)
  {
    int x, y;
    byte[] original = new byte[8];

    if (Data == null) { return false; }

    for (y = 0; y < 8; y++) {
      original[y] = 0;
    }

    // Build the image in the original buffer
    for (y = 0; y < 8; y++) {
      for (x = 0; x < 8; x++) {
        if (antiClockwise) {
          // Anticlockwise, pixel (x, y) moves to row 7-x, column y. Clockwise, it moves to row x,
          // column 7-y. Rotation works only on single bits, so multicolour pairs are not kept
          // whole.
          if ((Data[y] & (0x80 >> x)) != 0) { original[7-x] += (byte)(0x80 >> y); }
        }
        else {
          if ((Data[y] & (0x80 >> x)) != 0) { original[x] += (byte)(1 << y); }
        }
      } // for x
    } // for y

    // Transfer to receiving buffer
    for (y = 0; y < 8; y++) {
      Data[y] = original[y];
    } // for y

    return true;
  }

  // This method will perform a negative of the current image
  public bool Negative()
  {
    if (Data == null) { return false; }

    int i;
    for (i = 0; i < 8; i++) {
      Data[i] ^= 0xFF;
    }

    return true;
  }

  // This pair of methods will perform a pixel scroll up or down
  // passing the previous char image.
  // The quantity determines how many pixels to scroll
  // (1 to width-1).
  public bool PairScrollUp(CP_CharImage partner, int quantity)
  {
    int y;
    byte[] backup = new byte[16];

    if (Data == null) { return false; }
    // This accepts 0-7. A quantity of 0 leaves the char unchanged.
    if (quantity < 0 || quantity > 7) { return false; }

    for (y = 0; y < 8; y++) {
      backup[y] = Data[y];   // get the background data (this char)
      if (partner != null) {
        backup[y + 8] = partner.Data[y];  // get the foreground partner
      }
      else
        backup[y + 8] = 0;
    }

    for (y = 0; y < 8; y++) {  // transfer the scrolled data
      // backup holds this char, followed by its partner below. The window starting at row quantity
      // moves the partner's top rows into the bottom.
      Data[y] = backup[y + quantity]; // only these 8 bits are used
    }

    // the partner char shold be passed through to
    // the a method to bring the top 'width' bits back
    // into the bottom of itself.

    return true;
  }

  // This method will perform a pixel scroll down
  public bool PairScrollDown(CP_CharImage partner, int quantity)
  {
    int y;

    byte[] backup = new byte[16];

    if (Data == null) { return false; }
    if (quantity < 0 || quantity > 7) { return false; }

    for (y = 0; y < 8; y++) {
      backup[y + 8] = Data[y];   // get the background data (this char)
      if (partner != null) {
        backup[y] = partner.Data[y];  // get the foreground partner
      }
      else
        backup[y] = 0;
    }

    for (y = 0; y < 8; y++) {
      // backup holds the partner above, followed by this char. The window ending quantity rows
      // early brings the partner's bottom rows in at the top.
      Data[y] = backup[(8 + y) - quantity];
    }

    // the partner char shold be passed through to
    // the a method to bring the top 'width' bits back
    // into the bottom of itself.

    return true;
  }

  // This method will perform the pixel scroll left
  // with the partner being on the right
  public bool PairScrollLeft(CP_CharImage partner, int quantity)
  {
    if (Data == null) { return false; }
    if (quantity < 0 || quantity > 7) { return false; }

    int y;
    for (y = 0; y < 8; y++) {
      // get a copy of the char's image (we will get a left image swap at some point)
      ushort scratch = (ushort)(Data[y] << 8);  // get 8x8 pixel slice (16x8 virtual pixels) with this char's image
      if (partner != null) {
        // High byte is this char and low byte is the right partner. After the shift, the high byte
        // has taken on the partner's leftmost bits. A null partner feeds in zeros.
        scratch += partner.Data[y];   // 16x8 virtual pixels with partner's image on the right
      }

      scratch <<= quantity;

      Data[y] = (byte)((scratch & 0xFF00) >> 8);  // get back the 8x8 slice
    }

    return true;
  }

  // This method will perform the pixel scroll right
  // with the partner being on the left
  public bool PairScrollRight(CP_CharImage partner, int quantity)
  {
    if (Data == null) { return false; }
    if (quantity < 0 || quantity > 7) { return false; }

    int y;
    for (y = 0; y < 8; y++) {
      // get a copy of the char's image (we will get a right image swap at some point)
      ushort scratch = Data[y];  // get 8x8 pixel slice (16x8 virtual pixels) with this char's image as the LSB's
      if (partner != null) {
        // High byte is the left partner and low byte is this char. Shifting right moves the
        // partner's rightmost bits into this char's left edge.
        scratch += (ushort) (partner.Data[y] << 8);   // 16x8 virtual pixels with partner's image on the right
      }

      scratch >>= quantity;

      Data[y] = (byte)(scratch & 0xFF);  // get back the 8x8 slice from the MSB's
    }

    return true;
  }

  // Query if char is multicolour
  public bool IsMulticolour()
  {
    if ((Colour & 0x08) == 0) { return false; }
    return true;
  }

  // Ask if the image is entirely zero'd
  public bool IsClear()
  {
    if (Data == null) { return false; }

    int y;

    for (y = 0; y < 8; y++) {
      if (Data[y] != 0) { return false; }
    }

    return true;
  }

  // Ask if the char is using the one or 2 colours, checking also for multicolour
  public bool UsingNativeColour(bool mcMode)
  {
    if (mcMode) {
      for (int y = 0; y < 8; y++) {
        for (int x = 0; x < 8; x += 2) {
          // Only 11 pairs count, meaning pixels drawn in the char's own colour. Pairs 01 and 10
          // use shared colours.
          if ((Data[y] & (3 << x)) == (3 << x)) { return true; }
        }
      }
    }
    else {
      if (!IsClear()) { return true; }
    }

    return false;
  }

  // Swap over 2 multicolours
  public bool SwapMulticolours(byte c1, byte c2)
  {
    if (Data == null) { return false; }

    c1 = (byte)(c1 & 0x03);  // ensure only range colours are allowed
    c2 = (byte)(c2 & 0x03);

    if (c1 == c2) { return false; }

    for (int y = 0; y < 8; y++) {
      byte temp = Data[y];
      for (int col = 0; col < 4; col++) {
        byte mask = (byte)(3 << (col * 2));
        byte invMask = (byte)(mask ^ 0xFF);
        if (((temp & mask) >> (col * 2)) == c1) {
          temp &= invMask;
          // The result is written back after each pair, and the loop tests the updated temp. This
          // is fine because each pair's mask covers only its own bits.
          temp = (byte)(temp + (byte)(c2 << (col * 2)));
          Data[y] = temp;
        } else if (((temp & mask) >> (col * 2)) == c2) {
          temp &= invMask;
          temp = (byte)(temp + (byte)(c1 << (col * 2)));
          Data[y] = temp;
        }
      }  // for col
    } // for y

    return true;
  }
}  // end of CharImage class
} // end of namespace Chars
