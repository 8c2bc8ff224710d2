namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    /// <summary>
    /// The four ships of the Battleship Spins, smallest first; each has its hit total in the math
    /// data and its sprites and tally keyed by this value.
    /// </summary>
    public enum ShipType
    {
        Patrolboat = 0,
        Destroyer = 1,
        Battleship = 2,
        Carrier = 3,
    }

    /// <summary>
    /// The sprites of a ship's sinking tally: the transition in, the prize text and the exit.
    /// </summary>
    public enum ShipSpriteIDs
    {
        TransitionSprite = 0,
        GritText = 1,
        ExitSprite = 2,
    }

    /// <summary>
    /// The fire button's animations.
    /// </summary>
    public enum FireButtonAnimationTypes
    {
        Open = 0,
        Idle = 1,
        Push = 2,
    }

    /// <summary>
    /// The battle board's prize types, as the pick'em cheat lists them: the four prizes and their
    /// "+1 Pick" forms, which also give one more pick.
    /// </summary>
    public enum BattleBoardPrizeTypes
    {
        Multiplier = 0,
        RandomWilds = 1,
        FullReelWilds = 2,
        Credits = 3,
        MultiplierPlusOnePick = 4,
        RandomWildsPlusOnePick = 5,
        FullReelWildsPlusOnePick = 6,
        CreditsPlusOnePick = 7,
    }
}
