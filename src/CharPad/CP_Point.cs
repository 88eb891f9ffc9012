/*
 * A mutable pair of integer X and Y coordinates, zero by default.
 */
namespace CharPad
{
    public class CP_Point
    {
        public int X;
        public int Y;

        public CP_Point()
        {
            X = 0;
            Y = 0;
        }

        public CP_Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
