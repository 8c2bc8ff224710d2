/*
 * Shows a two-column table comparing one loyalty status with the status after it, and lets the
 * player page through the statuses. Start reads the player's status id and the status count from
 * the client's loyalty model and writes the benefit descriptions. The table is first filled one
 * frame later. The left and right buttons move currentID and start a fade-out, refill and fade-in
 * sequence. The doingInfoSwitch flag is shared by the buttons and the coroutine, so a second click
 * during a fade is ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyModuleInfoGridController : HSLoyaltyModuleController
	{
		[SerializeField]
		private Animator infoGridAnimator = null;

		[SerializeField]
		private float fadeOutWait = 0.25f;

		[SerializeField]
		private Text[] currentRankInfoTexts = null;

		[SerializeField]
		private Text[] nextRankInfoTexts = null;

		[SerializeField]
		private Text[] descriptionTexts = null;

		[SerializeField]
		private GameObject ColumnGrayLeft = null;

		[SerializeField]
		private GameObject ColumnGrayRight = null;

		[SerializeField]
		public ColorEvent DisplayLeftStatusColor = null;
		[SerializeField]
		public ColorEvent DisplayLeftStatusTextColor = null;
		[SerializeField]
		public StringEvent DisplayLeftStatusText = null;
		[SerializeField]
		public ColorEvent DisplayRightStatusColor = null;
		[SerializeField]
		public ColorEvent DisplayRightStatusTextColor = null;
		[SerializeField]
		public StringEvent DisplayRightStatusText = null;

		private bool doingInfoSwitch = false;

		/// <summary>
		/// Status id shown in the left column; the right column shows currentID + 1.
		/// </summary>
		private int currentID;
		/// <summary>
		/// Index of the last status, which is the highest id the right column can reach.
		/// </summary>
		private int maxID;

		protected override void Start()
		{
			base.Start();

			currentID = this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId;
			maxID = this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyStatusesModel.Count - 1;

			// Keeps a right-hand column available. With 3 statuses maxID is 2, so a player at
			// status 2 starts with currentID 1, showing statuses 1 and 2.
			if (currentID >= maxID) currentID -= 1;

			if (this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.benefitsDescriptions != null)
			{
				foreach (KeyValuePair<string, string> pair in this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.benefitsDescriptions)
				{
					// Description keys are parsed as slot indexes. A non-numeric key makes
					// int.Parse throw, and a key at or past the array length is skipped.
					if (int.Parse(pair.Key) < descriptionTexts.Length)
						descriptionTexts[int.Parse(pair.Key)].text = " " + pair.Value;
				}
			}

			StartCoroutine(WaitToInitialize());
		}

		public IEnumerator WaitToInitialize()
		{
			// Skip a frame before filling the table.
			yield return null;

			setRankInfoTable();
		}

		public void HandleRightInfoButtonClicked()
		{
			if (!doingInfoSwitch)
			{
				// Stops when the right column would pass the last status. With maxID 2, currentID
				// can rise from 0 to 1 but not to 2.
				if (currentID < maxID - 1)
				{
					currentID += 1;
					StartCoroutine(doInfoSwitch());
				}
			}
		}


		public void HandleLeftInfoButtonClicked()
		{
			if (!doingInfoSwitch)
			{
				if (currentID > 0)
				{
					currentID -= 1;
					StartCoroutine(doInfoSwitch());
				}

			}
		}

		private IEnumerator doInfoSwitch()
		{
			// Set before the first yield so clicks during the whole sequence, about two
			// fadeOutWait periods long, are ignored.
			doingInfoSwitch = true;
			infoGridAnimator.SetTrigger("DoFadeOut");
			yield return new WaitForSeconds(fadeOutWait);
			// The table is refilled while the grid is faded out, so the text change is hidden.
			setRankInfoTable();
			infoGridAnimator.SetTrigger("DoFadeIn");
			yield return new WaitForSeconds(fadeOutWait);
			doingInfoSwitch = false;
		}


		private void setRankInfoTable()
		{
			HSloyaltyStatusModel statusModel = null;

			// Statuses are keyed by the id as a string, such as "1".
			if (this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyStatusesModel.TryGetValue(currentID.ToString(), out statusModel))
			{
				for (int i = 0; i < currentRankInfoTexts.Length; i++)
				{
					string benefitString = null;

					if (statusModel.benefitsDisplay.TryGetValue(i.ToString(), out benefitString))
					{
						Text setText = currentRankInfoTexts[i];
						// The next column gets the same text first, so a slot the next status has
						// no entry for keeps this status's benefit.
						setText.text = nextRankInfoTexts[i].text = benefitString;
					}
				}

				HSloyaltyThemeModel themeModel = null;
				if (statusModel.themes.TryGetValue(statusModel.statusTheme, out themeModel))
				{
					// Stores the looked-up theme on the shared status model. The colors only
					// change when the theme key is found.
					statusModel.theme = themeModel;
					DisplayLeftStatusColor.Invoke(this.Client.ConvertColor(statusModel.theme.itemColor));
					DisplayLeftStatusTextColor.Invoke(this.Client.ConvertColor(statusModel.theme.textColor));
				}

				DisplayLeftStatusText.Invoke(statusModel.name);

				// Grays the column when it shows the player's actual status.
				ColumnGrayLeft.SetActive((statusModel.name == this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.name));
			}

			statusModel = null;

			if (this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyStatusesModel.TryGetValue((currentID + 1).ToString(), out statusModel))
			{
				for (int i = 0; i < nextRankInfoTexts.Length; i++)
				{
					string benefitString = null;

					if (statusModel.benefitsDisplay.TryGetValue(i.ToString(), out benefitString))
						nextRankInfoTexts[i].text = benefitString;
				}

				HSloyaltyThemeModel themeModel = null;
				if (statusModel.themes.TryGetValue(statusModel.statusTheme, out themeModel))
				{
					statusModel.theme = themeModel;
					DisplayRightStatusColor.Invoke(this.Client.ConvertColor(statusModel.theme.itemColor));
					DisplayRightStatusTextColor.Invoke(this.Client.ConvertColor(statusModel.theme.textColor));
				}

				DisplayRightStatusText.Invoke(statusModel.name);

				ColumnGrayRight.SetActive((statusModel.name == this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.name));
			}
			else
			{
				// With no status after currentID, the right texts and label are cleared. Its
				// colors and gray column keep their last values.
				for (int i = 0; i < nextRankInfoTexts.Length; i++)
				{
					nextRankInfoTexts[i].text = string.Empty;
				}

				DisplayRightStatusText.Invoke(string.Empty);
			}
		}
	}
}
