using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
  // -
  // - class HSJackpotController : HSAsyncRequestController
  // -
  public class HSJackpotController : HSAsyncRequestController
  {
    #region Fields

    /// <summary>
    /// The jackpot win popup.
    /// </summary>
    public HSPopupRequestJackpotWinController m_PopupRequestJackpotWinController;

    /// <summary>
    /// The jackpot slider controller.
    /// </summary>
    public HSJackpotSliderController m_SliderController;

    /// <summary>
    /// Roll rate for payout value, in values per second.
    /// </summary>
    public float m_PayoutUpdateRate = 0.2f;

    /// <summary>
    /// Fractional payout carried between frames, per jackpot key.
    /// </summary>
    private Dictionary<string, double> m_PayoutRemainders = new Dictionary<string, double>();

    #endregion

    #region Unity

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start()
    {
      // Registers this as the client's JackpotController, which HSJackpotBetPopup uses for
      // IsTripleJackpot.
      base.Start();

      SGMonoBehaviourSingleton<HSClient>.Instance.JackpotController = this;

      Client.Jackpots.OnUpdated.AddListener(OnJackpotsChanged);
    }

    /// <summary>
    /// Raises the update event.
    /// </summary>
    void Update()
    {
      UpdatePayout();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Updates the payout as time goes by.
    /// </summary>
    void UpdatePayout()
    {
      if(Client.Jackpots.InstanceDict == null)
      {
        return;
      }
      
      foreach(KeyValuePair<string, HSJackpotInstanceModel> entry in Client.Jackpots.InstanceDict)
      {
        HSJackpotInstanceModel jackpot = entry.Value;
        // Fractions of each frame's increment are carried over, so a RollUp times deltaTime
        // below 1 still adds up across frames. They are kept by key, as an update replaces the
        // instances.
        double remainder;
        m_PayoutRemainders.TryGetValue(entry.Key, out remainder);
        remainder += jackpot.RollUp * Time.deltaTime;
        long whole = (long)remainder;
        jackpot.CurrentPayout += whole;
        m_PayoutRemainders[entry.Key] = remainder - whole;
      }
    }

    /// <summary>
    /// Called when jackpots update.
    /// </summary>
    protected virtual void OnJackpotsChanged()
    {
      if (Client.Jackpots.InstanceDict == null)
      {
        return;
      }

      // Walk the jackpots.
      foreach (HSJackpotInstanceModel jackpot in Client.Jackpots.InstanceDict.Values)
      {
        if (jackpot == null)
        {
          continue;
        }

        // Did we win?
        if (jackpot.SpinResult != null &&
            jackpot.SpinResult.Eligible &&
            jackpot.SpinResult.Win)
        {
          // A win takes priority over the winner slider for the same jackpot.
          ShowJackpotWinPopup(jackpot);

          // LOG ANALYTICS EVENT
          HSAnalyticsEvent eventAPI = new HSAnalyticsEvent("FeatureJackpotsWin");
          Broadcast(eventAPI);

          // Clearing the flags stops the popup from showing again on the next update.
          jackpot.SpinResult.Eligible = false;
          jackpot.SpinResult.Win = false;
        }
        else if (jackpot.LastWinnerName != null)
        {
          // LastWinnerName is cleared only when sliders are visible, so with sliders hidden this
          // logs on every update.
          Log("HSJackpotController::OnJackpotsChanged - Winner! -> " + jackpot.LastWinnerName + ", win -> " + jackpot.LastWinnerPayout);

          // Show the slider.
          if(!Client.VisibleConfigModel.HideJackpotSliders)
          {
            m_SliderController.ShowSlider(jackpot.GameId, GetJackpotType(jackpot.GameId, jackpot.Id), jackpot.LastWinnerPayout, jackpot.LastWinnerName);

            jackpot.LastWinnerName = null;
            jackpot.LastWinnerPayout = 0;
          }
        }
      }
    }

    /// <summary>
    /// Gets the type of the jackpot.
    /// </summary>
    /// <returns>The jackpot type.</returns>
    /// <param name="a_GameId">Game identifier.</param>
    /// <param name="a_Id">Id.</param>
    public EHSJackpotType GetJackpotType(int a_GameId, int a_Id)
    {
      // Id 1 is the base jackpot, labelled Mini (the triple's first tier) when the game also has
      // a "_2" entry; other ids cast directly to the enum.
      if (a_Id == 1)
      {
        return IsTripleJackpot(a_GameId) ? EHSJackpotType.Mini : EHSJackpotType.Normal;
      }
      else
      {
        return (EHSJackpotType)a_Id;
      }

    }

    /// <summary>
    /// Gets the jackpot's minimum needed bet to be eligible for win it.
    /// </summary>
    /// <returns>The jackpot minimum bet.</returns>
    /// <param name="a_GameId">Game identifier.</param>
    public long GetJackpotMinimumBet(int a_GameId)
    {
      // For now, sorting by registration, keep MINOR
      HSJackpotInstanceModel jackpot;
      // Keys are "<gameId>_<jackpotId>". This throws if InstanceDict is null, since no null check
      // exists here.
      if (Client.Jackpots.InstanceDict.TryGetValue(a_GameId + "_1", out jackpot))
      {
        return jackpot.MinimumBet;
      }

      // Returns 0 when the game has no base jackpot.
      return 0;
    }

    /// <summary>
    /// Determines whether this instance is game has jackpot the specified a_GameId.
    /// </summary>
    /// <returns><c>true</c> if this instance is game has jackpot the specified a_GameId; otherwise, <c>false</c>.</returns>
    /// <param name="a_GameId">If set to <c>true</c> a_ game identifier.</param>
    public bool IsGameHasJackpot(int a_GameId)
    {
      if(Client.Jackpots.InstanceDict == null)
      {
        return false;
      }

      return Client.Jackpots.InstanceDict.ContainsKey(a_GameId + "_1");
    }

    /// <summary>
    /// Determines whether this instance is triple jackpot the specified a_GameId.
    /// </summary>
    /// <returns><c>true</c> if this instance is triple jackpot the specified a_GameId; otherwise, <c>false</c>.</returns>
    /// <param name="a_GameId">If set to <c>true</c> a_ game identifier.</param>
    public bool IsTripleJackpot(int a_GameId)
    {
      if (Client.Jackpots.InstanceDict == null)
      {
        return false;
      }

      return Client.Jackpots.InstanceDict.ContainsKey(a_GameId + "_2");
    }

    /// <summary>
    /// Shows the jackpot win popup.
    /// </summary>
    /// <param name="a_jackpotData">Jackpot data.</param>
    private void ShowJackpotWinPopup(HSJackpotInstanceModel a_jackpotData)
    {
      // Unlocks the slot input that is locked below once the win popup closes.
      UnityAction<GameObject> callOnClose = delegate (GameObject obj)
      {
          Broadcast(new HSUnlockSlotInputEvent());
      };

      m_PopupRequestJackpotWinController.GameID = a_jackpotData.GameId;
      m_PopupRequestJackpotWinController.PrizePayout = a_jackpotData.SpinResult.CreditGained;
      m_PopupRequestJackpotWinController.HandleOnClick();
      // OnClose is set only after HandleOnClick has run.
      m_PopupRequestJackpotWinController.OnClose = callOnClose;

      // force the player to collect the jackpot
      Broadcast(new HSLockSlotInputEvent());

      // LOG ANALYTICS EVENT
      HSAnalyticsEvent eventAPI = new HSAnalyticsEvent("FeatureJackpotsCollect");
      // CreditGained is in cents; integer division gives whole coins.
      eventAPI.SetProperty("coins_awarded", a_jackpotData.SpinResult.CreditGained / 100);
      Broadcast(eventAPI);
    }

    #endregion
  }
}
