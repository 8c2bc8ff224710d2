namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The machine's coin denomination. The code carries it as an int (m_eCurrentDenomination,
	/// SlotEvent* denom fields) and casts it here; 0, the starting value, is the one-cent coin.
	/// </summary>
	public enum SlotMachineDenominations
	{
		DENOM_1_CENT = 0,
	}
}
