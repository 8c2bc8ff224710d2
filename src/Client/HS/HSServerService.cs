/*
 * Server service that adds a coroutine to fetch an image from a URL. It also routes serialization
 * errors and response logging into the crash-reporting service as breadcrumbs, with each log
 * override leaving a breadcrumb before deferring to the base behavior.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

using RENNOTIA.Client;

namespace RENNOTIA.Client.HS {
    [JsonObject(MemberSerialization.OptIn)]
    public class HSServerService : SGServerService
    {
        /// <summary>
        /// Will load an image from a URL, and invoke the callback 
        /// Code basically taken from http://wiki.unity3d.com/index.php?title=LoadImageFromURL
        /// with modifications made to back with RENNOTIA.
        /// Should be me made a coroutine from the instance
        /// </summary>
        public IEnumerator LoadURLImageRequest(string url, UnityAction<Texture2D> onSuccess, UnityAction<Exception> onError) {
            // The two wrapped callbacks talk to the wait loop below only through done and
            // serverError.
            Exception serverError = null;
            bool done = false;
            UnityAction<Texture2D> complete = (texture) => {
                done = true;
                onSuccess(texture);
            };
            UnityAction<Exception> error = (e) => {
                serverError = e;
                onError(serverError);
            };
            // The caller's callbacks are wrapped so the loop can see completion. The disposable
            // handle is kept so the call can be released after an error.
            IDisposable call = WWW.Send(url, null, null, complete, null, error);

            // Yields one frame at a time until either callback has run; if neither runs, the
            // coroutine keeps waiting.
            while (!done && serverError == null) { 
                yield return null; //If response ok, or error return
            }
            // Only the error path disposes the handle; on success the loop simply ends.
            if (serverError != null) { // In case WWW errors deferred to the later stopover
                call.Dispose();
            }
        }

        /// <summary>
        /// The raw response text goes into the breadcrumb before the exception is logged as
        /// handled, so the trail shows what failed to parse.
        /// </summary>
        protected override void HandleSerializationError(Exception ex, string response)
        {
            ((HSClient)Client).CrittercismService.LeaveBreadcrumb("Player hit serialization error. " + response);
            ((HSClient)Client).CrittercismService.LogHandledException(ex);
        }

        /// <summary>
        /// Adds a breadcrumb with the URL only, not the response body, before the base logging
        /// runs.
        /// </summary>
        protected override void HandleLogServerResponseOk(string url, string sResponse)
        {
            ((HSClient)Client).CrittercismService.LeaveBreadcrumb("Server Response: \nurl: " + url);
            base.HandleLogServerResponseOk(url, sResponse);
        }

        /// <summary>
        /// Failure counterpart with different breadcrumb text, so success and error responses can
        /// be told apart in the trail.
        /// </summary>
        protected override void HandleLogServerResponseFailed(string url, string sResponse)
        {
            ((HSClient)Client).CrittercismService.LeaveBreadcrumb("Server Error Response: \nurl: " + url);
            base.HandleLogServerResponseFailed(url, sResponse);
        }
    }
}
