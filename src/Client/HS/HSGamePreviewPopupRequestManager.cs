/*
 * Shows at most one game preview popup on each lobby entry, for the first preview instance whose
 * ShowDialog flag is set.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSGamePreviewPopupRequestManager : HSPopupRequestManager {
		protected override bool ShowPopup () {
			if (Client.GamePreview.PreviewInstances != null) {
				foreach(KeyValuePair<string, HSPreviewInstanceModel> kvp in Client.GamePreview.PreviewInstances)
				{
					if(kvp.Value.ShowDialog)
					{
						// The flag is cleared here rather than on close, so each instance is
						// consumed once and the next set instance waits for a later lobby entry.
						kvp.Value.ShowDialog = false;
						return true;
					}
				}
			}
			return false;
		}
	}
}
