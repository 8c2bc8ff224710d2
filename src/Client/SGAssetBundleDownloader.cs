using UnityEngine;
using UnityEngine.Events;

using System;
using System.IO;
using System.Collections;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Class responsible for the download of a bundle.
    /// Yield the result of Download to pause until the operation
    /// has completed or been cancelled.
    /// </summary>
    public class SGAssetBundleDownloader
    {
        /// <summary>
        /// Handle the completion of the socket download process using SGWWWService.
        /// </summary>
        public delegate void SocketCompleteHandler(SGBaseAssetBundleManifest bundle, Stream resultStream);

        /// <summary>
        /// Handle the completion of the www download process using SGWWWService.
        /// </summary>
        public delegate void WWWCompleteHandler(SGBaseAssetBundleManifest bundle, byte[] bytes);

        
        //////////////////////////////////////////////
        //
        //  constants
        //
        //////////////////////////////////////////////
        
        private const string START_LOG_FORMAT = ".:: Asset Bundle:\"{0}\" Version:\"{1}\" Service:\"{6}\" Download Request Attempt {2}/{3} ::.\n\ttimeout: {4}\n\turl: {5}";

        
        //////////////////////////////////////////////
        //
        //  members
        //
        //////////////////////////////////////////////
        
        private SGBaseAssetBundleManifest mBundle;
        /// <summary>
        /// The same service sends either a web request or a socket transfer, chosen by Connection.
        /// </summary>
        private ISGWWWService WWW;
        private string mURL;
        /// <summary>
        /// Never reset between attempts, so once a transfer completes no further attempt starts.
        /// </summary>
        private bool mComplete;
        private float mTimeRemaining;
        private Stream mStream;
        private byte[] mBytes;
        private SGConnectionType Connection;
        
        //////////////////////////////////////////////
        //
        // constructors
        //
        //////////////////////////////////////////////
        
        /// <summary>
        /// Initializes a new instance of the 
        /// RENNOTIA.Client.SGAssetBundleDownloader class.
        /// </summary>
        public SGAssetBundleDownloader( SGBaseAssetBundleManifest bundle, ISGWWWService www, string url, Stream destStream)
        {
            mBundle = bundle;
            WWW = www;
            mURL = url;
            mStream = destStream;
            // The socket path writes into the caller's stream instead of returning bytes.
            Connection = SGConnectionType.Socket;
        }

        public SGAssetBundleDownloader(SGBaseAssetBundleManifest bundle, ISGWWWService www, string url)
        {
            mBundle = bundle;
            WWW = www;
            mURL = url;
            Connection = SGConnectionType.WWW;
        }
        
        
        
        
        //////////////////////////////////////////////
        //
        //  properties
        //
        //////////////////////////////////////////////

        /// <summary>
        /// Gets or sets the retries.
        /// This instance will attempt to download the specified bundle
        /// this number of time until it is successful.
        /// </summary>
        /// <value>The retries.</value>
        public int Retries { get; set; }
        
        /// <summary>
        /// Gets or sets the timeout.
        /// Represents the time in seconds to wait until to download
        /// initiates progress before attempting to timeout and retry.
        /// If the asset does not begin to download in this timeout 
        /// period it will retry until the Retry count has been reached. 
        /// </summary>
        /// <value>The timeout.</value>
        public float Timeout { get; set; }
        
        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>The logger.</value>
        public ISGLoggingService Logger { get; set; }

        /// <summary>
        /// Gets or sets the on socket complete.
        /// </summary>
        /// <value>The on socket complete.</value>
        public SocketCompleteHandler OnSocketComplete { get; set; }

        /// <summary>
        /// Gets or sets the on WW complete.
        /// </summary>
        /// <value>The on WW complete.</value>
        public WWWCompleteHandler OnWWWComplete { get; set; }
        
        
        
        
        //////////////////////////////////////////////
        //
        //  public methods
        //
        //////////////////////////////////////////////
        
        /// <summary>
        /// This is a routine describing the download process.
        /// </summary>
        public IEnumerator Download()
        {
            int attempt = 0; 
            long startPosition = (mStream != null && mStream.CanSeek) ? mStream.Position : 0;
            // Retries are counted from zero. With Retries of 3 at most three requests go out, and
            // a Retries of 0 sends none. Any exception stops retrying.
            while (!mComplete && !mBundle.IsDone && !mBundle.HasBeenCancelled && attempt < Retries && mBundle.Exception == null)
            {
                Log(String.Format(START_LOG_FORMAT, mBundle.Name, mBundle.Version, attempt + 1, Retries, Timeout, mURL, Connection));
                mBundle.OnDownloadStarted.Invoke();
                // The timeout restarts on each attempt and on every progress callback, so it
                // limits silence, not total time.
                mTimeRemaining = Timeout;

                if(Connection == SGConnectionType.WWW)
                {
                    WWW.Send(mURL,
                        null,
                        null,
                        HandleWWWDownloadComplete,
                        HandleWWWDownloadProgress,
                        HandleDownloadException );
                }

                if(Connection == SGConnectionType.Socket)
                {
                    if (attempt > 0 && mStream.CanSeek)
                    {
                        mStream.SetLength(startPosition);
                        mStream.Position = startPosition;
                    }
                    int socketAttempt = attempt;
                    WWW.SendSocket(mStream,
                        mURL,
                        null,
                        null,
                        HandleSocketDownloadComplete,
                        p => socketAttempt == attempt && HandleSocketDownloadProgress(p),
                        HandleDownloadException );
                }

                // The inner loop ends on completion, cancel, exception, or a stall past Timeout; a
                // stall leads to another attempt.
                while (!mComplete && !mBundle.HasBeenCancelled && mBundle.Exception == null)
                {
                    yield return null;
                    if( mBundle.HasBeenCancelled )
                    {
                        // Even on cancel the completion handler runs, with whatever data exists,
                        // so the caller can release resources.
                        if(Connection == SGConnectionType.WWW && OnWWWComplete != null) OnWWWComplete(mBundle, mBytes);
                        if(Connection == SGConnectionType.Socket && OnSocketComplete != null) OnSocketComplete(mBundle, mStream);

                        yield return null;
                        // The reset waits one frame, so callers see the cancelled state first. The
                        // reset then clears it, along with any result.
                        mBundle.Reset();
                        yield break;
                    }
                    
                    mTimeRemaining -= Time.deltaTime;
                    
                    if (mTimeRemaining < 0)
                    {
                        // A timeout does not cancel the request in flight, so a late reply can
                        // still set mComplete during a later attempt.
                        break;
                    }
                }

                attempt++;
            }

            // Called whether the download succeeded, failed or ran out of attempts. Handlers must
            // check for null bytes or an exception.
            if(Connection == SGConnectionType.WWW && OnWWWComplete != null) OnWWWComplete(mBundle, mBytes);
            if(Connection == SGConnectionType.Socket && OnSocketComplete != null) OnSocketComplete(mBundle, mStream);
        }
        
        
        
        
        //////////////////////////////////////////////
        //
        //  private methods
        //
        //////////////////////////////////////////////


        
        private void Log(string message)
        {
            if(Logger != null)
            {
                Logger.Log(message);
            }
        }
        
        private void HandleWWWDownloadComplete(byte[] bytes)
        {
            Log(String.Format("Service:{2} - HandleWWWDownloadComplete() Completed download of Asset Bundle \"{0}\" Version \"{1}\".", mBundle.Name, mBundle.Version, Connection));
            mBytes = bytes;
            mComplete = true;
            mBundle.OnDownloadComplete.Invoke();
        }

        private void HandleSocketDownloadComplete(Stream unused)
        {
            Log(String.Format("Service:{2} - HandleSocketDownloadComplete() Completed download of Asset Bundle \"{0}\" Version \"{1}\".", mBundle.Name, mBundle.Version, Connection));
            mComplete = true;
            mBundle.OnDownloadComplete.Invoke();
        }
        
        private void HandleWWWDownloadProgress(float progress)
        {
            mTimeRemaining = Timeout;
            mBundle.OnDownloadProgress.Invoke(progress);
        }

        /// <summary>
        /// Returning false asks the socket transfer to stop once the bundle is cancelled.
        /// </summary>
        private bool HandleSocketDownloadProgress(float progress)
        {
            mTimeRemaining = Timeout;
            mBundle.OnDownloadProgress.Invoke(progress);
            return !mBundle.HasBeenCancelled;
        }

        private void HandleDownloadException(Exception ex)
        {
            Log(string.Format("Service:{0} HandleDownloadException() - exception:{1}, message:{2}, stack:{3}", Connection.ToString(), ex.ToString(),ex.Message,ex.StackTrace));
            // Setting the bundle's exception ends both loops in Download, so no further attempt
            // follows an error.
            mBundle.OnException.Invoke(ex);
        }
    }
}
