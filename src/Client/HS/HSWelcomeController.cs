/*
 * Welcome-bonus popup: Start greets the player, sends impression and collect analytics events,
 * then counts the displayed amount up from zero over several frames.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


namespace RENNOTIA.Client.HS
{
	public class HSWelcomeController : HSMonoBehaviour
	{
		[HideInInspector]
		public long welcomeAmount;

		[SerializeField]
		private float SecondsToRollup;

		[SerializeField]
		private Text outputText;

		[SerializeField]
		private Text welcomeText;

		protected void Start()
		{			
			// Runs before the coroutine starts, so the collect event carries welcomeAmount as set
			// on the component, before RollUpWinAmount rescales it.
			OnStartConfigure();
			StartCoroutine(RollUpWinAmount(welcomeAmount));	
		}

		private IEnumerator RollUpWinAmount(long WelcomeAmount)
		{
			long currValue = 0;
			float bankrollIncriment = (welcomeAmount - currValue) / SecondsToRollup;
			// Integer division by 100, so 250099 becomes 2500, which is the target shown.
			welcomeAmount = (long)(WelcomeAmount / 100);
			while (currValue < welcomeAmount) {
				// Each frame adds the rounded product of the rate and deltaTime. The last step can
				// pass the target, so the exact value is written after the loop. The format adds
				// group separators, so 12345 shows as 12,345.
				currValue += (long)Math.Round(bankrollIncriment * Time.deltaTime);
				outputText.text = String.Format("{0:#,###0}", currValue);
				yield return null;
			}
			outputText.text = String.Format("{0:#,###0}", welcomeAmount);
		}
		
		#region Event_handlers
		public void OnStartConfigure()
		{
			if (Client.FacebookService.IsLoggedIn)
			{
				welcomeText.text = "Welcome " + Client.HSPlayer.FirstName + "!";
				HSAnalyticsEvent _impression = new HSAnalyticsEvent("GameImpression");
				_impression.SetProperty("location", "facebook_welcome_dialog");
				Broadcast(_impression);
			}
			else
			{
				welcomeText.text = "Welcome!";
				HSAnalyticsEvent _impression = new HSAnalyticsEvent("GameImpression");
				_impression.SetProperty("location", "welcome_dialog");
				Broadcast(_impression);
			}
			HSAnalyticsEvent collectEvent = new HSAnalyticsEvent("WelcomeBonusCollect");
			collectEvent.SetProperty("coins_awarded", welcomeAmount);
			Broadcast(collectEvent);
		}
		#endregion Event_handlers
	
	}
}
