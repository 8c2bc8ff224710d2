/*
 * Sends a GameImpression analytics event tagged table_games_dialog when the popup starts;
 * overrides of Start must call base to keep it.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSTableGamesPopupController : HSMonoBehaviour
    {
        protected virtual void Start()
        {
            HSAnalyticsEvent _impression = new HSAnalyticsEvent("GameImpression");
            _impression.SetProperty("location", "table_games_dialog");
            Broadcast(_impression);
        }
    }
}
