using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// HSLoyaltySlotIconController.
	/// </summary>
	public class HSLoyaltySlotIconController : SlotIconController, IHSStickerable
	{
		[SerializeField]
		private string DisabledAssetStickerName;

		[SerializeField]
		public ColorEvent IconGemColor;

		public GameObject GemContainer;

		/// <summary>
		/// play targeted slot particle FX if it's one of the targeted slot
		/// </summary>
		protected override void OnEnable ()
		{			
			// Particles play only when special effects are on and the icon is neither disabled nor
			// locked.
			if (Client.SettingsModel.SpecialFX && IconParticles != null && !Disabled () && !Locked () && started)
		    	IconParticles.Play();
			
			// A locked or disabled slot keeps its cabinet in the Disabled animator state each time
			// it is enabled.
			if (lockingModel != null && lockingModel.Locked || SlotData != null && SlotData.IsSlotDisabled.Value)
				if (cabinetAnimator != null)
					cabinetAnimator.SetBool ("Disabled", true);
		}
		/// <summary>
		/// Handles the on click.
		/// </summary>
		public override void HandleOnClick ()
		{
			// Clicks are ignored while a slot game is already loading, so a second load cannot be
			// started.
			if (SlotData == null || Client.HSPlayer.playerLoadingSlotGame)
				return;
			
			// A locked slot takes the locked-click path. A disabled slot that is not locked does
			// nothing at all.
			if (lockingModel != null && lockingModel.Locked)
				HandleGameLockedClick ();
			else if(!SlotData.IsSlotDisabled.Value)
			{
                if (IconClickParticles != null)
                    IconClickParticles.Play();
                
				var animator = GetComponent<Animator>();
				if (animator)
					animator.SetTrigger ("selected");

				// The generic selection event goes through this object's Broadcast, and the
				// loyalty-specific one goes through the client.
				var evt = new HSAnalyticsEvent ("SlotSelected");
				Broadcast (evt);

				var evt2 = new HSAnalyticsEvent ("LoyaltySlotSelected");
				// A player whose status dropped below the last cycle's status is reported at that
				// earlier tier.
				if(Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId < Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId)
				{
					// The tier property is one-based and zero-padded, and uses the last cycle's
					// status while the current status is below it. For example, lastCycleStatusId
					// 2 with statusId 0 sends "03".
					evt2.SetProperty ("tier", "0" + (1 + Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId).ToString());
				}
				else
				{
					evt2.SetProperty ("tier", "0" + (1 + Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId).ToString());
				}
				evt2.SetProperty ("slot_name", SlotData.ShortName);
				Client.Broadcast(evt2);

				Broadcast (new HSPlaySlotSelectedSoundEvent());
				
				// Ready to play slot scene
				StartCoroutine(SlotTriggered());
			}
		}

		public override void SetSlotData(HSSlotData data)
		{				
			base.SetSlotData (data);
			// located down here because ID is correctly set 
			if(slotButton == null) return;
			
			// color model is in the button controller so we are going to use the gem parent to set it
			Color slot_color = new Color();
			// Each loyalty status lists the slot ids it unlocks. The gem takes the item color of
			// the theme of the status that lists this slot. The break only leaves the inner loop,
			// so if several statuses list the slot, the last match wins.
			foreach(var kvp in Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyStatusesModel)
			{
				for(int i = 0; i < (kvp.Value.slotsUnlocked?.Length ?? 0); i++)
				{
					if(SlotData.Id == kvp.Value.slotsUnlocked[i])
					{
						HSloyaltyThemeModel currentTheme = null;
						// If the status has no theme under its statusTheme key, the gem color is
						// left unchanged.
						if(kvp.Value.themes.TryGetValue(kvp.Value.statusTheme, out currentTheme))
						{
							slot_color = Client.ConvertColor(currentTheme.itemColor);
							IconGemColor.Invoke(slot_color);
							break;
						}
					}
				}
			}
				
			// we do this because this function runs after start()
			if(cabinetAnimator != null)
				cabinetAnimator.SetTrigger("DoGlow");
		}
		/// <summary>
		/// This is the sticker asset name used when the slot is disabled; it is set in the
		/// inspector.
		/// </summary>
		public string GetDisabledStickerAssetName()
		{
			return DisabledAssetStickerName;
		}
		/// <summary>
		/// The sticker postfix is the icon size enum name.
		/// </summary>
		public string GetStickerPostFix()
		{
			return iconSize.ToString();
		}

		#region IHSStickerable

		int IHSStickerable.GetID()
		{
			return GetID();
		}

		bool IHSStickerable.Disabled()
		{
			return Disabled();
		}

		#endregion
	}
}
