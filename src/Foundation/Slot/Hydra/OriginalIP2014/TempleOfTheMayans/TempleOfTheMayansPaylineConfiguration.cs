/*
 * Defines the 25 payline shapes for this five-reel game and a display colour for each line.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
	public class TempleOfTheMayansPaylineConfiguration : PaylineConfiguration {

		public TempleOfTheMayansPaylineConfiguration() {

		}

		protected override void SetPaylineShapes() {
			// Each entry gives the row for reels 1 to 5, with rows 1 to 3. Example: entry 3,
			// {1,2,3,2,1}, drops one row per reel to row 3 on the middle reel and climbs back.
			paylines = new int[25][];

			paylines [0] = new int[]{ 2, 2, 2, 2, 2 };
			paylines [1] = new int[]{ 1, 1, 1, 1, 1 };
			paylines [2] = new int[]{ 3, 3, 3, 3, 3 };
			paylines [3] = new int[]{ 1, 2, 3, 2, 1 };
			paylines [4] = new int[]{ 3, 2, 1, 2, 3 };
			paylines [5] = new int[]{ 1, 1, 2, 3, 3 };
			paylines [6] = new int[]{ 3, 3, 2, 1, 1 };
			paylines [7] = new int[]{ 2, 1, 2, 3, 2 };
			paylines [8] = new int[]{ 2, 3, 2, 1, 2 };
			paylines [9] = new int[]{ 1, 1, 2, 1, 1 };
			paylines [10] = new int[]{ 3, 3, 2, 3, 3 };
			paylines [11] = new int[]{ 2, 1, 1, 1, 2 };
			paylines [12] = new int[]{ 2, 3, 3, 3, 2 };
			paylines [13] = new int[]{ 1, 2, 2, 2, 1 };
			paylines [14] = new int[]{ 3, 2, 2, 2, 3 };
			paylines [15] = new int[]{ 1, 3, 1, 3, 1 };
			paylines [16] = new int[]{ 3, 1, 3, 1, 3 };
			paylines [17] = new int[]{ 2, 2, 1, 2, 2 };
			paylines [18] = new int[]{ 2, 2, 3, 2, 2 };
			paylines [19] = new int[]{ 1, 2, 1, 2, 1 };
			paylines [20] = new int[]{ 3, 2, 3, 2, 3 };
			paylines [21] = new int[]{ 1, 3, 3, 3, 1 };
			paylines [22] = new int[]{ 3, 1, 1, 1, 3 };
			paylines [23] = new int[]{ 2, 2, 2, 1, 1 };
			paylines [24] = new int[]{ 2, 2, 2, 3, 3 };
		}

		protected override void SetPaylineColors() {
			// There are 25 colours, one per payline index in the same order. Components are RGBA
			// floats from 0 to 1, and every alpha is 1.
			paylineColors = new PhantomColor[] {
				new PhantomColor(0.7843137f, 0.15686274f, 0.12549020f, 1),
				new PhantomColor(1, 0.98039216f, 0.16078432f, 1),
				new PhantomColor(0.9019608f, 0.19607843f, 0.44313726f, 1),
				new PhantomColor(0.09411765f, 0.21568628f, 0.007843138f, 1),
				new PhantomColor(0.1254902f, 0.16470589f, 0.98039216f, 1),
				new PhantomColor(0.39215687f, 0.13333334f, 0.6156863f, 1),
				new PhantomColor(0.37254903f, 0.972549f, 0.9843137f, 1),
				new PhantomColor(0.92941177f, 0.4745098f, 0.14901961f, 1),
				new PhantomColor(0.40784314f, 0.9529412f, 0.105882354f, 1),
				new PhantomColor(0.5137255f, 0.29411766f, 0.08235294f, 1),
				new PhantomColor(0.2901961f, 0.54901963f, 0.9607843f, 1),
				new PhantomColor(0.3647059f, 0.16862746f, 0.1254902f, 1),
				new PhantomColor(0.85490197f, 0.85490197f, 0.85490197f, 1),
				new PhantomColor(0.26666668f, 0.11764706f, 0.30980393f, 1),
				new PhantomColor(0.60784316f, 0.59607846f, 0.09803922f, 1),
				new PhantomColor(0.64705884f, 0.12941177f, 0.101960786f, 1),
				new PhantomColor(0, 0.06666667f, 0.4f, 1),
				new PhantomColor(0.39215687f, 0.39215687f, 0.654902f, 1),
				new PhantomColor(0.20784314f, 0.53333336f, 0.49019608f, 1),
				new PhantomColor(1, 1, 0.7529412f, 1),
				new PhantomColor(0.4f, 0.9607843f, 0.4392157f, 1),
				new PhantomColor(0.39215687f, 0.9607843f, 0.7058824f, 1),
				new PhantomColor(0.972549f, 0.9607843f, 0.5568628f, 1),
				new PhantomColor(0.9019608f, 0.35686275f, 0.14509805f, 1),
				new PhantomColor(0.88235295f, 0.2509804f, 0.99607843f, 1),
			};
		}
	}
}
