/*
 * Holds a colour as unsigned luma Y with signed chroma U and V, and converts it back to RGB with
 * fixed weights, clamping each channel to 0 to 255 and always giving alpha 0xFF through the
 * three-argument ARGB constructor.
 */
namespace Nordevan
{
	public class SOLDENIA_ColourYUV
	{
		public byte Y;
		public sbyte U;
		public sbyte V;


		public SOLDENIA_ColourYUV()
		{
			Y = 0x00;
			V = U = 0x00;
		}
		public SOLDENIA_ColourYUV(byte y, sbyte u, sbyte v)
		{
			Y = y;
			U = u;
			V = v;
		}

		/// <summary>
		/// Creates a copy of the colour instance
		/// </summary>
		/// <returns></returns>
		public SOLDENIA_ColourYUV Copy()
		{
			return new SOLDENIA_ColourYUV(this.Y, this.U, this.V);
		}

		public SOLDENIA_ColourARGB ToColourARGB()
		{
			// Results are truncated toward zero; for example Y=100, U=0, V=10 gives r=111, g=94,
			// b=100.
			int r = (int)((Y) + 1.14f * V);
			int g = (int)((Y) - 0.395f * U - 0.581f * V);
			int b = (int)((Y) + 2.032f * U);
			byte rb = (r < 0) ? (byte)0 : ((r > 255) ? (byte)255 : (byte)r);
			byte gb = (g < 0) ? (byte)0 : ((g > 255) ? (byte)255 : (byte)g);
			byte bb = (b < 0) ? (byte)0 : ((b > 255) ? (byte)255 : (byte)b);

			return new SOLDENIA_ColourARGB(rb, gb, bb);
		}
	}
}
