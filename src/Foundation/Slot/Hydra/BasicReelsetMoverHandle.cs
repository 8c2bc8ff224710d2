namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The handle ReelsetMoverList.AddMover hands back: it names the mover it was made for.
	/// </summary>
	public class BasicReelsetMoverHandle : IReelsetMoverHandle
	{
		private readonly ReelsetMover pMover;

		public BasicReelsetMoverHandle(ReelsetMover mover)
		{
			pMover = mover;
		}

		public ReelsetMover GetMover()
		{
			return pMover;
		}
	}
}
