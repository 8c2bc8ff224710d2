using System.Collections.Generic;
using UnityEngine;



namespace RENNOTIA.Client.HS
{
	public class HSPickAPrizeManagerController : HSMonoBehaviour
	{
		#region Variables
		// Intro
		[HeaderAttribute("Intro")]
		[SerializeField] private HSPickAPrizePopupRequestController PickAPrizeIntroPopupRequestController;				// Reference

		// Bet select stage
		[HeaderAttribute("Bet select")]
		[SerializeField] private HSPickAPrizePopupRequestController PickAPrizeBetPopupRequestController;				// Reference
        [SerializeField] private HSPickAPrizePopupRequestController PickAPrizeNewBetPopupRequestController;

		// Pickem stage
		[HeaderAttribute("Pickem")]
		[SerializeField] public HSPickAPrizePopupRequestController PickAPrizePopupRequestController;									// Reference
		[SerializeField] private HSPickAPrizePopupRequestController PickAPrizeTransitionPopupController;			// Reference

		// Slider
		[HeaderAttribute("Slider request controllers")]
		[SerializeField] private HSPickAPrizeSliderManagerController PickAPrizeSliderManager;						// Calls to the slider and passes data to it

		// Top bar request.
		[SerializeField] private HSAsyncRequestController PickAPrizeTopBarRequestController;						// Trigger when game is loaded and have all required assets

		// Minimum bet
		private long minimumBet;			// This is used to pass the minimum bet because we have no way of getting it after wiping the game instance for the pickem

		// Backup model; we keep this in case there is bad data that's sent and we need to recover
		public Dictionary<string,HSPickAPrizeInstanceModel> backupModel;

		private bool IsInitialized;
		#endregion

		#region Properties
		public HSPickAPrizeSpinResultModel spinResult { get; set; }		// this is for the spin results across the Pickem
		#endregion

		// Use this for initialization
		protected void Start ()
		{
			this.Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby);
		}

