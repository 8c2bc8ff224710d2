using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Turns failures reported by the request controller on the same GameObject into popups, and
    /// decides what happens when each popup closes: retry, destroy the controller, reload the game
    /// or quit.
    /// </summary>
    public class HSExceptionController : HSMonoBehaviour
    {

        //instance of our asyncRequestItemsController
        SGAsyncRequestItemsController RequestController;

        //Error message headers
        private List<string> ErrorMessageHeaderList = new List<string>(new string[] {"Uh Oh!", "Sorry!", "Whoa!", "Dangit!", "Hold Up!", "Shoot!", "Rats!", "Bummer!", "Oops!", "Whoops!"});

        private string ConnectionErrorHeader = "Unable to Connect";

        //The error message when the player has a bad internet connection
        private string ConnectionErrorMessage = "Double Check Your Connection and\nTry Again.";

        //The error we don't have memory to play
        private string ErrorMessageMemory1 = "There is insufficient Memory to play Hot Shot Casino!\nPlease clear some memory to play!";
        //The error we don't have memory to download
        private string ErrorMessageMemory2 = "There is insufficient Memory to download Hot Shot Casino!\nPlease clear some memory to download!";
        //The error message for broken slot bundles
        private string ErrorMessageSlotBundle = "There was a problem loading your slot game.\nPlease try again.\nIf the problem continues, try using the\n \"Clear Slot Resources\" button in the Settings Menu.";
        
        //Our popup events
        private HSShowErrorPopupEvent showErrorPopupEvent;
        private HSShowErrorRetryPopupEvent showErrorRetryPopupEvent;
        private HSErrorPopupHandlerReloadGameEvent errorPopupHandlerReloadGameEvent = new HSErrorPopupHandlerReloadGameEvent();

        //The exception we catch
        private System.Exception ItemException;

        //tracks how many times we retry to redownload a broken file
        private int retryCount = 0;

        //Our Start function
        protected void Start()
        {
            // The controller must sit on the same GameObject. Without it, no errors are routed
            // here automatically, and the close handlers skip the retry and destroy steps.
            RequestController = GetComponent<SGAsyncRequestItemsController>();

            if (RequestController != null)
            {
                // Errors that the request controller passes to OnError arrive at
                // HandleUnhandledException. If a handler below has already stored ItemException,
                // that call is ignored.
                RequestController.OnError.AddListener(HandleUnhandledException);
                RequestController.ResetExceptionControllerEvent.AddListener(ResetExceptionEventHandler);
            }
        }

        //This tells our exception controller to handle the exception in a pre-determined way
        public void Ignore(System.Exception ex)
        {
            // A full disk overrides the requested handling, so even an ignored error still shows
            // the out-of-memory popup.
            if(CheckForDiskFullError(ex))
            {
                HandleDiskFullException(ex);

                return;
            }

            // Storing the exception blocks HandleUnhandledException from showing a second popup
            // for the same failure until the controller fires its reset event.
            ItemException = ex;

            if (Client != null && Client.CrittercismService != null)
            {
                Client.CrittercismService.LogHandledException(ex);
            }
            if (RequestController != null && RequestController.DestroyOnComplete)
            {
                RequestController.DoDestroy();
            }
        }

        //Shows an error popup, then tells our loading script to ignore the error
        public void IgnoreAndNotify(System.Exception ex)
        {
            if (CheckForDiskFullError(ex))
            {
                HandleDiskFullException(ex);

                return;
            }

            ItemException = ex;

            // Unlike Ignore, this does not check Client or CrittercismService for null before
            // logging.
            Client.CrittercismService.LogHandledException(ex);

            UnityEngine.Events.UnityAction<ErrorPopupReturnState> onClose = delegate(ErrorPopupReturnState state)
            {
				if(RequestController != null && RequestController.DestroyOnComplete)
                {
                    RequestController.DoDestroy();
                }
            };

            // The message text goes through string.Format with the error code as {0}. Neither
            // built-in message has a placeholder, so the code appears only through the separate
            // errorCode argument.
            showErrorPopupEvent = new HSShowErrorPopupEvent(GetErrorMessageHeader(ex), string.Format(GetErrorMessageText(ex), Client.GetErrorCodeForType(ex)), Client.GetErrorCodeForType(ex), ex);
            showErrorPopupEvent.OnClose = onClose;
            
            Broadcast(showErrorPopupEvent);
        }

        //If the retryN is checked this re-triggers if the player clicks yes, after displaying an error that lets the player retry
        public void RetryAsyncTrigger(System.Exception ex)
        {
            if(CheckForDiskFullError(ex))
            {
                HandleDiskFullException(ex);

                return;
            }

            ItemException = ex;

            Client.CrittercismService.LogHandledException(ex);
			
            UnityEngine.Events.UnityAction<ErrorPopupReturnState> onClose = delegate(ErrorPopupReturnState state)
            {
                if (RequestController != null)
                {
					// Any state other than RetryPressed counts as giving up: the controller is
					// destroyed if it is flagged to be, and the game is reloaded.
					if(state == ErrorPopupReturnState.RetryPressed)
                    {
                    	RequestController.ReTrigger();
					} 
					else 
					{
						if (RequestController.DestroyOnComplete)
                    	{
                     	   RequestController.DoDestroy();
                    	}
						
						// The shared reload event instance is reused on every broadcast rather
						// than created per popup.
						Broadcast (errorPopupHandlerReloadGameEvent);
					}
                }
			};


            Client.CrittercismService.LeaveBreadcrumb("Player hit disk full exception");

            showErrorRetryPopupEvent = new HSShowErrorRetryPopupEvent(GetErrorMessageHeader(ex), string.Format(GetErrorMessageText(ex), Client.GetErrorCodeForType(ex)), Client.GetErrorCodeForType(ex));
            showErrorRetryPopupEvent.OnClose = onClose;
			
			Broadcast(showErrorRetryPopupEvent);
        }


        //Similar to RetryN/RetryAsyncTrigger but resumes from the failed gameitem
        public void RetryRequestItem(System.Exception ex)
        {
            if(CheckForDiskFullError(ex))
            {
                HandleDiskFullException(ex);

                return;
            }

            Client.CrittercismService.LogHandledException(ex);

            ItemException = ex;

            UnityEngine.Events.UnityAction<ErrorPopupReturnState> onClose = delegate(ErrorPopupReturnState state)
            {
                if (RequestController != null)
                {
					if(state == ErrorPopupReturnState.RetryPressed)
					{
                    	// Retry resumes from the item after the last one that succeeded instead of
                    	// restarting the whole request.
                    	RequestController.ReTriggerFromLastSuccessfulItem();
					} 
					else 
					{
						if (RequestController.DestroyOnComplete)
                    	{
                     	   RequestController.DoDestroy();
                    	}
						
						Broadcast (errorPopupHandlerReloadGameEvent);
					}
                }
			};

            showErrorRetryPopupEvent = new HSShowErrorRetryPopupEvent(GetErrorMessageHeader(ex), string.Format(GetErrorMessageText(ex), Client.GetErrorCodeForType(ex)), Client.GetErrorCodeForType(ex));
            showErrorRetryPopupEvent.OnClose = onClose;
    
            Broadcast(showErrorRetryPopupEvent);
        }
        
        //This handles the instance that the player runs out of disk and they need to clear more space to continue
        public void HandleDiskFullException(System.Exception ex)
        {
            ItemException = ex;

            Client.CrittercismService.LogHandledException(ex);

            UnityEngine.Events.UnityAction<ErrorPopupReturnState> onClose = delegate(ErrorPopupReturnState state)
            {
                // When nobody is logged in there is no game to reload into, so the app quits.
                if (!Client.HSPlayer.PlayerIsLoggedIn)
				{
                	Application.Quit();
				}
                else
                {
                    Broadcast(new HSErrorPopupHandlerReloadGameEvent());
                }
            };

            // The flag chooses the message. When no slot game is loading, the "play" text is
            // shown, and during a slot load the "download" text is shown.
            if(!Client.HSPlayer.playerLoadingSlotGame)
            {
                showErrorPopupEvent = new HSShowErrorPopupEvent(GetErrorMessageHeader(ex), ErrorMessageMemory1, Client.GetErrorCodeForType(ex), ex);
            }
            else
            {
                showErrorPopupEvent = new HSShowErrorPopupEvent(GetErrorMessageHeader(ex), ErrorMessageMemory2, Client.GetErrorCodeForType(ex), ex);
            }

            showErrorPopupEvent.OnClose = onClose;
			
			Broadcast(showErrorPopupEvent);
        }
        
        //This handles exceptions from cached asset bundles, this will attempt to download the file again N times then give the player a forced reset
        public void HandleCachedBundleException(System.Exception ex)
        {
            if (RequestController == null)
            {
                return;
            }

            // This retries silently up to cachedBundleRetryCount times before falling back to a
            // reload popup. retryCount is never reset here, so the budget is spent once for the
            // lifetime of this component.
            if (retryCount < Client.HSPlayer.cachedBundleRetryCount)
			{

                // The cast yields null for any other exception type, and reading BundleName would
                // then throw. The only caller routes only SGCachedAssetBundleLoadException here.
                Client.CrittercismService.LeaveBreadcrumb("Retrying download of " + (ex as SGCachedAssetBundleLoadException).BundleName);

                RequestController.ReTriggerFromLastSuccessfulItem();
                // The counter goes up after ReTrigger is called, so a retry that fails at once
                // re-enters this method with the old count.
                retryCount++;
            }
            else
            {
                UnityEngine.Events.UnityAction<ErrorPopupReturnState> onClose = delegate(ErrorPopupReturnState state)
                {
                    if (RequestController != null)
					{
                        if (RequestController.DestroyOnComplete)
                        {
                            RequestController.DoDestroy();
                        }

                        Client.CrittercismService.LeaveBreadcrumb("Restarting game due to failed cached bundle");
						
						Broadcast (errorPopupHandlerReloadGameEvent);
                    }
                };

                showErrorPopupEvent = new HSShowErrorPopupEvent(GetErrorMessageHeader(ex), string.Format(GetErrorMessageText(ex), Client.GetErrorCodeForType(ex)), Client.GetErrorCodeForType(ex), ex);
                showErrorPopupEvent.OnClose = onClose;

                Broadcast(showErrorPopupEvent);
            }

        }

        //This handles exceptions from corrupt slot bundles, to fix them they have to close out and delete their slot cache
        public void HandleCachedSlotBundleException(System.Exception ex)
        {
            if (RequestController == null)
            {
                return;
            }

            UnityEngine.Events.UnityAction<ErrorPopupReturnState> onClose = delegate(ErrorPopupReturnState state)
            {
                if (RequestController != null)
                {
                    if (RequestController.DestroyOnComplete)
                    {
                        RequestController.DoDestroy();
                    }

                    Client.CrittercismService.LeaveBreadcrumb("Restarting game due to failed cached slot bundle");

                    Broadcast (errorPopupHandlerReloadGameEvent);
                }
            };
            
            // The slot-bundle text has no placeholder, so the formatted message comes out
            // unchanged.
            showErrorPopupEvent = new HSShowErrorPopupEvent(GetErrorMessageHeader(ex), string.Format(ErrorMessageSlotBundle, Client.GetErrorCodeForType(ex)), Client.GetErrorCodeForType(ex), ex);
            showErrorPopupEvent.OnClose = onClose;

            Broadcast(showErrorPopupEvent);
        }

        //This handle the exceptions our service handler throws back, if one fails it prevents following GameItems from running, then it triggers a hard restart
        public void Restart(System.Exception ex)
        {
            if (CheckForDiskFullError(ex))
            {
                HandleDiskFullException(ex);

                return;
            }

            ItemException = ex;

            Client.CrittercismService.LogHandledException(ex);

            UnityEngine.Events.UnityAction<ErrorPopupReturnState> onClose = delegate(ErrorPopupReturnState state)
            {
                if(RequestController != null)
				{
                    if (RequestController.DestroyOnComplete)
                    {
                        RequestController.DoDestroy();
                    }
					
					Broadcast (errorPopupHandlerReloadGameEvent);
                }
            };

            showErrorPopupEvent = new HSShowErrorPopupEvent(GetErrorMessageHeader(ex), string.Format(GetErrorMessageText(ex), Client.GetErrorCodeForType(ex)), Client.GetErrorCodeForType(ex), ex);
            showErrorPopupEvent.OnClose = onClose;

			Broadcast(showErrorPopupEvent);
        }

        //This is used for errors reported by the request controller that no other handler has taken care of
        public void HandleUnhandledException(System.Exception ex)
        {
            // A non-null ItemException means a specific handler has already taken this failure, so
            // this fallback stays quiet until ResetExceptionEventHandler clears it.
            if (ItemException == null)
            {
                // The order matters. A disk-full error beats the cached-bundle checks, and only
                // the remaining errors get the generic reload popup.
                if(CheckForDiskFullError(ex))
                {
                    HandleDiskFullException(ex);

                    return;
                }
                else if (CheckForCachedBundleError(ex))
                {
                    HandleCachedBundleException(ex);

                    return;
                }
                else if (CheckForCachedSlotBundleError(ex))
                {
                    HandleCachedSlotBundleException(ex);

                    return;
                }

                Client.CrittercismService.LogHandledException(ex);

                UnityEngine.Events.UnityAction<ErrorPopupReturnState> onClose = delegate(ErrorPopupReturnState state)
                {
                    if (RequestController != null)
                    {
                        if (RequestController.DestroyOnComplete)
                        {
                            RequestController.DoDestroy();
                        }

                        Broadcast(errorPopupHandlerReloadGameEvent);
                    }
                };

                showErrorPopupEvent = new HSShowErrorPopupEvent(GetErrorMessageHeader(ex), string.Format(GetErrorMessageText(ex), Client.GetErrorCodeForType(ex)), Client.GetErrorCodeForType(ex), ex);
                showErrorPopupEvent.OnClose = onClose;

                Broadcast(showErrorPopupEvent);
            }
        }

        //Picks the popup message text for the exception, connection errors get their own message
        private string GetErrorMessageText(System.Exception ex)
        {
            if (ex != null && ex as SGWWWException != null)
            {
                return (ConnectionErrorMessage);
            }
            else
            {
                return ("Something went wrong! Please press continue to refresh your game!");
            }
        }

        //Picks the popup header for the exception, connection errors get their own header, others a random one
        private string GetErrorMessageHeader(System.Exception ex)
        {
            if (ex != null && ex as SGWWWException != null)
            {
                return ConnectionErrorHeader;
            }
            else
            {
                // Unity's integer Random.Range excludes the maximum, so every index from 0 to
                // Count-1 can be chosen.
                return ErrorMessageHeaderList[UnityEngine.Random.Range(0,ErrorMessageHeaderList.Count)];
            }            
        }

        //Checks whether the exception is caused by a full disk
        private bool CheckForDiskFullError(System.Exception e)
        {
            // Both asset and server I/O exceptions are treated as disk-full errors.
            return e is SGAssetIoException || e is SGServerIoException;
        }

        //Checks whether the exception comes from a broken cached asset bundle
        private bool CheckForCachedBundleError(System.Exception e)
        {
            return e is SGCachedAssetBundleLoadException;
        }

        //Checks whether the exception comes from a broken cached slot bundle
        private bool CheckForCachedSlotBundleError(System.Exception e)
        {
            return e is RENNOTIA.Foundation.SGSlotCachedAssetBundleException;
        }
    
        //This is used after our exception handler is called to reset after being used.
        private void ResetExceptionEventHandler()
        {
            ItemException = null;
        }


        public void OnDestroy()
        {
            if (RequestController != null)
            {
                // The listeners are removed so that a controller outliving this component does not
                // call back into a destroyed object.
                RequestController.OnError.RemoveListener(HandleUnhandledException);
                RequestController.ResetExceptionControllerEvent.RemoveListener(ResetExceptionEventHandler);
            }
        }
    }
}
