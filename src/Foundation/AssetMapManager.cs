/*
 * Groups AssetMaps so they can be loaded or unloaded together, and fires one callback once every
 * map reports Loaded. Add replaces each map's own completion callback with
 * CheckIfAllAssetMapsLoaded, so every map that finishes triggers a recount.
 */
using System;

namespace RENNOTIA.Foundation
{
    public class AssetMapManager
    {
        protected PhantomArrayList<AssetMap> assetMaps;
        protected Action allAssetMapsLoadedCallBack;
        protected int viewWidth;
        protected int viewHeight;
        /// <summary>
        /// True only when the constructor received view dimensions. In that case Add pushes them
        /// into each map; otherwise the maps keep their own.
        /// </summary>
        private bool needToSetViewValues;

        public AssetMapManager(Action allAssetMapsLoadedCallBack, int viewWidth, int viewHeight)
            : this(allAssetMapsLoadedCallBack)
        {
            this.viewWidth = viewWidth;
            this.viewHeight = viewHeight;
            needToSetViewValues = true;
        }

        public AssetMapManager(Action allAssetMapsLoadedCallBack)
        {
            this.allAssetMapsLoadedCallBack = allAssetMapsLoadedCallBack;
            assetMaps = new PhantomArrayList<AssetMap>();
            needToSetViewValues = false;
        }

        public void Add(AssetMap assetMap)
        {
            assetMap.doneLoadingAssetMapCallBack = CheckIfAllAssetMapsLoaded;

            if (needToSetViewValues)
                assetMap.SetViewDimensions(viewWidth, viewHeight);

            assetMaps.Add(assetMap);
        }
        /// <summary>
        /// Counts the maps in the Loaded state after each completion. The callback fires when the
        /// count equals the list size, for example when the third of three maps finishes.
        /// </summary>
        void CheckIfAllAssetMapsLoaded()
        {
            int numLoaded = 0;

            foreach (var assetMap in assetMaps)
            {
                if (assetMap.loadingState == LoadingState.Loaded) numLoaded++;
            }

            if (numLoaded == assetMaps.Count)
            {
                allAssetMapsLoadedCallBack();
            }

        }

        public void Remove(AssetMap assetMap)
        {
            assetMaps.Remove(assetMap);
        }

        /// <summary>
        /// Maps that are already loading or loaded ignore Load, so calling this again restarts only
        /// maps that are idle, canceled or unloaded.
        /// </summary>
        public void LoadAssetMaps()
        {
            foreach (var assetMap in assetMaps)
            {
                assetMap.Load();
            }
        }

        public void UnloadAssetMaps()
        {
            foreach (var assetMap in assetMaps)
            {
                assetMap.Unload();
            }
        }

        public int Size()
        {
            return assetMaps.Count;
        }
    }
}
