using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// The numeric values come from declaration order, so a member inserted mid-list changes every
	/// later value. (Named apart from HSEnums' LoyaltyDialogTypes, the dialogs the controllers record.)
	/// </summary>
	public enum LoyaltyRequestDialogTypes
	{
		BROADCAST,
		TRANSITIONAL,
		WELCOME_WHALE_SILVER,
		WELCOME_SHARK_SILVER,
		WELCOME_SILVER,
		WELCOME_DOLPHIN_GOLD,
		WELCOME_TUNA_GOLD,
		WELCOME_GOLD,
		WELCOME_WHALE_REGAIN,
		WELCOME_SHARK_REGAIN,
		WELCOME_REGAIN,
		NEW_STATUS_SILVER,
		NEW_STATUS_GOLD,
		NEW_CYCLE_START,
		NEW_CYCLE_START_REGAIN,
		STATUS_GAINED_SILVER,
		STATUS_GAINED_GOLD,
		PURCHASE_COMPLETE,
		REWARDS_INTERRUPT,
		STATUS_GAINED_CHECK,
		NEW_STATUS_MIGRATE,
		PURCHASE_COMPLETE_MIGRATE,
		NEW_STATUS_SILVER_MIGRATE,
		NEW_STATUS_GOLD_MIGRATE,
		NEW_CYCLE_START_MIGRATE,
		WELCOME_SILVER_MIGRATE,
		WELCOME_GOLD_MIGRATE,
		STATUS_GAINED_SILVER_MIGRATE,
		STATUS_GAINED_GOLD_MIGRATE,
	}

	public class HSLoyaltyPopupRequestController : HSPopupRequestController
	{
		[SerializeField]
		private LoyaltyDialogTypes dialogType;

		protected override void OnPopupClose(GameObject popup)
		{
			// Records which loyalty dialog was closed last, before base close handling runs.
			this.Client.HSPlayer.lastDialogueTypeClosed = dialogType;
			base.OnPopupClose(popup);
		}
	}
}
