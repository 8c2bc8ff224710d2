// MARK: - Import section

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// MARK: - Code

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Manages cash wheel Sliders.
    /// </summary>
    class HSCashWheelSliderManagerController : HSMonoBehaviour
    {
        #region public behaviour
        
        /// <summary>
        /// Name of Asset that will be loaded
        /// </summary>
        [SerializeField]
        private string SliderName = "HSCashWheelSlider";
        
        #endregion

        #region private attributes
        /// <summary>
        /// Defintion used to load assets
        /// </summary>
        [SerializeField]
        private SGAssetServiceLoadRequest SliderAssetLoadRequestDef;
        /// <summary>
        /// Queue of Wins
        /// </summary>
        List<HSCashWheelSliderInfo> SliderQ = new List<HSCashWheelSliderInfo>();
        /// <summary>
        /// Slider currently Active
        /// </summary>
        HSCashWheelSliderController Slider;

        /// <summary>
        /// Returns true if Slider are paused
        /// </summary>
        bool sliderPaused;

        #endregion
        // Use this for initialization
        protected void Start()
        {
    		// Reload events remove the slider instance; slot load and start events pause and
    		// resume the queue.
    		this.Add<HSReloadLobbyEvent>(OnReloadLobby, uint.MaxValue);
    		this.Add<HSReloadGameEvent>(OnReloadGame, uint.MaxValue);
            this.Add<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent, uint.MaxValue);
            this.Add<HSSlotDownloadCancelledEvent>(HandleSlotDownloadCancelled, uint.MaxValue);
            this.Add<HSSlotGameStartedEvent>(HandleSlotGameStarted, uint.MaxValue);
        }

        /// <summary>
        /// Queues a win and tries to show it. Wins reported while paused are dropped, not queued.
        /// </summary>
        public void ShowSlider(long a_WinAmount, string a_WinnerName)
        {
            if (sliderPaused)
            {
                return;
            }

            SliderQ.Add(new HSCashWheelSliderInfo(a_WinAmount, a_WinnerName));
            ShowNextSlide();
        }
        
        /// <summary>
        /// Shows the head of the queue unless paused or busy. Later items wait until OnSliderShown
        /// chains to them.
        /// </summary>
        public void ShowNextSlide()
        {
            if (sliderPaused || SliderQ.Count <= 0)
            {
                return;
            }

            if(Slider == null)
            {
                // The slider is created only when the first win needs it.
                LoadSlider();
                if (Slider == null)
                {
                    // If the asset is not loaded or there are no instances, the whole queue is
                    // discarded.
                    SliderQ.Clear();
                    return;
                }
            }

            // While busy, the item stays queued, and the callback will show it later.
            if(Slider.SliderInAction)
            {
                return;
            }
            //Active Slider
            Slider.gameObject.SetActive(true);
            Slider.ShowSlider(SliderQ[0].WinAmount, SliderQ[0].WinnerName, SliderQ[0].SlotLogo, OnSliderShown);
            // Removed only after it has been handed to the slider.
            SliderQ.RemoveAt(0);
        }

        public void LoadSlider()
        {
            if (this.Client.CashWheel.Instances != null && this.Client.Assets.IsLoaded(SliderName))
            {
                GameObject SliderObject = this.Client.Assets.CreateInstance<GameObject>(SliderName);
                // The controller may sit on a child of the created object.
                this.Slider = SliderObject.GetComponentInChildren<HSCashWheelSliderController>();
            }
        }
        
        /// <summary>
        /// Runs after the slide-out finishes: it hides the slider and then shows the next queued
        /// win.
        /// </summary>
        void OnSliderShown()
        {
            Slider.gameObject.SetActive(false);
            ShowNextSlide();
        }

        private void HandleLoadSlotGameEvent(HSLoadSlotGameEvent evt)
        {
            // Pauses slides while a slot game loads; the start or cancel events resume them.
            sliderPaused = true;
        }

        private void HandleSlotDownloadCancelled(HSSlotDownloadCancelledEvent evt)
        {
            sliderPaused = false;//set pause back to false to show slides again
            ShowNextSlide();
        }

        private void HandleSlotGameStarted(HSSlotGameStartedEvent evt)
        {
            // Resumes and immediately shows any win queued before the pause.
            sliderPaused = false;
            ShowNextSlide();
        }

    	private void OnReloadLobby(HSReloadLobbyEvent evt)
    	{
            // A destroyed component compares equal to null in Unity, so the next ShowNextSlide
            // loads a fresh slider.
            if (Slider != null)
    		    Destroy(Slider.gameObject);
    	}

    	private void OnReloadGame(HSReloadGameEvent evt)
    	{
            if (Slider != null)
    		    Destroy(Slider.gameObject);
    	}

        private void OnDestroy()
        {
    		this.Remove<HSReloadLobbyEvent>(OnReloadLobby);
    		this.Remove<HSReloadGameEvent>(OnReloadGame);
            this.Remove<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent);
            this.Remove<HSSlotDownloadCancelledEvent>(HandleSlotDownloadCancelled);
            this.Remove<HSSlotGameStartedEvent>(HandleSlotGameStarted);
        }
    }
}
