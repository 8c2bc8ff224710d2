using UnityEngine;

namespace RENNOTIA.Client.HS
{
  // -
  // - HSJackpotQuickFireController : HSMonoBehaviour; IHSStickerObjectController
  // -
  public class HSJackpotQuickFireController : HSMonoBehaviour, IHSStickerObjectController
  {
    #region Fields

    /// <summary>
    /// Parameters
    /// </summary>
    [HideInInspector]
    public static HSStickerParametersModel StickerParameterModel;

    [SerializeField]
    private HSTournamentsTimerController timer;

    #endregion

    #region Methods

    /// <summary>
    /// Handle when the rolldown timer has ended
    /// </summary>
    public void HandleTimerEnd()
    {
      gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets this sticker object controllers parameters.
    /// </summary>
    /// <param name="parameters">New set of sticker parameters.</param>
    public void SetParameters(HSStickerParametersModel parameters)
    {
      // The static model is shared by all instances and keeps the parameters with the longest
      // RolldownSeconds.
      if (StickerParameterModel == null || parameters.RolldownSeconds > StickerParameterModel.RolldownSeconds)
      {
        StickerParameterModel = parameters;
      }

      if (timer != null)
      {
        // Each instance's own timer still uses the parameters passed in.
        timer.SetTime(parameters.RolldownSeconds);
      }
    }

    #endregion
  }
}
