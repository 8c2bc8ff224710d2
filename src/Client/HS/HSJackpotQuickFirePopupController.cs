/*
 * Starts the popup's countdown timer from the RolldownSeconds in the static sticker parameters.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSJackpotQuickFirePopupController : HSMonoBehaviour {
		[SerializeField]
		private HSTournamentsTimerController timer;

		void Start () 
		{
			timer.SetTime(HSJackpotQuickFireController.StickerParameterModel.RolldownSeconds);
		}
	}
}
