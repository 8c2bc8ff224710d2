/*
 * When pausePopupManager is set, Trigger broadcasts a pause-popups event before the base request
 * processing starts, and hooks completion and error handlers that broadcast the matching unpause
 * event and then unhook themselves. Success and failure therefore both lift the pause.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

namespace RENNOTIA.Client.HS
{
    [RequireComponent(typeof(HSExceptionController))]
    public class HSAsyncRequestController : SGAsyncRequestItemsController
    {
        [SerializeField]
        private bool pausePopupManager = false;

        /// <summary>
        /// Hides the base Client with an IHSClient view; the 'as' cast yields null if the base
        /// client does not implement IHSClient.
        /// </summary>
        protected new IHSClient Client { get { return base.Client as IHSClient; } }

        public override void Trigger()
        {
            // Only pauses and hooks listeners when not already processing, so a repeated Trigger
            // mid-run does not broadcast a second pause or register duplicate handlers.
            if(!Processing && pausePopupManager)
            {
                Broadcast(new HSPausePopupsEvent());
                OnComplete.AddListener(ControllerProcessingCompleted);
                OnError.AddListener(ControllerProcessingError);
            }

            base.Trigger();
        }

        public void SetPausePopupManager(bool pause)
        {
            pausePopupManager = pause;
        }

        public int RequestCount()
        {
            return AllRequests.Count;
        }

        public void ControllerProcessingCompleted()
        {
            Broadcast(new HSUnpausePopupsEvent());
            OnComplete.RemoveListener(ControllerProcessingCompleted);
            OnError.RemoveListener(ControllerProcessingError);
        }

        public void ControllerProcessingError(Exception e)
        {
            Broadcast(new HSUnpausePopupsEvent());
            OnComplete.RemoveListener(ControllerProcessingCompleted);
            OnError.RemoveListener(ControllerProcessingError);
        }


    }
}
