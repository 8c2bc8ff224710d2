using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
  /// <summary>
  /// Holds information for the jackpot sliders.
  /// </summary>
  public class HSJackpotSliderInfo
  {
    public int GameID;
    public EHSJackpotType JackpotTypeLogo;
    public long WinAmount;
    public string WinnerName;
    public Sprite SlotLogo;

    public HSJackpotSliderInfo(int a_GameID, EHSJackpotType a_Type, long a_WinAmount, string a_WinnerName)
    {
      GameID = a_GameID;
      JackpotTypeLogo = a_Type;
      WinAmount = a_WinAmount;
      WinnerName = a_WinnerName;
    }
  }

  // -
  // - class HSJackpotSlider : HSAsyncRequestController
  // -
  public class HSJackpotSlider : HSAsyncRequestController
  {
    #region Fields

    /// <summary>
    /// Title.
    /// </summary>
    public GameObject m_Content;

    /// <summary>
    /// The type logo.
    /// </summary>
    public Sprite[] m_TypeLogo;

    /// <summary>
    /// The type background.
    /// </summary>
    public Sprite[] m_TypeBackgroud;

    /// <summary>
    /// The jackpot type logo.
    /// </summary>
    public Image m_JackpotTypeLogo;

    /// <summary>
    /// The background.
    /// </summary>
    public Image m_Background;

    /// <summary>
    /// The win amount.
    /// </summary>
    public Text m_WinAmount;

    /// <summary>
    /// The name of the winner.
    /// </summary>
    public Text m_WinnerName;

    /// <summary>
    /// The slot logo.
    /// </summary>
    public RawImage m_SlotLogo;

    /// <summary>
    /// The slider animator.
    /// </summary>
    public Animator m_SliderAnimator;

    /// <summary>
    /// The slot logo loader.
    /// </summary>
    public HSSlotLogoLoader m_SlotLogoLoader;

    /// <summary>
    /// The in screen duration for the slider.
    /// </summary>
    public float m_InScreenDuration;

    /// <summary>
    /// Slider Shown sound.
    /// </summary>
    public HSSoundInstanceController m_SliderDown;

    /// <summary>
    /// Slider Hide sound.
    /// </summary>
    public HSSoundInstanceController m_SliderUp;

    /// <summary>
    /// Slider Shown sound flag.
    /// </summary>
    private bool m_SoundPlayed = false;

    /// <summary>
    /// Callback when slider shown.
    /// </summary>
    private UnityAction m_OnSliderShown;

    /// <summary>
    /// Whether if the slider is in action or not.
    /// </summary>
    public bool m_SliderInAction = false;

    /// <summary>
    /// Time in screen.
    /// </summary>
    private float m_TimeInScreen = 0.0f;

    #endregion

    #region Methods

    /// <summary>
    /// Shows the slider.
    /// </summary>
    /// <param name="a_GameID">Game ID.</param>
    /// <param name="a_Type">Type.</param>
    /// <param name="a_WinAmount">Win amount.</param>
    /// <param name="a_WinnerName">Winner name.</param>
    /// <param name="a_GameSprite">Logo of slot game</param>
    /// <param name="a_Callback">Callback When slider shown.</param>
    public void ShowSlider(int a_GameID, EHSJackpotType a_Type, long a_WinAmount, string a_WinnerName, Sprite a_GameSprite, UnityAction a_Callback)
    {
      // Calls made while a slide is in progress are dropped; the controller queues and retries.
      if (!m_SliderInAction)
      {
        m_OnSliderShown = a_Callback;
        // The type's int value indexes both sprite arrays, so they must cover every type.
        m_Background.sprite = m_TypeBackgroud[(int)a_Type];

        m_JackpotTypeLogo.sprite = m_TypeLogo[(int)a_Type];
        m_JackpotTypeLogo.gameObject.SetActive(m_JackpotTypeLogo.sprite != null);

        // WinAmount is in cents; scaling by 0.01 shows coins.
        m_WinAmount.text = string.Format("{0:#,###0}", (a_WinAmount * 0.01f));
        m_WinnerName.text = a_WinnerName;

        m_SliderAnimator.SetBool("SliderVisible", true);
        m_SoundPlayed = false;
      }
    }

    /// <summary>
    /// Raises the logo loaded event.
    /// </summary>
    /// <param name="a_Logo">Logo object.</param>
    private void OnLogoLoaded(GameObject a_Logo)
    {
      RawImage logo = a_Logo.GetComponent<RawImage>();
      if (logo != null)
      {
        m_SlotLogo.texture = logo.texture;
        m_SlotLogo.gameObject.SetActive(true);
      }

      m_SliderAnimator.SetBool("SliderVisible", true);
      Destroy(a_Logo);
    }

    /// <summary>
    /// Updates this instance.
    /// </summary>
    private void Update()
    {
      AnimatorStateInfo asi = m_SliderAnimator.GetCurrentAnimatorStateInfo(0);
      // m_SliderInAction becomes true only once the animator actually enters "SliderIn", not when
      // ShowSlider is called.
      if (!m_SliderInAction && asi.IsName("SliderIn"))
      {
        m_SliderInAction = true;
      }

      if (m_SliderInAction)
      {
        if (asi.IsName("SliderIdleIn"))
        {
          if (!m_SoundPlayed && m_SliderDown != null)
          {
            m_SoundPlayed = true;
            m_SliderDown.Play();
          }

          // The timer keeps counting during the hide transition; the flag is set again each frame
          // until the state leaves "SliderIdleIn".
          m_TimeInScreen += Time.deltaTime;
          if (m_TimeInScreen >= m_InScreenDuration)
          {
            m_SliderAnimator.SetBool("SliderVisible", false);
            if (m_SliderUp != null)
            {
              m_SliderUp.Play();
            }
          }
        }
        else if (asi.IsName("SliderIdleOut"))
        {
          // Reset here rather than on show, so each slide gets the full duration.
          m_TimeInScreen = 0;
          m_SliderInAction = false;
          m_SoundPlayed = false;

          if (m_OnSliderShown != null)
          {
            m_OnSliderShown();
          }
        }
      }
    }

    #endregion
  }
}
