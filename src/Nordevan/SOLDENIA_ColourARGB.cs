using System;
using System.Linq;

namespace Nordevan
{
	public class SOLDENIA_ColourARGB
	{
		public byte A;
		public byte R;
		public byte G;
		public byte B;

		public SOLDENIA_ColourARGB()
		{
			A = 0xFF;
			R = G = B = 0x00;
		}
		public SOLDENIA_ColourARGB(byte r, byte g, byte b)
		{
			A = 0xFF;
			R = r;
			G = g;
			B = b;
		}
		/// <summary>
		/// The packed value is in 0xAARRGGBB order, and the alpha byte is taken from it.
		/// </summary>
		public SOLDENIA_ColourARGB(uint argb)
		{
			LoadCompoundValue(argb);
		}

		public void LoadCompoundValue(uint argb)
		{
			A = (byte)((argb & 0xFF000000) >> 24);
			R = (byte)((argb & 0x00FF0000) >> 16);
			G = (byte)((argb & 0x0000FF00) >> 8);
			B = (byte)(argb & 0x000000FF);
		}

		public uint GetCompoundValue()
		{
			uint rv = 0x00000000;
			rv += (uint)A << 24;
			rv += (uint)R << 16;
			rv += (uint)G << 8;
			rv += B;
			return rv;
		}

		/// <summary>
		/// Creates a copy of the colour instance
		/// </summary>
		/// <returns></returns>
		public SOLDENIA_ColourARGB Copy()
		{
			// The copy is always fully opaque, so a non-FF alpha is not carried over.
			return new SOLDENIA_ColourARGB(this.R, this.G, this.B);
		}

		/// <summary>
		/// Adjusts the RGB values together of this colour instance by the value k, with 255 max
		/// </summary>
		/// <param name="k"></param>
		public void AdjustBrightness(int k)
		{
			// k can be negative, and each channel saturates at 0 and 255 instead of wrapping
			// round.
			int rt = ((int)(R + k) < 0x00) ? 0x00 : (((int)(R + k) > 0xFF) ? 0xFF : (int)(R + k));
			int gt = ((int)(G + k) < 0x00) ? 0x00 : (((int)(G + k) > 0xFF) ? 0xFF : (int)(G + k));
			int bt = ((int)(B + k) < 0x00) ? 0x00 : (((int)(B + k) > 0xFF) ? 0xFF : (int)(B + k));

			R = (byte)rt;
			G = (byte)gt;
			B = (byte)bt;
		}
		/// <summary>
		/// Adjusts the RGB values of this colour instance by the values of rk, gk, and bk, with 255 max for each
		/// </summary>
		/// <param name="rk"></param>
		/// <param name="gk"></param>
		/// <param name="bk"></param>
		public void AdjustBrightness(int rk, int gk, int bk)
		{
			int rt = ((int)(R + rk) < 0x00) ? 0x00 : (((int)(R + rk) > 0xFF) ? 0xFF : (int)(R + rk));
			int gt = ((int)(G + gk) < 0x00) ? 0x00 : (((int)(G + gk) > 0xFF) ? 0xFF : (int)(G + gk));
			int bt = ((int)(B + bk) < 0x00) ? 0x00 : (((int)(B + bk) > 0xFF) ? 0xFF : (int)(B + bk));

			R = (byte)rt;
			G = (byte)gt;
			B = (byte)bt;
		}

		/// <summary>
		/// Transforms the colour into an accurate greyscale version.
		/// </summary>
		public void ToGrey()
		{
			// These are the BT.601 luma weights. They sum to 1, so bw stays within 0–255.
			int bw = (int)((double)R * 0.299 + (double)G * 0.587 + (double)B * 0.114);
			R = G = B = (byte)bw;
		}

		public SOLDENIA_ColourHSL ToColourHSL()
		{
			float r = (float)R / 255.0f;
			float g = (float)G / 255.0f;
			float b = (float)B / 255.0f;
			float h, s, l;

			float md = Math.Min( Math.Min( r, g ), b );
			float mx = Math.Max( Math.Max( r, g ), b );
			float dt = mx - md;

			h = 0.0f;
			s = 0.0f;
			l = (mx + md) / 2.0f;
			// When dt is zero, R, G and B are equal, and hue and saturation stay 0.
			if(dt != 0)	// is greyscale value if false
			{
				if(l < 0.5f)
					s = dt / (mx + md);
				else
					s = dt / (2.0f - mx - md);

				if(r == mx)
					h = (g - b) / dt;
				else if(g == mx)
					h = 2.0f + (b - r) / dt;
				else if(b == mx)
					h = 4.0f + (r - g) / dt;
			}
			// Hue sectors are in units of 60 degrees. For example, h = -0.5 gives -30, which wraps
			// to 330. Hue, saturation and lightness are truncated to integers, with saturation and
			// lightness in 0–100.
			int ctrl1 = (int)(h * 60.0f);
			if(ctrl1 < 0)
				ctrl1 += 360;
			else if (ctrl1 > 360)
				ctrl1 -= 360;

			return new SOLDENIA_ColourHSL(ctrl1, (int)(s * 100.0f), (int)(l * 100.0f));
		}

		/// <summary>
		/// Transforms the colour into YUV space, clamping U and V to the sbyte range
		/// </summary>
		public SOLDENIA_ColourYUV ToColourYUV()
		{
			int y = (int)((float)R * 0.299f + (float)G * 0.587f + (float)B * 0.114f);
			// U and V are scaled differences from the luma. For pure blue, y = 29, so u = (255 -
			// 29) × 0.492 = 111. Both are clamped to the sbyte range.
			int u = (int)(((float)B - (float)y) * 0.492f);
			int v = (int)(((float)R - (float)y) * 0.877f);
			byte ub = (y < 0) ? (byte)0 : ((y > 255) ? (byte)255 : (byte)y);
			sbyte sb = (u < -128) ? (sbyte)(-128) : ((u > 127) ? (sbyte)127 : (sbyte)u);
			sbyte db = (v < -128) ? (sbyte)(-128) : ((v > 127) ? (sbyte)127 : (sbyte)v);

			return new SOLDENIA_ColourYUV(ub, sb, db);
		}
	}
}
