namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst.DeanMartinsWildPartyHydra
{
	/// <summary>
	/// Dean Martin's Wild Party's math: the base strips ("Main", set 0), the free-spin strips
	/// ("Free", set 1), the pays of pay table 0 and the free spins behind each pick'em prize ID
	/// ("PickFreeSpins", indexed by the prize ID the pick reveals).
	/// </summary>
	public class DeanMartinsWildPartyHydraMathModel : HydraPhantomMathModel
	{
		public const string PICK_FREE_SPINS = "PickFreeSpins";

		public DeanMartinsWildPartyHydraMathModel() : base()
		{
			sReelProbKeys.Add("Main");
			sReelProbKeys.Add("Free");
			sValueKeys.Add(PICK_FREE_SPINS);
		}

		/// <summary>
		/// The free spins the pick'em prize iPrizeID awards.
		/// </summary>
		public int GetFreeSpinsForPick(int iPrizeID)
		{
			return GetArrayListValueAt(PICK_FREE_SPINS, iPrizeID);
		}
	}
}
