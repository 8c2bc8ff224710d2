/*
 * Sets the Main and Free reel probability keys and adds FSCount twice.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
	public class ChimneyStacksHDMathModel : HydraPhantomMathModel
	{

		public ChimneyStacksHDMathModel(){
			sReelProbKeys.Add("Main");
			sReelProbKeys.Add("Free");
			sFSKeys.Add("FSCount");
			sFSKeys.Add("FSCount");
		}
	}
}
