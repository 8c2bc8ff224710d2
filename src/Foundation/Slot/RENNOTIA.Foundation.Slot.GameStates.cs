/*
 * Lists slot game stages from inserting money and placing bets through spins, payouts, free spins,
 * bonuses and special displays, numbered 0 to 13 in declaration order.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum GameStates
    {
        INSERTING_MONEY,
        PLACING_BETS,
        SPINNING_REELS,
        SHOWING_PAYLINES_BEFORE_PAYOUTS,
        SHOWING_PAYOUTS,
        SHOWING_FREE_SPINS_TRIGGERED,
        SHOWING_BONUS_TRIGGERED,
        TRANSITION_OUT_OF_FREE_SPINS,
        TRANSITION_OUT_OF_BONUS,
        DOING_BONUS,
        SHOWING_HAND_PAY_CHECK,
        SHOWING_FIVE_OF_A_KIND,
        SHOWING_HEAT_METER,
        FINISH_SHOWING_FREE_SPINS_TRIGGERED,
    };
}
