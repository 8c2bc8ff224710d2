/*
 * Sets up a Colossal Wonderland slot game and lets outside requests page through its paytables.
 * Awake sets display flags on the five-reel and colossal-reel game classes, installs the 96
 * percent math model and subscribes three paytable handlers. OnDestroy unsubscribes the same
 * three.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;
using FiveReelsNamedSpace;

namespace RENNOTIA.Foundation.Slot.ColossalWonderland {
	[RequireComponent(typeof(ColossalWonderlandSlotGame))]
	public class TeldeRoColossalWonderlandGameController : SGSlotGameController<ColossalWonderlandSlotGame> {
		
		protected override void Awake ()
		{
			base.Awake ();
			
			// These flags are set on the classes, not on this instance, so they affect every game
			// of those types once this Awake has run.
			OBDERELFiveReelSlotGame.drawSlotInPaycharts = false;
			OBDERELFiveReelSlotGame.useHelpScreenSubRegion = true;
			OBDERELFiveReelSlotGame.CONFIG_ShowRetailDashboardButtons = false;

			OBDERELColossalReelsSlotGame.CONFIG_bUseChangeDenomButton = false;
			OBDERELColossalReelsSlotGame.CONFIG_bDisplayColossalUI = false;
			OBDERELColossalReelsSlotGame.CONFIG_bDisplayInvertedHeatMeter = true;

            this.Slot.mathModel = new ColossalWonderland96Percent();

			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandleNextPaychart);
	        SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePreviousPaychart);
	        SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandleReturnToGamePaychart);
		}

		protected override void OnDestroy()
        {
            base.OnDestroy();

	        // Each removal uses the same event type and handler as its call in Awake, so every
	        // subscription is undone.
	        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandleNextPaychart);
	        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePreviousPaychart);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandleReturnToGamePaychart);
		}

		/// <summary>
		/// Each handler ignores the event's contents and forwards to the matching paychart call on
		/// Slot.
		/// </summary>
		public virtual void HandleNextPaychart(SlotEvent e) {
	        Slot.DoShowNextPaychart();
	    }

	    public virtual void HandlePreviousPaychart(SlotEvent e) {
	        Slot.DoShowPreviousPaychart();
	    }

	    public virtual void HandleReturnToGamePaychart(SlotEvent e) {
	        Slot.DoClosePaycharts();
		}
	}
}
