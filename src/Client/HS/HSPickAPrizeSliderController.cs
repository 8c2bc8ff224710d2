/*
 * Shows one jackpot winner banner and times it through the animator. ShowSlider fills the text and
 * raises SliderVisible unless a slide is already running. Update then follows the animator states:
 * reaching SliderIn marks the slide busy, and SliderIdleIn plays the down sound once and counts
 * time until InScreenDuration lowers the flag. SliderIdleOut clears the state and calls the stored
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;



namespace RENNOTIA.Client.HS
{
	public class HSPickAPrizeSliderController : HSMonoBehaviour
	{
		#region Variables
		[SerializeField] private Text WinAmount;
		[SerializeField] private Text WinnerName;
		[SerializeField] private Animator SliderAnimator;
		/// <summary>
		/// Seconds the banner stays in SliderIdleIn before being sent out.
		/// </summary>
		[SerializeField] private float InScreenDuration;
		[SerializeField] private HSSoundInstanceController SliderDown;
		[SerializeField] private HSSoundInstanceController SliderUp;

        private bool SoundPlayed;

		private UnityAction OnSliderShown;

		[HideInInspector] public bool SliderInAction;

		private float TimeInScreen;
		#endregion

        #region Public Methods
		public void ShowSlider(long a_WinAmount, string a_WinnerName, Sprite a_GameSprite, UnityAction a_Callback)
		{
			if(!SliderInAction)
			{
				OnSliderShown = a_Callback;

				// The amount is in hundredths, so 123456 becomes 1234.56 and is shown as 1,235.
				WinAmount.text = String.Format("{0:#,###0}", (a_WinAmount * 0.01f));
				WinnerName.text = a_WinnerName;

				SliderAnimator.SetBool("SliderVisible", true);

                SoundPlayed = false;
			}
		}
		#endregion

		#region Private Methods
		private void Update()
		{
			AnimatorStateInfo stateInfo = SliderAnimator.GetCurrentAnimatorStateInfo(0);

			if(!SliderInAction && stateInfo.IsName("SliderIn"))
			{
				SliderInAction = true;
			}

			if(SliderInAction)
			{
				if(stateInfo.IsName("SliderIdleIn"))
				{
                    if(!SoundPlayed  && SliderDown != null)
                    {
                        SoundPlayed = true;
                        SliderDown.Play();
                    }

					TimeInScreen += Time.deltaTime;

					if(TimeInScreen >= InScreenDuration)
					{
						SliderAnimator.SetBool("SliderVisible", false);

                        if(SliderUp != null)
                        {
                            SliderUp.Play();
                        }
					}
				} 

				else if(stateInfo.IsName("SliderIdleOut"))
				{
					// Resetting here gives the next ShowSlider a fresh timer and a fresh down
					// sound.
					TimeInScreen = 0;
					SliderInAction = false;
                    SoundPlayed = false;

					if(OnSliderShown != null)
					{
						OnSliderShown();
					}
				}
			}
		}
		#endregion
	}
}
