/*
 * Plays loyalty sounds on request. Each play-loyalty-sound event is matched by its sound type
 * against the serialized list, and the first matching entry is restarted.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltySoundsController : HSMonoBehaviour
	{
		[SerializeField]
		private LoyaltySound[] LoyaltySounds;

		/// <summary>
		/// Hook into event system. Called on Start.
		/// </summary>
		protected void Start()
		{
			Add<HSPlayLoyaltySoundEvent>(HandlePlayLoyaltyButtonSoundEvent);
		}

		protected void HandlePlayLoyaltyButtonSoundEvent(HSPlayLoyaltySoundEvent evt)
		{
			PlayLoyaltySound(evt.soundType);
		}

		public void PlayLoyaltySound(LoyaltySoundTypes inSoundType)
		{
			for (int i = 0; i < LoyaltySounds.Length; ++i)
			{
				if (LoyaltySounds[i].soundType == inSoundType)
				{
					// Stopping first makes a repeated request restart the sound from the
					// beginning. A type with no entry plays nothing.
					LoyaltySounds[i].soundInstanceController.Stop();
					LoyaltySounds[i].soundInstanceController.Play();
					break;
				}
			}
		}

		/// <summary>
		/// Unhook from the event system. Called on OnDestroy.
		/// </summary>
		protected void OnDestroy()
		{
			Remove<HSPlayLoyaltySoundEvent>(HandlePlayLoyaltyButtonSoundEvent);
		}

	}

	/// <summary>
	/// Pairs a sound type with the controller that plays it, set in the inspector.
	/// </summary>
	[Serializable]
	public class LoyaltySound
	{
		public LoyaltySoundTypes soundType;
		public HSSoundInstanceController soundInstanceController;
	}
}
