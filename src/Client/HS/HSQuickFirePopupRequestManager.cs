/*
 * Shows the quick fire popup when the sticker model exists, has a positive rolldown time and has
 * ShowDialog set.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSQuickFirePopupRequestManager : HSPopupRequestManager {
		protected override bool ShowPopup () {
			// The && order checks for null first, so the property reads never touch a missing
			// model.
			if (HSJackpotQuickFireController.StickerParameterModel != null && 
				HSJackpotQuickFireController.StickerParameterModel.RolldownSeconds > 0 && 
				HSJackpotQuickFireController.StickerParameterModel.ShowDialog)
			{
				// The flag is cleared as soon as the popup is chosen, not on close, so each dialog
				// request shows only once.
				HSJackpotQuickFireController.StickerParameterModel.ShowDialog = false;
				return true;
			}
			return false;
		}

        protected override void PopupClosed()
        {
            base.PopupClosed();
        }
	}
}
