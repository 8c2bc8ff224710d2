/*
 * Maps the two on/off settings onto PhantomSample's volume fields: music and ambient music follow
 * the Music flag, effects and ambient follow SoundEffects, each set to 100 or 0. Volumes are
 * refreshed on start, when settings change, when login completes and when the application pauses
 * or resumes.
 */
using UnityEngine;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public class HSSoundController : HSMonoBehaviour 
	{

		#region MonoBehaviour
			protected void Start()
			{
				UpdateVolumes();
				
				Add<HSSettingsUpdatedEvent>(SettingsUpdated, uint.MaxValue);
				Add<HSLoginCompleteBroadcastRequest>(LoginComplete, uint.MaxValue);
			}

			protected void DoDestroy()
			{
				Remove<HSSettingsUpdatedEvent>(SettingsUpdated);
				Remove<HSLoginCompleteBroadcastRequest>(LoginComplete);
			}

			protected void SettingsUpdated(HSSettingsUpdatedEvent request)
			{
				UpdateVolumes();
			}

			protected void LoginComplete(HSLoginCompleteBroadcastRequest request)
			{
				UpdateVolumes();
			}

			/// <summary>
			/// Unity calls this with true on pause and false on resume; both cases refresh volumes
			/// and broadcast HSApplicationAwakeEvent, which makes each sound instance controller
			/// reapply its own volumes.
			/// </summary>
			protected void OnApplicationPause(bool paused)
			{
				UpdateVolumes();

				Broadcast(new HSApplicationAwakeEvent());
			}
			
		#endregion

		public void UpdateVolumes()
		{
			if (Client.SettingsModel.Music)
			{
				// Music/Ambient Music
				PhantomSample.musicVolume = 100.0f;
				PhantomSample.ambientMusicVolume = 100.0f;
			}
			else
			{
				PhantomSample.musicVolume = 0.0f;
				PhantomSample.ambientMusicVolume = 0.0f;
			}

			if (Client.SettingsModel.SoundEffects)
			{
				// SFX/Environment
				PhantomSample.sfxVolume = 100.0f;
				PhantomSample.ambientVolume = 100.0f;
			}
			else
			{
				PhantomSample.sfxVolume = 0.0f;
				PhantomSample.ambientVolume = 0.0f;
			}
		}
	}
}
