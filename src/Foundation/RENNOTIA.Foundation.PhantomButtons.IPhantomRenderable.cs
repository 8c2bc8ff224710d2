using UnityEngine;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// An IPhantomRenderable is something that can be drawn by a PhantomCamera, used
    /// directly with the PhantomButtons system to press virtual buttons, and contains
    /// the GameObject and Transform for convenience
    /// </summary>
    public interface IPhantomRenderable
    {
        /// <summary>
        /// The last camera that was used when Draw was called
        /// </summary>
        Camera lastCamera { get; set; }

        /// <summary>
        /// The GameObject on which the sprite or text object lies
        /// </summary>
        GameObject GameObject { get; }

        /// <summary>
        /// The transform that the GameObject this is applied to uses
        /// </summary>
        Transform Transform { get; }

        /// <summary>
        /// Is this renderable visible or not?
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// The size of this renderable object on screen
        /// </summary>
        Vector2 ScreenSize { get; }

        /// <summary>
        /// Sub-region screen settings for this renderable.
        /// </summary>
        GameRenderer.ScreenSettings.SubRegion SubRegionSettings { get; set; }

        /// <summary>
        /// Passing a null position leaves it up to the implementation where to draw.
        /// </summary>
        void Draw(Vector2? pos, RenderTransform rt);

        /// <summary>
        /// Valid only after Draw has been called.
        /// </summary>
        Vector3 GetLastRenderPosition();
    }
}