		/// <summary>
		/// Cleans up all hooks.
		/// </summary>
		protected void OnDestroy()
		{
			this.Client.PickAPrize.OnUpdated.RemoveListener(HandlePickAPrizeUpdated);
			this.Remove<HSSlotGameStartedEvent>(HandleEnteredSlot);
			this.Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby);
		}

		#region Protected Variables
		/// <summary>
		/// Entering the lobby with instance data hooks the update and slot-start handlers.
		/// IsInitialized keeps them from being added twice. If the data is gone, the handlers are
		/// unhooked.
		/// </summary>
		protected void HandlePlayerEnteredLobby (HSPlayerEnteredLobbyEvent evnt)
		{
			if(this.Client.PickAPrize.Instances != null)
			{
				// Takes a snapshot before any update arrives, so a later restore has data to go
				// back to.
				UpdateBackupModel();
				
				if(!IsInitialized)
				{
					this.Client.PickAPrize.OnUpdated.AddListener(HandlePickAPrizeUpdated);
					this.Add<HSSlotGameStartedEvent>(HandleEnteredSlot);
				}
				
				ShowIntroPopup();
				
				IsInitialized = true;
				
			} else if(IsInitialized){
				this.Client.PickAPrize.OnUpdated.RemoveListener(HandlePickAPrizeUpdated);
				this.Remove<HSSlotGameStartedEvent>(HandleEnteredSlot);
				IsInitialized = false;
			}
		}

		/// <summary>
		/// Shows the intro popup.
		/// </summary>
		private void ShowIntroPopup()
		{
			// Check if the data needs it first
			if( PickAPrizeIntroPopupRequestController != null &&
			    this.Client.PickAPrize.ShowDialog &&
			    !this.Client.HSPlayer.firstTimeUser)
			{
				PickAPrizeIntroPopupRequestController.HandleOnClick();		// Trigger the PAP intro dialog
				// Cleared after the intro is shown, so the intro appears only once per ShowDialog
				// flag.
				this.Client.PickAPrize.ShowDialog = false;
			}
		}
		#endregion
		
		#region Protected Methods
		/// <summary>
		/// Only the instance whose key matches the loading slot's Id starts the bet flow. If no key
		/// matches, nothing happens.
		/// </summary>
		protected void HandleEnteredSlot (HSSlotGameStartedEvent evnt)
		{
			foreach(KeyValuePair<string, HSPickAPrizeInstanceModel> instance in this.Client.PickAPrize.Instances)
			{
				if(instance.Key == this.Client.HSPlayer.slotToLoadData.Id.ToString())
				{
					// Save the minimum bet for later, because we will lose it when we exit to the pickem
					minimumBet = instance.Value.MinimumBet;

					// Trigger the top bar assets
					HandleRequestTopBarAssets();
					
					// Start on the slot we enter.
					HandleInitializeBetSelectionPopup();
					
					// Break the loop because we are good
					break;
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Handle the top bar assets private to the bet select screen.
		/// </summary>
		private void HandleRequestTopBarAssets()
		{
			if(PickAPrizeTopBarRequestController != null)
			{
				PickAPrizeTopBarRequestController.Trigger();
			}
		}

		/// <summary>
		/// Initialize the pickem and show the popup.
		/// </summary>
		public void HandleInitializeBetSelectionPopup()
		{
            // The config flag picks between two bet popups. A popup that isn't assigned is skipped
            // silently.
            if (!this.Client.VisibleConfigModel.NewPAPBetsDialog)
            {
                //Old State
                if(PickAPrizeBetPopupRequestController != null)
                {
                    PickAPrizeBetPopupRequestController.HandleOnClick();
                }
            }
            else
            {
                //New State
                if (PickAPrizeNewBetPopupRequestController != null)
                {
                    PickAPrizeNewBetPopupRequestController.HandleOnClick();
                }
            }
		}
		#endregion
		
		#region Event Callbacks
        /// <summary>
        /// Handles the pick a prize updated event.
        /// 
        /// This is a bad implementation but it's necessary given that the instances dictionary is not exposed to dispatches or events and we are nooby
        /// </summary>
		protected void HandlePickAPrizeUpdated()
		{
			// Check through all the instances in the dictionary, then remove irrelevant ones
			foreach(KeyValuePair<string, HSPickAPrizeInstanceModel> instance in this.Client.PickAPrize.Instances)
			{
				// Check it
				CheckForBadDataAndRestore(instance);
                // CheckForBadDataAndRestore may replace Instances with the backup while this loop
                // runs over it.
                CheckSlotPreLoadData(instance);
				
				// Check if the data has a spin result
				CheckSpinResult(instance);

				// Update every time
				UpdateBackupModel();
			}
		}

        private void UpdateBackupModel()
        {
            // A shallow copy: the dictionary is new, but the instance models are shared with the
            // live data. Resetting winner fields later also changes the backup's entries.
            backupModel = new Dictionary<string, HSPickAPrizeInstanceModel>(this.Client.PickAPrize.Instances);
        }

        /// <summary>
        /// Checks slot pre load data.
        /// </summary>
        /// <param name="instance">Instance.</param>
		private void CheckSlotPreLoadData(KeyValuePair<string,HSPickAPrizeInstanceModel> instance)
		{
            // We get the bankroll event immediately for the pickem. Instance remains active for a short while after.
            if (this.Client.HSPlayer.slotToLoadData != null)
            {
                if (instance.Value.GameId == this.Client.HSPlayer.slotToLoadData.Id)
                {
                }
            }
		}

        /// <summary>
        /// Checks the spin result.
        /// </summary>
        /// <param name="instance">Instance.</param>
		private void CheckSpinResult(KeyValuePair<string,HSPickAPrizeInstanceModel> instance)
		{
			HSPickAPrizeSpinResultModel spinResults = instance.Value.SpinResult;
			// All conditions must hold together. The game check requires a slot to be set to load.
			if(spinResults != null &&
                spinResults.Won &&
                spinResults.Eligible &&
                spinResults.CreditsGained > 0 &&
                this.Client.HSPlayer.slotToLoadData != null &&
                instance.Value.GameId == this.Client.HSPlayer.slotToLoadData.Id)
			{
                // Check if the jackpot is greater than 0, because sometimes the backend sends it as soon as the user logs in.
				// Important: Set as always the same as this is not passed when PAP is finished
				instance.Value.MinimumBet = minimumBet;
				
				if(PickAPrizeTransitionPopupController != null)
                {                    
					// Show the transition
					Broadcast(new HSHideBankrollEvent(true));
					Client.Broadcast(new HSHandleDashboardInputToggleEvent(false));
					
                    // The result is copied so the transition popup reads a value that survives
                    // later updates.
                    spinResult = new HSPickAPrizeSpinResultModel(spinResults);

                    // Show the loading spinner while other players finish the game
                    Broadcast (new HSLoadingSpinnerShowEvent("", ""));
					
					// Trigger popup with spin results coming in
					PickAPrizeTransitionPopupController.HandleOnClick();
		   		}
			}
		}

		/// <summary>
		/// Checks for bad data and restores it.
		/// </summary>
		/// <param name="instance">Instance.</param>
		private void CheckForBadDataAndRestore(KeyValuePair<string, HSPickAPrizeInstanceModel> instance)
		{
			// Runs when there is a named winner with a positive payout, or when a spin was lost;
			// only a winner shows a slider.
			bool bWinner = instance.Value.LastWinnerName != null && instance.Value.LastWinnerName != string.Empty && instance.Value.LastWinnerPayout > 0;
			if(bWinner || (instance.Value.SpinResult != null && !instance.Value.SpinResult.Won))
			{
                if (bWinner && !Client.VisibleConfigModel.HideJackpotSliders)
                {
                    PickAPrizeSliderManager.ShowSlider(instance.Value.LastWinnerPayout, instance.Value.LastWinnerName);
                }
                
				// Winner fields are cleared so the same winner does not show a slider again on the
				// next update.
				instance.Value.LastWinnerName = null;
				instance.Value.LastWinnerPayout = 0;

                // Restore the data (if any)
                this.Client.PickAPrize.Instances = backupModel;
			}
		}
		#endregion
	}
}
