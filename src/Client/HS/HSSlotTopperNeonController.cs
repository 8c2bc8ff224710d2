using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Topper neon that takes its brand from the enclosing slot icon's game data.
	/// </summary>
	public class HSSlotTopperNeonController : HSSlotCabinetNeonController
	{
		protected override void Start()
		{
			//get HSSlotIconController parent
			HSSlotIconController iconController = null;
			Transform t = gameObject.transform.root;

			GameObject parent = gameObject;
			// Walks up the parents until a slot icon controller is found, stopping at the scene
			// root.
			while(iconController == null) {
				parent = parent.transform.parent.gameObject;
				if(parent.transform == t) {
					break;
				}
				iconController = parent.GetComponent<HSSlotIconController>();
			}

			//use the iconController's brand value for the sticker vs the local SlotBrand
			if (iconController) {
				Brand = Client.GetGameBrand(iconController.SlotData);
			}

			base.Start ();
		}
	}
}
