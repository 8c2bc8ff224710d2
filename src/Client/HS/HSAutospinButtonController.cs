using UnityEngine;
using RENNOTIA.Client;
using UnityEngine.UI;


namespace RENNOTIA.Client.HS
{
  public class HSAutospinButtonController : HSMonoBehaviour
  {
    // ====================================================================================================================
    #region PROPERTIES

    #endregion
    // ====================================================================================================================
    #region UNITY INTERFACE METHODS
    
    [SerializeField]
    private HSSlotDashboardController   SlotDashboard;

    
    /// <summary>
    /// The number of spins to request when the player taps the button
    /// </summary>
    public int numSpins = 10;

    #endregion


    /// <summary>
    /// Invoke autospins on button press
    /// </summary>
    public void StartAutospins()
    {
      // Autospin starts only when credits plus the pending win strictly exceed the total bet; when
      // they are equal, the out-of-coins prompt is shown.
      if ( (Client.HSPlayer.Credits + Client.Slots.Interface.WinAmount) > Client.Slots.Interface.TotalBet )
      {
        SlotDashboard.SetAutospinAmount(numSpins);
      }
      else
      {
        SlotDashboard.ShowOutOfCoinsBeforeSpin(true);
      }
    }



    /// <summary>
    /// Allows a client to override the definition of the spin amount.  Some clients show amount of coins on button.
    /// </summary>
    public void SetDisplayText(string textToDisplay)
    {
      // Takes the first Text found in children, so the label should be the only Text under the
      // button.
      Text buttonText = gameObject.GetComponentInChildren<Text>();
      if (buttonText != null)
        buttonText.text = textToDisplay;
    }
  }
}
