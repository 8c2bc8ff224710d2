using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Recolors slot depending on slot controller theme
	/// </summary>
	public class HSLoyaltySlotLockIconController : HSMonoBehaviour
	{		
	
		/// <summary>
		/// Because asset knows which lock is attached to
		/// </summary>
		private int ID;

		/// <summary>
		/// the link to the slot location/name 
		/// </summary>
		[SerializeField]
		private Text rankText;
		
		[SerializeField]
		public ColorEvent rankTextColorEvent;

		/// <summary>
		/// link to the slot data & start function
		/// </summary>
		protected void Start()
		{
			// grab module id
			IHSStickerController controller = gameObject.GetComponentInParent<HSStickerableController> ();
			// Without a parent sticker controller, ID stays 0 and is matched against the unlock
			// lists as 0.
			if (controller != null)
				ID = controller.ID;

			// The lock label shows the upper-cased name of the status that unlocks this slot,
			// tinted with that theme's text color. If no status lists the ID, the text stays as
			// authored.
			foreach(var kvp in Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyStatusesModel)
			{
				for(int i = 0; i < (kvp.Value.slotsUnlocked?.Length ?? 0); i++)
				{
					if(ID == kvp.Value.slotsUnlocked[i])
					{
						// set for the HubSlots since rank icons are different
						rankText.text = kvp.Value.name.ToUpper();
						
						HSloyaltyThemeModel currentTheme = null;
						if(kvp.Value.themes.TryGetValue(kvp.Value.statusTheme, out currentTheme))
						{
							rankTextColorEvent.Invoke(Client.ConvertColor(currentTheme.textColor));
						}
					}
				}
			}

		}
	}
}
