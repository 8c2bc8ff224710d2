/*
 * Game controller for the EightyEightFortunesHD slot. Its Awake runs the base setup, then turns on
 * two static HydraReelSlotGame paychart flags.
 */
using UnityEngine;

using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Framework;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunes;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD {
	public class HDSlotEightyEightFortunesGameController : SGSlotGameController<EightyEightFortunesHDSlotGame> {
		// ----------  CONSTRUCTORS/DESTRUCTORS  ----------
		public HDSlotEightyEightFortunesGameController() : base() { }

		// ----------  LIFECYCLE METHODS  ----------
		protected override void Awake() {
			base.Awake();

			// These flags are static, so they reach beyond this controller instance.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
