/*
 * Holds a colour as integer hue, saturation and lightness and converts it to RGB with the usual
 * HSL formula. HueToRGB computes one channel at a time. The three-argument constructor clamps each
 * value into range, but the public fields can still be set directly. The parameterless constructor
 * gives hue 0 at full saturation and half lightness, which converts to pure red (255, 0, 0).
 */
namespace Nordevan
{
	/// <summary>
	/// In this HSL colour space, H = [0, 359], S = [0, 100] and L = [0, 100].
	/// </summary>
	public class SOLDENIA_ColourHSL {
		public int H;
		public int S;
		public int L;

		public SOLDENIA_ColourHSL() {
			H = 0;
			S = 100;
			L = 50;
		}

		public SOLDENIA_ColourHSL(int h, int s, int l) {
			// Out-of-range values are clamped rather than rejected, so h 400 becomes 359 and s -5
			// becomes 0.
			H = h < 0 ? 0 : (h > 359 ? 359 : h);
			S = s < 0 ? 0 : (s > 100 ? 100 : s);
			L = l < 0 ? 0 : (l > 100 ? 100 : l);
		}

		// Members

		public SOLDENIA_ColourHSL Copy() {
			return new SOLDENIA_ColourHSL(H, S, L);
		}

		public SOLDENIA_ColourARGB ToColourARGB() {
			//If no saturation, pick grey depending on light level
			float h;
			float s;
			float l;
			byte r = 0, g = 0, b = 0;

			h = (float)H / (float)360;
			s = (float)S / (float)100;
			l = (float)L / (float)100;
			if(s == (float)0) {
				// Zero saturation gives a grey whose channels are truncated. Example: L 50 gives
				// (byte)(0.5 * 255) = 127.
				r = g = b = (byte)(l * (float)255);
			} else { //Else sum up its values into three channels
				float v1;
				float v2;
				if(l < (float)0.5) {
					v2 = l * ((float)1 + s);
				} else {
					v2 = l + s - (l * s);
				}
				// Example: for the default colour, v2 = 0.5 * 2 = 1 and v1 = 0.
				v1 = ((float)2 * l) - v2;
				// Red is sampled one third of the hue circle ahead and blue one third behind.
				// HueToRGB wraps those offsets back into 0..1.
				r = (byte)((float)255 * HueToRGB(v1, v2, h + ((float)1 / (float)3)));
				g = (byte)((float)255 * HueToRGB(v1, v2, h));
				b = (byte)((float)255 * HueToRGB(v1, v2, h - ((float)1 / (float)3)));
			}
			return new SOLDENIA_ColourARGB(r, g, b);
		}

		// Members
		private static float HueToRGB(float v1, float v2, float vH) {
			if(vH < (float)0) {
				vH += (float)1;
			}
			if(vH > (float)1) {
				vH -= (float)1;
			}
			// Example: for red at default hue, vH = 1/3 fails this test but passes 2*vH < 1, so
			// red gets v2.
			if(((float)6) * vH < (float)1) {
				return v1 + (v2 - v1) * ((float)6) * vH;
			}
			if(((float)2) * vH < (float)1) {
				return v2;
			}
			if(((float)3) * vH < (float)2) {
				return v1 + (v2 - v1) * (((float)2 / (float)3) - vH) * ((float)6);
			}
			return v1;
		}
	}
}
