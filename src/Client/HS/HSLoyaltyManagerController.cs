/*
 * Drives the loyalty feature's popups and lobby reloads from the shared loyalty player model and
 * from broadcast events. When the model updates, OnLoyaltyInfoChanged resolves the current,
 * last-cycle, next and actual status models from the config dictionary, restarts a one-second
 * cycle countdown, may reload the loyalty lobby, and then calls CheckLoyaltyPopups, which turns
 * the model's display flags into popup requests. Those requests are held back until the first
 * HSPlayerEnteredLobbyEvent clears waitingForLobbyLoad. Open and close callbacks from the fourteen
 * popup request controllers, plus popup events, drive a shared input blocker animator whose
 * Enabled flag follows the count of active popups.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyManagerController : HSMonoBehaviour
	{		
		[SerializeField] private HSPopupRequestController ShowIntroPopupController;
		[SerializeField] private HSPopupRequestController ShowInfoPopupController;
		[SerializeField] private HSPopupRequestController ShowNewStatusInfoPopupController;
		[SerializeField] private HSPopupRequestController ShowBenefitsPopupController;
		[SerializeField] private HSPopupRequestController ShowNewStatusBenefitsPopupController;
		[SerializeField] private HSPopupRequestController ShowProgressPopupController;
		[SerializeField] private HSPopupRequestController ShowStatusPopupController;
		[SerializeField] private HSPopupRequestController ShowStatusRegainPopupController;
		[SerializeField] private HSPopupRequestController ShowApproachingStatusPopupController;
		[SerializeField] private HSPopupRequestController ShowCycleEndsPopupController;
		[SerializeField] private HSPopupRequestController ShowNewCyclePopupController;
		[SerializeField] private HSPopupRequestController ShowPurchaseCompletePopupController;
		[SerializeField] private HSPopupRequestController ShowSlotUnlockPopupController;
		[SerializeField] private HSPopupRequestController ShowFAQPopupController;

		/// <summary>
		/// Indexed by the integer value of LoyaltyDialogTypes; Start fills all 14 slots, so the
		/// enum values used here must fall in 0 to 13.
		/// </summary>
		private HSPopupRequestController[] PopupRequestControllers = new HSPopupRequestController[14];

		/// <summary>
		/// Indexed by the actual status model's lobbyPage; the entry for that page is triggered to
		/// reload the loyalty lobby.
		/// </summary>
		[SerializeField] private HSAsyncRequestController[] LoyaltyLobbyReloadControllers;
		/// <summary>
		/// Also indexed by lobbyPage; used to switch into the loyalty lobby when the player is in
		/// another lobby type.
		/// </summary>
		[SerializeField] private HSAsyncRequestController[] LoadLoyaltyLobbyTypeControllers;

		/// <summary>
		/// Broadcast when HSPlayerEnteredLobbyEvent arrives while doingLobbyReload is set, ending
		/// the reload transition.
		/// </summary>
		[SerializeField] private HSStopLoyaltyTransitionEvent stopLoyaltyTransitionEvent;

		[SerializeField] private GameObject LoyaltySoundsControllerHolder;
		/// <summary>
		/// Found lazily under LoyaltySoundsControllerHolder the first time a popup opens.
		/// </summary>
		private HSLoyaltySoundsController LoyaltySoundsController;

		[SerializeField] private GameObject PopupInputBlockerHolder;
		/// <summary>
		/// Stays null until HandleLoginCompleteBroadcastRequest finds it; every blocker handler
		/// does nothing while it is null.
		/// </summary>
		private GameObject PopupInputBlocker;
		private Animator PopupInputBlockerAnimator;

		/// <summary>
		/// Set just before a reload controller is triggered, and cleared in
		/// HandlePlayerEnteredLobbyEvent after the stop-transition broadcast.
		/// </summary>
		private bool doingLobbyReload;

		/// <summary>
		/// Starts true, so popups flagged by model updates before the first lobby entry stay
		/// flagged in the model until HandlePlayerEnteredLobbyEvent shows them.
		/// </summary>
		private bool waitingForLobbyLoad = true;

		/// <summary>
		/// Copied from the cycle model on each update and decremented once per second by
		/// TimedUpdate.
		/// </summary>
		private float CycleTimeInSecondsRemaining;

		/// <summary>
		/// Kept so a model update can stop the running countdown before starting a new one.
		/// </summary>
		private Coroutine CycleTimerUpdateRoutine;

		/// <summary>
		/// Registers the event handlers, maps the serialized popup controllers into the
		/// enum-indexed array, hooks their open and close callbacks, and starts listening for
		/// loyalty model updates.
		/// </summary>
		protected void Start()
		{
			Add<HSDisplayLoyaltyPopupEvent>(HandleShowLoyaltyPopupEvent, uint.MaxValue);
			Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent, uint.MaxValue);
			Add<HSGoToLoyaltyLobbyEvent>(HandleGoToLoyaltyLobbyEvent, uint.MaxValue);
			Add<HSTestLoyaltyReloadEvent>(TestDoingLobbyReload, uint.MaxValue);
			Add<HSClearPopupQueueEvent>(HandleClearPopupsRequest, uint.MaxValue);
			Add<HSLoginCompleteBroadcastRequest>(HandleLoginCompleteBroadcastRequest, uint.MaxValue);
			Add<HSCloseLoyaltyPopupEvent>(HandleCloseLoyaltyPopupEvent, uint.MaxValue);
			Add<HSShowErrorPopupEvent>(HandleShowErrorPopupEvent, uint.MaxValue);
			Add<HSLoyaltyPopupStartedEvent>(HandleLoyaltyPopupStartedEvent, uint.MaxValue);
			Add<HSReloadLoyaltyLobbyEvent>(HandleReloadLoyaltyLobbyEvent, uint.MaxValue);
			

			//Add all the dialog controllers to our array, so we can reference the dialog types
			//by their integer value as indices
			PopupRequestControllers [(int)LoyaltyDialogTypes.Intro] = ShowIntroPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.Info] = ShowInfoPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.NewStatusInfo] = ShowNewStatusInfoPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.Benefits] = ShowBenefitsPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.NewStatusBenefits] = ShowNewStatusBenefitsPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.Progress] = ShowProgressPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.Status] = ShowStatusPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.StatusRegain] = ShowStatusRegainPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.ApproachingStatus] = ShowApproachingStatusPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.CycleEnds] = ShowCycleEndsPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.NewCycle] = ShowNewCyclePopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.PurchaseComplete] = ShowPurchaseCompletePopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.SlotUnlock] = ShowSlotUnlockPopupController;
			PopupRequestControllers [(int)LoyaltyDialogTypes.FAQ] = ShowFAQPopupController;

			//for each dialog
			for ( int i = 0; i < PopupRequestControllers.Length; i++ )
			{
				//add a call to HandlePopupClosed on its close action
				HSPopupRequestController controller = PopupRequestControllers[i];
				// Every slot must be assigned in the inspector; a null entry throws here, before
				// the remaining controllers and the model listener are hooked up.
				controller.OnClose += HandlePopupClose;
				//add a call to HandlePopupOpened on its open / state change action
				HSPopupRequestController controller2 = PopupRequestControllers[i];
				// OnStateChange fires on any state change, so HandlePopupOpen filters for the
				// Opened state itself.
				controller2.OnStateChange += HandlePopupOpen;
			}

			Client.LoyaltyPlayerInfoModel.Value.OnUpdated.AddListener(OnLoyaltyInfoChanged);
		}

		protected void OnDestroy()
		{
			Remove<HSDisplayLoyaltyPopupEvent>(HandleShowLoyaltyPopupEvent);
			Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent);
			Remove<HSGoToLoyaltyLobbyEvent>(HandleGoToLoyaltyLobbyEvent);
			Remove<HSTestLoyaltyReloadEvent>(TestDoingLobbyReload);
			Remove<HSClearPopupQueueEvent>(HandleClearPopupsRequest);
			Remove<HSLoginCompleteBroadcastRequest>(HandleLoginCompleteBroadcastRequest);
			Remove<HSCloseLoyaltyPopupEvent>(HandleCloseLoyaltyPopupEvent);
			Remove<HSShowErrorPopupEvent>(HandleShowErrorPopupEvent);
			Remove<HSLoyaltyPopupStartedEvent>(HandleLoyaltyPopupStartedEvent);
			Remove<HSReloadLoyaltyLobbyEvent>(HandleReloadLoyaltyLobbyEvent);

			Client.LoyaltyPlayerInfoModel.Value.OnUpdated.RemoveListener(OnLoyaltyInfoChanged);
		}

		/// <summary>
		/// Rebuilds the derived status models after the loyalty model changes; statuses are looked
		/// up in the config dictionary by the string form of their id. actualStatusModel ends up as
		/// the model of the larger of statusId and lastCycleStatusId when that key exists: statusId
		/// 2 with lastCycleStatusId 1 takes status "2" from the first lookup, and statusId 1 with
		/// lastCycleStatusId 2 takes status "2" from the second. If the matching key is missing,
		/// actualStatusModel keeps its earlier value.
		/// </summary>
		protected void OnLoyaltyInfoChanged()
		{
			int prevStatusId = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId;
			int prevStatusIdForPopup = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId;
			int nextStatusId = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId + 1;
			// Statuses are read as keyed "0" to Count-1, so with four statuses maxStatusId is 3
			// and a player at status 3 gets no next status.
			int maxStatusId = Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyStatusesModel.Count - 1;

			// Records when the cycle data last arrived, as Time.time seconds since startup.
			Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.timeOfLastLastUpdate = Time.time;
			CycleTimeInSecondsRemaining = Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.cycleSecondsRemaining;

			if( CycleTimerUpdateRoutine != null )
			{
				// Stopping first keeps a single countdown; two running coroutines would decrement
				// the same field twice per second.
				StopCoroutine( CycleTimerUpdateRoutine );
			}
			// StartCoroutine runs TimedUpdate up to its first yield right away, so a remaining
			// time of zero or less requests the Info popup during this call.
			CycleTimerUpdateRoutine = StartCoroutine( TimedUpdate() );

			Dictionary<string, HSloyaltyStatusModel> statuses = Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyStatusesModel;

			HSloyaltyStatusModel status;
			HSloyaltyThemeModel theme;

			//Set up status for new status
			if ( statuses.TryGetValue( prevStatusId.ToString(), out status ) )
			{
				// unpack the theme model out of the theme dictionary
				theme = null;
				if ( status.themes.TryGetValue( status.statusTheme, out theme ) )
				{
					// The theme is set on the dictionary's own status object, so every holder of
					// that status sees it; a missing theme key leaves status.theme unchanged.
					status.theme = theme;
				}

				Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.currentStatusModel = status;

				// If the player is gaining status, and they see the loyalty lobby after the status popup, their actual status is their new status
				if(prevStatusId>prevStatusIdForPopup)
				{
					Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel = status;
				}
			}
			else
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.currentStatusModel = null;
			}

			//Set up status to show in dialogs
			if ( statuses.TryGetValue( prevStatusIdForPopup.ToString(), out status ) )
			{
				// unpack the theme model out of the theme dictionary
				theme = null;
				if ( status.themes.TryGetValue( status.statusTheme, out theme ) )
				{
					status.theme = theme;
				}

				Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastStatusModel = status;

				//If the player is losing status, and they see the loyalty lobby after the status popup, their actual status is their new status
				if(prevStatusIdForPopup>=prevStatusId)
				{
					Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel = status;
				}
			}
			else
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastStatusModel = null;
			}

			//Set up status for next status
			if ( prevStatusId < maxStatusId && statuses.TryGetValue( nextStatusId.ToString(), out status ) )
			{
				// unpack the theme model out of the theme dictionary
				theme = null;
				if ( status.themes.TryGetValue(status.statusTheme, out theme) )
				{
					status.theme = theme;
				}

				Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.nextStatusModel = status;
			}
			else
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.nextStatusModel = null;
			}

			// Runs after actualStatusModel is set, because the reload picks its controller by that
			// model's lobbyPage.
			if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lockingChange )
			{
				HandleLoyaltyLockingChange();
			}

			//Attempt to display the loyalty popups, checking if the game log in is finished first.
			if ( !waitingForLobbyLoad )
			{
				// Before the first lobby entry the display flags stay set, so
				// HandlePlayerEnteredLobbyEvent shows them later.
				CheckLoyaltyPopups();
			}
		}

		/// <summary>
		/// Turns each set display flag in the dialogs model into a popup request, in a fixed order:
		/// intro, new cycle, approaching status, new status, regained status, purchase, progress,
		/// then status. Each flag is cleared before its request, so running this again on a later
		/// model update or lobby entry does not request the same popup twice. A null dialogs model
		/// or sub-model skips that popup.
		/// </summary>
		protected void CheckLoyaltyPopups()
		{
			//Get the loyalty dialogs model
			//Check the individual flags in the model to show
			//the appropriate popup if they are true

			//Show upon Loyalty Introduction
			if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyIntroDialogModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyIntroDialogModel.display )
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyIntroDialogModel.display = false;
				ShowLoyaltyDialogueType( LoyaltyDialogTypes.Intro);
			}

			//New Cycle
			if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyNewCycleDialogModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyNewCycleDialogModel.display )
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyNewCycleDialogModel.display = false;
				ShowLoyaltyDialogueType( LoyaltyDialogTypes.NewCycle );
			}
			
			//Approaching New Status
			if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyApproachingStatusDialogModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyApproachingStatusDialogModel.display )
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyApproachingStatusDialogModel.display = false;
				ShowLoyaltyDialogueType( LoyaltyDialogTypes.ApproachingStatus);
			}

			//New Status
			if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyNewStatusDialogModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyNewStatusDialogModel.display )
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyNewStatusDialogModel.display = false;
				// The new-status flag maps to the Status dialog, while loyaltyStatusDialogModel
				// below maps to CycleEnds or Info.
				ShowLoyaltyDialogueType( LoyaltyDialogTypes.Status );
			}

			//Regain status
			if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyRegainStatusDialogModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyRegainStatusDialogModel.display )
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyRegainStatusDialogModel.display = false;
				ShowLoyaltyDialogueType( LoyaltyDialogTypes.StatusRegain );
			}

			//Cash Purchase
			if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyPurchaseDialogModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyPurchaseDialogModel.display )
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyPurchaseDialogModel.display = false;
				ShowLoyaltyDialogueType( LoyaltyDialogTypes.PurchaseComplete );
			}

			//Loyalty Progress
			if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyProgressDialogModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyProgressDialogModel.display )
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyProgressDialogModel.display = false;
				ShowLoyaltyDialogueType( LoyaltyDialogTypes.Progress );
			}

			//Status
			if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyStatusDialogModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyStatusDialogModel.display )
			{
				Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyStatusDialogModel.display = false;
				
				//Some players should see the cycle ending dialog immediately after the player status if their cycle ends during the player status login
				if( Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.cycleEndingSoon )
				{
					// Only one of CycleEnds and Info is requested for the status flag.
					ShowLoyaltyDialogueType( LoyaltyDialogTypes.CycleEnds );
				}
				else
				{
					ShowLoyaltyDialogueType( LoyaltyDialogTypes.Info );
				}
			}
		}

		/// <summary>
		/// Reloads the loyalty lobby page matching actualStatusModel only when the player is in a
		/// loyalty lobby and not in a slot game. Requires actualStatusModel to be set and its
		/// lobbyPage to be a valid index into LoyaltyLobbyReloadControllers.
		/// </summary>
		protected void HandleLoyaltyLockingChange()
		{
			//do not reload the lobby if the player is in a slot game
			if ( Client.HSPlayer.PlayerIsInSlotGame )
				return;

			if( Client.HSPlayer.currentLobbyType == HSLobbyTypes.Loyalty || Client.HSPlayer.currentLobbyType == HSLobbyTypes.Loyalty4ct)
			{
				// Set before Trigger so the resulting lobby entry broadcasts
				// stopLoyaltyTransitionEvent.
				doingLobbyReload = true;
				LoyaltyLobbyReloadControllers[ Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage ].Trigger();
			}
		}

		/// <summary>
		/// Same reload as HandleReloadLoyaltyLobbyEvent, without the slot-game or lobby-type
		/// checks.
		/// </summary>
		public void TestDoingLobbyReload( HSTestLoyaltyReloadEvent evt )
		{
			doingLobbyReload = true;
			LoyaltyLobbyReloadControllers[Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage].Trigger();
		}
		
		/// <summary>
		/// Forces a reload of the actual status page wherever the player is.
		/// </summary>
		public void HandleReloadLoyaltyLobbyEvent( HSReloadLoyaltyLobbyEvent evt )
		{
			doingLobbyReload = true;
			LoyaltyLobbyReloadControllers[Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage].Trigger();
		}

		/// <summary>
		/// Each lobby entry ends a pending reload transition, lifts the hold on popups and shows
		/// any flagged ones.
		/// </summary>
		protected void HandlePlayerEnteredLobbyEvent( HSPlayerEnteredLobbyEvent evt )
		{
			if ( doingLobbyReload )
			{
				Broadcast( stopLoyaltyTransitionEvent );
				doingLobbyReload = false;
			}
			waitingForLobbyLoad = false;
			CheckLoyaltyPopups ();
		}

		/// <summary>
		/// Finds the input blocker once, as the first HSMonoBehaviour returned by
		/// GetComponentInChildren on the holder, and caches its Animator; later calls skip the
		/// search.
		/// </summary>
		protected void HandleLoginCompleteBroadcastRequest( HSLoginCompleteBroadcastRequest evt )
		{
			if ( PopupInputBlocker == null )
			{
				HSMonoBehaviour controller = PopupInputBlockerHolder.GetComponentInChildren<HSMonoBehaviour>();
				if ( controller != null )
				{
					PopupInputBlocker = controller.gameObject;
					PopupInputBlockerAnimator = PopupInputBlocker.GetComponent<Animator>();
				}
			}
		}

		/// <summary>
		/// Sends an analytics event tagging where the player was (slot, loyalty or lobby), then
		/// moves them to the loyalty lobby page of actualStatusModel. From a slot game it uses the
		/// reload controller and flags doingLobbyReload; from another lobby type it uses the load
		/// controller without the flag; already in a loyalty lobby, only the analytics event is
		/// sent.
		/// </summary>
		protected void HandleGoToLoyaltyLobbyEvent( HSGoToLoyaltyLobbyEvent evt )
		{
			HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent( "LoyaltyPlayerEnteredLounge" );
			if ( Client.HSPlayer.PlayerIsInSlotGame )
			{
				analyticsEvent.SetProperty("player_location", "slot");
			}
			else if ( Client.HSPlayer.currentLobbyType == HSLobbyTypes.Loyalty || Client.HSPlayer.currentLobbyType == HSLobbyTypes.Loyalty4ct){
				analyticsEvent.SetProperty("player_location", "loyalty");
			}
			else
			{
				analyticsEvent.SetProperty("player_location", "lobby");
			}
			((ISGBroadcaster)Client).Broadcast(analyticsEvent);
			if ( Client.HSPlayer.PlayerIsInSlotGame )
			{
				doingLobbyReload = true;
				LoyaltyLobbyReloadControllers[Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage].Trigger();
			}
			else if ( Client.HSPlayer.currentLobbyType != HSLobbyTypes.Loyalty && Client.HSPlayer.currentLobbyType != HSLobbyTypes.Loyalty4ct )
			{
				LoadLoyaltyLobbyTypeControllers[ Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage ].Trigger();
			}
		}
		
		/// <summary>
		/// Acts only on the Opened state: plays the button sound and reports a popup impression.
		/// The tier is the larger of statusId and lastCycleStatusId, plus one, after a literal "0":
		/// statusId 1 with lastCycleStatusId 2 gives "03", and a higher id of 9 gives "010".
		/// newly_gained is true for Status, false for StatusRegain and an empty string for other
		/// types.
		/// </summary>
		public void HandlePopupOpen( GameObject popup )
		{
			HSPopup requestedPopup = popup.gameObject.GetComponent<HSPopup>();
			if ( requestedPopup != null && requestedPopup.State == HSPopupState.Opened)
			{
				if ( LoyaltySoundsController == null )
				{
					LoyaltySoundsController = LoyaltySoundsControllerHolder.GetComponentInChildren<HSLoyaltySoundsController>();
				}

				if ( LoyaltySoundsController != null )
				{
					LoyaltySoundsController.PlayLoyaltySound( LoyaltySoundTypes.Button );
				}
				
				HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("LoyaltyPopupImpression");
				
				if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId < Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId)
				{
					analyticsEvent.SetProperty("tier", "0"+(Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId+1));
				}
				else
				{
					analyticsEvent.SetProperty("tier", "0" + (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId + 1));
				}

				// The popup object must carry HSLoyaltyPopupController as well as HSPopup.
				HSLoyaltyPopupController controller = popup.gameObject.GetComponent<HSLoyaltyPopupController>();
				analyticsEvent.SetProperty("popup_name", controller.loyaltyDialogType.ToString());
				if ( controller.loyaltyDialogType == LoyaltyDialogTypes.Status )
				{
					analyticsEvent.SetProperty( "newly_gained", true);
				}
				else if ( controller.loyaltyDialogType == LoyaltyDialogTypes.StatusRegain )
				{
					analyticsEvent.SetProperty( "newly_gained", false);
				}
				else
				{
					analyticsEvent.SetProperty( "newly_gained", string.Empty );
				}

				((ISGBroadcaster)Client).Broadcast(analyticsEvent);
			}
		}
		
		/// <summary>
		/// Broadcast by HSLoyaltyModuleController.CloseLoyaltyPopup. Unlike HandlePopupClose, a
		/// count of one still closes the blocker, and the CloseModule trigger fires as well.
		/// </summary>
		public void HandleCloseLoyaltyPopupEvent( HSCloseLoyaltyPopupEvent evt )
		{
			int popupCount = ActivePopupCount();
			//if there are no other popups, close the blocker
			if ( popupCount <= 1 && PopupInputBlocker != null )
			{
				PopupInputBlockerAnimator.SetBool("Enabled", false);
				PopupInputBlockerAnimator.SetTrigger("CloseModule");
			}
		}
		
		/// <summary>
		/// Hides the blocker when an error popup appears, without the CloseModule trigger.
		/// </summary>
		public void HandleShowErrorPopupEvent( HSShowErrorPopupEvent evt )
		{
			if ( PopupInputBlocker != null )
			{
				PopupInputBlockerAnimator.SetBool("Enabled", false);
			}
		}
		
		/// <summary>
		/// Shows the blocker, choosing its FourCt variant when the actual status lobby page is
		/// above 0; page 0 sets FourCt to false.
		/// </summary>
		public void HandleLoyaltyPopupStartedEvent( HSLoyaltyPopupStartedEvent evt )
		{
			if ( PopupInputBlocker != null )
			{
				if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage > 0)
				{
					PopupInputBlockerAnimator.SetBool("FourCt", true);
				}
				else
				{
					PopupInputBlockerAnimator.SetBool("FourCt", false);
				}
				PopupInputBlockerAnimator.SetBool("Enabled", true);
			}
		}
		
		/// <summary>
		/// Called from each controller's OnClose; the blocker is disabled only once no controller
		/// is processing or already broadcast.
		/// </summary>
		public void HandlePopupClose( GameObject popup )
		{
			int popupCount = ActivePopupCount();
			//if there are no other popups, close the blocker
			if ( popupCount <= 0 && PopupInputBlocker != null )
			{
				PopupInputBlockerAnimator.SetBool("Enabled", false);
			}
		}

		/// <summary>
		/// Counts request controllers that are processing or already broadcast, so the result is
		/// between 0 and 14.
		/// </summary>
		public int ActivePopupCount()
		{
			int count = 0;
			for ( int i = 0; i < PopupRequestControllers.Length; i++ )
			{
				if ( PopupRequestControllers[i].Processing || PopupRequestControllers[i].alreadyBroadcast )
				{
					count++;
				}
			}

			return count;
		}

		/// <summary>
		/// Acts only while the blocker is enabled, so an already closed blocker doesn't get the
		/// CloseModule trigger again.
		/// </summary>
		public void HandleClearPopupsRequest( HSClearPopupQueueEvent evt )
		{
			if ( PopupInputBlocker != null && PopupInputBlockerAnimator.GetBool("Enabled") )
			{
				PopupInputBlockerAnimator.SetBool("Enabled", false);
				PopupInputBlockerAnimator.SetTrigger("CloseModule");
			}
		}

		/// <summary>
		/// The enum value is the array index; a type outside the 14 slots throws.
		/// </summary>
		protected void ShowLoyaltyDialogueType( LoyaltyDialogTypes type )
		{
			PopupRequestControllers[(int)type].HandleOnClick();
		}

		protected void HandleShowLoyaltyPopupEvent( HSDisplayLoyaltyPopupEvent evt )
		{
			ShowLoyaltyDialogueType( evt.dialogType );
		}

		/// <summary>
		/// Each pass decrements the remaining seconds and waits one second; at zero or below it
		/// requests the Info popup once and ends. With 3 seconds left the value goes 3, 2, 1, 0
		/// over about three seconds before Info is requested.
		/// </summary>
		protected virtual IEnumerator TimedUpdate()
		{
			while( true )
			{
				if ( CycleTimeInSecondsRemaining <= 0 )
				{
					ShowLoyaltyDialogueType(LoyaltyDialogTypes.Info);

					yield break;
				}

				CycleTimeInSecondsRemaining--;
				yield return new WaitForSeconds(1f);
			}
		}
	}
}
