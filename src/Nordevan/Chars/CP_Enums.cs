/*
 * Enumerations naming colouring methods, display modes, keyboard character maps, the sixteen VIC
 * colours and the pen slots used by the char code.
 */
namespace Nordevan.Chars
{
public enum ColouringMethods
    {
    PerMap,
    PerTile,
    PerChar
    }

public enum DisplayModes
    {
    HiRes,
    MCM,
    ECM
    }

public enum KeyCharMap
    {
    None,
    Subscii_x96,
    Subscii_x64,
    Subscii_x48,
    Subscii_x37,
    Ascii_x95,
    PetsciiShifted_x91,
    PetsciiUnshifted_x62,
    C64RomMixed_x91,
    C64RomUpper_x64
    }

/// <summary>
/// Default numbering runs 0 to 15 in declared order, so Green is 5, the colour value set on hires
/// chars elsewhere.
/// </summary>
public enum VicColour
    {
    Black,
    White,
    Red,
    Cyan,
    Purple,
    Green,
    Blue,
    Yellow,
    Orange,
    Brown,
    Pink,
    DarkGrey,
    MidGrey,
    LightGreen,
    LightBlue,
    LightGrey
    }

public enum VicPen
    {
    Bg1,
    Mc1,
    Mc2,
    Chr,
    Bg4
    }
}
