using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// What a game shows while lock-it cells join the grid: AddToLockitBonus hands it each
	/// addition and waits for IsCompleted before ending the bonus.
	/// </summary>
	public interface ILockitBonusVisuals
	{
		/// <summary>
		/// The cells just added (as containers), every clump of the grid after the addition, and
		/// the report of the initial clumping when the addition started the grid (else null).
		/// </summary>
		void AddNewLockits(List<CellContainer> addedCells, List<CellContainer> allClumps, ClumpingReport initialClumpReport);

		/// <summary>
		/// The showing of the last addition is over.
		/// </summary>
		bool IsCompleted();

		/// <summary>
		/// Drops what the last round showed.
		/// </summary>
		void Reset();

		void Update();

		void Draw();
	}
}
