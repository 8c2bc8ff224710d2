using UnityEngine;
using UnityEngine.Events;

using System;
using Newtonsoft.Json;
using System.IO;

namespace RENNOTIA.Client
{
	/// <summary>
    /// Serializable container describing a collection
	/// of resources from an SGAssetService session
    /// that adhere to the SetResult API.
	/// </summary>
    [JsonObject(MemberSerialization.OptIn)]
	public abstract class SGBaseAssetBundleManifest : SGAsyncRequestObject
	{
        /// <summary>
        /// Slot Game Server defined Name of the of asset bundle.
        /// </summary>
        /// <value>The name.</value>
        [JsonProperty("n")]
        public string Name { get; protected set; }
        /// <summary>
        /// Accepts the longer "name" key so lists written with the older long keys still
        /// deserialize; it only writes to Name and is never serialized back.
        /// </summary>
        [JsonProperty("name")] string NameOld { set{ Name = value; }}

        /// <summary>
        /// Slot Game Server defined size of the of asset bundle.
        /// </summary>
        /// <value>The size.</value>
        private long m_size = 0;
        [JsonProperty("s")]
        public long Size
        {
            get { return m_size; }
            protected set
            {
                // Weight follows the byte size so larger bundles count for more in combined
                // progress. The int cast wraps for sizes above int.MaxValue.
                m_size = value;
                Weight = (int)m_size;
            }
        }
        /// <summary>
        /// Also the older long key; going through the Size setter keeps Weight in step with the
        /// size.
        /// </summary>
        [JsonProperty("size")] long SizeOld { set{ Size = value; }}

        /// <summary>
        /// Slot Game Server defined version of this asset bundle.
        /// </summary>
        /// <value>The version.</value>
        [JsonProperty("v")]
        public int Version { get; protected set; }
        /// <summary>
        /// Also the older long key, mapped onto Version.
        /// </summary>
        [JsonProperty("version")] int VersionOld { set{ Version = value; }}

        /// <summary>
        /// Indicates whether or not this bundle is on local storage.
        /// </summary>
        /// <value><c>true</c> if this instance is cached; otherwise, <c>false</c>.</value>
        [JsonIgnore]
        public bool IsCached { get { return System.IO.File.Exists(CachePath.ToSystemPath()); } }

        /// <summary>
        /// Gets or sets the cache path.
        /// </summary>
        /// <value>The cache path.</value>
        public string CachePath { get; set; }

        /// <summary>
        /// Flag indicating whether or not this asset bundle
        /// download has been cancelled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has been cancelled; otherwise, <c>false</c>.
        /// </value>
        [JsonIgnore]
        public bool HasBeenCancelled { get; set; }

        /// <summary>
        /// Indicates the progress of the asset bundle download.
        /// </summary>
        [JsonIgnore]
        public float DownloadProgress { get; protected set; }

        /// <summary>
        /// Event raised when the download of this asset bundle begins.
        /// </summary>
        [JsonIgnore]
        public UnityEvent OnDownloadStarted { get; private set; }

        /// <summary>
        /// Event raised when the progress of this asset bundle download changes.
        /// </summary>
        [JsonIgnore]
        public UnityEvent<float> OnDownloadProgress { get; private set; }
        
        /// <summary>
        /// Event raised when the asset bundle has finished downloading.
        /// </summary>
        [JsonIgnore]
        public UnityEvent OnDownloadComplete { get; private set; }


        /// <summary>
        /// Indicates whether or not this asset bundle has been decompressed
        /// or not.
        /// </summary>
        /// <value><c>true</c> if this instance is decompressed; otherwise, <c>false</c>.</value>
        [JsonIgnore]
        public bool IsDecompressed { get; set; }

        /// <summary>
        /// Indicates the progress of the asset bundle decompression process.
        /// </summary>
        [JsonIgnore]
        public float DecompressionProgress { get; set; }

