/*
 * Initializes the jackpot payout display once at start, using the ID of the nearest
 * HSStickerableController found on this object or its parents.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
  // -
  // - HSJackpotSlotIconController : HSMonoBehaviour
  // -
  public class HSJackpotSlotIconController : HSMonoBehaviour
  {
    #region Fields

    /// <summary>
    /// Normal payout.
    /// </summary>
    public HSJackpotUpdatePayout m_JackpotUpdatePayout;

    #endregion

    #region Methods

    /// <summary>
    /// Raises the start event.
    /// </summary>
    void Start()
    {
      HSStickerableController sticker = transform.GetComponentInParent<HSStickerableController>();
      // With no such controller in the hierarchy, this component leaves the payout uninitialized.
      if (sticker != null)
      {
        m_JackpotUpdatePayout.Init(sticker.ID);
      }
    }

    #endregion
  }
}
