using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WealthOfTheDragon
{
	[RequireComponent(typeof(WealthOfTheDragonSlotGame))]
	public class SlotWealthOfTheDragonGameController : SGSlotGameController<WealthOfTheDragonSlotGame>
	{
		/// <summary>
		/// The dashboard drives the paycharts, with the game drawn behind them (shared static flags).
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
