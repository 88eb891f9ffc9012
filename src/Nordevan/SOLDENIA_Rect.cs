using System;

namespace Nordevan
{
    public class SOLDENIA_Rect
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        /// <summary>
        /// Constructor
        /// </summary>
        public SOLDENIA_Rect()
        {
            X = Y = Width = Height = 0;
        }
        /// <summary>
        /// Constructor: Sets all values
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public SOLDENIA_Rect(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Constructor: Initialises the rectangle based on given Points, read as diagonal corners
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public SOLDENIA_Rect(SOLDENIA_Point p1, SOLDENIA_Point p2)
        {
            // The corners can be given in either order; the smaller coordinate becomes the origin.
            X = (p1.X > p2.X) ? p2.X : p1.X;
            Y = (p1.Y > p2.Y) ? p2.Y : p1.Y;
            // The size is inclusive. For example, corners (2,3) and (5,3) give a width of 4 and a
            // height of 1, so a single point gives a 1x1 rectangle.
            Width = Math.Abs(p2.X - p1.X) + 1; // Width is +1 for the index position being region size
            Height = Math.Abs(p2.Y - p1.Y) + 1;
        }

        /// <summary>
        /// Gets the area of the rectangle as int
        /// </summary>
        /// <returns></returns>
        public int GetArea()
        {
            return Height * Width;
        }
    }

}
