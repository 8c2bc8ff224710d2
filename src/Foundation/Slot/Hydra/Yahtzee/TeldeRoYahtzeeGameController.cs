namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
    using UnityEngine;

    /// <summary>
    /// Yahtzee game controller.
    /// </summary>
    [RequireComponent(typeof(YahtzeeSlotGame))]
    public class TeldeRoYahtzeeGameController : SGSlotGameController<YahtzeeSlotGame>
    {
    }
}
