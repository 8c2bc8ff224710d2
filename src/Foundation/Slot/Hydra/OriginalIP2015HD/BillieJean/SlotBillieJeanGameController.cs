using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean {
	/**
	 * The game controller is intended to centralize the management of the different
	 * routines interacting with or initializing a particular game.
	 * It is directly concerned with being the first and last routines
	 * called for the game.
	 */
[RequireComponent(typeof(BillieJeanSlotGame))]
	public class SlotBillieJeanGameController : SGSlotGameController<BillieJeanSlotGame>{

 /// <summary>
 /// Runs the base setup first, then sets the shared HydraReelSlotGame flags so that paycharts are
 /// driven from the dashboard and the game stays rendered behind them.
 /// </summary>
 protected override void Awake() {
   base.Awake();
   
   HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
   HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
   
   // The graphics mode is stored as an int, so the enum value is cast.
   HydraReelSlotGame.CONFIG_GraphicsMode = (int)SlotBaseGame.E_GRAPHICS_MODE.ANIMATING;
 }
}
}
