/*
 * Decompresses a bundle's compressed data into a file at the output path through an
 * ISGCompressionService, and forwards the service's start, progress, completion and error
 * callbacks to the bundle manifest's decompression events. The constructor used decides the
 * source: a byte array selects the WWW branch, which wraps the bytes in a MemoryStream, while a
 * Stream selects the Socket branch. Decompress is a coroutine that polls once per yielded frame
 * until a handler sets the completion flag or the bundle reports cancellation, then calls
 * OnComplete. DecompressSync does the same work with a loop that never yields.
 */
using RENNOTIA.Client;
using System;
using System.IO;
using System.Collections;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Class responsible for the decompression of an asset bundle.
    /// Yield the result of Decompress to pause until the operation
    /// has completed or been cancelled.
    /// </summary>
    public class SGAssetBundleDecompressor
    {
        /// <summary>
        /// Handle the completion of this decompression instance.
        /// </summary>
        public delegate void CompleteHandler(SGBaseAssetBundleManifest bundle, Stream srcStream);

        //////////////////////////////////////////////
        //
        //  members
        //
        //////////////////////////////////////////////

        private SGBaseAssetBundleManifest mBundle;
        private ISGCompressionService mCompression;

        private byte[] mBytes;
        private Stream mSrcStream;
        private string mOutputPath;
        /// <summary>
        /// Set to true by HandleDecompressionComplete, by HandleDecompressionError or on
        /// cancellation; nothing in this class clears it again.
        /// </summary>
        private bool mComplete;
        /// <summary>
        /// Fixed by the constructor. It picks the branch in Decompress: Socket reads mSrcStream and
        /// WWW reads mBytes.
        /// </summary>
        private SGConnectionType Connection;

        //////////////////////////////////////////////
        //
        // constructors
        //
        //////////////////////////////////////////////

        /// <summary>
        /// Initializes a new instance of the
        /// SGAssetBundleDecompressor class.
        /// </summary>
        /// <param name="bundle">Bundle.</param>
        /// <param name="compression">Compression.</param>
        /// <param name="bytes">Bytes.</param>
        /// <param name="outputPath">Output path.</param>
        public SGAssetBundleDecompressor(SGBaseAssetBundleManifest bundle,
                                         ISGCompressionService compression,
                                         byte[] bytes,
                                         string outputPath)
        {
            mBundle = bundle;
            mCompression = compression;
            mSrcStream = null;
            mBytes = bytes;
            mOutputPath = outputPath;
            Connection = SGConnectionType.WWW;
        }

        /// <summary>
        /// Initializes a new instance of the
        /// SGAssetBundleDecompressor class.
        /// </summary>
        /// <param name="bundle">Bundle.</param>
        /// <param name="compression">Compression.</param>
        /// <param name="srcStream">Source stream.</param>
        /// <param name="outputPath">Output path.</param>
        public SGAssetBundleDecompressor(SGBaseAssetBundleManifest bundle,
                                         ISGCompressionService compression,
                                         Stream srcStream,
                                         string outputPath)
        {
            mBundle = bundle;
            mCompression = compression;
            mSrcStream = srcStream;
            mBytes = null;
            mOutputPath = outputPath;
            Connection = SGConnectionType.Socket;
        }




        //////////////////////////////////////////////
        //
        //  properties
        //
        //////////////////////////////////////////////

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>The logger.</value>
        public ISGLoggingService Logger { get; set; }

        /// <summary>
        /// Gets or sets the on complete.
        /// </summary>
        /// <value>The on complete.</value>
        public CompleteHandler OnComplete { get; set; }
        
        
        
        
        //////////////////////////////////////////////
        //
        //  public methods
        //
        //////////////////////////////////////////////
        
        /// <summary>
        /// A routine describing the implementation of
        /// the decompression process.
        /// </summary>
        public IEnumerator Decompress()
        {
            Log(string.Format(".:: Decompressing asset bundle {0} Version {1} ::.", mBundle.Name, mBundle.Version));
            switch( Connection )
            {
                case SGConnectionType.Socket:
                    // FileMode.Create truncates any existing file, so no old trailing bytes
                    // remain.
                    using (FileStream fileOutStream = new FileStream(mOutputPath, FileMode.Create, FileAccess.Write))
                    {
                        // The service reports back through the four handlers below. The wait loop
                        // depends on one of them, or on cancellation, to set mComplete.
                        mCompression.Decompress(mSrcStream,
                            fileOutStream,
                            HandleDecompressionStarted,
                            HandleDecompressionProgress,
                            HandleDecompressionComplete,
                            HandleDecompressionError,
                            System.Threading.ThreadPriority.Normal);
                        while(!mComplete)
                        {
                            // Cancellation is only seen when this loop polls. The service is told
                            // to cancel the source stream, and the loop then ends without waiting
                            // for a callback from the service.
                            if(mBundle.HasBeenCancelled)
                            {
                                mCompression.Cancel(mSrcStream);
                                mComplete = true;
                            }
                            yield return null;
                        }
                    }
                    // This runs after the using block has closed the output file. It runs after
                    // success, error or cancellation alike, so the handler has to check the
                    // bundle's state itself. The socket branch hands back the caller's source
                    // stream.
                    if(OnComplete != null)
                        OnComplete(mBundle, mSrcStream);
                    break;
                default:
                // The default label shares this case, so any Connection other than Socket takes
                // the byte-array path.
                case SGConnectionType.WWW:
                    // The MemoryStream is disposed only after the output FileStream, because the
                    // inner using block closes first.
                    using (MemoryStream inStream = new MemoryStream(mBytes))
                    {
                        using (FileStream fileOutStream = new FileStream(mOutputPath, FileMode.Create, FileAccess.Write))
                        {
                            mCompression.Decompress(inStream,
                                fileOutStream,
                                HandleDecompressionStarted,
                                HandleDecompressionProgress,
                                HandleDecompressionComplete,
                                HandleDecompressionError,
                                System.Threading.ThreadPriority.Normal);
                            while(!mComplete)
                            {

								if(mBundle.HasBeenCancelled)
								{
									mCompression.Cancel(inStream);
									mComplete = true;
								}
                                yield return null;
                            }
                        }
                    }
                    // Passes null because the source here was a MemoryStream created and disposed
                    // inside this method.
                    if(OnComplete != null)
                        OnComplete(mBundle, null);
                    break;
            }
            Log(string.Format(".:: Finished decompressing asset bundle {0} Version {1} ::.", mBundle.Name, mBundle.Version));
        }

        /// <summary>
        /// Runs on the calling thread. It reads mSrcStream, which only the Stream constructor sets,
        /// and it casts the compression service to SGLZ4CompressionService.
        /// </summary>
        public void DecompressSync()
        {
            Log(string.Format(".:: Decompressing asset bundle {0} Version {1} ::.", mBundle.Name, mBundle.Version));
            using (FileStream fileOutStream = new FileStream(mOutputPath, FileMode.Create, FileAccess.Write))
            {
                ((SGLZ4CompressionService)mCompression).DecompressSync(mSrcStream,
                    fileOutStream,
                    HandleDecompressionStarted,
                    HandleDecompressionProgress,
                    HandleDecompressionComplete,
                    HandleDecompressionError);
                // Spins without yielding. It ends only when a handler has already set mComplete,
                // during or after the DecompressSync call, or when the bundle reports
                // cancellation.
                while(!mComplete)
                {
                    if(mBundle.HasBeenCancelled)
                    {
                        mCompression.Cancel(mSrcStream);
                        mComplete = true;
                    }
                }
            }
            Log(string.Format(".:: Finished decompressing asset bundle {0} Version {1} ::.", mBundle.Name, mBundle.Version));
        }
        
        
        
        
        //////////////////////////////////////////////
        //
        //  private methods
        //
        //////////////////////////////////////////////
        
        private void Log(string message)
        {
            // Logger is optional, and a null Logger drops the message.
            if(Logger != null)
            {
                Logger.Log(message);
            }
        }

        private void HandleDecompressionStarted(Stream src, Stream dst, long size)
        {
            // The manifest's listener resets DecompressionProgress to 0 and IsDecompressed to
            // false.
            mBundle.OnDecompressionStarted.Invoke();
        }
        
        private void HandleDecompressionProgress(Stream src, Stream dst, float progress)
        {
            // The manifest maps this value into its overall OnProgress as factor + (1 - factor) *
            // progress. For example, a factor of 0.5 and a progress of 0.4 give 0.7.
            mBundle.OnDecompressionProgress.Invoke(progress);
        }

        private void HandleDecompressionError(Stream src, Stream dst, Exception e)
        {
            // OnDecompressionComplete is not raised on this path, so IsDecompressed stays false.
            // Setting mComplete still ends the wait loop, so OnComplete runs after an error as
            // well.
            mBundle.OnException.Invoke(e);
            mComplete = true;
        }
        
        private void HandleDecompressionComplete(Stream src, Stream dst, long size)
        {
            // The manifest's listener sets IsDecompressed and invokes the bundle's OnComplete. The
            // flag is set afterwards, and the wait loop picks it up on its next poll.
            mBundle.OnDecompressionComplete.Invoke();
            mComplete = true;
        }
    }
}
