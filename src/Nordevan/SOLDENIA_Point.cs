/*
 * Mutable pair of integer X and Y coordinates, defaulting to the origin.
 */
namespace Nordevan
{
	public class SOLDENIA_Point
	{
		public int X;
		public int Y;

		public SOLDENIA_Point() {
			X = 0;
			Y = 0;
		}
		public SOLDENIA_Point(int x, int y) {
			X = x;
			Y = y;
		}

	}
}
