using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
  // -
  // - class HSJackpotBetPopup : HSPopup, IHSPopup
  // -
  public class HSJackpotBetPopup : HSPopup, IHSPopup
  {
    #region Public Types

    /// <summary>
    /// Jackpot bet index.
    /// </summary>
    public enum EHSJackpotBetIndices
    {
      /// <summary>
      /// The old dialog reads four slots of DialogDenominationIndices, and a button's a_BetIndex
      /// uses these same values.
      /// </summary>
      MinNotEligible = 0,
      MaxNotEligible = 1,
      MinEligible = 2,
      MaxEligible = 3
    }

    public enum EHSJackpotBetIndicesNew
    {
      /// <summary>
      /// The new dialog reads five slots; any value other than NotEligible counts as qualified.
      /// </summary>
      NotEligible = 0,
      MinEligible = 1,
      LowEligible = 2,
      HighEligible = 3,
      MaxEligible = 4
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the game ID.
    /// </summary>
    /// <value>The game ID.</value>
    public int GameID
    {
      get;
      set;
    }

    /// <summary>
    /// Bet denomination indices shown in the dialog.
    /// </summary>
    public List<int> DialogDenominationIndices
    {
      get;
      set;
    }

    #endregion

    #region Fields

    /// <summary>
    /// Older dialog : 2 fields are visible at a time, old special states: MinNotEligible, MaxNotEligible, MinEligible, MaxEligible
    /// </summary>
    public bool IsNewDialog = false;

    /// <summary>
    /// Bet min to qualify.
    /// </summary>
    public Text m_QualifyMinBet;

    /// <summary>
    /// Bet max to qualify.
    /// </summary>
    public Text m_QualifyMaxBet;

    /// <summary>
    /// Bet min not to qualify.
    /// </summary>
    public Text m_NotQualifyMinBet;

    /// <summary>
    /// Bet max not to qualify.
    /// </summary>
    public Text m_NotQualifyMaxBet;

    /// <summary>
    /// Misnomer - Bet low to qualify - treated as min
    /// </summary>
    public Text m_QualifyLowBet;

    /// <summary>
    /// Misnomer - Bet high to qualify - treated as max
    /// </summary>
    public Text m_QualifyHighBet;

    /// <summary>
    /// Normal payout.
    /// </summary>
    public HSJackpotUpdatePayout m_NormalPayout;

    /// <summary>
    /// Triple payout.
    /// </summary>
    public HSJackpotUpdatePayout m_TriplePayout;

    /// <summary>
    /// Callback on close.
    /// </summary>
    public Action<long> OnCloseCallback;

    /// <summary>
    /// Is the game's jackpot triple or not.
    /// </summary>
    private bool m_IsTriple;

    /// <summary>
    /// Bet amount.
    /// </summary>

    private long m_Bet;

    #endregion

    #region UI callback

    /// <summary>
    /// Raises the state tarnsition event.
    /// </summary>
    public override void OnStateChange()
    {
      if (State == HSPopupState.Opened)
      {
        // init the bet
        m_Bet = Client.Slots.Interface.DefaultBet;

        HSAnalyticsEvent eventAPI = new HSAnalyticsEvent("GameImpression");
        eventAPI.SetProperty("location", "jackpot_bet_dialog");
        Broadcast(eventAPI);

        // set qualify and non qualify values
        if (!IsNewDialog)
        {
          // DialogDenominationIndices must hold at least 4 entries here, or 5 in the new branch,
          // or this throws.
          int index = DialogDenominationIndices[(int)EHSJackpotBetIndices.MinNotEligible];
          // Integer division by 100 turns cents into whole coins and drops the remainder.
          m_NotQualifyMinBet.text = string.Format("{0:#,###0}", this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[index]) / 100);

          index = DialogDenominationIndices[(int)EHSJackpotBetIndices.MaxNotEligible];
          m_NotQualifyMaxBet.text = string.Format("{0:#,###0}", this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[index]) / 100);

          index = DialogDenominationIndices[(int)EHSJackpotBetIndices.MinEligible];
          m_QualifyMinBet.text = string.Format("{0:#,###0}", this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[index]) / 100);

          index = DialogDenominationIndices[(int)EHSJackpotBetIndices.MaxEligible];
          m_QualifyMaxBet.text = string.Format("{0:#,###0}", this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[index]) / 100);
        }
        else // new dialog format, 2 fields are always visible
        {
          int index = DialogDenominationIndices[(int)EHSJackpotBetIndicesNew.NotEligible];
          // The new layout reuses m_NotQualifyMaxBet as its single not-eligible field.
          m_NotQualifyMaxBet.text = string.Format("{0:#,###0}", this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[index]) / 100);

          index = DialogDenominationIndices[(int)EHSJackpotBetIndicesNew.MinEligible];
          m_QualifyMinBet.text = string.Format("{0:#,###0}", this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[index]) / 100);

          index = DialogDenominationIndices[(int)EHSJackpotBetIndicesNew.LowEligible];
          m_QualifyLowBet.text = string.Format("{0:#,###0}", this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[index]) / 100);

          index = DialogDenominationIndices[(int)EHSJackpotBetIndicesNew.HighEligible];
          m_QualifyHighBet.text = string.Format("{0:#,###0}", this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[index]) / 100);

          index = DialogDenominationIndices[(int)EHSJackpotBetIndicesNew.MaxEligible];
          m_QualifyMaxBet.text = string.Format("{0:#,###0}", this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(Client.Slots.Interface.BetAmounts[index]) / 100);
        }

        // A game counts as triple when a "_2" jackpot exists for it; exactly one payout panel is
        // shown.
        m_IsTriple = Client.JackpotController.IsTripleJackpot(GameID);

        // init the payouts
        m_TriplePayout.Init(GameID);
        m_TriplePayout.gameObject.SetActive(m_IsTriple);

        m_NormalPayout.Init(GameID);
        m_NormalPayout.gameObject.SetActive(!m_IsTriple);
      }
    }

    /// <summary>
    /// Button callback for setting the bet.
    /// </summary>
    /// <param name="a_BetIndex">Bet index.</param>
    public void OnBetClick(int a_BetIndex)
    {
      // set the bet
      if (!IsNewDialog)
      {
        // Reads Client.Player.BetAmounts while OnStateChange reads Slots.Interface.BetAmounts;
        // both branches act the same.
        m_Bet = Client.Player.BetAmounts[DialogDenominationIndices[a_BetIndex]];
        Client.Slots.Interface.SetBetPerLineAmounts(Client.Slots.Interface.BetAmounts, m_Bet);
      }
      else
      {
        m_Bet = Client.Player.BetAmounts[DialogDenominationIndices[a_BetIndex]];
        Client.Slots.Interface.SetBetPerLineAmounts(Client.Slots.Interface.BetAmounts, m_Bet);
      }

      // The old layout has two non-qualifying slots, so only MinEligible and MaxEligible count as
      // qualified.
      bool qualified = IsNewDialog
        ? a_BetIndex != (int)EHSJackpotBetIndicesNew.NotEligible
        : (a_BetIndex == (int)EHSJackpotBetIndices.MinEligible ||
           a_BetIndex == (int)EHSJackpotBetIndices.MaxEligible);

      HSAnalyticsEvent eventAPI = new HSAnalyticsEvent("FeatureJackpotsSelection");
      eventAPI.SetProperty("qualified", qualified);
      Broadcast(eventAPI);

      OnClose();
    }

    #endregion    
  }
}
