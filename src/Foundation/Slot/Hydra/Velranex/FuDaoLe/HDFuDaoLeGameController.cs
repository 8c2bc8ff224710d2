/*
 * After base Awake, turns on two static HydraReelSlotGame flags: dashboard-controlled paycharts
 * and rendering the game behind paycharts.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
	[RequireComponent(typeof(FuDaoLeSlotGame))]
	public class HDFuDaoLeGameController : SGSlotGameController<FuDaoLeSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();		
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;				
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
