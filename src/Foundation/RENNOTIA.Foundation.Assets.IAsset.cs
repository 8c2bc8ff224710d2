using UnityEngine;
namespace RENNOTIA.Foundation
{
    public interface IAsset
    {
        /// <summary>
        /// Returns a copy of the asset that is unique. Used in the creation of dynamic pools
        /// where each asset has to be unique for an object using it.
        /// </summary>
        IAsset CloneAsset(AssetPool assetPool_OwnedPool);

        /// <summary>
        /// Compare assets with EqualsAsset rather than by reference.
        /// </summary>
        bool EqualsAsset(IAsset asset_Other);
        /// <summary>
        /// Clones are tied to the pool passed to CloneAsset, and ReleaseAsset gives up this asset's
        /// hold on its resources.
        /// </summary>
        void ReleaseAsset();
        void StartAnimating();
        void StopAnimating();

        float GetAssetDuration();
        void SetLoops(bool bLoops);
        void UpdateAsset(float x, float y);

        /// <summary>
        /// The render transform is optional, and null is the default.
        /// </summary>
        void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null);

    }
}
