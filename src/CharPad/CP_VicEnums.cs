/*
 * Enumerations for the three colouring methods and the four pens, with explicit values.
 */
namespace CharPad
{
    enum VicColouringMethods
    {
        Global = 0,
        PerTile = 1,
        PerChar = 2
    }

    enum VicPens
    {
        Bgr = 0,
        MC1 = 1,
        MC2 = 2,
        Chr = 3
    }
}
