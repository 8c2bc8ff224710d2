/*
 * Unity controller that, on Awake, runs the base setup and then sets static Hydra reel options for
 * HD graphics and dashboard-controlled paycharts.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WrathOfKhan
{
  /// <summary>
  /// Unity adds the required game component automatically if it is missing.
  /// </summary>
  [RequireComponent(typeof(WrathOfKhanSlotGame))]
  public class HDSlotWrathOfKhanGameController : SGSlotGameController<WrathOfKhanSlotGame>
  {
    protected override void Awake()
    {
      base.Awake();
      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
      HydraReelSlotGame.CONFIG_GraphicsMode = HydraReelSlotGame.GraphicsMode.HD;
    }
  }
}
