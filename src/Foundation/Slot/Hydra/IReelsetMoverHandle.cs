namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// What ReelsetMoverList.AddMover hands back for a mover it has taken. Callers only keep it.
	/// </summary>
	public interface IReelsetMoverHandle {
	}
}
