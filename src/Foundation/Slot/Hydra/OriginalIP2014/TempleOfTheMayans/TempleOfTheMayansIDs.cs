namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
    /// <summary>
    /// The bonus tasks the game queues: the free spins, the intro shown before them and the tally
    /// shown after the last one. None is 0, which GetCurrentBonusID gives when no bonus runs.
    /// </summary>
    public enum TempleOfTheMayansBonusIDs
    {
        FREE = 1,
        INTRO = 2,
        TALLY = 3
    }

    /// <summary>
    /// The reel sets in the order InitReelSets builds them: the regular set, the free-spin set and
    /// the dummy set that spins with the regular one (its keys are read from it).
    /// </summary>
    public enum TempleOfTheMayansReelSetIDS
    {
        REG = 0,
        FRS = 1,
        DUM = 2
    }

    /// <summary>
    /// Reels of a set. Reels 1 to 4 are the suit reels that turn wild (hearts, spades, clubs,
    /// diamonds) and the reels that turn gold (REEL2 to REEL5); reel 0 holds the reflector.
    /// </summary>
    public enum TempleOfTheMayansReelSetReelIDS
    {
        REEL1 = 0,
        REEL2 = 1,
        REEL3 = 2,
        REEL4 = 3,
        REEL5 = 4,

        HEARTS = 1,
        SPADES = 2,
        CLUBS = 3,
        DIAMONDS = 4
    }

    /// <summary>
    /// Symbol IDs the game looks for by name (see TempleOfTheMayansSlotEnums.SYMBOL_*): the
    /// reflector on reel 0.
    /// </summary>
    public enum TempleOfTheMayansSymbolIDS
    {
        MALE_M10 = TempleOfTheMayansSlotEnums.SYMBOL_REFLECTOR
    }

    /// <summary>
    /// The symbols the game gives a sound or particles by name: the woman, the god and the temple
    /// (winning sounds), the reflector and the doomsday symbol (landing particles).
    /// </summary>
    public enum TempleOfTheMayansSymbolDisplayNames
    {
        FEMALE = TempleOfTheMayansSlotEnums.SYMBOL_FEMALE,
        MALE = TempleOfTheMayansSlotEnums.SYMBOL_GOD,
        TEMPLE = TempleOfTheMayansSlotEnums.SYMBOL_TEMPLE,
        MALE_M10 = TempleOfTheMayansSlotEnums.SYMBOL_REFLECTOR,
        MAYAN_HELMET = TempleOfTheMayansSlotEnums.SYMBOL_DOOMSDAY
    }

    /// <summary>
    /// The shared Original IP celebration voices (OriginalIPBaseAssetMap.pSample_CelebrationVoice)
    /// by what they announce.
    /// </summary>
    public enum OriginalIpCelebrationVoiceIndex
    {
        VOICE_FREESPINS = 0
    }
}
