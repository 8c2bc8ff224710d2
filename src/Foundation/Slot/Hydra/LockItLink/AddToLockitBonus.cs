using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// Something that listens for a notification on behalf of another object while subscribed.
	/// </summary>
	public interface INotificationSubscriber
	{
		void Subscribe();

		void Unsubscribe();
	}

	/// <summary>
	/// Tells the lock-it bonus to read the reels each time the slot event comes (the end of a
	/// spin, before the game queues its bonus rounds).
	/// </summary>
	public class LockitBonusNotificationSubscriber : INotificationSubscriber
	{
		private readonly AddToLockitBonus bonus;
		private readonly SlotEventTypes eventType;

		public LockitBonusNotificationSubscriber(AddToLockitBonus bonus, SlotEventTypes eventType)
		{
			this.bonus = bonus;
			this.eventType = eventType;
		}

		public void Subscribe()
		{
			SlotEventDispatcher.AddSlotEventListener(eventType, HandleNotification);
		}

		public void Unsubscribe()
		{
			SlotEventDispatcher.RemoveSlotEventListener(eventType, HandleNotification);
		}

		private void HandleNotification(SlotEvent e)
		{
			bonus.CheckForAndAddNewLockitCells();
		}
	}

	/// <summary>
	/// The bonus that adds landed lock-it cells to the grid and shows them.
	///
	/// Between rounds every reading starts the grid afresh: when the source shows at least the
	/// minimum number of cells, they are added (and clumped); the game looks at the grid and
	/// queues this bonus (AddAddToLockitBonusToQueue) when the round starts. From then on readings
	/// add the new cells to the grid until Reset ends the round. The bonus runs by the game's
	/// InitAddToLockitBonus and UpdateAddToLockitBonus: it hands the last addition to the visuals
	/// and ends (IBonusController.EndBonus) once they are done.
	/// </summary>
	public class AddToLockitBonus
	{
		private readonly HydraReelsetLockitGridSource source;
		private readonly LockitGrid grid;
		private readonly HydraReelSlotGame.BonusInformation bonusInfo;
		private readonly IBonusController controller;
		private readonly ILockitBonusVisuals visuals;
		private readonly int iMinimumCellsToStart;
		private INotificationSubscriber subscriber;
		private bool bRoundRunning;

		public AddToLockitBonus(HydraReelsetLockitGridSource source, LockitGrid grid, HydraReelSlotGame.BonusInformation bonusInfo, IBonusController controller, ILockitBonusVisuals visuals, int iMinimumCellsToStart)
		{
			this.source = source;
			this.grid = grid;
			this.bonusInfo = bonusInfo;
			this.controller = controller;
			this.visuals = visuals;
			this.iMinimumCellsToStart = iMinimumCellsToStart;
		}

		/// <summary>
		/// The subscriber that triggers the readings; setting one subscribes it (and unsubscribes
		/// the one before).
		/// </summary>
		public INotificationSubscriber Subscriber
		{
			get { return subscriber; }
			set
			{
				if (subscriber != null)
				{
					subscriber.Unsubscribe();
				}
				subscriber = value;
				if (subscriber != null)
				{
					subscriber.Subscribe();
				}
			}
		}

		/// <summary>
		/// Queues the bonus (at the front or the back); the round is running from now on.
		/// </summary>
		public void AddAddToLockitBonusToQueue(PhantomArrayList<HydraReelSlotGame.BonusInformation> theQueue, bool bAddToFrontOfQueue)
		{
			bRoundRunning = true;
			if (bAddToFrontOfQueue)
			{
				theQueue.PushFront(bonusInfo);
			}
			else
			{
				theQueue.PushBack(bonusInfo);
			}
		}

		/// <summary>
		/// Reads the source's cells into the grid (see the class).
		/// </summary>
		public void CheckForAndAddNewLockitCells()
		{
			List<CellContainer> found = source.GetLockitCellContainers();
			if (!bRoundRunning)
			{
				grid.Reset();
				int iCells = 0;
				foreach (CellContainer container in found)
				{
					iCells += container.CellCount;
				}
				if (iCells < iMinimumCellsToStart)
				{
					return;
				}
			}
			grid.AddCells(found, source.GetGridPositions());
		}

		public void InitAddToLockitBonus()
		{
			visuals.AddNewLockits(grid.AddedCells, grid.ConsolidatedCurrentAndAddedCells ?? new List<CellContainer>(), grid.InitialClumpReport);
		}

		public void UpdateAddToLockitBonus()
		{
			if (visuals.IsCompleted())
			{
				controller.EndBonus();
			}
		}

		/// <summary>
		/// Ends the round: an empty grid, nothing shown.
		/// </summary>
		public void Reset()
		{
			bRoundRunning = false;
			grid.Reset();
			visuals.Reset();
		}
	}
}
