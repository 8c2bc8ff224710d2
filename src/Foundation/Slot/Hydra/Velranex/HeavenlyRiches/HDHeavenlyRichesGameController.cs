/*
 * On Awake, runs base setup, then turns on two HydraReelSlotGame flags for dashboard paychart
 * control and rendering the game behind paycharts.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.HeavenlyRiches;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HeavenlyRiches
{
	[RequireComponent(typeof(HeavenlyRichesSlotGame))]
	public class HDHeavenlyRichesGameController : SGSlotGameController<HeavenlyRichesSlotGame> {
		protected override void Awake() {
			base.Awake();
			
			// Both flags are static, so they reach every HydraReelSlotGame.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
