/*
 * Popup that shows one store. On start it fetches the store model for its Type, binds each placed
 * item controller to the model item at that controller's PurchaseIndex, and sends an impression
 * analytics event. While it exists it listens to purchase events to drive a loading spinner, and
 * closes once a purchase completes.
 */
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Client.HS;
using System;

namespace RENNOTIA.Client.HS
{
	public class HSStoreController : HSPopup, IHSPopup, IHSStoreController
	{
        [SerializeField]
        private string m_type;
        public string Type { 
            get {
                return m_type;
            }
            set {
                m_type = value;
            }
        }

        [SerializeField]
        private HSStoreItemController[] m_items;
        public HSStoreItemController[] Items { get { return m_items; } }

        [SerializeField]
		private GameObject m_panel;
		public GameObject Panel { get { return m_panel; } }
        
		[SerializeField]
        private GameObject m_popupObject;
        public GameObject PopupObject { get { return m_popupObject; } }
        
        [SerializeField]
        private GameObject m_themeTransform;
        public GameObject ThemeTransform { get { return m_themeTransform; } }

        protected HSStoreModel Data { get; set; }
		
		protected override void Start()
        {

            Data = Client.Purchasing.GetStore(Type);
            // PurchaseIndex must be below Data.Items.Length: with 4 model items, controllers
            // indexed 0 to 3 are bound and one indexed 4 is destroyed, while an empty store
            // destroys every controller.
            foreach (HSStoreItemController item in Items)
            {
				if (item.PurchaseIndex <= Data.Items.Length - 1)
				{
					item.SetData(Type, Data.Items[item.PurchaseIndex]);
				}
				else
				{
					// Not updated, remove based on index
					GameObject.Destroy(item.gameObject);
				}
			}

            HSAnalyticsEvent storeImpression = new HSAnalyticsEvent("StoreImpression");
            storeImpression.SetProperty("store_type", Data.Type);
            storeImpression.SetProperty("store_id", "store_version_" + Data.StoreId);
            storeImpression.SetProperty("shop_event_id", Data.EventId);
            storeImpression.SetProperty("theme", Data.Theme);
            Broadcast(storeImpression);
            
            // Added here and removed in OnDestroy, so purchase events reach this popup only while
            // it exists.
            Add<IHSPurchaseEvent>(OnPurchaseEvent, uint.MaxValue);

            // Base popup startup runs last, after the items are bound and the listener is added.
            base.Start();
        }

        protected virtual void OnDestroy()
        {
            Remove<IHSPurchaseEvent>(OnPurchaseEvent);
        }

        public void Close()
        {
            base.OnClose();
        }

        protected virtual void OnPurchaseEvent(IHSPurchaseEvent e)
        {
            // Initialized shows the validating spinner; each outcome hides it again, and only
            // Completed also closes the store.
            switch (e.Type)
            {
                case HSPurchaseEventType.Initialized:
                    Broadcast(new HSLoadingSpinnerShowEvent("Validating Purchase...", string.Empty));
                    break;
                case HSPurchaseEventType.Completed:
                    Broadcast(new HSLoadingSpinnerHideEvent());
                    Close();
                    break;

                case HSPurchaseEventType.Cancelled:
                    Broadcast(new HSLoadingSpinnerHideEvent());
                    break;

                case HSPurchaseEventType.Failed:
                    Broadcast(new HSLoadingSpinnerHideEvent());
                    break;

            }

        }
	}
}
