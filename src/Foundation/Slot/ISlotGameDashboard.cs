/*
 * Describes the slot dashboard as read-only values (bets, bankroll, paylines, free and auto spins,
 * messages and spin flags) plus the commands a player's controls can issue.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface ISlotGameDashboard
    {
        long DefaultBet { get; }
        long[] BetAmounts { get; }
        long Bankroll { get; }
        long BetPerLine { get; }
        bool IsMinBet { get; }
        bool IsDefaultBet { get; }
        bool IsMaxBet { get; }
        long TotalBet { get; }
        long WinAmount { get; }
        int PlayedPaylines { get; }
        int TotalPaylines { get; }
        bool IsDoingFreeSpins { get; }
        int FreeSpinsRemaining { get; }
        string LeftMessage { get; }
        string CenterMessage { get; }
        string RightMessage { get; }
        bool DashboardEnabled { get; }
        bool IsAutoSpinning { get; }
        int AutoSpinsRemaining { get; }
        bool IsViewingPaycharts { get; }
        bool IsSpinning { get; }
        bool IsSpinInProgress { get; }
        bool IsDoingSkillStop { get; }

        /// <summary>
        /// Only UseBonusDashboard and CheatsEnabled can be set; every other dashboard value is
        /// read-only here.
        /// </summary>
        bool UseBonusDashboard { get; set; }
        bool EnableDuringPaychartViewing { get; }
        bool CheatsEnabled { get; set; }

        /// <summary>
        /// Takes a long amount, the same type as Bankroll.
        /// </summary>
        void InsertMoney(long bankroll);
        void Spin();
        /// <summary>
        /// count defaults to -1 when the caller gives no number of spins.
        /// </summary>
        void AutoSpin(int count = -1);
        void StopAutoSpinning();
        void PauseAutoSpinning();
        void RestartAutoSpinning();
        void ShowHelp();
        void PreviousHelpPage();
        void HideHelp();
        void NextHelpPage();
        void CashOut();
        void Reset();
        void ToggleCashMode();
        void IncrementBet();
        void DecrementBet();
        void IncrementPaylines();
        void DecrementPayline();
        void MaxBet();
    }
}
