using UnityEngine;
using UnityEngine.Events;

using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Serializable object describing a
	/// prefab asset item in an SGAssetBundle.
	/// </summary>
    [JsonObject(MemberSerialization.OptIn)]
	public class SGAssetManifest : SGClientObject<ISGClient>
	{
        /// <summary>
        /// Slot Game Server defined name of this prefab asset.
        /// </summary>
        /// <value>The name.</value>
        [JsonProperty("n")]
        public string Name { get; protected set; }

        /// <summary>
        /// Slot Game Server defined file size of this prefab asset.
        /// </summary>
        /// <value>The size.</value>
        [JsonProperty("s")]
        public long Size { get; protected set; }

        /// <summary>
        /// The Unity GameObject asset that was loaded from
        /// this manifest.
        /// </summary>
        /// <value>The asset.</value>
        [JsonIgnore]
        public GameObject Asset { get; private set; }
        
        /// <summary>
        /// Gets or sets the bundle.
        /// </summary>
        /// <value>The bundle.</value>
        [JsonIgnore]
        public SGAssetBundleManifest Bundle { get; set; }

        /// <summary>
        /// Indicates whether or not the asset has been loaded.
        /// </summary>
        /// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
        [JsonIgnore]
        public bool IsLoaded { get { return Asset != null; } }

        /// <summary>
        /// Gets or sets the load progress.
        /// </summary>
        /// <value>The load progress.</value>
        [JsonIgnore]
        public float LoadProgress { get; set; }

        /// <summary>
        /// Gets the reference count.
        /// </summary>
        /// <value>The reference count.</value>
        [JsonIgnore]
        public int ReferenceCount { get; private set; }

        /// <summary>
        /// Gets the instance count.
        /// </summary>
        /// <value>The instance count.</value>
        [JsonIgnore]
        public int InstanceCount { get { return Instances.Count; } }

        /// <summary>
        /// Created lazily so the instance list is never null, even when Json.NET builds the object
        /// without the constructor's assignment.
        /// </summary>
        List<SGAssetServiceAssetInstance> m_instances = null;
        List<SGAssetServiceAssetInstance> Instances
        {
            get
            {
                if( m_instances == null){
                    m_instances = new List<SGAssetServiceAssetInstance>();
                }
                return m_instances;
            }
            set { m_instances = value; }
        }

        /// <summary>
        /// Indicates whether or not this asset has any instances.
        /// </summary>
        /// <value><c>true</c> if this instance has instance; otherwise, <c>false</c>.</value>
        public bool HasInstance { get { return InstanceCount > 0; } }

        /// <summary>
        /// Gets or sets the on unloaded.
        /// </summary>
        /// <value>The on unloaded.</value>
        [JsonIgnore]
        private UnityAction<SGAssetManifest> OnUnloaded { get; set; }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="RENNOTIA.Client.SGAssetManifest"/> class.
        /// </summary>
        public SGAssetManifest()
        {
            ReferenceCount = 0;
            Instances = new List<SGAssetServiceAssetInstance>();
        }

        /// <summary>
        /// Sets the asset.
        /// </summary>
        /// <param name="asset">Asset.</param>
        /// <param name="onUnloaded">On unloaded.</param>
        public void SetAsset(GameObject asset,
                             UnityAction<SGAssetManifest> onUnloaded)
        {
            Asset = asset;
            // Progress is 1 exactly when an asset is present, and 0 when it is being unloaded with
            // null.
            LoadProgress = asset == null ? 0 : 1;
            OnUnloaded = onUnloaded;
        }
        
        /// <summary>
        /// Reset this instance.
        /// </summary>
        public void Reset()
        {
            if (IsLoaded)
            {
                if (InstanceCount > 0)
                {
                    // Live instances still point at the loaded asset. A detached copy takes them
                    // over so they keep working, while this manifest is emptied for the new list.
                    // The copy counts one reference per instance.
                    SGAssetManifest clone = new SGAssetManifest(){
                        Name = Name,
                        Size = Size,
                        Asset = Asset,
                        Bundle = null,
                        LoadProgress = LoadProgress,
                        ReferenceCount = InstanceCount,
                        Instances = new List<SGAssetServiceAssetInstance>(Instances),
                        OnUnloaded = OnUnloaded
                    };
                    
                    // Update all instance objects to
                    // the clone which will act 
                    // as a buffer object
                    foreach (SGAssetServiceAssetInstance inst in Instances)
                    {
                        // Re-points each instance at the copy so its later Pop calls act on the
                        // copy and not on this emptied manifest.
                        inst.AssetManifest = clone;
                    }

                    // Clear our instance list
                    // and set our reference count
                    Instances.Clear();
                    ReferenceCount = 0;
                    LoadProgress = 0;

                    // UnLoad us
                    SetAsset(null, null);
                }
                else
                {
                    // With no instances the asset is handed straight to the unload callback. A
                    // null callback here would throw.
                    Log(LogLevel.Trivial, ".:: Unloading Asset '" + Name + "' ::.");
                    ReferenceCount = 0;
                    LoadProgress = 0;
                    OnUnloaded(this);
                }
            }
        }

        /// <summary>
        /// Adding an instance also takes a reference on this asset and, through it, on the owning
        /// bundle.
        /// </summary>
        public void PushInstanceCount(SGAssetServiceAssetInstance inst)
        {
            if (Instances == null)
            {
                Instances = new List<SGAssetServiceAssetInstance>();
            }
            Instances.Add(inst);
            inst.AssetManifest = this;
            PushReferenceCount();
        }

        /// <summary>
        /// Remove is a no-op for an instance that is not listed, but the reference count still
        /// drops.
        /// </summary>
        public void PopInstanceCount(SGAssetServiceAssetInstance inst)
        {
            Instances.Remove(inst);
            inst.AssetManifest = null;
            PopReferenceCount();
        }

        public void PushReferenceCount()
        {
            ReferenceCount++;
            if(Bundle != null){
                Bundle.PushCommonBundleReference();
            }
        }
        
        public void PopReferenceCount()
        {
            // Clamped at zero so surplus pops cannot drive the count negative.
            ReferenceCount = Mathf.Max(--ReferenceCount, 0);
            if (ReferenceCount <= 0)
            {
                ReferenceCount = 0;
                // Unloads only when an asset is loaded, so dropping to zero again does nothing
                // more. The callback set with the asset must be non-null.
                if (Asset != null)
                {
                    Log(LogLevel.Trivial, ".:: Unloading Asset '" + Name + "' ::.");
                    OnUnloaded(this);
                }
            }
            // The bundle reference is released on every pop, including ones clamped at zero, so it
            // mirrors each push one-for-one.
            if(Bundle != null){
                Bundle.PopCommonBundleReference();
            }
        }
	}
}
