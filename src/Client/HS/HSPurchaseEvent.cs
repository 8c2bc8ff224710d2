/*
 * A UnityEvent that carries an HSPurchaseEventType, set at construction and writable later.
 */
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
    public class HSPurchaseEvent : UnityEvent, IHSPurchaseEvent {
        public HSPurchaseEvent(HSPurchaseEventType type) {
            Type = type;
        }
        public HSPurchaseEventType Type { get; set; }
    }
}
