/*
 * A plain UnityEvent tagged with IHSPurchaseFailed that adds no members.
 */
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
    public class HSPurchaseFailed : UnityEvent, IHSPurchaseFailed {
    }
}
