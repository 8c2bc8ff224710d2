/*
 * Lobby slot icon that builds on SlotIconController. It bounces on lobby entry, plays particles
 * after settings change, animates a lock on locked clicks and supplies sticker data. Event
 * subscriptions are added in Start before the base Start runs, and removed in OnDestroy.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSSlotIconController : SlotIconController, IHSStickerable
	{
		[SerializeField]
		private string DisabledAssetStickerName;

		protected override void Start ()
		{
			this.Add<HSPlayerEnteredLobbyEvent> (HandleEnteredLobby, uint.MaxValue);
			this.Add<HSSettingsUpdatedEvent> (HandleSettingsUpdated, uint.MaxValue);
			base.Start ();
		}

		protected void OnDestroy ()
		{
			this.Remove<HSPlayerEnteredLobbyEvent> (HandleEnteredLobby);
			this.Remove<HSSettingsUpdatedEvent> (HandleSettingsUpdated);
		}

		protected override void OnEnable ()
		{
			base.OnEnable ();
		}
	
		protected override void HandleGameLockedClick ()
		{
			// A locked click is passed to an HSLockedSlotIconController child, if one exists,
			// which plays its lock animation.
			HSLockedSlotIconController lockedSlot = GetComponentInChildren<HSLockedSlotIconController> ();
			if (lockedSlot) {
				lockedSlot.TriggerLockAnimation();
			}
		}

		public string GetDisabledStickerAssetName ()
		{
			return DisabledAssetStickerName;
		}

		public string GetStickerPostFix ()
		{
			// The sticker postfix is the name of the current iconSize enum value.
			return iconSize.ToString();
		}

		//Processed LAST to allow anything external to handle the event
		public void HandleEnteredLobby (HSPlayerEnteredLobbyEvent request)
		{
			Animator animator = GetComponent <Animator> ();
			if (animator != null) {
				// The Animator is always enabled, but the bounce trigger is set only while the
				// icon is active in the hierarchy.
				animator.enabled = true;
				if (gameObject.activeInHierarchy)
					animator.SetTrigger ("doBounce");
			}
		}

		public void HandleSettingsUpdated (HSSettingsUpdatedEvent request)
		{
			// Particles play only when special effects are on, a particle system is assigned, and
			// the icon is neither disabled nor locked.
			if (Client.SettingsModel.SpecialFX && IconParticles != null && !Disabled () && !Locked()) {
				IconParticles.Play();
			}
		}

		/// <summary>
		/// The explicit interface members forward to the base class's GetID and Disabled.
		/// </summary>
		int IHSStickerable.GetID ()
		{
			return GetID ();
		}

		bool IHSStickerable.Disabled ()
		{
			return Disabled ();
		}
	}
}
