/*
 * Colour, pen and colouring-method enumerations. VicPen values 0 to 3 index CP_Project.Colours,
 * and VicColour values are stored there as bytes.
 */
namespace CharPad
{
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
        Bgr,
        MC1,
        MC2,
        Chr
    }

    public enum VicColouringMethod
    {
        Global,
        PerTile,
        PerChar
    }
}
