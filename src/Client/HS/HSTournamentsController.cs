/*
 * Watches tournament data broadcasts and handles each newly completed tournament once: it records
 * the victory data in Client.WinningTournament, sends analytics, opens the collect popup when the
 * payout is positive, and triggers the collect server request. That request's completion handler
 * reports the coins collected.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Client;

namespace RENNOTIA.Client.HS
{
	public class HSTournamentsController : HSMonoBehaviour
	{
		[Header("Request")]
		public HSPopupRequestController m_PopupController;
		public HSAsyncRequestController m_CollectServerRequest;

		public void Start()
		{
			Client.Add<IHSTournamentData>(CheckCompletionCondition, uint.MaxValue);
		}

		public void OnDestroy()
		{
			m_CollectServerRequest.OnComplete.RemoveListener(OnCollectServerRequestComplete);
			Client.Remove<IHSTournamentData>(CheckCompletionCondition);
		}

		private void CheckCompletionCondition(IHSTournamentData request)
		{
            if (request.Tournament != null && request.Tournament.Completed && request.Tournament.Id != -1)
			{
				// Compares against the recorded winner so repeated data for the same tournament is
				// not collected twice.
				if (Client.WinningTournament == null || Client.WinningTournament.Id != request.Tournament.Id)
				{
                    // Set before the popup opens, since the popup reads its payout and position
                    // from here.
                    Client.WinningTournament = request.Tournament.GetVictoryData();
					Broadcast(new HSAnalyticsEvent("FeatureTournamentComplete"));

                    // A missing or zero payout skips the win event and the popup and collects
                    // straight away.
                    if (request.Tournament.Payout.HasValue)
                    {
                        if (request.Tournament.Payout.Value > 0)
                        {
                            HSAnalyticsEvent tournamentWinEvent = new HSAnalyticsEvent("FeatureTournamentWin");
                            tournamentWinEvent.SetProperty("tournament_place", Client.WinningTournament.Position);

                            Broadcast(tournamentWinEvent);

                            RequestCollectPopup(request.Tournament);
                        }
                        else
                        {
                            CollectTournament();
                        }
                    }
                    else
                    {
                        CollectTournament();
                    }
				}
			}
		}

        public void RequestCollectPopup(HSTournamentModel aTournament)
		{
			m_PopupController.HandleOnClick();
			CollectTournament();
		}

		private void CollectTournament()
		{
			// The listener removes itself on completion, so each trigger is handled once;
			// OnDestroy also removes it in case a request is still pending.
			m_CollectServerRequest.OnComplete.AddListener(OnCollectServerRequestComplete);
			m_CollectServerRequest.Trigger();
		}

		private void OnCollectServerRequestComplete()
		{
			m_CollectServerRequest.OnComplete.RemoveListener(OnCollectServerRequestComplete);
			HSAnalyticsEvent evnt = new HSAnalyticsEvent("FeatureTournamentCollect");
			// Payout is read with GetValueOrDefault, so this reports the amount even when collecting a
			// tournament whose payout is zero, and it reports zero if the payout has no value.
			evnt.SetProperty("coins_awarded", Client.WinningTournament.Payout.GetValueOrDefault() / 100);
			Broadcast(evnt);
		}
	}
}
