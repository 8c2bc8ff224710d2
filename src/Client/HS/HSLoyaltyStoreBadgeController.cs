/*
 * Fills the store badge at start using the bonus stored under key "0" of the player's actual
 * status. A bonus of zero or less switches to the next status with "Earn" wording; otherwise the
 * badge keeps "You've earned" wording. The chosen status's theme colour tints the texts. Without a
 * player status model, the badge hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Highlight current status.
	/// </summary>
	public class HSLoyaltyStoreBadgeController : HSMonoBehaviour
	{
		[SerializeField]
		private Text ColoredStatus;

		[SerializeField]
		private Text StatusText;

		[SerializeField]
		private Text pctText;

		[SerializeField]
		private Text topText;

		[SerializeField]
		private Text botText;

		protected void Start()
		{
			if (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel != null) {
				var statusModel = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel;

				if (statusModel == null) 
					return;

				// check if points value if greater than 0, show progress, if not show earning
                string bonusPts = null;
                if (statusModel.benefitsDisplay.TryGetValue("0", out bonusPts))
                {
                    // The percent sign is stripped before parsing. "15%" gives 15, which selects
                    // the earned wording, while "0%" gives 0 and selects the earn wording.
                    int bonus = int.Parse(bonusPts.Replace("%", string.Empty));
        			if (bonus <= 0) {
        				topText.text = "Earn";
        				botText.text = "ON PURCHASES WHEN YOU REACH";
        				
        				// show next status, if current is zero, else current status
                        statusModel = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.nextStatusModel;
                        statusModel.benefitsDisplay.TryGetValue("0", out bonusPts);
        			} else {
        				topText.text = "You've earned";
        				botText.text = "ON EVERY PURCHASE WITH";
        			}

                    Color theme = Client.ConvertColor(statusModel.theme.textColor);
                    // The percentage text changes only when the chosen status has a "0" bonus
                    // entry.
                    if (bonusPts != null)
                    {
				        pctText.text = bonusPts;
				        pctText.color = theme;
                    }

				    ColoredStatus.text = statusModel.name.ToUpper();
				    ColoredStatus.color = theme;
				    StatusText.color = theme;
                }
			} 
			else {
				gameObject.SetActive (false);
			}
		}
	}
}
