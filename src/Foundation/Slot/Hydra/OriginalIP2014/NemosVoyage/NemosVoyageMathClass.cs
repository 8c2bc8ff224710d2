namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.NemosVoyage
{
	/// <summary>
	/// The math model the controller installs for Nemo's Voyage. The game's strips, pays and
	/// free-spin awards are not in the source, so it names no data and adds nothing to the Hydra
	/// math model.
	/// </summary>
	public class NemosVoyageMathClass : HydraPhantomMathModel
	{
		public NemosVoyageMathClass() : base()
		{
		}
	}
}
