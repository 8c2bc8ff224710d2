/*
 * Reports the slot-game lifecycle to the service held in Client.CrittercismService, as
 * transactions, breadcrumbs and log lines, and sends slot-download analytics events. A download
 * request opens two transactions: one under a shared name and one tagged with the slot id. A
 * cancel ends both and opens a "Canceled slot game" transaction. A slot start ends the "Slot
 * Loading" pair and, for an uncached download, reports how long it took. SlotLoadStarted and
 * SlotLoadStartTime carry state from the request to the start or cancel. InSlotGame and the frame
 * baselines carry state from the slot start to the lobby reload, which logs the slot's average
 * frame rate.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSCrittercismManagerController : HSMonoBehaviour {
        /// <summary>
        /// Holds the last player ID passed to SetPlayerData. It starts at 0, so the first loaded
        /// player with a nonzero ID is pushed.
        /// </summary>
        private int SavedPlayerID;
        /// <summary>
        /// Set only when an uncached slot begins downloading, and it gates the completion analytics
        /// in HandleSlotGameStartedEvent.
        /// </summary>
        private bool SlotLoadStarted;
        private float SlotLoadStartTime;
        private bool InSlotGame;
        private int SlotFrameStartCount;
        private float SlotFrameStartTime;

        protected void Start() {

            SlotLoadStarted = false;
            InSlotGame = false;
            // Each subscription here is undone in OnDestroy, so the two lists must stay in step.
            Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent, uint.MaxValue);
            Add<SGSlotGameDownloadRequest>(HandleSlotGameDownloadRequest, uint.MaxValue);
            Add<HSSlotGameStartedEvent>(HandleSlotGameStartedEvent, uint.MaxValue);
            Add<HSSlotDownloadCancelledEvent>(HandleSlotGameDownloadCancelledEvent, uint.MaxValue);
            Add<HSReloadLobbyEvent>(HandleReloadLobbyEvent, uint.MaxValue);
            Add<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent, uint.MaxValue);
            Client.HSPlayer.OnUpdated.AddListener(HandlePlayerUpdated);
        }

        protected void HandlePlayerUpdated() {
            // Returns until Experience is populated. SavedPlayerID is left unchanged, so a later
            // update still pushes the player data.
            if (Client.HSPlayer.Experience == null) {
                return;
            }
            if (SavedPlayerID != Client.HSPlayer.ID) {
                SavedPlayerID = Client.HSPlayer.ID;

                var crit = Client.CrittercismService as HSCrittercismService;
                crit.SetPlayerData(Client.HSPlayer);
            }
        }

        protected void HandleSlotGameDownloadRequest(SGSlotGameDownloadRequest evt) {
            // The start time is recorded even for cached slots, but it is only read when
            // SlotLoadStarted is set.
            SlotLoadStartTime = Time.time;
            if (!evt.SlotInfo.IsCached) {
                SlotLoadStarted = true;
                ((ISGBroadcaster)Client).Broadcast(new HSAnalyticsEvent("SlotDownloadStarted"));
            }

            Client.CrittercismService.BeginTransaction("Downloading slot game");
            // For slot id 42 this name is "Downloading slot game (42)". Every End or Fail call
            // must build exactly the same string to close it.
            Client.CrittercismService.BeginTransaction(string.Format("{0} ({1})", "Downloading slot game", evt.ID));
            // When the slot is not in the slot track, both transactions opened above are marked
            // failed right away.
            if (!Client.GameIsInSlotTrack(evt.ID)) {
                Client.CrittercismService.LeaveBreadcrumb("HandleSlotGameDownloadRequest() Slot game id: " + evt.ID + " not in slot track!");
                Client.CrittercismService.FailTransaction("Downloading slot game");
                Client.CrittercismService.FailTransaction(string.Format("{0} ({1})", "Downloading slot game", evt.ID));
            }
        }

        protected void HandleSlotGameDownloadCancelledEvent(HSSlotDownloadCancelledEvent evt) {
            SlotLoadStarted = false;
            SlotLoadStartTime = 0f;
            Client.CrittercismService.EndTransaction("Downloading slot game");
            // The cancel event carries no id, so the tagged name is rebuilt from
            // slotToLoadData.Id. It only matches if that id equals the one in the original
            // request.
            Client.CrittercismService.EndTransaction(string.Format("{0} ({1})", "Downloading slot game", Client.HSPlayer.slotToLoadData.Id));
            Client.CrittercismService.BeginTransaction("Canceled slot game");
            Client.HSPlayer.playerCanceledSlotLoad = true;
            ((ISGBroadcaster)Client).Broadcast(new HSAnalyticsEvent("SlotDownloadCancelled"));
        }

        protected void HandleReloadLobbyEvent(HSReloadLobbyEvent evt) {
            if (InSlotGame) {
                ((ISGLogging)Client.CrittercismService).Log("Average frame rate during slot " + Client.HSPlayer.slotToLoadData.Name + ": " + (Time.frameCount - SlotFrameStartCount) / (Time.time - SlotFrameStartTime));
                InSlotGame = false;
                SlotFrameStartCount = 0;
            }
        }

        protected void HandleSlotGameStartedEvent(HSSlotGameStartedEvent evt) {
            InSlotGame = true;
            SlotFrameStartCount = Time.frameCount;
            SlotFrameStartTime = Time.time;
            Client.CrittercismService.LeaveBreadcrumb("Player entered " + Client.HSPlayer.slotToLoadData.Name);
            Client.CrittercismService.EndTransaction("Slot Loading");
            Client.CrittercismService.EndTransaction(string.Format("{0} ({1})", "Slot Loading", Client.HSPlayer.slotToLoadData.Id));
            // Worked example: a request at 3.0 s and a start at 7.5 s report time_to_download_slot
            // as 4.5. The flag and time are then reset, so a later cached start reports nothing.
            if (SlotLoadStarted) {
                HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("SlotDownloadCompleted");
                analyticsEvent.SetProperty("time_to_download_slot", Time.time - SlotLoadStartTime);
                ((ISGBroadcaster)Client).Broadcast(analyticsEvent);
                SlotLoadStarted = false;
                SlotLoadStartTime = 0.0f;
            }
        }

        protected void HandleLoadSlotGameEvent(HSLoadSlotGameEvent evnt) {
            Client.CrittercismService.LeaveBreadcrumb("Player selected slot id: " + evnt.slotId);
        }

        protected void HandlePlayerEnteredLobbyEvent(HSPlayerEnteredLobbyEvent evt) {
            // Clears InSlotGame without logging, so a lobby reload after this skips the per-slot
            // frame-rate line.
            InSlotGame = false;

            ((ISGLogging)Client.CrittercismService).Log("Overall average frame rate: " + Time.frameCount / Time.time);
            Client.CrittercismService.LeaveBreadcrumb("Player entered lobby");
        }

        protected void OnDestroy() {
            Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent);
            Remove<SGSlotGameDownloadRequest>(HandleSlotGameDownloadRequest);
            Remove<HSSlotGameStartedEvent>(HandleSlotGameStartedEvent);
            Remove<HSSlotDownloadCancelledEvent>(HandleSlotGameDownloadCancelledEvent);
            Remove<HSReloadLobbyEvent>(HandleReloadLobbyEvent);
            Remove<HSLoadSlotGameEvent>(HandleLoadSlotGameEvent);
            Client.HSPlayer.OnUpdated.RemoveListener(HandlePlayerUpdated);
        }
    }

}
