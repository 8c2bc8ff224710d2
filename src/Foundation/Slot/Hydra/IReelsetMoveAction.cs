namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// An action a reelset mover runs once, when its move starts or ends.
	/// </summary>
	public interface IReelsetMoveAction {
		void PerformAction();
	}
}
