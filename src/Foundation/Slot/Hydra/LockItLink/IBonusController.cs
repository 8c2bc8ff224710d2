namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// The game a bonus object runs in: the bonus tells it when it is done.
	/// </summary>
	public interface IBonusController
	{
		/// <summary>
		/// The running bonus has finished; the game moves its bonus queue on.
		/// </summary>
		void EndBonus();
	}
}
