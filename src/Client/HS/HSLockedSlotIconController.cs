/*
 * Shows the lock level on a locked slot icon, using the ID of the nearest parent
 * HSStickerableController to find its game-lock entry, and wiggles the lock on request.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSLockedSlotIconController : HSMonoBehaviour {

		private int ID;

		[SerializeField]
		private Text levelText;
		[SerializeField]
		private Text headerText;

		[SerializeField]
		private Animator lockAnimator;
		
		protected void Start() {
			IHSStickerController controller = gameObject.GetComponentInParent<HSStickerableController>();
			if(controller != null) {
				ID = controller.ID;
			}

			HSGameLockInstanceModel gli;
			// The lookup key is the ID as a string; with no parent controller ID stays 0, so key
			// "0" is used.
			if(Client.GameLockingModel.GameLockInstances.TryGetValue(ID.ToString(), out gli)) {
				if(gli.Level <= 0) {
					levelText.text = string.Empty;
					headerText.text = string.Empty;
				}
				else {
					levelText.text = gli.Level.ToString();
				}
			}
		}

		public void TriggerLockAnimation() {
			lockAnimator.SetTrigger("Wiggle");
		}
	}
}
