using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
  // -
  // - class HSJackpotSliderController : HSMonoBehaviour
  // -
  public class HSJackpotSliderController : HSMonoBehaviour
  {
    #region Fields

    /// <summary>
    /// Jackpot slider dispensable object request.
    /// </summary>
    public SGAssetServiceLoadRequest m_SliderAssetLoadRequestDef;

    /// <summary>
    /// A Sound Effect that is played when the slider is displayed.
    /// </summary>
    public HSSoundInstanceController SoundEffect;

    /// <summary>
    /// The jackpot slider game object.
    /// </summary>
    private HSJackpotSlider m_Slider;

    /// <summary>
    /// The <see cref="HSJackpotSliderInfo"/> queue.
    /// </summary>
    private List<HSJackpotSliderInfo> m_SliderQ = new List<HSJackpotSliderInfo> ();

    /// <summary>
    /// Whether the slider is disabled after entering the game.
    /// </summary>
    private bool sliderPaused;

    /// <summary>
    /// Whether a slide has been handed to the slider and has not yet reported completion.
    /// </summary>
    private bool m_SlideShowing;

    public string jackpotSliderName = "HSJackpotSliderVisual";

    #endregion

    #region Unity

    /// <summary>
    /// Called at the begining.
    /// </summary>
    protected void Start()
    {
      // Registers with uint.MaxValue for every event; OnDestroy removes the same handlers.
      Add<HSReloadLobbyEvent>(OnReloadLobby, uint.MaxValue);
      Add<HSReloadGameEvent>(OnReloadGame, uint.MaxValue);
      Add<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent, uint.MaxValue);
      Add<HSSlotDownloadCancelledEvent>(HandleSlotDownloadCancelled, uint.MaxValue);
      Add<HSSlotGameStartedEvent>(HandleSlotGameStarted, uint.MaxValue);
    }

    /// <summary>
    /// Shows the slider.
    /// </summary>
    /// <param name="a_GameID">Game ID.</param>
    /// <param name="a_Type">Type.</param>
    /// <param name="a_WinAmount">Win amount.</param>
    /// <param name="a_WinnerName">Winner name.</param>
    public void ShowSlider(int a_GameID, EHSJackpotType a_Type, long a_WinAmount, string a_WinnerName)
    {
      // Wins that arrive while paused are dropped, not queued.
      if (sliderPaused)
      {
        return;
      }

      if (m_SliderQ.Count > 0)
      {
        //Sometimes the first slider hangs longer than it should and the next one starts showing before its ready.
        m_SliderQ.Add(new HSJackpotSliderInfo(a_GameID, a_Type, a_WinAmount, a_WinnerName));
      }
      else
      {
        m_SliderQ.Add(new HSJackpotSliderInfo(a_GameID, a_Type, a_WinAmount, a_WinnerName));
      }

      ShowNextSlide();
    }

    /// <summary>
    /// Shows the next slide if pending jackpot slider win.
    /// </summary>
    public void ShowNextSlide()
    {
      // Queued wins stay queued while paused, and ShowNextSlide runs again when the pause ends.
      if (sliderPaused || m_SliderQ.Count <= 0 || Client.VisibleConfigModel.HideJackpotSliders)
      {
        return;
      }

      if (m_Slider == null)
      {
        LoadJackpotSlider();
        // If the asset cannot be created, all pending slides are discarded.
        if (m_Slider == null)
        {
          m_SliderQ.Clear();
          return;
        }
      }

      // The slide still in progress will call OnSliderShown, which shows the next one.
      if (m_SlideShowing || m_Slider.m_SliderInAction)
      {
        return;
      }

      m_Slider.gameObject.SetActive(true);

      if (SoundEffect != null)
      {
        SoundEffect.Play();
      }

      m_SlideShowing = true;
      m_Slider.ShowSlider(m_SliderQ[0].GameID, m_SliderQ[0].JackpotTypeLogo, m_SliderQ[0].WinAmount, m_SliderQ[0].WinnerName, m_SliderQ[0].SlotLogo, OnSliderShown);

      // Removes the entry only after it has been handed to the slider, keeping wins in first-in,
      // first-out order.
      m_SliderQ.RemoveAt(0);
    }

    /// <summary>
    ///  Loads the Jackpot Slider 
    /// </summary>
    public void LoadJackpotSlider()
    {
      if (this.Client.Jackpots != null && this.Client.VisibleConfigModel.JackpotsEnabled && Client.Assets.IsLoaded(jackpotSliderName))
      {
        GameObject sliderPrefab = Client.Assets.CreateInstance<GameObject>(jackpotSliderName);
        m_Slider = sliderPrefab.GetComponentInChildren<HSJackpotSlider>();
      }
    }
    

    /// <summary>
    /// Called when slider shown.
    /// </summary>
    private void OnSliderShown()
    {
      m_SlideShowing = false;
      m_Slider.gameObject.SetActive(false);
      ShowNextSlide();
    }

    private void HandleLoadSlotGameEvent(HSLoadSlotGameEvent evt)
    {
      // Pauses from the moment loading starts until the game starts or the download is cancelled.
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

    /// <summary>
    /// When Lobby is shown, fetch new Jackpot Slider.
    /// </summary>
    /// <param name="evt"></param>
    private void OnReloadLobby(HSReloadLobbyEvent evt)
    {
      if (m_Slider != null)
      {
        // Destroy takes effect at the end of the frame, after which the reference reads as null
        // and the next slide loads a new instance.
        Destroy(m_Slider.gameObject);
        m_SlideShowing = false;
      }
    }

    /// <summary>
    /// When Slot game is shown, fetch new Jackpot Slider.
    /// </summary>
    /// <param name="evt"></param>
    private void OnReloadGame(HSReloadGameEvent evt)
    {
      if (m_Slider != null)
      {
        Destroy(m_Slider.gameObject);
        m_SlideShowing = false;
      }
    }

    private void OnDestroy()
    {
      Remove<HSReloadLobbyEvent>(OnReloadLobby);
      Remove<HSReloadGameEvent>(OnReloadGame);
      Remove<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent);
      Remove<HSSlotDownloadCancelledEvent>(HandleSlotDownloadCancelled);
      Remove<HSSlotGameStartedEvent>(HandleSlotGameStarted);
    }

    #endregion
  }
}
