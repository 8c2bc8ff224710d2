/*
 * Turns broadcast popup events into calls on two popup request controllers, one for plain errors
 * and one for retryable errors. The event being shown is stored so that the close callback or a
 * controller error can report a result through the event's OnClose. Only one popup of either kind
 * is handled at a time: showingErrorPopup drops new requests until the current one closes. Each
 * shown error also broadcasts an analytics event chosen by error code. Wait requests run as
 * coroutines on this component, and the reload event triggers GameReloader.
 */
using HitRoot.Client;
using System;
using UnityEngine;
using System.Collections;

namespace RENNOTIA.Client.HS {
    public class HSErrorPopupHandlerReloadGameEvent { }

    public class HSErrorPopupManagerController : HSMonoBehaviour {
        [SerializeField]
        private HSErrorPopupRequestController ErrorPopupController;
        [SerializeField]
        private HSErrorRetryPopupRequestController ErrorRetryPopupController;
        [SerializeField]
        private HSAsyncRequestController GameReloader;
        [SerializeField]
        private int CachedBundleRetryCount = 1;

        /// <summary>
        /// Kept after the popup closes, so a later controller error still reports to the most
        /// recent event.
        /// </summary>
        HSShowErrorPopupEvent currentErrorEvent;
        HSShowErrorRetryPopupEvent currentErrorRetryEvent;
        /// <summary>
        /// Shared by both popup kinds. While it is set, requests of either kind are dropped rather
        /// than queued, and their OnClose is never invoked.
        /// </summary>
        bool showingErrorPopup = false;

        protected void Start() {
            Client.HSPlayer.cachedBundleRetryCount = CachedBundleRetryCount;

            Add<HSShowErrorPopupEvent>(HandleShowErrorPopupEvent, uint.MaxValue);
            Add<HSShowErrorRetryPopupEvent>(HandleShowErrorRetryPopupEvent, uint.MaxValue);
            Add<HSErrorPopupHandlerReloadGameEvent>(HandleErrorPopupHandlerReloadGameEvent, uint.MaxValue);

            Add<HSWaitRequest>(HandleWaitRequest, uint.MaxValue);

            ErrorPopupController.OnError.AddListener(HandleShowErrorException);
            ErrorRetryPopupController.OnError.AddListener(HandleShowErrorRetryException);
        }

        protected void HandleShowErrorPopupEvent(HSShowErrorPopupEvent evt) {
            if (showingErrorPopup) {
                return;
            }

            currentErrorEvent = evt;
            // The message fields and OnClose are assigned before HandleOnClick is called on the
            // controller.
            ErrorPopupController.PopupErrorMessage = currentErrorEvent.ErrorMessage;
            ErrorPopupController.PopupErrorMessageHeader = currentErrorEvent.ErrorMessageHeader;
            ErrorPopupController.PopupErrorCode = currentErrorEvent.ErrorCode;
            // Reads currentErrorEvent when the popup closes. A null object skips OnClose but still
            // clears the flag, so later popups are not blocked.
            UnityEngine.Events.UnityAction<GameObject> action = (GameObject obj) => {
                if (obj != null) {
                    HSErrorPopupController errorPopupController = obj.GetComponent<HSErrorPopupController>();
                    currentErrorEvent.OnClose.Invoke(errorPopupController.ErrorPopupState);
                }
                showingErrorPopup = false;
            };
            // The plain popup sends analytics only when an exception is attached, using the code
            // that HSClient.GetErrorCode derives from it.
            if(evt.ErrorException != null) {
                ExceptionAnalytics(HSClient.GetErrorCode(evt.ErrorException), evt.ErrorException.Message);
            }
            // The flag is set before HandleOnClick, so any request raised during that call is
            // dropped.
            showingErrorPopup = true;
            ErrorPopupController.OnClose = action;
            ErrorPopupController.HandleOnClick();
        }

