/*
 * Sets up the slot game's math model and dashboard flag on startup, then swaps the controller's
 * subregion rect when free spins start and end: the serialized free-spin rect while they run, the
 * aspect rect afterwards.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.NemosVoyage
{
	[RequireComponent(typeof(NemosVoyageSlotGame))]
	public class TeldeRoNemosVoyageGameController : SGSlotGameController<NemosVoyageSlotGame>
	{
		#region public & protected properties

		/// <summary>
		/// Assigned in the Inspector; it must be set, because OnFreeSpinStarted reads Current from
		/// it without a null check.
		/// </summary>
		[SerializeField] private SGSlotGameSubregionRect m_freeSpinSubregionRect;
		protected SGSlotGameSubregionRect FreeSpinSubregionRect { get { return m_freeSpinSubregionRect; } }

		#endregion

		#region object life cycle

		protected override void Awake()
		{
			base.Awake();

			Slot.mathModel = new NemosVoyageMathClass();
			HydraReelSlotGame.CONFIG_UsingInGameDashboard = false;

			// The same handlers are removed in OnDestroy, so the dispatcher stops calling this
			// controller once it is destroyed.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, OnFreeSpinStarted);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, OnFreeSpinEnded);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, OnFreeSpinStarted);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, OnFreeSpinEnded);
		}

		#endregion

		#region event listeners

		public void OnFreeSpinStarted(SlotEvent se)
		{
			SubregionRect = FreeSpinSubregionRect.Current;
		}

		protected void OnFreeSpinEnded(SlotEvent se)
		{
			// Going back to AspectSubregionRect undoes the swap made in OnFreeSpinStarted.
			SubregionRect = AspectSubregionRect.Current;
		}

		#endregion
	}
}
