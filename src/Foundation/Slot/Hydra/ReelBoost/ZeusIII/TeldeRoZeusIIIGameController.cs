/*
 * On startup the ZeusIII game gets a fixed math model: 2, 3, 4 or 5 bonus symbols award 5, 10, 25
 * or 50 free spins, any other count awards none, and a retrigger awards the same as the initial
 * trigger.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoost.ZeusIII
{
    [RequireComponent(typeof(ZeusIIISlotGame))]
    public class TeldeRoZeusIIIGameController : SGSlotGameController<ZeusIIISlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            // Assigned after base.Awake, so it replaces any model set there.
            Slot.mathModel = new ZeusIII96Percent();
        }
    }

    public class ZeusIII96Percent : ZeusIIIMathClass
    {
        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            switch (nBonusSymbols)
            {
                case 2: return 5;
                case 3: return 10;
                case 4: return 25;
                case 5: return 50;
                default: return 0;
            }
        }

        public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
        {
            return this.GetNumberOfInitialFreeSpins(nBonusSymbols);
        }
    }
}
