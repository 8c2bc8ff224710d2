// MARK: - Import section

using UnityEngine;

// MARK: - Code

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Slider info for a cash wheel win
    /// </summary>
    public class HSCashWheelSliderInfo
    {
        public long WinAmount;
        public string WinnerName;
        public Sprite SlotLogo;
        /// <summary>
        /// SlotLogo is never set here, so it stays null.
        /// </summary>
        public HSCashWheelSliderInfo(long a_WinAmount, string a_WinnerName)
        {
            WinAmount = a_WinAmount;
            WinnerName = a_WinnerName;
        }
    }
}