        /// <summary>
        /// Event raised when the asset bundle decompression process has started.
        /// </summary>
        [JsonIgnore]
        public UnityEvent OnDecompressionStarted { get; private set; }
        
        /// <summary>
        /// Event raised when the asset bundle decompression process progress changes.
        /// </summary>
        [JsonIgnore]
        public UnityEvent<float> OnDecompressionProgress { get; private set; }
        
        /// <summary>
        /// Event raised when the asset bundle decompression process is complete.
        /// </summary>
        [JsonIgnore]
        public UnityEvent OnDecompressionComplete { get; private set; }


        /// <summary>
        /// Initializes a new instance of the 
        /// SGBaseAssetBundleManifest class.
        /// </summary>
        protected SGBaseAssetBundleManifest()
        {
            // The factor is read once, when the object is built, so a later change to the service
            // setting does not affect existing manifests. Without a client it splits progress
            // evenly.
            float factor = Client != null && Client.AssetBundles != null ?
                        Client.AssetBundles.DownloadDecompressSplitFactor : .5f;

			// Download Events
			this.OnDownloadStarted = new UnityEvent();
			// Download start resets only the download share and raises the shared start event, so
			// decompression listeners are not touched when a download is retried.
			this.OnDownloadStarted.AddListener( () =>
			{
                DownloadProgress = 0f;
				this.OnStarted.Invoke();
			});
			this.OnDownloadProgress = new ProgressEvent();
			this.OnDownloadProgress.AddListener( (float progress) =>
			{
                DownloadProgress = progress;
                // Download covers the first part of overall progress. With a factor of 0.5,
                // download progress 0.4 reports 0.2 overall.
                this.OnProgress.Invoke( factor * progress );
			});
			this.OnDownloadComplete = new UnityEvent();
			this.OnDownloadComplete.AddListener( () =>
			{
                DownloadProgress = 1f;
                // On download completion overall progress sits at the factor, not 1; OnComplete
                // waits for decompression.
                this.OnProgress.Invoke( factor );
			});

            // Decompression Events
            this.OnDecompressionStarted = new UnityEvent();
            this.OnDecompressionStarted.AddListener( () =>
            {
                    DecompressionProgress = 0f;
                    IsDecompressed = false;
            });
            this.OnDecompressionProgress = new ProgressEvent();
            this.OnDecompressionProgress.AddListener( (float progress) =>
            {
                    DecompressionProgress = progress;
                    // Decompression fills the rest of the range. With a factor of 0.5,
                    // decompression progress 0.4 reports 0.5 + 0.5 * 0.4 = 0.7.
                    this.OnProgress.Invoke( factor + (1-factor) * progress);
            });
            this.OnDecompressionComplete = new UnityEvent();
            this.OnDecompressionComplete.AddListener( () =>
            {
                    DecompressionProgress = 1f;
                    // IsDecompressed must be set before OnComplete is raised, so handlers can
                    // check it.
                    IsDecompressed = true;
                    // Calling here instead of base.OnComplete which is triggered after the download completes.
                    this.OnComplete.Invoke(); 
            });
		}

        /// <summary>
        /// Resets the state of this object,
        /// cancelled state, decompression state,
        /// progress and result state.
        /// </summary>
        public override void Reset()
        {
            // The base reset runs first, then the local state is cleared, so this class's flags
            // win over anything the base leaves behind.
            base.Reset();
            HasBeenCancelled = false;
            IsDone  = false;
            IsDecompressed = false;
            DownloadProgress = 0f;
            DecompressionProgress = 0f;
        }

        /// <summary>
        /// Cancels this object.
        /// </summary>
        public void Cancel()
        {
            // Cancelling clears progress but keeps the events and result, unlike Reset. Downloader
            // and decompressor loops poll HasBeenCancelled to stop.
            HasBeenCancelled = true;
            IsDone = false;
            IsDecompressed = false;
            DownloadProgress = 0f;
            DecompressionProgress = 0f;
        }
	}
}
