using System;
using System.IO;
using RENNOTIA.Client;

using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Wrapper class who's only purpose is to delegate download state
    /// to ISGAsyncRequest in a clean and readable way. Accessing the Bundle
    /// object associating with this wrapper is not recommended and may provide
    /// unexpected results.
    /// </summary>
    public class SGAssetBundleDecompressionWrapper : ISGAsyncRequest
    {
        /// <summary>
        /// The ISGAsync request whose state is being delegated to.
        /// </summary>
        /// <value>The bundle.</value>
        public SGBaseAssetBundleManifest Bundle { get; private set; }
        /// <summary>
        /// Kept for the socket path; the byte-array constructor leaves it null.
        /// </summary>
        public Stream srcStream { get; private set; }
        /// <summary>
        /// Kept for the web path; the stream constructor leaves it null.
        /// </summary>
        public byte[] Bytes { get; private set; }
        
        /// <summary>
        /// Initializes a new instance of the
        /// RENNOTIA.Client.SGAssetBundleDecompressionWrapper class.
        /// </summary>
        /// <param name="bundle">Bundle.</param>
        public SGAssetBundleDecompressionWrapper(SGBaseAssetBundleManifest bundle,
                                                 Stream src)
        {
            Bundle = bundle;
            srcStream = src;
        }

        public SGAssetBundleDecompressionWrapper(SGBaseAssetBundleManifest bundle,
                                                byte[] bytes)
        {
            Bundle = bundle;
            Bytes = bytes;
        }

        /// <summary>
        /// Gets the progress of the current ISGAsyncRequest.
        /// </summary>
        /// <value>The progress.</value>
        public float Progress { get { return Bundle.Progress; } }

        /// <summary>
        /// Gets the exception of the current ISGAsyncRequest.
        /// </summary>
        /// <value>The exception.</value>
        public Exception Exception { get { return Bundle.Exception; } }

        /// <summary>
        /// Indicates whether or not the current ISGAsyncRequest
        /// is completed.
        /// </summary>
        /// <value><c>true</c> if this instance is done; otherwise, <c>false</c>.</value>
        public bool IsDone
        {
            // Every member passes through to the wrapped bundle. State is shared, so resetting or
            // cancelling here acts on the bundle itself.
            get
            {
                return Bundle.IsDone;
            }
        }

        /// <summary>
        /// Indicates whether or not the current ISGAsyncRequest
        /// is cancled.
        /// </summary>
        /// <value><c>true</c> if this instance has been cancelled; otherwise, <c>false</c>.</value>
        public bool HasBeenCancelled
        {
            get{ return Bundle.HasBeenCancelled; }
        }

        /// <summary>
        /// Gets or sets the weight of the current ISGAsyncRequest.
        /// </summary>
        /// <value>The weight.</value>
        public int Weight
        {
            get{ return Bundle.Weight; }
            // Writing Weight changes the bundle's own weight and so its share of combined
            // progress.
            set{ Bundle.Weight = value; }
        }

        /// <summary>
        /// Gets the scaled weight of the current ISGAsyncRequest.
        /// </summary>
        /// <value>The scaled weight.</value>
        public float WeightScale
		{
            get{ return Bundle.WeightScale; }
        }
        
        /// <summary>
        /// Event raised when the current ISGAsyncRequest has been started.
        /// </summary>
        /// <value>The on started.</value>
        public UnityEvent OnStarted { get{ return Bundle.OnStarted; } }
        
        /// <summary>
        /// Event raised when the progress of the current ISGAsyncRequest changes.
        /// </summary>
        /// <value>The on progress.</value>
        public UnityEvent<float> OnProgress { get{ return Bundle.OnProgress; } }

        /// <summary>
        /// Event raised when the current ISGAsyncRequest is 
        /// complete.
        /// </summary>
        /// <value>The on complete.</value>
        public UnityEvent OnComplete { get{ return Bundle.OnComplete; } }

        /// <summary>
        /// Event raised when the current ISGAsyncRequest has
        /// encountered an exception.
        /// </summary>
        /// <value>The on exception.</value>
        public UnityEvent<Exception> OnException { get{ return Bundle.OnException; } }

        /// <summary>
        /// Resets the state of the current ISGAsyncRequest.
        /// </summary>
        public void Reset()
        {
            Bundle.Reset();
        }
		
        /// <summary>
        /// Cancels the current ISGAsyncRequest.
        /// </summary>
        public virtual void Cancel()
        {
            Bundle.Cancel();
        }
    }
}
