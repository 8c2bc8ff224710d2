using UnityEngine;
using System.Collections;

namespace RENNOTIA.Client.HS
{
	[RequireComponent(typeof(AudioSource))]
	public class HSSoundInstanceController : HSMonoBehaviour
	{

		#region Enums
			public enum SoundType
			{
				Music,
				SFX
			}
		#endregion

		#region Inspector vars
			/// <summary>
			/// Type of base volume this object has
			/// </summary>
			public SoundType Type;

			/// <summary>
			/// Sounds attached to this object
			/// </summary>
			public AudioSource[] Sounds;

			/// <summary>
			/// Starting volumes of all of the sounds - used for fade levels
			/// </summary>
			protected float[] SoundVolumes;

			/// <summary>
			/// Determines if we should randomly play one of the inspector set sounds on Play()
			/// </summary>
			public bool playRandom;

			public bool playOnStart;

			/// <summary>
			/// Stop playing when the gameobject associated with this HSMonoBehaviour becomes inactive
			/// </summary>
			public bool StopOnDisable;

			/// <summary>
			/// Play when the gameobject associated with this HSMonoBehaviour becomes active
			/// </summary>
			public bool playOnEnable;

			// Audio Fade properties
			public float fadedVolume;
			public float fadeBetweenTime;
		#endregion

		#region Protected vars
			protected float[] originalSoundVolumes;
		#endregion

		#region Private vars
		private bool FadeIn = true;
		
		[SerializeField]
		protected bool isPlayingCheck = true;
		#endregion

		#region MonoBehaviour
			/// <summary>
			/// Both volume arrays are sized from Sounds here, so Sounds must be assigned in the
			/// inspector before Awake and its length must not change afterwards.
			/// </summary>
			protected override void Awake()
			{
				base.Awake();

				// Get the volume inspector values and set the music volume
				int i = 0;
				SoundVolumes = new float[Sounds.Length];
				originalSoundVolumes = new float[Sounds.Length];
				foreach (AudioSource sound in Sounds)
				{
					// The inspector volume is kept in two places: SoundVolumes is the live level
					// that fades move, and originalSoundVolumes stays as the full level that fades
					// return to.
					SoundVolumes[i] = sound.volume;
					originalSoundVolumes[i] = sound.volume;

					if (Type == SoundType.Music)
					{
						if (!Client.SettingsModel.Music)
						{
							sound.volume = 0.0f;
						}
					}
					else
					{
						if (!Client.SettingsModel.SoundEffects)
						{
							sound.volume = 0.0f;
						}
					}

					i++;
				}
			}
			
			protected void Start()
			{
				Add<HSSettingsUpdatedEvent>(HandleSettingsUpdated, uint.MaxValue);
				Add<HSApplicationAwakeEvent>(HandleApplicationAwake, uint.MaxValue);

				if (playOnStart)
				{
					Play();
				}
			}

			protected void OnEnable()
			{
				if (playOnEnable)
				{
					Play();
				}
			}

			protected void OnDisable()
			{
				if (StopOnDisable)
				{
					Stop();
				}
			}

			protected void OnDestroy()
			{
				Remove<HSSettingsUpdatedEvent>(HandleSettingsUpdated);
				Remove<HSApplicationAwakeEvent>(HandleApplicationAwake);
			}
            
			protected virtual void HandleSettingsUpdated(HSSettingsUpdatedEvent request)
			{
				SetSoundVolumes();
			}

			protected virtual void HandleApplicationAwake(HSApplicationAwakeEvent evnt)
			{
				SetSoundVolumes();
			}

			/// <summary>
			/// Sets the value of the music volume based on the value found in the Settings Model
			/// Note Settings Model setup affects this function
			/// </summary>
			protected virtual void SetSoundVolumes()
			{
				// Get the volume inspector values and set the music volume
				int i = 0;
				foreach (AudioSource sound in Sounds)
				{
					if (Type == SoundType.Music)
					{
						if (Client.SettingsModel.Music)
						{
							sound.volume = SoundVolumes[i];
						}
						else
						{
							sound.volume = 0.0f;
						}
					}
					else
					{
						if (Client.SettingsModel.SoundEffects)
						{
							sound.volume = SoundVolumes[i];
						}
						else
						{
							sound.volume = 0.0f;
						}
					}

					i++;
				}
			}
		#endregion

