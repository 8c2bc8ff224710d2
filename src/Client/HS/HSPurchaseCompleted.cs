/*
 * A plain UnityEvent tagged with IHSPurchaseCompleted that adds no members.
 */
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
    public class HSPurchaseCompleted : UnityEvent, IHSPurchaseCompleted {
    }
}
