namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.Clue {
	using UnityEngine;

	/*
	This is an interface class from the SGKIT to the game logic that is specific to the SlotClueGame.

	You should only need to modify the Awake() function to make this game work.
	*/
	[RequireComponent(typeof(ClueSlotGame))]
	public class SlotClueGameController : SGSlotGameController<ClueSlotGame> {
		#region Unity lifecycle.
		/// <summary>
		/// Sets the shared Hydra reel options once, on Awake, so they are in place before any Start
		/// or reel code reads them.
		/// </summary>
		protected override void Awake() {
			// The base Awake runs first, then the static Hydra options below are set.
			base.Awake();

			// Immediately setup the Hydra game.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			// Graphics mode 2 is used as a fixed value.
			HydraReelSlotGame.CONFIG_GraphicsMode = 2;
		}
		#endregion
	}
}
