/*
 * Unity controller for the slot game component it requires. On Awake it sets static display
 * options on the reel game, the MoneyBurst game and the transition, then subscribes to bonus and
 * free-spin events. Those events switch SubregionRect between the free-spins rect and the aspect
 * rect. OnDestroy removes the same three listeners.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst.DeanMartinsWildPartyHydra
{
	[RequireComponent(typeof(DeanMartinsWildPartyHydraSlotGame))]
	public class TeldeRoDeanMartinsWildPartyHydraGameController : SGSlotGameController<DeanMartinsWildPartyHydraSlotGame>
	{
	    [SerializeField()] private SGSlotGameSubregionRect m_freeSpinsSubregion;

	    protected SGSlotGameSubregionRect FreeSpinsSubregion
	    {
	        get{return m_freeSpinsSubregion;}
	    }

		protected override void Awake()
		{
			base.Awake();

			HydraReelSlotGame.CONFIG_UsingInGameDashboard = false;
			HydraMoneyBurstSlotGame.CONFIG_bDisplayButtonMouseOvers = false;
			DeanMartinsWildPartyHydraTransition.CONFIG_UseTransitionSubregion = false;
	        // The transition receives the free-spins rect, but CONFIG_UseTransitionSubregion was
	        // set false just above, so the transition does not apply it.
	        DeanMartinsWildPartyHydraTransition.CONFIG_TransitionSubregionRect = FreeSpinsSubregion.Current;

			SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.BONUS_STARTED, OnBonusStarted );
			SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.FREE_SPINS_STARTED,OnFreeSpinsStarted );        
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, OnFreeSpinsEnded);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.BONUS_STARTED,OnBonusStarted );
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.FREE_SPINS_STARTED, OnFreeSpinsStarted );
	        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, OnFreeSpinsEnded);
		}

		public void OnBonusStarted(SlotEvent se)
		{
	        var bonusStartedEvent = se as SlotEventBonusStarted;
			// Only bonus 93 switches to the free-spins subregion; any other bonus keeps the
			// current one.
			if(bonusStartedEvent.bonusID == 93)
			{
				SubregionRect = FreeSpinsSubregion.Current;
			}
		}

		public void OnFreeSpinsStarted(SlotEvent se)
		{
	        SubregionRect = FreeSpinsSubregion.Current;
		}

		protected void OnFreeSpinsEnded(SlotEvent se)
		{
			// Leaving free spins restores the aspect subregion, undoing either handler above.
			SubregionRect = AspectSubregionRect.Current;		
		}
	}
}
