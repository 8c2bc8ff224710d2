/*
 * Numbers each tutorial type explicitly, from 0 through 19, with None as 20 after them all.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum FirstTimeTutorialTypes
    {
        InitialAsylum = 0,
        FirstTimeTownSquare = 1,
        FirstTimeSlotList = 2,
        FirstTimeBadges = 3,
        FirstTimePlayers = 4,
        FirstTimeAfterlife = 5,
        FirstTimeAfterlifeBonusRound = 6,
        FirstTimeBackToLocation = 7,
        FirstTimeGallery = 8,
        FirstTimeMiniGame = 9,
        SecondTimeMiniGame = 10,
        FirstTimeBadgeEarned = 11,
        FirstTimeBatteryFull = 12,
        FirstTimeStats = 13,
        FinalChallengeAwaits = 14,
        FirstTimeBackButton = 15,
        FirstTimeGalleryButton = 16,
		FirstTimeShowPlayerGalleryButton = 17,
        FirstTimeMiniGameMeter = 18,
        InsufficientFunds = 19,
        /// <summary>
        /// Because every value is written out, the numbers stay fixed even if members are
        /// reordered, and None at 20 sits past all of them.
        /// </summary>
        None = 20
    }
}
