using UnityEngine;

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Controls the countup of credits text when it becomes active
    /// </summary>
    public class StoreCeditsTextPanelController : RENNOTIA.Client.HS.HSMonoBehaviour
    {
        [SerializeField]
        private RENNOTIA.Client.HS.HSStoreItemController storeItemController;

        /// <summary>
        /// Does nothing when no item is linked. The method is public, presumably so it can be
        /// called from an animation event or a UnityEvent.
        /// </summary>
        public void StartLoyaltyCountUp()
        {
            if (storeItemController != null)
            {
                storeItemController.StartLoyaltyCountup();
            }
        }
    }
}
