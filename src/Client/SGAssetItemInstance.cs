using UnityEngine;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Asset instance returned from RENNOTIA asset service
    /// </summary>
    public class SGAssetItemInstance {
        /// <summary>
        /// The instance created for one item, recorded until the request completes.
        /// </summary>
        public GameObject instance;
        public ISGAssetServiceLoadRequestItem item;
        /// <summary>
        /// The zero-based position among the InstantiateCount copies, passed to OnInstantiated.
        /// </summary>
        public int index;
        /// <summary>
        /// True when the instance was already inactive at creation, so it is not switched on at
        /// delivery.
        /// </summary>
        public bool keepInactive;
        /// <summary>
        /// A plain holder that carries an instance from creation to the deferred OnInstantiated
        /// call.
        /// </summary>
        public SGAssetItemInstance(GameObject _instance, ISGAssetServiceLoadRequestItem _item, int _index, bool _keepInactive) { instance = _instance; item = _item; index = _index; keepInactive = _keepInactive; }
    }

    /// <summary>
    /// A component added to every instance CreateInstance makes. It lets the instance count of the
    /// manifest follow the object's lifetime.
    /// </summary>
    public class SGAssetServiceAssetInstance : SGClientMonoBehaviour<ISGClient>
    {
        /// <summary>
        /// Associated manifest.
        /// </summary>
        public SGAssetManifest AssetManifest { get; set; }

        /// <summary>
        /// Pushes the reference of this asset
        /// </summary>
        protected override void Awake()
        {
            // AddComponent runs Awake before AssetManifest can be assigned, so on that path this
            // push does not happen. CreateInstance pushes the count itself instead.
            base.Awake();

            // If we have a manifest...
            if (AssetManifest != null)
                AssetManifest.PushInstanceCount(this);
        }

        /// <summary>
        /// Pops the reference 
        /// </summary>
        protected virtual void OnDestroy()
        {
            // There is no null check here, so this throws if AssetManifest was never set.
            // CreateInstance as shown does not assign it.
            AssetManifest.PopInstanceCount(this);
        }
    }
}
