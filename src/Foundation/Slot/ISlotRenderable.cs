using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Drawn around a midpoint with a render transform. The last drawn screen position is kept for
    /// later queries.
    /// </summary>
    public interface ISlotRenderable
    {
        //callback for when reel states change
        void OnReelStateChanged(ReelStates iReelState); // eReelState

        //graphics drawing callback

        void Draw(float xMid, float yMid, RenderTransform renderTrans);

        /// <summary>
        /// Returns the position from the most recent Draw, so it is stale until Draw has run.
        /// </summary>
        Vector3 GetLastDrawnScreenPosition();

    }
}
