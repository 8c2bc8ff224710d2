/*
 * Polls the server on a repeating timer once the player is in the lobby. Entering the lobby or a
 * resume event starts a coroutine that waits PollInterval seconds and then triggers the request,
 * endlessly; a game reload, a pause event or destruction stops it. waitCoroutine is both handle
 * and flag: null means not polling, and a loop is started only when it is null, so one runs at a
 * time.
 */
using UnityEngine;
using System.Collections;
using RENNOTIA.Client;

namespace RENNOTIA.Client.HS
{
	public class HSPollController : HSAsyncRequestController
	{
        const int PAUSED_STATE = 1;
        const int POLLING_STATE = 0;
        private Coroutine waitCoroutine;

		protected override void Start()
		{
			Add<HSPollServerResponse>(OnPollResponse);
			Add<HSPlayerEnteredLobbyEvent>(OnEnterLobby);
            Add<HSReloadGameEvent>(HandleReloadeGameEvent);
            Add<HSPollingTimeoutPause>(HandlePollTimeoutPause);
            Add<HSPollingTimeoutResume>(HandlePollTimeoutResume);
		}

		public override void DoDestroy()
		{
			Remove<HSPollServerResponse>(OnPollResponse);
			Remove<HSPlayerEnteredLobbyEvent>(OnEnterLobby);
            Remove<HSReloadGameEvent>(HandleReloadeGameEvent);
            Remove<HSPollingTimeoutPause>(HandlePollTimeoutPause);
            Remove<HSPollingTimeoutResume>(HandlePollTimeoutResume);
            if (waitCoroutine != null) {
				StopCoroutine (waitCoroutine);
				waitCoroutine = null;
			}
            base.DoDestroy();
		}

		IEnumerator WaitToPoll()
		{
            while (true)
            {
              // PollInterval is read on each pass, so a changed config applies from the next wait.
              yield return new WaitForSeconds(Client.VisibleConfigModel.PollInterval);
              Trigger();
            }
		}

		private void OnEnterLobby(HSPlayerEnteredLobbyEvent aEvent)
		{
            if (waitCoroutine == null) {
                waitCoroutine = StartCoroutine(WaitToPoll());
            }
		}

		private void HandleReloadeGameEvent(HSReloadGameEvent aEvent)
		{
			if (waitCoroutine != null) {
				StopCoroutine (waitCoroutine);
				waitCoroutine = null;
			}
		}

        private void HandlePollTimeoutPause(HSPollingTimeoutPause e)
        {
            if (waitCoroutine != null) {
                StopCoroutine(waitCoroutine);
                waitCoroutine = null;
            }
        }

        private void HandlePollTimeoutResume(HSPollingTimeoutResume e)
        {
            if (waitCoroutine == null) {
                waitCoroutine = StartCoroutine(WaitToPoll());
            }
        }

		/// <summary>
		/// Responses arriving while polling is stopped are ignored. A missing or invalid tournament
		/// clears any stored tournament record before the response is logged.
		/// </summary>
		public void OnPollResponse(HSPollServerResponse aResponse)
		{
			if(waitCoroutine == null)
				return;

            if (aResponse.Tournament == null || !aResponse.Tournament.IsValid)
            {
                if (Client.Server.HasRecord<HSTournamentModel>())
                {
                    Client.Server.ResetRecord<HSTournamentModel>();
                }
            }
            
            Client.Logger.Log(aResponse);
		}
	}

    public class HSPollingTimeoutPause
    {
    }

    public class HSPollingTimeoutResume
    {
    }
}
