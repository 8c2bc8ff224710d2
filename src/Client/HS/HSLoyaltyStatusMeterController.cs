using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Status meter for loyalty.
	/// </summary>
	public class HSLoyaltyStatusMeterController : HSMonoBehaviour
	{
		[SerializeField]
		private RectTransform barFill;

		[SerializeField]
		private Text barFillPctText;

		[SerializeField]
		private GameObject[] nextRankObjects;

        [SerializeField]
        private float initialFillWaitAmt = 0.5f;

		private float barFillRateBase = 0.0005f;
		private float barFillRateMax = 0.01f;
		private float barFillAmt = 0.01f;

		[SerializeField]
		private HSParticleSystemController xpFuseParticle;

		[SerializeField]
		private HSParticleSystemController xpFuseSparkParticle;

		[SerializeField]
		private HSParticleSystemController xpProgressParticles;

		/// <summary>
		/// Setup.
		/// </summary>
		protected void Start()
		{
			Add<HSCloseLoyaltyPopupEvent>(HandleCloseLoyaltyPopupEvent);

			Client.LoyaltyPlayerInfoModel.Value.OnUpdated.AddListener(OnLoyaltyInfoChanged);
        }

		/// <summary>
		/// Sets up each new time this obj.
		/// </summary>
		protected void OnEnable()
		{
			DoSetup();
		}

		protected void DoSetup()
		{
			// get points, if any
			var rewardPoints = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.rewardPoints;
		
			var currentStatusModel = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.currentStatusModel;
			if(currentStatusModel != null)
			{
				// check to see if we're at the end of the status path
				var nextStatusModel = 
                    (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId < Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId) 
                    ? Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel 
                    : Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.nextStatusModel;

				if (nextStatusModel != null) {
					// calculate percentage, full if both the player's and the next status points are 0
					float finalScale = 1f;
					// When both point values are 0, the bar shows full. When only the target is 0,
					// the bar also shows full, as the target is already reached.
					if (nextStatusModel.rewardPoints != 0) {
						// otherwise use points, cast to floats
						finalScale = (float)(rewardPoints)/(float)(nextStatusModel.rewardPoints);
					}

					StartCoroutine (FillBar (finalScale));
				} else {
					// fill & disable
					StartCoroutine(FillBar(1f));

					// At the top status there is no next rank, so the bar fills and the next-rank
					// objects are hidden.
					for(int i = 0; i < nextRankObjects.Length; i++)
					{
						nextRankObjects[i].gameObject.SetActive(false);
					}
				}
			}
		}

		protected void HandleCloseLoyaltyPopupEvent(HSCloseLoyaltyPopupEvent evt)
		{
			// pre-emptively stop the FX.
			xpFuseParticle.StopImmediate();
			xpFuseSparkParticle.StopImmediate();
			xpProgressParticles.StopImmediate();
		}

		protected void OnLoyaltyInfoChanged()
		{
			StartCoroutine(HandleLoyaltyInfoChange());
		}

		protected IEnumerator HandleLoyaltyInfoChange()
		{
			// Waiting one frame lets all listeners apply the update first. StopAllCoroutines then
			// also ends any running fill.
			yield return null;
			StopAllCoroutines();
			DoSetup();
		}

		protected void OnDestroy()
		{
			StopAllCoroutines();

			Remove<HSCloseLoyaltyPopupEvent>(HandleCloseLoyaltyPopupEvent);
			Client.LoyaltyPlayerInfoModel.Value.OnUpdated.RemoveListener(OnLoyaltyInfoChanged);
		}

		protected IEnumerator FillBar(float finalScale)
		{
			// set state
			float currentScale = 0f;
			barFill.localScale = new Vector3(currentScale, 1f, 1f);
			barFillPctText.text = "0%";

			float barFillRate = barFillRateBase;

            yield return new WaitForSeconds(initialFillWaitAmt);

			// play fuse particle
			if (xpFuseParticle != null)
				xpFuseParticle.Play();

			// fill
			while(currentScale < finalScale)
			{
				yield return new WaitForSeconds(barFillRate);
				
				currentScale += barFillAmt;

				// clamp
				if(currentScale > finalScale)
				{
					currentScale = finalScale;
				}
					
				barFill.localScale = new Vector3(currentScale, 1f, 1f);
				// The percentage is truncated, so 0.999 shows "99%".
				barFillPctText.text = ((int)(currentScale*100f)).ToString() + "%";

				// speed up at the end
				if(barFillRate < barFillRateMax)
				{
					barFillRate += barFillRateBase;
				}
			}
			
			// stop fuse particle. have to call since stop on fuse depends on duration, ascend messages required fading these transitions out
			if (xpFuseParticle != null)
				xpFuseParticle.Stop();
		}
	}
}
