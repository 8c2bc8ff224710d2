using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Serializable container that describes all
	/// SGAssetBundles and SGSlotAssetBundles downloaded
	/// from an SGAssetService session and manages the SGAssetManifests
	/// within them.
	/// </summary>
    [Serializable]
	public class SGAssetServiceManifest
	{
        /// <summary>
        /// Slot Game Server defined revision number of this manifest.
        /// </summary>
        /// <value>The revision.</value>
        [JsonProperty("revision")]
        public int Revision { get; private set; }

		/// <summary>
		/// Json sees bundles as an array; on read they are keyed by Name. A duplicate name makes
		/// Dictionary.Add throw, and a null array throws as well.
		/// </summary>
		[JsonProperty ("cb")]
		private SGAssetBundleManifest[] ClientBundlesJson{ get{ if ( ClientBundles == null ){ return null; } SGAssetBundleManifest[] bundles = new SGAssetBundleManifest[ClientBundles.Count]; ClientBundles.Values.CopyTo( bundles, 0 ); return bundles;} set{ ClientBundles = new Dictionary<string, SGAssetBundleManifest>(); foreach( SGAssetBundleManifest bundle in value ){ ClientBundles.Add(bundle.Name, bundle); }}}
        /// <summary>
        /// Gets or sets the client bundles.
        /// </summary>
        /// <value>The client bundles.</value>
        [JsonIgnore]
        public IDictionary<string, SGAssetBundleManifest> ClientBundles { get; set; }

        
		/// <summary>
		/// Same array-to-dictionary mapping for slot bundles; duplicate names throw.
		/// </summary>
		[JsonProperty ("sb")]
		protected SGSlotAssetBundleManifest[] SlotBundlesJson{ get{ if ( SlotBundles == null ){ return null; } SGSlotAssetBundleManifest[] bundles = new SGSlotAssetBundleManifest[SlotBundles.Count]; SlotBundles.Values.CopyTo( bundles, 0 ); return bundles;} set{ SlotBundles = new Dictionary<string, SGSlotAssetBundleManifest>(); foreach( SGSlotAssetBundleManifest bundle in value ){ SlotBundles.Add(bundle.Name, bundle); }}}
        /// <summary>
        /// Gets or sets the slot bundles.
        /// </summary>
        /// <value>The slot bundles.</value>
        [JsonIgnore]
        public IDictionary<string, SGSlotAssetBundleManifest> SlotBundles { get; set; }

        /// <summary>
        /// Gets or sets the client asset map.
        /// </summary>
        /// <value>The client asset map.</value>
        [JsonProperty("cm")]
        public Dictionary<string, string> ClientAssetMap { get; set; }

        /// <summary>
        /// Gets the client assets.
        /// </summary>
        /// <value>The client assets.</value>
        [JsonIgnore]
        public IDictionary<string, SGAssetManifest> ClientAssets { get; private set; }

        /// <summary>
        /// Initializes a new instance of the 
        /// RENNOTIA.Client.SGAssetServiceManifest class.
        /// </summary>
        public SGAssetServiceManifest()
        {
            // A revision of -1 marks a manifest that was never loaded from data.
            Revision = -1;
            ClientBundles = new Dictionary<string, SGAssetBundleManifest>();
            ClientAssets = new Dictionary<string, SGAssetManifest>();
            SlotBundles = new Dictionary<string, SGSlotAssetBundleManifest>();
        }

        /// <summary>
        /// Must run after deserialization, since ClientAssets is not serialized. A later bundle
        /// overwrites an earlier asset with the same name.
        /// </summary>
        public void Setup()
        {
            foreach (SGAssetBundleManifest bundle in ClientBundles.Values)
            {
                bundle.Setup(ClientBundles);

                if (bundle.Assets != null)
                {
                    foreach (SGAssetManifest assetManifest in bundle.Assets)
                    {
                        ClientAssets[assetManifest.Name] = assetManifest;
                    }
                }
            }
        }

        /// <summary>
        /// Assets are reset before bundles, so assets still in use can move onto their detached
        /// copies while their bundle is still set.
        /// </summary>
        public void Reset()
        {
            foreach (SGAssetManifest manifest in ClientAssets.Values)
            {
                manifest.Reset();
            }
            foreach (SGAssetBundleManifest manifest in ClientBundles.Values)
            {
                manifest.Reset();
            }
        }
	}
}
