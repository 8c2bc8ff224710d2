/*
 * Drives the pick-a-prize bet dialog. At Start it looks up the slot's pick-a-prize instance and
 * labels each bet button with its total bet. On a click it sets the chosen bet and sends an
 * analytics event. Button positions map through the instance's DialogDenominationIndices into the
 * slot's BetAmounts, and the first NonQualifyingBet.Count positions count as non-qualifying.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RENNOTIA.Client.Gui.Decorators;

namespace RENNOTIA.Client.HS
{
	public class HSPickAPrizeBetController : HSMonoBehaviour
	{
		/// <summary>
		/// Set by HandleInitManager at Start; OnBetClick reads it, so clicks must come after Start.
		/// </summary>
		protected HSPickAPrizeInstanceModel instance;

		[Header("Inspector Vars")]
		public List<Text> QualifyingBetText;
		public List<Text> NonQualifyingBet;

		protected void Start ()
		{
			this.HandleInitManager();
		}

		//called when the button of a bet is clicked
		public void OnBetClick(int BetIndex)
		{
			// BetIndex picks a denomination index, which picks the line bet; the whole BetAmounts
			// list is passed back with that value selected.
			long denom = ((ISGClient)this.Client).Slots.Interface.BetAmounts[this.instance.DialogDenominationIndices[BetIndex]];
			((ISGClient)this.Client).Slots.Interface.SetBetPerLineAmounts(((ISGClient)this.Client).Slots.Interface.BetAmounts, denom);
			//send analytics
			if (BetIndex > this.NonQualifyingBet.Count - 1)
			{
				// Positions at or past the non-qualifying count qualify: with two non-qualifying
				// labels, 0 and 1 report not qualifying and 2 and up qualifying.
				HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("PickAPrizeQualifying");
				analyticsEvent.SetProperty("slotName", this.Client.HSPlayer.slotToLoadData.ShortName);
				this.Broadcast(analyticsEvent);
			}
			else
			{
				HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("PickAPrizeNotQualifying");
				analyticsEvent.SetProperty("slotName", this.Client.HSPlayer.slotToLoadData.ShortName);
				this.Broadcast(analyticsEvent);
			}
		}

		protected void HandleInitManager()
		{
			// Instances are keyed by the loading slot's Id converted to a string.
			this.instance = this.Client.PickAPrize.Instances[this.Client.HSPlayer.slotToLoadData.Id.ToString()];
			
			//send analytics
			HSAnalyticsEvent analyticsEvent2 = new HSAnalyticsEvent("FeatureImpression");
			analyticsEvent2.SetProperty("name", "PickAPrizeQualifyingBetDialog");
			this.Broadcast(analyticsEvent2);
			
			var lowerCount = QualifyingBetText.Count;
			var upperCount = instance.DialogDenominationIndices.Count;
			var nonQcount = 0;
			// Non-qualifying labels are filled only when there is more than one denomination
			// index; otherwise nonQcount stays 0 and qualifying labels read from index 0. This
			// loop reads index i unchecked, so there must be at least as many indices as
			// non-qualifying labels.
			if (NonQualifyingBet != null && upperCount > 1)
			{
				nonQcount = this.NonQualifyingBet.Count;
				for (int i = 0; i < nonQcount; i++)
				{
					// Total bet for that line bet, divided by 100 and shown with thousands
					// separators, e.g. 1234567 becomes 1,234,567.
					this.NonQualifyingBet[i].text = string.Format ("{0:#,###0}", 
					                                               ((ISGClient)this.Client).Slots.Interface.Slot.GetTotalBetAmountGivenLineBet (
					                                               	((ISGClient)this.Client).Slots.Interface.BetAmounts [this.instance.DialogDenominationIndices[i]]) 
					                                               / 100);
				}
			}
			// Example: three non-qualifying labels and five indices; label 0 reads index 3, label
			// 1 reads index 4, and label 2 is left unchanged.
			for (int i = 0; i < lowerCount; ++i)
			{
				// i + 1 < upperCount keeps labels past the index list blank, and the read uses i +
				// nonQcount, offset past the non-qualifying entries, so that index is bounded too.
				if (this.QualifyingBetText [i] != null && i + 1 < upperCount && i + nonQcount < upperCount)
				{
					this.QualifyingBetText [i].text = string.Format ("{0:#,###0}", 
						((ISGClient)this.Client).Slots.Interface.Slot.GetTotalBetAmountGivenLineBet (
							((ISGClient)this.Client).Slots.Interface.BetAmounts [this.instance.DialogDenominationIndices[i + nonQcount]]) 
							/ 100);
				}
			}
		}
	}
}