		#region Public funcs
			/// <summary>
			/// The new level is stored even while the sound is muted, so it takes effect once the
			/// setting is turned on. An index at or past Sounds.Length is ignored.
			/// </summary>
			public virtual void SetSoundVolume(int index, float volume)
			{
				if (index < Sounds.Length)
				{
					if (Type == SoundType.Music)
					{
						if (Client.SettingsModel.Music)
						{
							Sounds[index].volume = volume;
						}
					}
					else
					{
						if (Client.SettingsModel.SoundEffects)
						{
							Sounds[index].volume = volume;
						}
					}

					SoundVolumes[index] = volume;
				}
			}

			/// <summary>
			/// Does nothing if asked for the direction it already has. FadeIn starts as true, so
			/// the first call that can start a fade is Fade(false).
			/// </summary>
			public void Fade(bool fadeIn)
			{
				if (FadeIn != fadeIn)
				{
					FadeIn = fadeIn;
					StartCoroutine(DoFade());
				}
			}
			
			/// <summary>
			/// Each step is (original - faded) / fadeBetweenTime per second. For example, original
			/// 1.0, faded 0.2 and time 2 s give 0.4 per second, down when fading out and up when
			/// fading in. The last loop snaps the levels to the exact end value but does not
			/// reapply them.
			/// </summary>
			protected IEnumerator DoFade()
			{
				float[] volumesDelta = new float[Sounds.Length];
				for (int i = 0; i < volumesDelta.Length; i++)
				{
					volumesDelta[i] = (originalSoundVolumes[i] - fadedVolume) / fadeBetweenTime;
				}

				float FadeTimer = fadeBetweenTime;
				float fadeInMultiplier = 1.0f;

				if (!FadeIn)
				{
					fadeInMultiplier = -1.0f;
				}

				while (FadeTimer > 0.0f)
				{
					float deltaTime = Time.deltaTime;
					for (int i = 0; i < SoundVolumes.Length; i++)
					{
						SoundVolumes[i] += volumesDelta[i] * deltaTime * fadeInMultiplier;
					}

					FadeTimer -= deltaTime;

					SetSoundVolumes();

					yield return null;
				}

				// Set all the volumes to whatever the current fade level is
				for (int i = 0; i < SoundVolumes.Length; i++)
				{
					if (FadeIn)
					{
						SoundVolumes[i] = originalSoundVolumes[i];
					}
					else
					{
						SoundVolumes[i] = fadedVolume;
					}
				}
			}

			public void Play()
			{
				if (playRandom)
				{
					PlayRandom();
				}
				else 
				{
					PlayAll();
				}
			}
			
			private void PlayAll() 
			{
				// Play all sounds
				int sSize = Sounds.Length;
				for (int i = 0; i < sSize; i++) 
				{
					AudioSource sound = Sounds[i];
					if (sound != null) {
						// With isPlayingCheck set, a sound that is already playing is not
						// restarted; when it is cleared, every sound restarts from the beginning.
						if ((isPlayingCheck && !sound.isPlaying) || (!isPlayingCheck)) {
							sound.Play();
						}
					}			
				}
			}
			
			private void PlayRandom() 
			{
				// An empty Sounds array returns early, because Next(0, 0) would always pick index
				// 0 and that index would be out of range.
				if (Sounds.Length <= 0)
				{
					return;
				}

				// Play A single random sound
				System.Random r = new System.Random ();
				int rNumber = r.Next (0, Sounds.Length);
				AudioSource sound = Sounds [rNumber];
				if (sound != null && !sound.isPlaying) 
				{
					if ((isPlayingCheck && !sound.isPlaying) || (!isPlayingCheck))
					{
						sound.Play();
					}
				}
			}
			
			public bool IsPlaying() 
			{
				foreach (AudioSource sound in Sounds) {
					if (sound.isPlaying)
					{
						return true;
					}
				}
				return false;		
			}
			
			public void Stop()
			{
				foreach (AudioSource sound in Sounds) 
				{
					if (sound != null) {
						sound.Stop ();
					}
				}		
			}
		#endregion
	}
}
