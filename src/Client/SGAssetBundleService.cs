using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using Newtonsoft.Json;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGAssetBundleService : SGMonoBehaviourService, ISGAssetBundleService
    {
        #region Json Serialized Properties

        /// <summary>
        /// A collection of asset bundle client settings.
        /// </summary>
        [JsonProperty("client_configurations")]
        protected Dictionary<SGEnvironment, ConfigurationSettings> ClientConfigurations { get; private set; }
     
        /// <summary>
        /// A collection of asset bundle slot settings.
        /// </summary>
        [JsonProperty("slot_configurations")]
        protected Dictionary<SGEnvironment, ConfigurationSettings> SlotConfigurations { get; private set; }

        /// <summary>
        /// Maximum time allotted for each file download
        /// </summary>
        float m_timeout = 10.0f;
        [JsonProperty("timeout")]
        public float Timeout
        {
            get { return m_timeout; }
            private set { m_timeout = value; }
        }

        /// <summary>
        /// Number of retries for each file download
        /// </summary>
        [JsonProperty("retries")]
        int m_retries = 3;
        public int Retries 
        {
            get { return m_retries; }
            private set { m_retries = value; }
        }

        /// <summary>
        /// Maximum number of simultanious downloads of asset bundles
        /// </summary>
        [JsonProperty("parallel_downloads")]
        private int m_parallelDownloads = 1;
        public int ParallelDownloads
        {
            get { return m_parallelDownloads; }
            set { mDownloadQueue.ParallelCount = m_parallelDownloads = value; }
        }
        
        /// <summary>
        /// The number of threads we can use to uncompress
        /// </summary>
        [JsonProperty("parallel_decompressions")]
        private int m_parallelDecompressions = 1;
        public int ParallelDecompressions
        {
            get { return m_parallelDecompressions; }
            set { mDecompressionQueue.ParallelCount = m_parallelDecompressions = value; }
        }

        /// <summary>
        /// Compression service for decompressing client bundles
        /// </summary>
        [JsonProperty("compression")]
        protected ISGCompressionService Compression { get; private set; }

        /// <summary>
        /// Compression service for decompressing slot bundles.
        /// Normally, this should always be null
        /// </summary>
        [JsonProperty("slot_compression")]
        protected ISGCompressionService SlotCompression { get; private set; }
   
        /// <summary>
        /// Only used for some legacy games that are connected via non-backend via a socket
        /// </summary>
        [JsonProperty("www")]
        protected ISGWWWService WWW { get; private set; }
        
        /// <summary>
        /// The connection type.  Right now, only WWW or Socket (WiFi)
        /// </summary>
        [JsonProperty("connection_type")]
        protected SGConnectionType Connection { get; private set; }
        
        /// <summary>
        /// Used to handle the saving and loading of the cache file
        /// </summary>
        [JsonProperty("serializer")]
        protected ISGSerializationService Serializer { get; private set; }

        #endregion

        #region Service Members

        /// <summary>
        /// Used for queuing up the jobs that haven't been started yet
        /// </summary>
        SGAsyncActionQueue<SGBaseAssetBundleManifest> mDownloadQueue;

        /// <summary>
        /// Used for queuing up jobs the need to be decompressed
        /// </summary>
        SGAsyncActionQueue<SGAssetBundleDecompressionWrapper> mDecompressionQueue;

        /// <summary>
        /// Queque of all currently downloading or waiting asset bundles
        /// </summary>
        Queue<SGBaseAssetBundleManifest> Queue { get; set; }

        /// <summary>
        /// Settings for the current client asset bundles
        /// </summary>
        ConfigurationSettings ClientConfiguration { get; set; }

        /// <summary>
        /// Settings for the current slot asset bundles
        /// </summary>
        ConfigurationSettings SlotConfiguration { get; set; }

        /// <summary>
        /// Track which client asset bundles are cached
        /// </summary>
        public CacheManifest ClientCache { get; private set; }
        
        /// <summary>
        /// Track which slot asset bundles are cached
        /// </summary>
        public CacheManifest SlotCache { get; private set; }

        /// <summary>
        /// The main cache directory for our asset bundles
        /// </summary>
        protected string CacheDirectory { get; private set; }

        /// <summary>
        /// Used to figure out how much of a completed pending request goes toward downloads.
        /// This is used to then define how much goes toward decompression
        /// </summary>
        float m_downloadDecompressSplitFactor = 0.5f;
        [JsonProperty("DownloadDecompressSplitFactor")]
        public float DownloadDecompressSplitFactor
        {
            get { return m_downloadDecompressSplitFactor; }
            set { m_downloadDecompressSplitFactor = value; }
        }

        #endregion

        #region Framework Implementation
        
        /// <summary>
        /// Initializes the service and all its members
        /// </summary>
        public override void StartService()
        {
            base.StartService();

            Queue = new Queue<SGBaseAssetBundleManifest>();
            CacheDirectory = Application.persistentDataPath + "/AssetBundles/";
            // Both dictionaries must hold an entry for the current environment; a missing key
            // throws here and the service never finishes starting.
            ClientConfiguration = ClientConfigurations[this.Client.Environment];
            SlotConfiguration = SlotConfigurations[this.Client.Environment];
            // Each cache manifest lives beside its bundles, under the configured directory plus a
            // build-target folder, so switching build target starts from an empty cache.
            ClientCache = new CacheManifest(CacheDirectory + ClientConfiguration.Directory + this.Client.BuildTarget.ToString() + "/" + ClientConfiguration.CacheManifestFile, Serializer);
            SlotCache = new CacheManifest(CacheDirectory + SlotConfiguration.Directory + this.Client.BuildTarget.ToString() + "/" + SlotConfiguration.CacheManifestFile, Serializer);
            // Slot bundles are looked up by PhantomAssetBundle relative to this folder, which must
            // match the slot branch of GetCachePath.
            PhantomAssetBundle.PersistentDataRelativePath = CacheDirectory + SlotConfiguration.Directory + this.Client.BuildTarget.ToString() + "/";
            
            // uint.MaxValue is passed as the priority argument for all three handlers.
            this.Add<SGAssetServiceManifest>(this.HandleAssetServiceManifest, uint.MaxValue);
            this.Add<SGBaseAssetBundleManifest>(this.HandleAssetBundleDownload, uint.MaxValue);  
            this.Add<SGAssetBundleConnectionTypeEvent>(this.HandleAssetBundleConnectionType, uint.MaxValue);
            
            // The queues are built last, so setting ParallelDownloads or ParallelDecompressions
            // before StartService runs dereferences a null queue.
            mDownloadQueue = new SGAsyncActionQueue<SGBaseAssetBundleManifest>(StartDownload, ParallelDownloads);
            mDecompressionQueue = new SGAsyncActionQueue<SGAssetBundleDecompressionWrapper>(StartDecompression, ParallelDecompressions);
        }
        
        /// <summary>
        /// Cancels all downloads in the Queue
        /// </summary>
        public void CancelAllDownloads()
        {
            foreach(SGBaseAssetBundleManifest bundle in Queue)
            {
                bundle.Cancel();
            }
        }
        
        /// <summary>
        /// Uncaches and deletes the FS resource
        /// </summary>
        /// <param name="bundle">Bundle to delete</param>
        public void Delete(SGBaseAssetBundleManifest bundle)
        {
           ((bundle is SGAssetBundleManifest) ? this.ClientCache : this.SlotCache).UnCacheBundle(bundle);
           // CachePath is cleared before the file is removed, so IsCached no longer points at a
           // file that is about to vanish.
           bundle.CachePath = null;
           
           string cachePath = GetCachePath(bundle);
           if(System.IO.File.Exists(cachePath))
           {
               System.IO.File.Delete(cachePath);
           }

           // Cancel marks the bundle so any download still in flight drops its result in the
           // completion handlers instead of decompressing it.
           bundle.Cancel();
        }

        public string GetClientUrlDomain()
        {
            string[] separator = new string[] { ".com" };
                
            string domain = ClientConfiguration.Url.Split(separator, StringSplitOptions.None)[0];
            domain += ".com";
                
            return domain;
        }

        public void SetClientUrl(string url)
        {
            ClientConfiguration.Url = url;
        }

        public void SetSlotUrl(string url)
        {
            SlotConfiguration.Url = url;
        }

        #endregion

        #region Framework Handlers

        /// <summary>
        /// Handles the connection type for the current asset bundle request
        /// </summary>
        /// <param name="e">Event containing the connection type</param>
        protected void HandleAssetBundleConnectionType(SGAssetBundleConnectionTypeEvent e)
        {
            this.Connection = e.Type;
        }
        
        /// <summary>
        /// Handles the download process for a given asset bundle
        /// </summary>
        /// <param name="bundle">Asset bundle to download</param>
        protected void HandleAssetBundleDownload(SGBaseAssetBundleManifest bundle)
        {
            //if the request is already processing, BAULK
            //if not cached or include in build then just return
            if(this.Queue.Contains(bundle) || bundle.IsCached || InstallIncludeInBuild(bundle))
            {
                return;
            }

            // Queue and the download queue are fed in the same order. The completion handlers
            // remove the bundle that finished from Queue.
            this.Queue.Enqueue(bundle);
            this.mDownloadQueue.Push(bundle);

            if (!this.mDownloadQueue.Running)
            {
                // The device stays awake while downloads are pending; the completion handlers
                // release it once Queue is empty.
                this.Client.SuspendDeviceSleepTimer = true;
                StartCoroutine(this.mDownloadQueue.Start());
            }
        }
        
        /// <summary>
        /// Setup asset bundle cache with version info passed from the asset service
        /// </summary>
        /// <param name="manifest">Info about all asset bundles in the service</param>
        private void HandleAssetServiceManifest(SGAssetServiceManifest manifest)
        {
            foreach (SGAssetBundleManifest bundle in manifest.ClientBundles.Values)
            {
                ClientCache.RepairLegacyCache(bundle);

                if (ClientCache.IsBundleCached(bundle))
                {
                    // Setting CachePath lets IsCached check the file itself. A manifest entry
                    // without a file on disk is dropped below, so the bundle gets downloaded
                    // again.
                    bundle.CachePath = GetCachePath(bundle);

                    // if we don't include the preloaded bundle in the app and we don't download the bundle, it will not cache
                    if (!bundle.IsCached)
                    {
                        Delete(bundle);
                        bundle.CachePath = null;
                    }
                }
            }
            // This null check reads the client's current manifest, while the loop below walks the
            // manifest passed in.
            if(this.Client.Assets.Manifest.SlotBundles != null)
            {
                foreach (SGSlotAssetBundleManifest bundle in manifest.SlotBundles.Values)
                {
                    SlotCache.RepairLegacyCache(bundle);

                    if(SlotCache.IsBundleCached(bundle))
                    {                
                        bundle.CachePath = GetCachePath(bundle);
                
                        if(!bundle.IsCached)
                        {
                            // Only the manifest entry is removed for slot bundles. Unlike the
                            // client branch, no file delete or Cancel happens here.
                            SlotCache.UnCacheBundle(bundle);
                            bundle.CachePath = null;
                        }
                    }
                }
            }
        }

        #endregion

        #region Async Handlers

        /// <summary>
        /// Initiates the download process from the backend
        /// </summary>
        /// <param name="bundle">Bundle to download</param>
        private IEnumerator StartDownload(SGBaseAssetBundleManifest bundle)
        {
            SGAssetBundleDownloader downloader;
            switch(this.Connection)
            {
                case SGConnectionType.Socket:
                    // Socket downloads stream into a uniquely named temp file.
                    // HandleDecompressionComplete deletes that file once decompression finishes;
                    // on cancel or error it is only closed.
                    Stream resultStream = new FileStream(Application.persistentDataPath + "/" + System.Guid.NewGuid().ToString(), FileMode.Create, FileAccess.ReadWrite);
                    downloader = new SGAssetBundleDownloader(bundle, WWW, GetDownloadUrl(bundle), resultStream)
                    {
                        Timeout = Timeout,
                        Retries = Retries,
                        Logger = this.Client.Logger,
                        OnSocketComplete = HandleSocketDownloadComplete,
                    };
                    break;
                case SGConnectionType.WWW:
                default:
                    downloader = new SGAssetBundleDownloader(bundle, WWW, GetDownloadUrl(bundle))
                    {
                        Timeout = Timeout,
                        Retries = Retries,
                        Logger = this.Client.Logger,
                        OnWWWComplete = HandleWWWDownloadComplete,
                    };
                    break;
            }

            return downloader.Download();
        }

        /// <summary>
        /// Initiates the decompression process for a bundle
        /// </summary>
        /// <param name="wrapper">Configuration settings for decompressing</param>
        private IEnumerator StartDecompression(SGAssetBundleDecompressionWrapper wrapper)
        {
            SGAssetBundleDecompressor decompressor;
            ISGCompressionService compressionService = (wrapper.Bundle is SGSlotAssetBundleManifest) ? this.SlotCompression : this.Compression;
            
            switch (Connection)
            {
                case SGConnectionType.Socket:
                    decompressor = new SGAssetBundleDecompressor(wrapper.Bundle, compressionService, wrapper.srcStream, GetCachePath(wrapper.Bundle))
                    {
                        Logger = this.Client.Logger,
                        OnComplete = HandleDecompressionComplete
                    };
                    break;
                case SGConnectionType.WWW:
                default:
                    decompressor = new SGAssetBundleDecompressor(wrapper.Bundle, compressionService, wrapper.Bytes,GetCachePath(wrapper.Bundle))
                    {
                        Logger = this.Client.Logger,
                        OnComplete = HandleDecompressionComplete
                    };
                    break;
            }

            return decompressor.Decompress();
        }
        
        /// <summary>
        /// Handles the WWW completion of the download process
        /// </summary>
        /// <param name="bundle">Bundle to complete decompression on</param>
        /// <param name="bytes">Binary of the bundle being decompressed</param>
        private void HandleWWWDownloadComplete(SGBaseAssetBundleManifest bundle, byte[] bytes)
        {
            // Each finished download removes its own bundle from Queue, whatever order the
            // downloads complete in.
            Queue = new Queue<SGBaseAssetBundleManifest>(Queue.Where(b => b != bundle));

            if (this.Queue.Count == 0)
            {
                this.Client.SuspendDeviceSleepTimer = false;
            }

            if (bundle.HasBeenCancelled || bundle.Exception != null || bytes == null)
            {
                // On cancel, error or missing bytes, the shared WWW service is disposed and
                // nothing is decompressed or cached.
                WWW.Dispose();
                return;
            }
            
            mDecompressionQueue.Push(new SGAssetBundleDecompressionWrapper(bundle, bytes));

            if (!mDecompressionQueue.Running)
            {
                StartCoroutine(mDecompressionQueue.Start());
            }
        }

        /// <summary>
        /// Handles the Socket completion of the download process
        /// </summary>
        /// <param name="bundle">Bundle to complete decompression on</param>
        /// <param name="resultStream">Stream of the bundle being decompressed</param>
        private void HandleSocketDownloadComplete(SGBaseAssetBundleManifest bundle, Stream resultStream)
        {
            //If we have a valid result stream, pass it to the bundle
            this.Queue = new Queue<SGBaseAssetBundleManifest>(this.Queue.Where(b => b != bundle));

            if (this.Queue.Count == 0)
            {
                this.Client.SuspendDeviceSleepTimer = false;
            }

            if (bundle.HasBeenCancelled || bundle.Exception != null || resultStream == null)
            {
                if ( resultStream != null )
                {
                    resultStream.Close();
                    resultStream.Dispose();
                }
                return;
            }

            // reset result stream's pointer
            resultStream.Position = 0;
            mDecompressionQueue.Push(new SGAssetBundleDecompressionWrapper( bundle, resultStream));

            if (!mDecompressionQueue.Running)
            {
                StartCoroutine(mDecompressionQueue.Start());
            }
        }
      
        /// <summary>
        /// Handles the decompression complete event
        /// </summary>
        /// <param name="bundle">Bundle that is now decompressed</param>
        private void HandleDecompressionComplete(SGBaseAssetBundleManifest bundle, Stream srcStream)
        {
            ((bundle is SGAssetBundleManifest) ? this.ClientCache : this.SlotCache).CacheBundle(bundle);
            string cachePath = GetCachePath(bundle);
            bundle.CachePath = cachePath;
            if ( srcStream != null )
            {
                srcStream.Dispose();
                // check to see if it is a FileStream and if so delete temp file
                FileStream fileStream = srcStream as FileStream;
                if ( fileStream != null )
                {
                    // Dispose comes first, so the temp file is closed before it is deleted. Only
                    // file-backed streams, the socket temp files, are deleted.
                    System.IO.File.Delete(fileStream.Name);
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Installs a bundle only if it has been packed into our app
        /// </summary>
        /// <param name="bundle">Bundle to check</param>
        /// <returns>TRUE if we've packed it into the app and it has been successfully installed</returns>
        private bool InstallIncludeInBuild(SGBaseAssetBundleManifest bundle)
        {
            try
            {
                string includeInBuildPath = GetIncludeInBuildRelativePath(bundle);
                string cachePath = GetCachePath(bundle);
                TextAsset file = Resources.Load<TextAsset>(includeInBuildPath);
                if(file != null)
                {
                    // Create truncates any older file already at this path before writing.
                    using(System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Create(cachePath)))
                    {
                        byte[] data = file.bytes;
                        writer.Write(data);
                    }

                    if(System.IO.File.Exists(cachePath))
                    {
                        if(bundle is SGAssetBundleManifest)
                        {
                            this.ClientCache.CacheBundle(bundle);
                        }
                        else
                        {
                            this.SlotCache.CacheBundle(bundle);
                        }
                        
                        // OnComplete fires before CachePath is set, and OnDecompressionComplete
                        // fires after, so only listeners on the second see the final path.
                        bundle.OnComplete.Invoke();
                        Log(LogLevel.Trivial, ".:: Installed Include In Built Bundle \"" + bundle.Name + " " + bundle.Version + " ::.");

                        bundle.CachePath = GetCachePath(bundle);
                        bundle.OnDecompressionComplete.Invoke();
                        return true;
                    }
                }
            }
            catch(System.IO.IOException ex)
            {
                // Only IO failures are reported through the bundle. Any other exception escapes to
                // the caller, HandleAssetBundleDownload.
                bundle.OnException.Invoke(new SGAssetIoException(bundle.Name, ex));
            }

            return false;
        }

        /// <summary>
        /// Retrieves the URL for downloading a bundle
        /// </summary>
        /// <param name="bundle">Bundle to determine the url for</param>
        /// <returns>The URL the bundle should be downloaded from</returns>
        private string GetDownloadUrl(SGBaseAssetBundleManifest bundle)
        {
            string bundleName = bundle.Name;
            // Kindle is mapped to the platform with value 0, so it shares that platform's download
            // folder.
            SGClientPlatform platform = this.Client.Platform == SGClientPlatform.kindle ? 0 : (SGClientPlatform)this.Client.Platform;
    
        if(bundle is SGSlotAssetBundleManifest)
        {
            // The "?v=" query holds a fresh GUID on every call, so each request gets a unique URL.
            return System.Uri.EscapeUriString(new Uri(this.SlotConfiguration.Url + this.Client.BuildTarget.ToString().ToLower() + "/" + bundleName + "." + bundle.Version.ToString() + (SlotCompression != null ? SlotCompression.FileExtension : string.Empty) + "?v=" + System.Guid.NewGuid().ToString()).ToString());
        }
        else
        {
            // When a branch build ID is set, it adds one extra folder between the platform and the
            // bundle name.
            if(string.IsNullOrEmpty(this.Client.BranchBuildID))
            {
                return System.Uri.EscapeUriString(new Uri(this.ClientConfiguration.Url + platform.ToString() + "/" + bundleName + ".unity3d" + "." + bundle.Version.ToString() + Compression.FileExtension + "?v=" + System.Guid.NewGuid().ToString()).ToString());
            }
            else
            {
                return System.Uri.EscapeUriString(new Uri(this.ClientConfiguration.Url + platform.ToString() + "/" + this.Client.BranchBuildID.ToString() + "/" + bundleName + ".unity3d" + "." + bundle.Version.ToString() + Compression.FileExtension + "?v=" + System.Guid.NewGuid().ToString()).ToString());
            }
       
        }
        }

        /// <summary>
        /// Retrieves the directory for a bundle that has been packaged into our build
        /// </summary>
        /// <param name="bundle">Bundle to get the path for</param>
        /// <returns>The relative path to the bundle</returns>
        private string GetIncludeInBuildRelativePath(SGBaseAssetBundleManifest bundle)
        {
            if(bundle is SGSlotAssetBundleManifest)
            {
                // Resources.Load paths take no file extension, so the version suffix ends the
                // name, e.g. "AssetBundles/<dir>/foo.unity3d.3" for a client bundle at version 3.
                return ("AssetBundles/" + this.SlotConfiguration.Directory + bundle.Name + "." + bundle.Version.ToString());
            }
            else
            {
                return ("AssetBundles/" + this.ClientConfiguration.Directory + bundle.Name + ".unity3d" + "." + bundle.Version.ToString());
            }
        }

        /// <summary>
        /// Retrieves the file cached path for a bundle
        /// </summary>
        /// <param name="bundle">Bundle to get the path for</param>
        /// <returns>The cached path of the bundle</returns>
        private string GetCachePath(SGBaseAssetBundleManifest bundle)
        {
            if(bundle is SGSlotAssetBundleManifest)
            {
                // The cache file name has no version, so a newer download overwrites the older one
                // in place. The manifest's version is what tells the two apart.
                return (this.CacheDirectory + this.SlotConfiguration.Directory + this.Client.BuildTarget.ToString() + "/" + bundle.Name);
            }
            else
            {
                return (this.CacheDirectory + this.ClientConfiguration.Directory + this.Client.BuildTarget.ToString() + "/" + bundle.Name + ".unity3d");
            }
        }

        #endregion

        #region Subclasses

        /// <summary>
        /// Client or Slot asset bundle cache settings
        /// </summary>
        [JsonObject(MemberSerialization.OptIn)]
        protected class ConfigurationSettings
        {
            #region Json Serialized Properties

            [JsonProperty("url")]
            public string Url { get; set; }

            [JsonProperty("cache_path")]
            public string Directory { get; private set; }
            
            [JsonProperty("cache_manifest_file")]
            public string CacheManifestFile { get; private set; }

            #endregion
        }

        /// <summary>
        /// Simple cache manager for asset bundles that look at their name and version to determine uniqueness
        /// </summary>
        [JsonObject(MemberSerialization.OptIn)]
        public class CacheManifest
        {
            #region Service Members
            
            /// <summary>
            /// Key = Asset bundle name
            /// Value = Asset bundle version number
            /// </summary>
            IDictionary<string, int> Cache
            {
                get { return m_cache; }
                set { m_cache = value; }
            }
            IDictionary<string, int> m_cache;

            /// <summary>
            /// Save/Load file path 
            /// </summary>
            string FilePath { get; set; }

            /// <summary>
            /// Used to convert the cache to a file
            /// </summary>
            ISGSerializationService Serializer { get; set; }
            
            #endregion

            #region Constructor/Destructor

            /// <summary>
            /// Constructor to initialize the cache mannifest
            /// </summary>
            /// <param name="filePath">See FilePath</param>
            /// <param name="serializer">See Serializer</param>
            public CacheManifest(string filePath, ISGSerializationService serializer)
            {
                this.FilePath = filePath;
                this.Serializer = serializer;

                // FilePath must contain a "/"; otherwise LastIndexOf returns -1 and Substring
                // throws.
                string directory = this.FilePath.Substring(0, this.FilePath.LastIndexOf("/"));

                if(System.IO.Directory.Exists(directory) == false)
                {
                    System.IO.Directory.CreateDirectory(directory);
                }

                Load();
            }
            
            #endregion

            #region Service Implementation

            /// <summary>
            /// Determines if thie file on disk matches the asset bundle
            /// </summary>
            /// <param name="bundle">Bundle to compare</param>
            /// <returns>TRUE if the file on disk is valid</returns>
            public bool IsBundleCached(SGBaseAssetBundleManifest bundle)
            {
                // A bundle counts as cached only when the recorded version matches exactly; a
                // different version, higher or lower, counts as not cached.
                return (Cache.ContainsKey(bundle.Name) && Cache[bundle.Name] == bundle.Version);
            }
            
            /// <summary>
            /// Used to remove any caching of old format
            /// </summary>
            /// <param name="bundle">Bundle to check against</param>
            public void RepairLegacyCache(SGBaseAssetBundleManifest bundle)
            {
                // Old entries were stored without the ".unity3d" or ".ogv" suffix. They are moved
                // to the full name, keeping their recorded version, and the file is saved.
                if (bundle.Name.EndsWith(".unity3d") || bundle.Name.EndsWith(".ogv"))
                {
                    string omittedName = bundle.Name;
                    omittedName = omittedName.Replace(".unity3d", string.Empty);
                    omittedName = omittedName.Replace(".ogv", string.Empty);

                    if (Cache.ContainsKey(omittedName))
                    {
                        int legacyVersion = Cache[omittedName];
                        Cache.Remove(omittedName);
                        Cache[bundle.Name] = legacyVersion;
                        Save();
                    }
                }
            }

            /// <summary>
            /// Caches an asset bundle
            /// </summary>
            /// <param name="bundle">Bundle to caache</param>
            public void CacheBundle(SGBaseAssetBundleManifest bundle)
            {
                // Each change rewrites the whole manifest file at once, so a later crash keeps the
                // last change made.
                Cache[bundle.Name] = bundle.Version;
                Save();
            }
            
            /// <summary>
            /// UnCaches an asset bundle
            /// </summary>
            /// <param name="bundle">Bundle to uncache</param>
            public void UnCacheBundle(SGBaseAssetBundleManifest bundle)
            {
                Cache.Remove(bundle.Name);
                Save();
            }


            #endregion

            #region Serialization Helpers

            /// <summary>
            /// Loads the cache from the disk
            /// </summary>
            private void Load()
            {
                if(System.IO.File.Exists(FilePath))
                {
                    try
                    {
                        Cache = this.Serializer.Deserialize<Dictionary<string, int>>(System.IO.File.ReadAllText(FilePath));
                    }
                    catch(Exception)
                    {
                        this.Cache = new Dictionary<string, int>();
                    }
                }
                else
                {
                    this.Cache = new Dictionary<string, int>();
                }
            }

            /// <summary>
            /// Saves the cache to the disk
            /// </summary>
            private void Save()
            {
                if(System.IO.Directory.GetParent(FilePath).Exists == false)
                {
                    System.IO.Directory.CreateDirectory(System.IO.Directory.GetParent(FilePath).FullName);
                }
                
                System.IO.File.WriteAllText(FilePath, this.Serializer.Serialize(this.Cache));
            }

            #endregion
        }

        #endregion
    }
}
