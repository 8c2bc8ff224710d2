using System;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Broadcast this event to throw a popup with the specified text
    /// When the popup is closed the action passed into the event is invoked
    /// </summary>
    public class HSShowErrorPopupEvent
    {
        /// <summary>
        /// This payload is broadcast to whatever shows the error popup. The listener calls OnClose
        /// with how the player dismissed it.
        /// </summary>
        public HSShowErrorPopupEvent(string errorMessageHeader, string errorMessage, int errorCode = 0, Exception exception = null)
        {
            ErrorMessage = errorMessage;
            ErrorMessageHeader = errorMessageHeader;
            ErrorCode = errorCode;
            ErrorException = exception;
        }

        /// <summary>
        /// Sets on close.
        /// </summary>
        /// <value>The on close.</value>
        public UnityAction<ErrorPopupReturnState> OnClose
        {
            // It never returns null. If OnClose was not set, a no-op delegate is returned, so
            // listeners can invoke it without checking.
            get
            {
                return (m_onClose != null) ? m_onClose : delegate(ErrorPopupReturnState obj) { };
            }
            
            set
            {
                m_onClose = value;
            }
        }
        [UnityEngine.SerializeField]
        private UnityAction<ErrorPopupReturnState> m_onClose;

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage { get; private set; }
        
        /// <summary>
        /// Gets the error message header.
        /// </summary>
        /// <value>The error message header</value>
        public string ErrorMessageHeader { get; private set; }
        
        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public int ErrorCode { get; private set; }
        
        /// <summary>
        /// Gets the error exception.
        /// </summary>
        /// <value>The error exception.</value>
        public Exception ErrorException { get; private set; }
    }

    /// <summary>
    /// Similar to the above event, it passes in whether player pressed retry or close
    /// </summary>
    public class HSShowErrorRetryPopupEvent
    {
        /// <summary>
        /// This is the retry variant, and it carries no exception. Its OnClose receives
        /// RetryPressed when the player chose to retry.
        /// </summary>
        public HSShowErrorRetryPopupEvent(string errorMessageHeader, string errorMessage, int errorCode)
        {
            ErrorMessage = errorMessage;
            ErrorMessageHeader = errorMessageHeader;
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Sets on close.
        /// </summary>
        /// <value>The on close.</value>
        public UnityAction<ErrorPopupReturnState> OnClose
        {
            // As with the plain popup, a no-op delegate stands in for an unset OnClose.
            get
            {
                return (m_onClose != null) ? m_onClose : delegate(ErrorPopupReturnState obj) { };
            }

            set
            {
                m_onClose = value;
            }
        }
        [UnityEngine.SerializeField]
        private UnityAction<ErrorPopupReturnState> m_onClose;

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Gets the error message header.
        /// </summary>
        /// <value>The error message header</value>
        public string ErrorMessageHeader { get; private set; }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public int ErrorCode { get; private set; }
    }
}
