namespace RENNOTIA.Foundation.Slot
{
    //note that these are also defined on the server, enums could be out of sync
    public static class HydraPickemBonusEnums
    {
        /// <summary>
        /// These must match the server values. The states run in order from STATE_INITIAL through
        /// STATE_PAY_AND_LEAVE, then STATE_LIMBO.
        /// </summary>
        public const int STATE_INITIAL = 0;
        public const int STATE_PLAY_INTRO = 1;
        public const int STATE_ACTIVATE_BUTTONS = 2;
        public const int STATE_WAIT_FOR_PICK = 3;
        public const int STATE_SHOW_PICKED = 4;
        public const int STATE_SHOW_GREY = 5;
        public const int STATE_PLAY_OUTRO = 6;
        public const int STATE_PAY_AND_LEAVE = 7;
        public const int STATE_LIMBO = 8;
    }
}
