/*
 * A plain UnityEvent tagged with IHSPurchaseCancelled that adds no members.
 */
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
    public class HSPurchaseCancelled : UnityEvent, IHSPurchaseCancelled {
    }
}
