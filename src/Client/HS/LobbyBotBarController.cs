/*
 * Drives the lobby's bottom bar: it shows the bankroll, counts it up when the player's credits
 * rise, and runs the session-bonus countdown each frame until collection is allowed. Start reads
 * the starting credits and registers event handlers; DoDestroy removes the same handlers and
 * player listener and stops the count-up coroutine. sessionBonusReady switches between the
 * countdown and collect states: Update sets it when time runs out, and the bonus collect response
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class LobbyBotBarController : HSAsyncRequestController
	{
		public Text BankrollText;
		public Animator BankrollAnimator;
		public Animator BotBarAnimator;
		public RectTransform LevelBarFill;
		public Text SessionBonusTimer;
		public Button SessionBonusButton;
		public GameObject[] SessionBonusCountdownObjects;
		public GameObject[] FreeCoinsObjects;
		public GameObject BuyCoinsButton;
		public GameObject SaleButton;
		public GameObject SGLogoObject;
		public GameObject LoyaltyBadgeObject;
		/// <summary>
		/// True while the bonus is collectable; Update skips all countdown work while it is set.
		/// </summary>
		private bool sessionBonusReady = false;

		/// <summary>
		/// Credit value the bar is showing or rolling towards; compared with the player's credits
		/// to decide whether to roll up.
		/// </summary>
		private long playerCredits;
		/// <summary>
		/// Once set, credit updates no longer start a roll-up.
		/// </summary>
		private bool gameDownloadComplete = false;

		[SerializeField]
		private HSStorePopupRequestController storePopupRequestController;

		public HSParticleSystemController CoinPurchaseEffect;
		public HSParticleSystemController FreeCoinsEffect;
		public HSSoundInstanceController CollectCoins;

		/// <summary>
		/// Time in seconds a roll-up is spread over, whatever the size of the gain.
		/// </summary>
		public float SecondsToRollup = 3f;

		protected override void Awake() {
			base.Awake ();

			//check if the free coins objects have a ParticleSystemController. If so, if specialfx are off, pause the particles.
			foreach(GameObject freeCoinsObj in FreeCoinsObjects) {
				HSParticleSystemController freeCoinsPSC = freeCoinsObj.GetComponent<HSParticleSystemController>();
				// With special effects off, the free-coins particles are stopped up front so they
				// don't play when these objects are shown.
				if(freeCoinsPSC != null && !Client.SettingsModel.SpecialFX) {
					freeCoinsPSC.Stop();
				}
			}

			//stuff for the sale button
			if(Client.Purchasing.HasSale("buy_coins")) {
				SaleButton.SetActive(true);
				BuyCoinsButton.SetActive(false);
			}

			// A loyalty configuration swaps the logo for the loyalty badge.
			if(Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null) {
				SGLogoObject.SetActive(false);
				LoyaltyBadgeObject.SetActive(true);
			}
		}

		protected override void Start()
		{
			base.Start ();
			// Seeding playerCredits here means only later increases trigger a roll-up.
			playerCredits = Client.HSPlayer.Credits;
			BankrollText.text = (this.Client as HSClient).FormatCredits(playerCredits);

			// Stays off until Update finds the countdown at zero.
			SessionBonusButton.interactable = false;
	
			Add<SGSlotGameDownloadRequest>(HandleGameDownloadRequest, UInt32.MaxValue);
			Add<SGSlotGameLoadRequest>(HandleSlotGameLoadRequest, UInt32.MaxValue);
			Add<HSSessionBonusResponse>(HandleSessionBonusCollectResponse, UInt32.MaxValue);
			Add<HSReloadGameEvent>(HandleReloadGameEvent, UInt32.MaxValue);
			Add<HSPurchaseEvent>(HandlePurchaseComplete, UInt32.MaxValue);
			Add<HSGameDownloadCompleteEvent>(HandleGameDownloadComplete, UInt32.MaxValue);
			Add<HSShowBuyCoinsStorePopupEvent>(HandleShowBuyCoinsStorePopupEvent, UInt32.MaxValue);
			Add<HSReloadLobbyEvent>(HandleReloadLobbyEvent, UInt32.MaxValue);
			Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent, UInt32.MaxValue);

			Client.HSPlayer.OnUpdated.AddListener(HandlePlayerUpdated);
			
			Client.HSPlayer.firstTimeUser = false;
			// A positive welcome bankroll marks the player as a first-time user; otherwise the
			// flag is reset to false.
			if (Client.WelcomeModel.Bankroll > 0)
			{
				Client.HSPlayer.firstTimeUser = true;
			}
		}

		void Update() {
			if(sessionBonusReady) {
				return;
			}

			// Remaining time is SecondsRemaining minus the seconds passed since the model's
			// timestamp, so the timer keeps counting without new server data.
			double fracSecond = (DateTime.Now - Client.SessionBonusModel.timeStamp).TotalSeconds;
			float secondsLeft = Client.SessionBonusModel.SecondsRemaining - (float)fracSecond;

			if(secondsLeft <= 0) {
					sessionBonusReady = true;

					//set the objects that countdown active(false) and the ones that indicate the coins are ready active(true)
					foreach(GameObject countdownObject in SessionBonusCountdownObjects) {
						countdownObject.SetActive(false);
					}
					foreach(GameObject freeCoinsObject in FreeCoinsObjects) {
						freeCoinsObject.SetActive(true);
						HSParticleSystemController ps = freeCoinsObject.GetComponent<HSParticleSystemController>();
						if(ps != null) {
							if(!Client.SettingsModel.SpecialFX) {
								ps.Stop();
							}
							else {
								ps.Play();
							}
						}
					}

					//disable the timer text
					SessionBonusTimer.enabled = false;

					//enable the collect button
					SessionBonusButton.interactable = true;
			}
			else {
					// E.g. 3725.4 seconds left gives 1 hour, 2 minutes and 5 seconds, shown as
					// 1:02:05.
					TimeSpan span = TimeSpan.FromSeconds(secondsLeft);
					SessionBonusTimer.text = string.Format("{0:D1}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
			}
		}

		protected virtual void HandlePlayerEnteredLobbyEvent(HSPlayerEnteredLobbyEvent evt)
		{
			BotBarAnimator.SetTrigger("DoSlideIn");
		}

		/// <summary>
		/// Starting a game download or load tears the bar down along with its handlers.
		/// </summary>
		protected virtual void HandleGameDownloadRequest(SGSlotGameDownloadRequest request)
		{
			DoDestroy();
		}

		protected virtual void HandleSlotGameLoadRequest(SGSlotGameLoadRequest request)
		{
			DoDestroy();
		}

		protected virtual void HandleReloadGameEvent(HSReloadGameEvent request)
		{
			DoDestroy();
		}

		protected void HandleReloadLobbyEvent(HSReloadLobbyEvent request)
		{
			DoDestroy();
		}

		protected virtual void HandlePurchaseComplete(HSPurchaseEvent e)
		{
			if (e.Type == HSPurchaseEventType.Completed && Client.SettingsModel.SpecialFX) {
				CoinPurchaseEffect.Play();
			}
		}

		public override void DoDestroy() 
		{
			Remove<SGSlotGameDownloadRequest>(HandleGameDownloadRequest);
			Remove<SGSlotGameLoadRequest>(HandleSlotGameLoadRequest);
			Remove<HSSessionBonusResponse>(HandleSessionBonusCollectResponse);
			Remove<HSReloadGameEvent>(HandleReloadGameEvent);
			Remove<HSPurchaseEvent>(HandlePurchaseComplete);
			Remove<HSGameDownloadCompleteEvent>(HandleGameDownloadComplete);
			Remove<HSShowBuyCoinsStorePopupEvent>(HandleShowBuyCoinsStorePopupEvent);
			Remove<HSReloadLobbyEvent>(HandleReloadLobbyEvent);
			Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent);
			
			Client.HSPlayer.OnUpdated.RemoveListener(HandlePlayerUpdated);

			// Stops any roll-up still running.
			StopAllCoroutines ();
	
			base.DoDestroy();
		}

		/// <summary>
		/// Only increases start a roll-up; a drop in credits leaves the shown value as it is.
		/// </summary>
		protected virtual void HandlePlayerUpdated()
		{
			if (gameDownloadComplete) return; //don't rolll up the bankroll if the game has downloaded
			if (playerCredits < Client.HSPlayer.Credits)
			{
				StartCoroutine (StartBankrollCountUp (Client.HSPlayer.Credits));
			}
		}

		/// <summary>
		/// Returns the bar to the countdown state, which Update runs until time runs out again.
		/// </summary>
		protected virtual void HandleSessionBonusCollectResponse(HSSessionBonusResponse response) {
			sessionBonusReady = false;
			//set the objects that countdown active(true) and the ones that indicate the coins are ready active(false)
			foreach(GameObject countdownObject in SessionBonusCountdownObjects) {
				countdownObject.SetActive(true);
			}
			foreach(GameObject freeCoinsObject in FreeCoinsObjects) {
				freeCoinsObject.SetActive(false);
			}

			//enable the timer text
			SessionBonusTimer.enabled = true;

			var evt = new HSAnalyticsEvent("SessionBonusCollect");
			// Reports BonusAmount divided by 100, so 50000 is sent as 500.
			evt.SetProperty("coins_awarded", Client.SessionBonusModel.BonusAmount / 100);
			Broadcast(evt);
		}

		protected virtual void HandleGameDownloadComplete(HSGameDownloadCompleteEvent evnt)
		{
			gameDownloadComplete = true;
		}

		protected void HandleShowBuyCoinsStorePopupEvent(HSShowBuyCoinsStorePopupEvent evt)
		{
			storePopupRequestController.HandleOnClick();
		}

		public void CollectSessionBonus() {
			// Acts only when the bonus is ready and the button is present and interactable, so
			// taps after the first do nothing.
			if(sessionBonusReady && SessionBonusButton != null && SessionBonusButton.interactable == true) {
				HSAsyncRequestController btnRequest = SessionBonusButton.GetComponent<HSAsyncRequestController>();
				if(btnRequest != null) {
					btnRequest.Trigger();
					if(Client.SettingsModel.SpecialFX) {
						FreeCoinsEffect.Play();
					}
				}	
				// Turned off even when no request controller is found on the button.
				SessionBonusButton.interactable = false;	
			}
		}

		/// <summary>
		/// Moves the shown credits from playerCredits up to newValue across about SecondsToRollup
		/// seconds, one step per frame.
		/// </summary>
		private IEnumerator StartBankrollCountUp (long newValue)
		{
			var client = (this.Client as HSClient);
			
			var currValue = playerCredits;
			// playerCredits takes the target at once, so an update arriving mid roll-up compares
			// against the new total and only rolls the further gain.
			playerCredits = newValue;
			
			// E.g. going from 700 to 1000 over 3 seconds gives 100 credits per second.
			float bankrollIncriment = (newValue - currValue) / SecondsToRollup;
	
			if (BankrollAnimator != null) { BankrollAnimator.SetBool("ScaleUp", true); }
			if (CoinPurchaseEffect != null)	{ CollectCoins.Play (); }	
					
			while (currValue < newValue)
			{
				// At 100 per second and a 0.016-second frame the step is round(1.6) = 2; Math.Max
				// keeps every step at least 1, so the loop ends even for tiny gains.
				currValue += Math.Max (1L, (long) Math.Round (bankrollIncriment * Time.deltaTime));
	
				if (client && BankrollText != null) {
					BankrollText.text = client.FormatCredits (currValue);
				}
	
				yield return null;
			}
			
			// The last step can pass newValue, so the exact total is written once the loop ends.
			if (client && BankrollText != null) {
				BankrollText.text = client.FormatCredits (newValue);
			}
	
			if (BankrollAnimator != null) { BankrollAnimator.SetBool("ScaleUp", false); }
			if (CoinPurchaseEffect != null) { CoinPurchaseEffect.Stop (); }
			if (FreeCoinsEffect != null) { FreeCoinsEffect.Stop (); }
		}
	}
}
