/*
 * Binds the generic slot controller to its required slot game component and adds no behavior of
 * its own.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive
{
    [RequireComponent(typeof(HotShotProgressiveSlotGame))]
    public class TeldeRoHotShotProgressiveGameController : SGSlotGameController<HotShotProgressiveSlotGame>   
    {
    }
}
