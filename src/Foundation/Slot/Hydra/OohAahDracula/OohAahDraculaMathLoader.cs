namespace RENNOTIA.Foundation.Slot.Hydra.OohAahDracula
{
	/// <summary>
	/// The loader of Ooh Aah Dracula's math text ("OohAahDracula96"): the strips, weight tables,
	/// value lists and pay tables in the form MathLoader reads.
	/// </summary>
	public class OohAahDraculaMathLoader : MathLoader
	{
		public OohAahDraculaMathLoader(string text, bool bUseOptimizedLoader, bool bCompareResults)
			: base(text, bUseOptimizedLoader, bCompareResults)
		{
		}
	}
}
