/*
 * Queues jackpot winner slides and plays them one at a time through a single slider that is
 * created on first use. ShowSlider appends to the queue and tries to show the next entry, and each
 * finished slide hides the slider and pulls the next one. Loading a slot game pauses the queue and
 * drops new slides; starting the game or cancelling its download resumes it. Lobby or game reloads
 * destroy the slider object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// SlotLogo is not set by this constructor, so it is passed on as null unless it is assigned.
	/// </summary>
	public class HSPickAPrizeSliderInfo
	{
		public long WinAmount;
		public string WinnerName;
		public Sprite SlotLogo;

		public HSPickAPrizeSliderInfo(long a_WinAmount, string a_WinnerName)
		{
			WinAmount = a_WinAmount;
			WinnerName = a_WinnerName;
		}
	}
	
	internal class HSPickAPrizeSliderManagerController : HSMonoBehaviour
	{
		#region Variables
		[SerializeField] private string SliderName = "HSPickAPrizeSlider";
		
		private HSPickAPrizeSliderController Slider;
		/// <summary>
		/// Works first-in first-out: entries are added at the end and taken from index 0.
		/// </summary>
		private List<HSPickAPrizeSliderInfo> SliderQ = new List<HSPickAPrizeSliderInfo>();
		private bool sliderPaused = false;
		#endregion
		
		#region Implemented Event Handlers
		protected void Start()
		{
			// Clean up
			this.Add<HSReloadLobbyEvent>(OnReloadLobby);
			this.Add<HSReloadGameEvent>(OnReloadGame);
			this.Add<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent);
			this.Add<HSSlotDownloadCancelledEvent>(HandleSlotDownloadCancelled);
			this.Add<HSSlotGameStartedEvent>(HandleSlotGameStarted);
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Shows the slider.
		/// </summary>
		/// <param name="a_WinAmount">A_ win amount.</param>
		/// <param name="a_WinnerName">A_ winner name.</param>
		public void ShowSlider(long a_WinAmount, string a_WinnerName)
		{
			// If the sliders should not currently show then don't queue them
			if (sliderPaused)
			{
				return;
			}

			SliderQ.Add(new HSPickAPrizeSliderInfo(a_WinAmount, a_WinnerName));

			ShowNextSlide();
		}
		
		/// <summary>
		/// Shows the next slide.
		/// </summary>
		public void ShowNextSlide()
		{
			// If the sliders should be paused, or no sliders are in the queue
			// then return
			if (sliderPaused || SliderQ.Count <= 0)
			{
				return;
			}

			if(Slider == null)
			{
				// If no slider can be made, the whole queue is discarded.
				LoadSlider();

				if(Slider == null)
				{
					SliderQ.Clear();
					return;
				}
			}
			
			// The entry stays queued, and OnSliderShown retries when the running slide ends.
			if(Slider.SliderInAction)
			{
				return;
			}
			
			Slider.gameObject.SetActive(true);
			Slider.ShowSlider(SliderQ[0].WinAmount, SliderQ[0].WinnerName, SliderQ[0].SlotLogo, OnSliderShown);
			
			SliderQ.RemoveAt(0);
		}
		
		/// <summary>
		/// Loads the slider.
		/// </summary>
		public void LoadSlider()
		{
			// The controller is searched among the children of the newly created object.
			if (this.Client.PickAPrize.Instances != null && Client.Assets.IsLoaded(SliderName))
			{
				GameObject SliderGO;
				SliderGO = Client.Assets.CreateInstance<GameObject>(SliderName);
				Slider = SliderGO.GetComponentInChildren<HSPickAPrizeSliderController>();
			}
		}
		#endregion
		
		#region Event Callbacks
		private void OnSliderShown()
		{
			Slider.gameObject.SetActive(false);
			ShowNextSlide();
		}
		
		private void HandleLoadSlotGameEvent(HSLoadSlotGameEvent evt)
		{
			sliderPaused = true;
		}
		
		private void HandleSlotDownloadCancelled(HSSlotDownloadCancelledEvent evt)
		{
			sliderPaused = false;
			ShowNextSlide();
		}
		
		private void HandleSlotGameStarted(HSSlotGameStartedEvent evt)
		{
			sliderPaused = false;
			ShowNextSlide();
		}
		
		private void OnReloadLobby(HSReloadLobbyEvent evt)
		{
			if(Slider != null)
			{
				// A destroyed object compares equal to null in Unity, so the next ShowNextSlide
				// creates a new slider.
				Destroy(Slider.gameObject);
			}
		}
		
		private void OnReloadGame(HSReloadGameEvent evt)
		{
			if(Slider != null)
			{
				Destroy(Slider.gameObject);
			}
		}
		#endregion
		
		#region Cleanup
		
		private void OnDestroy()
		{
			this.Remove<HSReloadLobbyEvent>( OnReloadLobby );
			this.Remove<HSReloadGameEvent>( OnReloadGame );
			this.Remove<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent);
			this.Remove<HSSlotDownloadCancelledEvent>(HandleSlotDownloadCancelled);
			this.Remove<HSSlotGameStartedEvent>(HandleSlotGameStarted);
		}
		
		#endregion
	}
}
