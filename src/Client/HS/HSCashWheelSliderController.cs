// MARK: - Import section

using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// MARK: - Code

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Slider for wheel info
    /// </summary>
    public class HSCashWheelSliderController: HSMonoBehaviour
    {
        [SerializeField] Text WinAmount;
        [SerializeField] Text WinnerName;

        [SerializeField] Animator SliderAnimator;
         [SerializeField] float InScreenDuration;
         [SerializeField] HSSoundInstanceController SliderDown;
         [SerializeField] HSSoundInstanceController SliderUp;

         /// <summary>
         /// Keeps the down sound to one play per showing.
         /// </summary>
         bool SoundPlayed;

        UnityAction OnSliderShown;
        [HideInInspector]
        public bool SliderInAction;
        /// <summary>
        /// Seconds spent in the SliderIdleIn state. It is reset only when SliderIdleOut is reached.
        /// </summary>
        float TimeInScreen;

        /// <summary>
        /// Ignored while a showing is running. The amount is scaled by 0.01 for display, so 250000
        /// shows as "2,500".
        /// </summary>
        public void ShowSlider(long a_WinAmount, string a_WinnerName, Sprite a_GameSprite, UnityAction a_Callback)
        {
            if(SliderInAction)
            {
                return;
            }
            OnSliderShown = a_Callback;
            WinAmount.text = String.Format("{0:#,###0}", a_WinAmount * 0.01f);
            WinnerName.text = a_WinnerName;
           
            // Starts the in animation. SliderInAction becomes true only once Update sees the
            // SliderIn state.
            SliderAnimator.SetBool("SliderVisible", true);
            SoundPlayed = false;
        }

        /// <summary>
        /// Follows the animator's states: SliderIn marks the slider busy, and SliderIdleIn holds it
        /// on screen for InScreenDuration before setting SliderVisible false. SliderIdleOut frees
        /// it and calls the callback.
        /// </summary>
        void Update ()
        {
            AnimatorStateInfo animatorStateInfo = SliderAnimator.GetCurrentAnimatorStateInfo(0);
            if(!SliderInAction)
            {
                if(animatorStateInfo.IsName("SliderIn"))
                {
                    SliderInAction = true;
                    
                }
            }

            if(SliderInAction)
            {
                if(animatorStateInfo.IsName("SliderIdleIn"))
                {
                    if (!SoundPlayed && SliderDown != null)
                    {
                        SoundPlayed = true;
                        SliderDown.Play();
                    }
                    TimeInScreen += Time.deltaTime;
                    if(TimeInScreen >= InScreenDuration)
                    {
                        SliderAnimator.SetBool("SliderVisible", false);
                        if (SliderUp != null)
                        {
                            SliderUp.Play();
                        }
                    }
                }
                else if(animatorStateInfo.IsName("SliderIdleOut"))
                {
                    // Resetting the state here lets the next ShowSlider call start a fresh
                    // showing.
                    TimeInScreen = 0;
                    SliderInAction = false;
                    SoundPlayed = false;
                    if (OnSliderShown != null)
                    {
                        OnSliderShown();
                    }
                }
            }
        }
    }
}
