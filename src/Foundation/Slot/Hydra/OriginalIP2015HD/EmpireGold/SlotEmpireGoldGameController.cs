/*
 * Ties the generic slot controller to EmpireGoldSlotGame and, on Awake, sets three
 * HydraReelSlotGame settings after the base setup runs.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.EmpireGold
{
	public class SlotEmpireGoldGameController: SGSlotGameController<EmpireGoldSlotGame>
	{
		public SlotEmpireGoldGameController () : base () {}
		protected override void Awake()
		{
			base.Awake();
			// These are set through the type rather than an instance, so they are static and apply
			// to every HydraReelSlotGame.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_GraphicsMode = 2;
		}
	}
}
