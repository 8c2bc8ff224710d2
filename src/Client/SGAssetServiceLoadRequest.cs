using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    /// <summary>
    /// A load request whose items come from two sources: those serialized in the editor and those
    /// added at runtime through Add and AddRange. Items enumerates both, editor items first.
    /// </summary>
    public class SGAssetServiceLoadRequest : SGAsyncRequest, ISGAssetServiceLoadRequest
    {
        /// <summary>
        /// Bool value determining whether or not loads should be asynconous
        /// </summary>
        [SerializeField]
        protected bool m_asynconous;

        /// <summary>
        /// List of items marked for load by this request from the editor serializer
        /// </summary>
        [SerializeField]
        protected List<Item> m_items;

        /// <summary>
        /// Raw underlying structure of dynamic items associated with this request
        /// </summary>
        List<ISGAssetServiceLoadRequestItem> m_addedItems = new List<ISGAssetServiceLoadRequestItem>();

        /// <summary>
        /// Returns internal bool controlling whether or not loading should
        /// be asynconous or synconous
        /// </summary>
        public bool Asyncronous { get { return m_asynconous; } }

        /// <summary>
        /// Returns all items associated with this load request (For editor extending basics)
        /// </summary>
        public virtual IEnumerable<ISGAssetServiceLoadRequestItem> Items {
            // This is an iterator, so nothing is read until it is enumerated, and each enumeration
            // sees the lists as they are at that moment. A null editor list yields only the
            // runtime items.
            get {

                // If we have a non-null set of items...
                if (m_items != null)
                {
                    // For each item in the list of loaded items..
                    foreach (ISGAssetServiceLoadRequestItem item in m_items)
                    {
                        // Yield that item..
                        yield return item;
                    }
                }

                // Return the items added at runtime
                foreach (ISGAssetServiceLoadRequestItem item in AddedItems)
                {
                    // The processing coroutine enumerates Items several times, so adding items
                    // while a request is running can give different sets to different stages.
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Underlying set of items.
        /// </summary>
        List<ISGAssetServiceLoadRequestItem> AddedItems {
            // The list is created with the field initializer, so it is never null unless the
            // setter is given null.
            get { return m_addedItems; }
            set { m_addedItems = value; }
        }

        /// <summary>
        /// Event that is invoked when an asset is loaded.
        /// </summary>
        [SerializeField]
        UnityEvent<string> m_onAssetLoaded = new OnAssetLoadedEvent();
        /// <summary>
        /// The field initializer uses the private concrete subclass because
        /// UnityEvent&lt;string&gt; is abstract and cannot be created directly.
        /// </summary>
        public UnityEvent<string> OnAssetLoaded { get { return m_onAssetLoaded; } protected set { m_onAssetLoaded = value; } }

        /// <summary>
        /// Event for asset loaded
        /// </summary>
        private class OnAssetLoadedEvent : UnityEvent<string> { }

        /// <summary>
        /// Adds an existing item to be loaded
        /// </summary>
        /// <param name="item"></param>
        public void Add(ISGAssetServiceLoadRequestItem item)
        {
            // Duplicates are not filtered here. The asset list the service builds holds each
            // manifest only once, but reference counts and instances are counted per item.
            AddedItems.Add(item);
        }

        /// <summary>
        /// Removes all added assets
        /// </summary>
        public void Clear()
        {
            // An editor list that was never assigned is skipped, as Items does.
            if (m_items != null) m_items.Clear();
            AddedItems.Clear();
        }

        /// <summary>
        /// Allows a array of items to be loaded
        /// </summary>
        /// <param name="items"></param>
        public void AddRange(ISGAssetServiceLoadRequestItem[] items)
        {
            // A null array makes List.AddRange throw. An empty array adds nothing.
            AddedItems.AddRange(items);
        }

        /// <summary>
        /// Serializable item holding name, load flag, instance count, release flag and instantiation event
        /// </summary>
        [System.Serializable]
        public class Item : ISGAssetServiceLoadRequestItem
        {
            /// <summary>
            /// Name of the item to be loaded
            /// </summary>
            [SerializeField]
            private string m_name;

            /// <summary>
            /// Bool representing whether or not items should be loaded
            /// </summary>
            [SerializeField]
            private bool m_load;

            /// <summary>
            /// Number of instances to make of the item
            /// </summary>
            [SerializeField]
            private int m_instantiateCount;

            /// <summary>
            /// Bool representing if the item should be unloaded when complete
            /// </summary>
            [SerializeField]
            private bool m_autoRelease;

            /// <summary>
            /// Event invoked when the asset has been created
            /// </summary>
            [SerializeField]
            UnityEvent<GameObject, int> m_onInstantiated;

            /// <summary>
            /// protected constructor to help instantiate items from existing data object
            /// </summary>
            protected Item()
            {
                // Instantiate
                OnInstantiated = new OnIstantiatedEvent();

                // Default name null
                AssetName = null;

                // Default set to load
                Load = true;

                // Default instantantiation of one
                InstantiateCount = 1;

                // Default set to be unloaded
                Unload = true;
            }

            /// <summary>
            /// Default consturctor
            /// </summary>
            /// <param name="assetName"></param>
            /// <param name="instantiate">Sets Load</param>
            /// <param name="count">Sets InstantiateCount</param>
            /// <param name="unload">Sets Unload</param>
            /// <param name="onDownloaded">Added to OnInstantiated</param>
            public Item(string assetName, bool instantiate, int count, bool unload, UnityAction<GameObject, int> onDownloaded = null)
            {
                // Instantiate
                OnInstantiated = new OnIstantiatedEvent();

                // Set name
                AssetName = assetName;

                // Set autoload
                Load = instantiate;

                // Instantiate count
                InstantiateCount = count;

                // Autorelease
                Unload = unload;

                // Add callbackm
                if (onDownloaded != null) OnInstantiated.AddListener(onDownloaded);
            }

            /// <summary>
            /// Loads (when useFullResource) and instantiates the asset once, releasing it with the
            /// request.
            /// </summary>
            public Item(string assetName, bool useFullResource) : this(assetName, useFullResource, 1, true) { }

            /// <summary>
            /// Name of the item to be loaded
            /// </summary>
            public string AssetName
            {
                // The name is the key the service uses to look up the asset manifest. A null name
                // makes that Dictionary lookup throw.
                get { return m_name; }
                set { m_name = value; }
            }

            /// <summary>
            /// Bool representing whether or not items should be loaded
            /// </summary>
            public bool Load
            {
                // When false, the item is skipped for bundle and asset loading and no reference is
                // pushed for it. Instances are still made if the asset was already loaded.
                get { return m_load; }
                set { m_load = value; }
            }

            /// <summary>
            /// Number of instances to make of the item
            /// </summary>
            public int InstantiateCount
            {
                // Zero or a negative count creates no instances, and the item's OnInstantiated
                // event never fires.
                get { return m_instantiateCount; }
                set { m_instantiateCount = value; }
            }

            /// <summary>
            /// Bool representing if the item should be unloaded when complete
            /// </summary>
            public bool Unload
            {
                // This flag only decides whether the service pops the asset's reference count
                // after the load. The push is tied to Load, so Load false with Unload true pops a
                // reference that was never pushed.
                get { return m_autoRelease; }
                set { m_autoRelease = value; }
            }

            /// <summary>
            /// Event invoked when the asset has been created
            /// </summary>
            public UnityEvent<GameObject, int> OnInstantiated { get { return m_onInstantiated; } protected set { m_onInstantiated = value; } }

            /// <summary>
            /// Overriden event for prfab instantiation
            /// </summary>
            private class OnIstantiatedEvent : UnityEvent<GameObject, int> { }
        }
    }
}
