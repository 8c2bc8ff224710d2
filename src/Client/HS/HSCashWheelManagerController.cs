// MARK: - Import section

using System;
using System.Collections.Generic;
using UnityEngine;

// MARK: - Code
namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Watches the cash wheel model and caches the current slot's multipliers and wedge values. It
    /// opens the intro, bet and win popups. Entering the lobby registers or drops the other
    /// listeners depending on eligibility, model updates drive the win sliders and win popup, and
    /// slot start opens a bet dialog.
    /// </summary>
    class HSCashWheelManagerController : HSMonoBehaviour
    {
        [SerializeField]
        HSAsyncRequestController CashWheelTopBarRequestController = null;

        [SerializeField]
        HSCashWheelSliderManagerController CashWheelSliderManager = null;

        [SerializeField]
        [HeaderAttribute("Popup request controllers")]
        HSCashWheelPopupRequestController CashWheelIntroPopupRequestController = null;
        [SerializeField]
        HSCashWheelPopupRequestController CashWheelBetPopupRequestController = null;
		[SerializeField]
        HSCashWheelPopupRequestController CashWheelPopupRequestController = null;
        [SerializeField]
        HSPopupRequestController CashWheelNewBetPopupRequestController = null;

        /// <summary>
        /// Taken from the model of the slot being loaded and passed to every popup. They stay null
        /// until an update supplies them.
        /// </summary>
        private List<int> denomMultipliers = null;
        private List<long> wedgeValues = null;
        /// <summary>
        /// Recorded when a slot starts and written back onto the model before the win popup opens.
        /// </summary>
        private long minimumBet = 0;
        
        /// <summary>
        /// True while the update and slot-start listeners are registered, so repeated lobby entries
        /// add them only once.
        /// </summary>
        private bool IsInitialized = false;

        /// <summary>
        /// Shallow copy of Instances that holds the same model objects, so winner fields cleared on
        /// the live models are cleared here too.
        /// </summary>
        Dictionary<string, HSCashWheelInstanceModel> backupModel = null;
    
        // Use this for initialization
        protected void Start()
        {
            // Only the lobby event is registered here; the others are added once the player is
            // found eligible.
            this.Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby, uint.MaxValue);
        }
    
        protected void OnDestroy()
        {
            this.Client.CashWheel.OnUpdated.RemoveListener(HandleCashWheelUpdated);
            this.Remove<HSSlotGameStartedEvent>(HandleEnteredSlot);
            this.Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby);
        }

        protected void HandlePlayerEnteredLobby(HSPlayerEnteredLobbyEvent evnt)
        {
            if (this.Client.CashWheel.Instances != null) //we're eligible for cash wheel
            {
                // Snapshot taken before any update arrives, so the first restore in
                // HandleCashWheelUpdated has a model to fall back on.
                backupModel = new Dictionary<string, HSCashWheelInstanceModel>(this.Client.CashWheel.Instances);

                if (!IsInitialized)
                {
                    this.Client.CashWheel.OnUpdated.AddListener(HandleCashWheelUpdated);
                    this.Add<HSSlotGameStartedEvent>(HandleEnteredSlot, uint.MaxValue);
                }
            
                // The intro shows only when ShowDialog is set and never for first-time users.
                // Clearing the flag makes it show once. The lists passed are whatever an earlier
                // update cached, possibly null.
                if (this.Client.CashWheel.ShowDialog && CashWheelIntroPopupRequestController != null && !this.Client.HSPlayer.firstTimeUser)
                {
                    CashWheelIntroPopupRequestController.Multipliers = denomMultipliers;
                    CashWheelIntroPopupRequestController.wedgeVals = wedgeValues;
                    CashWheelIntroPopupRequestController.HandleOnClick();
                    this.Client.CashWheel.ShowDialog = false;
                }
                IsInitialized = true;
            }
            else
            {
                // Losing eligibility removes the listeners, so a later eligible lobby entry adds
                // them again.
                if (IsInitialized)
                {
                    this.Client.CashWheel.OnUpdated.RemoveListener(HandleCashWheelUpdated);
                    this.Remove<HSSlotGameStartedEvent>(HandleEnteredSlot);
                    IsInitialized = false;
                }
            }
        }
    
        protected void HandleCashWheelUpdated()
        {
            foreach (KeyValuePair<string, HSCashWheelInstanceModel> kvp in this.Client.CashWheel.Instances)
            {
                // A banner is shown for another player's winner. A lost spin, which may carry an
                // empty name and a zero payout, shows none but is cleared and restored the same way.
                bool bWinner = !String.IsNullOrEmpty(kvp.Value.LastWinnerName) && kvp.Value.LastWinnerPayout > 0;
                // Either case clears the winner fields so the same winner is not shown again on
                // the next update.
                if (bWinner ||
                    (kvp.Value.SpinResult != null && kvp.Value.SpinResult.Won == false))
                {
                    if (bWinner && !this.Client.VisibleConfigModel.HideJackpotSliders)
                    {
                        CashWheelSliderManager.ShowSlider(kvp.Value.LastWinnerPayout, kvp.Value.LastWinnerName);
                    }
                    
                    kvp.Value.LastWinnerName = null;
                    kvp.Value.LastWinnerPayout = 0;
                    // Puts back the previous snapshot. The foreach keeps enumerating the
                    // dictionary it started with.
                    this.Client.CashWheel.Instances = backupModel;
                }

                if (this.Client.HSPlayer.slotToLoadData != null && kvp.Value.GameId == this.Client.HSPlayer.slotToLoadData.Id)
                {
                    if (kvp.Value.DenominationMultipliers != null)
                    {
                        // A null list in the model leaves the previously cached one in place.
                        denomMultipliers = kvp.Value.DenominationMultipliers;
                    }
                    if (kvp.Value.WedgeValues != null)
                    {
                        wedgeValues = kvp.Value.WedgeValues;
                    }
                }
                HSCashWheelSpinResultModel sr = kvp.Value.SpinResult;
                // This reads slotToLoadData.Id with the same null check used above.
                if (sr != null && sr.Won && sr.Eligible && sr.CreditsGained > 0 && this.Client.HSPlayer.slotToLoadData != null && kvp.Value.GameId == this.Client.HSPlayer.slotToLoadData.Id)
                {
                    // This is zero until a slot has started and HandleEnteredSlot has recorded a
                    // value.
                    kvp.Value.MinimumBet = minimumBet; // Set the minimum bet for share 
                    if (CashWheelPopupRequestController != null)
                    {
                        CashWheelPopupRequestController.Multipliers = denomMultipliers;
                        CashWheelPopupRequestController.wedgeVals = wedgeValues;
                        // The popup gets its own copy of the spin result.
                        CashWheelPopupRequestController.spinRes = new HSCashWheelSpinResultModel(sr);
                        CashWheelPopupRequestController.HandleOnClick();
                    }
                }
               
                
                // Refreshed after every entry, so each restore uses the state saved at the
                // previous entry or update.
                backupModel = new Dictionary<string, HSCashWheelInstanceModel>(this.Client.CashWheel.Instances);
            }
        }

        /// <summary>
        /// Acts only on the instance whose key equals the loaded slot's id. The loop stops at the
        /// first match.
        /// </summary>
        protected void HandleEnteredSlot(HSSlotGameStartedEvent evnt)
        {
            if (this.Client.CashWheel.Instances == null)
            {
                return;
            }
            
            foreach (KeyValuePair<string, HSCashWheelInstanceModel> kvp in this.Client.CashWheel.Instances)
            {
                if (kvp.Key == this.Client.HSPlayer.slotToLoadData.Id.ToString())
                {
                    minimumBet = kvp.Value.MinimumBet;
                    
                    if (CashWheelTopBarRequestController != null)
                    {
                        CashWheelTopBarRequestController.Trigger();
                    }

                    // The config flag chooses between the older bet popup, which receives the
                    // cached lists, and the newer one, which receives nothing.
                    if (!this.Client.VisibleConfigModel.NewCWBetsDialog)
                    {
                        if (CashWheelBetPopupRequestController != null)
                        {
                            CashWheelBetPopupRequestController.Multipliers = denomMultipliers;
                            CashWheelBetPopupRequestController.wedgeVals = wedgeValues;
                            CashWheelBetPopupRequestController.HandleOnClick();
                        }
                    }
                    else
                    {
                        if (CashWheelNewBetPopupRequestController != null)
                        {
                            CashWheelNewBetPopupRequestController.HandleOnClick();
                        }
                    }

                    break;
                }

            }
            
        }

    
    }

}
