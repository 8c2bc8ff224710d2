/*
 * A component that, after its base Awake, sets the required SuperJungleWildSlotGame's math model
 * to a new SuperJungleWildMathModel.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
    [RequireComponent(typeof(SuperJungleWildSlotGame))]
    public class TeldeRoSuperJungleWildGameController : SGSlotGameController<SuperJungleWildSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            Slot.mathModel = new SuperJungleWildMathModel();
        }
    }
}
