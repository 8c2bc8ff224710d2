using UnityEngine;
using HitRoot.Client;

namespace RENNOTIA.Client.HS
{
    // AdminPanel Events
    public class HSAdminPanelLogEvent {
        public string logMessage;

        public HSAdminPanelLogEvent(string message) {
            logMessage = message;
        }
    }

    // Generic Events
    public class HSAgeGatePassedEvent {}

    // Generic Events
    public class HSApplicationAwakeEvent {}

    // Generic Events
    public class HSChallengesPayoutPopupRequestTriggerEvent: ScriptableObject {}

    // Generic Events
    public class HSClearPopupQueueEvent: ScriptableObject {}
      
    // Generic Events
    public class HSDisplayLoyaltyPopupEvent: ScriptableObject {
        /// <summary>
        /// Chosen by the sender and read by whoever shows the loyalty popup.
        /// </summary>
        public LoyaltyDialogTypes dialogType;
    }

    // Generic Events
    public class HSFadeLobbyMusicInEvent: ScriptableObject {}

    // Generic Events
    public class HSFadeLobbyMusicOutEvent:ScriptableObject {
        /// <summary>
        /// Volume level in the same units the music fader uses; defaults to a quarter.
        /// </summary>
        [SerializeField]
        public float volumeToFadeTo = 0.25f;
    }

    // Generic Events
    public class HSFeatureBubblesUpdatedEvent {}

    // Generic Events
    public class HSFeatureManagerCloseEvent {}

    // Generic Events
    public class HSFeatureManagerOpenEvent {}

    // Generic Events
    public class HSGameDownloadCanceledEvent {}

    // Generic Events
    public class HSGameDownloadCompleteEvent {}

    // Generic Events
    public class HSGameDownloadStartedEvent {}

    // Generic Events
    public class HSGameDownloadFailedEvent {}

    // Generic Events
    public class HSHandleDashboardInputToggleEvent : ScriptableObject {
        /// <summary>
        /// ScriptableObject and MonoBehaviour types warn when built with a constructor in Unity;
        /// they are normally created with CreateInstance or AddComponent instead.
        /// </summary>
        public HSHandleDashboardInputToggleEvent(bool isInteractive) {
            interactive = isInteractive;
        }
        
        public bool interactive {
            get;
            set;
        }
    }

    // Generic Events
    public class HSHideBankrollEvent:MonoBehaviour {
        public bool bankrollToggle;

        /// <summary>
        /// A MonoBehaviour created with new has no GameObject, so only its field is usable.
        /// </summary>
        public HSHideBankrollEvent(bool toggle) {
            bankrollToggle = toggle;
        }
    }

    // Generic Events
    public class HSLoadSlotGameEvent : SGAsyncRequest {
        /// <summary>
        /// Identifier of the slot the player picked; only logged as a breadcrumb in the crash
        /// reporter.
        /// </summary>
        public int slotId;
    }

    // Generic Events
    public class HSLobbyManagerLoadRequest : SGAsyncRequest {
        public HSLobbyTypes newLobbyType;
        /// <summary>
        /// Flags read by the lobby loader to choose between a cancel from a slot, a reload and a
        /// plain switch.
        /// </summary>
        public bool doingSlotCancel;
        public bool doingReload;
        public bool unloadCurrentLobby;
    }

    // Generic Events
    public class HSLockSlotInputEvent {}

    // Generic Events
    public class HSLoginCompleteBroadcastRequest : ScriptableObject {}

    // Generic Events
    public class HSLoginFailedEvent {}

    // Generic Events
    public class HSLoginStartedEvent {}

    // Generic Events
    public class HSPlaySlotSelectedSoundEvent {}

    // Generic Events
    public class HSPlayerEnteredLobbyEvent : ScriptableObject {}

    // Generic Events
    public class HSPlayerLeaveSlotEvent {}

    // Generic Events
    public class HSPlayerSpinEndedEvent {}

    // Generic Events
    public class HSPlayerSpinStartedEvent {}

    // Generic Events
    public class HSPopupRequestControllerClickEvent : ScriptableObject {
        public string RequestObjectName;
    }

    // Generic Events
    public class HSPreloadStickersEvent : ScriptableObject {}

    // Generic Events
    public class HSPurchaseCompleteEvent {}

    // Generic Events
    public class HSReloadGameEvent : ScriptableObject {}

    // Generic Events
    public class HSReloadLobbyEvent : ScriptableObject {}

    // Generic Events
    public class HSResetPlayerRecordsEvent {}

    // Generic Events
    public class HSResumeAutospinsEvent {}

    // Generic Events
    public class HSSettingsUpdatedEvent {}

    // Generic Events
    public class HSShowBuyCoinsStorePopupEvent {}

    // Generic Events
    public class HSShowFacebookInvitePopupEvent {}

    // Generic Events
    public class HSSlotBankrollCountUpEvent {
        public long startBankroll;
        public long finalBankroll;
    }

    // Generic Events
    public class HSSlotDownloadCancelledEvent {}

    // Generic Events
    public class HSSlotGameStartedEvent : ScriptableObject {}

    // Generic Events
    public class HSSlotIconLoadedEvent {
        public string iconShortName;

        public HSSlotIconLoadedEvent(string name) {
            iconShortName = name;
        }
    }

    // Generic Events
    public class HSSlotLoadingFinishedEvent {}

    // Generic Events
    public class HSUnlockSlotInputEvent {}

    // Generic Events
    public class HSWaitRequest : SGAsyncRequest {
        /// <summary>
        /// Count of frames when useFrames is true, otherwise whole seconds.
        /// </summary>
        public int waitAmt = 1;
        public bool useFrames = false;
    }
    
    // Generic Events
    public class HSCloseLoyaltyPopupEvent {}

    // Generic Events
    public class HSFadeInLoyaltyPopupEvent {}

    // Generic Events
    public class HSGoToLoyaltyLobbyEvent : ScriptableObject {}
    
    // Generic Events
    public class HSLoyaltyCycleTimerExpiredEvent {}

    // Generic Events
    public class HSLoyaltyPopupStartedEvent {}

    // Generic Events
    public class HSLoyaltyTransitionCompletedEvent {}

    // Generic Events
    public class HSPlayLoyaltySoundEvent {
        public LoyaltySoundTypes soundType;

        public HSPlayLoyaltySoundEvent (LoyaltySoundTypes type) {
            soundType = type;
        }
    }

    // Generic Events
    public class HSReloadLoyaltyLobbyEvent {}

    // Generic Events
    public class HSStartLoyaltyTransitionRequest: SGAsyncRequest {}

    // Generic Events
    public class HSStopLoyaltyTransitionEvent: ScriptableObject {}

    // Generic Events
    public class HSTestLoyaltyReloadEvent {}
}
