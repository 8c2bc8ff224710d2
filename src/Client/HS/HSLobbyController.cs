/*
 * Plays the lobby's music and tears the lobby object down in response to broadcast events. Start
 * registers nine handlers, and DestoryGameObject removes the same nine before calling the base
 * class, so the two lists must stay in step. Entering the lobby starts ambient sound and either
 * the theme or the intro followed by the theme. Selecting a slot stops all of them, and a canceled
 * download resumes ambient and theme. The gameReloading flag is set only by the reload-game
 * handler and makes teardown broadcast a player records reset.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSLobbyController : HSMonoBehaviour
	{
		protected bool gameReloading = false;

		public HSSoundInstanceController LobbyTheme;
		public HSSoundInstanceController LobbyIntroMusic;
		public HSSoundInstanceController LobbyAmbient;
		public HSSoundInstanceController SlotSelect;

		protected virtual void Start()
		{
			// A flag left set by a canceled slot load closes the open transaction once here, then
			// is cleared so a later Start does not repeat it.
			if(Client.HSPlayer.playerCanceledSlotLoad)
			{
				Client.CrittercismService.EndTransaction("Canceled slot game");
				Client.HSPlayer.playerCanceledSlotLoad = false;
			}

			Add<HSLobbyManagerLoadRequest>(HandleLobbyManagerLoadRequest, uint.MaxValue);
			Add<HSReloadGameEvent>(HandleReloadGameEvent, uint.MaxValue);
			// Two handlers listen for HSLobbyManagerLoadRequest: the first destroys the lobby on
			// any request, the second only when the request names a lobby type other than None.
			Add<HSLobbyManagerLoadRequest>(HandleLoadLobbyTypeEvent, uint.MaxValue);
			Add<HSPlaySlotSelectedSoundEvent>(HandlePlaySlotSelectedSoundEvent, uint.MaxValue);
			Add<HSGameDownloadCanceledEvent>(HandleGameCanceled, uint.MaxValue);
			Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby, uint.MaxValue);
			Add<HSReloadLobbyEvent>(HandleReloadLobbyEvent, uint.MaxValue);
			Add<HSFadeLobbyMusicOutEvent>(HandleFadeLobbyMusicOut, uint.MaxValue);
			Add<HSFadeLobbyMusicInEvent>(HandleFadeLobbyMusicIn, uint.MaxValue);
		}


		protected virtual void HandleLobbyManagerLoadRequest(HSLobbyManagerLoadRequest request)
		{
			Client.FacebookService.FlushAllFacebookPictures();

			DestoryGameObject();
		}

		protected virtual void HandleReloadGameEvent(HSReloadGameEvent evnt)
		{
			gameReloading = true;

			this.DestoryGameObject();
		}

		protected virtual void HandlePlaySlotSelectedSoundEvent(HSPlaySlotSelectedSoundEvent evnt)
		{
			// Stopping coroutines cancels a pending WaitToPlayLobbyTheme, so the theme cannot
			// start after the intro ends while a slot is being launched.
			StopAllCoroutines();
			if (SlotSelect != null)
			{
				SlotSelect.Play();
			}

			if (LobbyIntroMusic != null)
			{
				LobbyIntroMusic.Stop();
			}

			if (LobbyAmbient != null)
			{
				LobbyAmbient.Stop();
			}

			if (LobbyTheme != null)
			{
				LobbyTheme.Stop();
			}
		}

		/// <summary>
		/// Resumes only ambient and theme; intro music stopped by a slot selection is not
		/// restarted.
		/// </summary>
		protected virtual void HandleGameCanceled(HSGameDownloadCanceledEvent evnt)
		{
			if (LobbyAmbient != null)
			{
				LobbyAmbient.Play();
			}

			if (LobbyTheme != null)
			{
				LobbyTheme.Play();
			}
		}

		protected virtual void HandleReloadLobbyEvent(HSReloadLobbyEvent evnt)
		{
			this.DestoryGameObject();
		}

		protected virtual void HandleLoadLobbyTypeEvent(HSLobbyManagerLoadRequest request)
		{
			if (request.newLobbyType != HSLobbyTypes.None)
			{
				this.DestoryGameObject();
			}
		}

		protected virtual void HandlePlayerEnteredLobby(HSPlayerEnteredLobbyEvent evnt)
		{
			Client.HSPlayer.PlayerReloadingLobby = false;
			Client.HSPlayer.PlayerHitIdleReload = false;

			if (Client.HSPlayer.PlayerIsInSlotGame)
			{
				Client.HSPlayer.PlayerIsInSlotGame = false;
				Client.HSPlayer.playerLoadingSlotGame = false;
			}

			// The intro plays at most once per set playLobbyIntro flag, which is cleared here; the
			// theme is then started by the coroutine rather than directly.
			if (Client.HSPlayer.playLobbyIntro)
			{
				if (LobbyIntroMusic != null)
				{
					LobbyIntroMusic.Play();
				}
				Client.HSPlayer.playLobbyIntro = false;

				StartCoroutine(WaitToPlayLobbyTheme());
			}
			else
			{
				if (LobbyTheme != null)
				{
					LobbyTheme.Play();
				}
			}

			if (LobbyAmbient != null)
			{
				LobbyAmbient.Play();
			}

			HSOnboardLoader.Instance.State = HSOnboardLoader.States.Idle;
		}

		protected IEnumerator WaitToPlayLobbyTheme()
		{
			// Polls once per frame until the intro stops playing; if LobbyIntroMusic is null the
			// loop is skipped and the theme starts at once.
			while (LobbyIntroMusic != null && LobbyIntroMusic.IsPlaying())
			{
				yield return null;
			}

			if (LobbyTheme != null)
			{
				LobbyTheme.Play();
			}
		}

		protected virtual void HandleFadeLobbyMusicOut(HSFadeLobbyMusicOutEvent evnt)
		{
			if (LobbyTheme != null)
			{
				// Each track gets its target volume before Fade(false); the fade-in handler leaves
				// fadedVolume unchanged.
				LobbyTheme.fadedVolume = evnt.volumeToFadeTo;
				LobbyTheme.Fade(false);
			}

			if (LobbyIntroMusic != null)
			{
				LobbyIntroMusic.fadedVolume = evnt.volumeToFadeTo;
				LobbyIntroMusic.Fade(false);
			}

			if (LobbyAmbient != null)
			{
				LobbyAmbient.fadedVolume = evnt.volumeToFadeTo;
				LobbyAmbient.Fade(false);
			}
		}

		protected virtual void HandleFadeLobbyMusicIn(HSFadeLobbyMusicInEvent popup)
		{
			if (LobbyTheme != null)
			{
				LobbyTheme.Fade(true);
			}

			if (LobbyIntroMusic != null)
			{
				LobbyIntroMusic.Fade(true);
			}

			if (LobbyAmbient != null)
			{
				LobbyAmbient.Fade(true);
			}
		}

		public override void DestoryGameObject()
		{
			StopAllCoroutines();

			Remove<HSLobbyManagerLoadRequest>(HandleLobbyManagerLoadRequest);
			Remove<HSReloadGameEvent>(HandleReloadGameEvent);
			Remove<HSPlaySlotSelectedSoundEvent>(HandlePlaySlotSelectedSoundEvent);
			Remove<HSGameDownloadCanceledEvent>(HandleGameCanceled);
			Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby);
			Remove<HSReloadLobbyEvent>(HandleReloadLobbyEvent);
			Remove<HSLobbyManagerLoadRequest>(HandleLoadLobbyTypeEvent);
			Remove<HSFadeLobbyMusicOutEvent>(HandleFadeLobbyMusicOut);
			Remove<HSFadeLobbyMusicInEvent>(HandleFadeLobbyMusicIn);

			// Only a teardown that came from HSReloadGameEvent broadcasts the reset.
			if (gameReloading)
			{
				Broadcast(new HSResetPlayerRecordsEvent());
			}

			base.DestoryGameObject();
		}
	}
}
