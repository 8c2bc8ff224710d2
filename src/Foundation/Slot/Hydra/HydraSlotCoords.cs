namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Indexes into a Hydra game's base layout list (pList_HydraBaseCoords).
	/// </summary>
	public enum HydraSlotCoords
	{
		/// <summary>
		/// The background rectangle, which the game replaces with its own.
		/// </summary>
		BKG = 0,
		COUNT
	}
}