        protected void HandleShowErrorRetryPopupEvent(HSShowErrorRetryPopupEvent evt) {

            if (showingErrorPopup) {
                return;
            }

            currentErrorRetryEvent = evt;
            ErrorRetryPopupController.PopupErrorMessage = currentErrorRetryEvent.ErrorMessage;
            ErrorRetryPopupController.PopupErrorMessageHeader = currentErrorRetryEvent.ErrorMessageHeader;
            ErrorRetryPopupController.PopupErrorCode = currentErrorRetryEvent.ErrorCode;
            UnityEngine.Events.UnityAction<GameObject> action = (GameObject obj) => {
                if (obj != null) {
                    HSErrorRetryPopupController errorRetryPopupController = obj.GetComponent<HSErrorRetryPopupController>();
                    currentErrorRetryEvent.OnClose.Invoke(errorRetryPopupController.ErrorPopupState);
                }
                showingErrorPopup = false;
            };
            // The retry popup always sends analytics, using the event's own ErrorCode and message.
            ExceptionAnalytics(evt.ErrorCode, evt.ErrorMessage);
            showingErrorPopup = true;
            ErrorRetryPopupController.OnClose = action;
            ErrorRetryPopupController.HandleOnClick();
        }

        protected void HandleShowErrorException(Exception ex) {
            if (currentErrorEvent != null) {
                // Reports Error to whichever plain-error event was last shown.
                currentErrorEvent.OnClose.Invoke(ErrorPopupReturnState.Error);
            }
        }

        protected void HandleShowErrorRetryException(Exception ex) {
            if (currentErrorRetryEvent != null) {
                currentErrorRetryEvent.OnClose.Invoke(ErrorPopupReturnState.Error);
            }
        }

        protected void HandleErrorPopupHandlerReloadGameEvent(HSErrorPopupHandlerReloadGameEvent evt) {
            GameReloader.Trigger();
        }

        protected void HandleWaitRequest(HSWaitRequest request) {
            // The coroutine runs on this component, so disabling or destroying it stops the wait
            // before OnComplete fires.
            StartCoroutine(DoWaitForSeconds(request));
        }

        /// <summary>
        /// In frame mode, null is yielded waitAmt times, so waitAmt 3 resumes after three frames
        /// and any value of 0 or less waits none. Otherwise it waits waitAmt seconds of scaled
        /// time. OnProgress fires once with 1 and is followed by OnComplete, with no intermediate
        /// progress.
        /// </summary>
        protected IEnumerator DoWaitForSeconds(HSWaitRequest request) {
            request.OnStarted.Invoke();
            if (request.useFrames) {
                for (int i = 0; i < request.waitAmt; i += 1) {
                    yield return null;
                }
            } else {
                yield return new WaitForSeconds(request.waitAmt);
            }
            request.OnProgress.Invoke(1f);
            request.OnComplete.Invoke();
        }

        /// <summary>
        /// Codes 11, 17, 19, 23, 29, 31, 37, 41 and 43 each get an event named after the code. Any
        /// other code, including 0 and negatives, is reported as ErrorCode50. Every event carries
        /// the message under "exception".
        /// </summary>
        protected void ExceptionAnalytics(int exceptionCode, string exceptionMessage) {
            HSAnalyticsEvent analytics;
            switch(exceptionCode) {
                case 11:
                    analytics = new HSAnalyticsEvent("ErrorCode11");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
                case 17:
                    analytics = new HSAnalyticsEvent("ErrorCode17");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
                case 19:
                    analytics = new HSAnalyticsEvent("ErrorCode19");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
                case 23:
                    analytics = new HSAnalyticsEvent("ErrorCode23");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
                case 29:
                    analytics = new HSAnalyticsEvent("ErrorCode29");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
                case 31:
                    analytics = new HSAnalyticsEvent("ErrorCode31");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
                case 37:
                    analytics = new HSAnalyticsEvent("ErrorCode37");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
                case 41:
                    analytics = new HSAnalyticsEvent("ErrorCode41");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
                case 43:
                    analytics = new HSAnalyticsEvent("ErrorCode43");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
                default:
                    analytics = new HSAnalyticsEvent("ErrorCode50");
                    analytics.SetProperty("exception", exceptionMessage);
                    break;
            }
            Broadcast(analytics);
        }

        /// <summary>
        /// Mirrors Start, removing each handler and listener it added.
        /// </summary>
        protected void OnDestroy() {
            Remove<HSShowErrorPopupEvent>(HandleShowErrorPopupEvent);
            Remove<HSShowErrorRetryPopupEvent>(HandleShowErrorRetryPopupEvent);
            Remove<HSErrorPopupHandlerReloadGameEvent>(HandleErrorPopupHandlerReloadGameEvent);
            Remove<HSWaitRequest>(HandleWaitRequest);
            ErrorPopupController.OnError.RemoveListener(HandleShowErrorException);
            ErrorRetryPopupController.OnError.RemoveListener(HandleShowErrorRetryException);
        }
    }

}
