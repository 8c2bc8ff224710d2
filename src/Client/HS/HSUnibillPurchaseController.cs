/*
 * Connects the game's store data and purchase requests to the Unibill billing library, and sends
 * each completed purchase to the server for receipt verification. Store data events fill the
 * Stores and Items maps, and any new product id re-initializes Unibill; once Unibill is ready, the
 * completion, deferral and failure callbacks are subscribed. A purchase request sets PurchaseData,
 * which stays non-null until ClearPurchaseData and blocks further requests meanwhile. A completed
 * purchase becomes a receipt that is saved to PlayerPrefs as pending before it is sent; the
 * verification handlers then remove or keep it. On each lobby entry, a coroutine re-sends saved
 * receipts one at a time and saves again those that failed for a reason other than the four final
 * server errors.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSUnibillPurchaseController : SGClientMonoBehaviour<HSClient>, IHSUnibillPurchaseService
	{
		protected string LogTag = "HSUnibillPurchaseService - ";

		/// <summary>
		/// Non-null while a purchase started here is in progress: HandlePurchaseRequest refuses new
		/// requests, and every Unibill callback compares its product id with
		/// PurchaseData.Item.ProductId to decide whether the event belongs to this purchase.
		/// </summary>
		[HideInInspector]
		private HSPurchaseData m_purchaseData;
		public HSPurchaseData PurchaseData
		{
			get { return m_purchaseData; }
			set
			{
				m_purchaseData = value;
			}
		}
		/// <summary>
		/// Set from the item on each purchase request and copied into the receipt, so each saved
		/// pending receipt carries the loyalty status from its own purchase time.
		/// </summary>
		[HideInInspector]
		private HSLoyaltyStatusData m_loyaltyLastStatusData;
		public HSLoyaltyStatusData LoyaltyLastStatusData
		{
			get { return m_loyaltyLastStatusData; }
			set
			{
				m_loyaltyLastStatusData = value;
			}
		}

		/// <summary>
		/// Start casts the first request item of each serialized controller to the request type it
		/// needs; Trigger on a controller sends that same shared request object.
		/// </summary>
		[SerializeField]
		private SGAsyncRequestItemsController m_storeDataRequestController;
		protected SGAsyncRequestItemsController StoreDataRequestController
		{
			get { return m_storeDataRequestController; }
			set
			{
				m_storeDataRequestController = value;
			}
		}

		[SerializeField]
		private SGAsyncRequestItemsController m_VerificationRequestController;
		protected SGAsyncRequestItemsController VerificationRequestController
		{
			get { return m_VerificationRequestController; }
			set
			{
				m_VerificationRequestController = value;
			}
		}

		[SerializeField]
		private SGAsyncRequestItemsController m_pendingVerificationRequestController;
		protected SGAsyncRequestItemsController PendingVerificationRequestController
		{
			get { return m_pendingVerificationRequestController; }
			set
			{
				m_pendingVerificationRequestController = value;
			}
		}

		private HSStoreDataServerRequest m_storeDataRequest;
		protected HSStoreDataServerRequest StoreDataRequest
		{
			get { return m_storeDataRequest; }
			set
			{
				m_storeDataRequest = value;
			}
		}

		private HSPurchaseVerificationRequest m_VerificationRequest;
		protected HSPurchaseVerificationRequest VerificationRequest
		{
			get { return m_VerificationRequest; }
			set
			{
				m_VerificationRequest = value;
			}
		}

		private HSPurchaseVerificationRequest m_pendingVerificationRequest;
		protected HSPurchaseVerificationRequest PendingVerificationRequest
		{
			get { return m_pendingVerificationRequest; }
			set
			{
				m_pendingVerificationRequest = value;
			}
		}

		[SerializeField]
		private HSAwardCreditsServerRequest awardCreditsServerRequest;

		/// <summary>
		/// Merged list for the current platform, filled by InitializeNonConsumables;
		/// InitializeProducts registers these ids as NonConsumable unless the same id is already
		/// registered as a consumable.
		/// </summary>
		private List<string> NonConsumables = new List<string>();
		private List<string> NonConsumables_android = new List<string>();
		private List<string> NonConsumables_ios = new List<string>();
		private List<string> NonConsumables_kindle = new List<string>();

		/// <summary>
		/// Stores is keyed by store Type and rebuilt on each store update; Items is keyed by
		/// ProductId and only grows, so a product once seen stays registered with Unibill even if a
		/// later update leaves it out.
		/// </summary>
		protected Dictionary<string, HSStoreModel> Stores = new Dictionary<string, HSStoreModel>();
		protected Dictionary<string, HSStoreItemModel> Items = new Dictionary<string, HSStoreItemModel>();

		/// <summary>
		/// Set only by CheckDeferredPurchases and reset to false by ClearPurchaseData.
		/// </summary>
		protected bool IsDeferredPurchase;

		/// <summary>
		/// PlayerPrefs keys: the pending key holds a serialized list of receipts, the deferred key
		/// a serialized list of product ids; an empty string means no list for both.
		/// </summary>
		protected string PendingItemsKey = "purchase_pending_items";
		protected string DeferredItemsKey = "purchase_deferred_items";
		/// <summary>
		/// State of the live verification, written in VerifyPurchaseReceipt and read by
		/// OnVerificationComplete and OnVerificationError; ClearPurchaseData sets both to null.
		/// </summary>
		private Unibill.PurchaseEvent VerificationPurchaseEvent;
		private HSPurchaseReceipt VerificationPurchaseReceipt;

		/// <summary>
		/// Only meaningful while VerifyPendingPurchases runs: it collects the receipts that must be
		/// saved again when the loop ends.
		/// </summary>
		private List<HSPurchaseReceipt> PendingItemList;
		private List<HSPurchaseReceipt> PendingItemTrash;

		/// <summary>
		/// The receipt currently being re-checked by the restore loop; the pending verification
		/// handlers read it, so it must not change until its answer arrives.
		/// </summary>
		private HSPurchaseReceipt PendingPurchaseItemVerificationReceipt;

		/// <summary>
		/// Reset by RestoreTransactions, incremented per restored purchase event, and written to
		/// the log by HandleOnTransactionsRestored.
		/// </summary>
		private int RestoredTransactionCount;
		private int RestoredTransactionSuccessCount;
		private int RestoredTransactionFailedCount;

		/// <summary>
		/// The three casts use "as", so a request item of another type gives null, and each
		/// controller needs at least one request item. Non-consumables are collected before the
		/// store data handler is registered because the first store update calls
		/// InitializeProducts, which reads NonConsumables.
		/// </summary>
		public void Start()
		{
			Log(LogTag + "Start()");
			StoreDataRequest = StoreDataRequestController.RequestItems[0].Request as HSStoreDataServerRequest;
			VerificationRequest = VerificationRequestController.RequestItems[0].Request as HSPurchaseVerificationRequest;
			PendingVerificationRequest = PendingVerificationRequestController.RequestItems[0].Request as HSPurchaseVerificationRequest;
			InitializeNonConsumables();
			Add<IHSStoreData>(HandleStoreUpdate);
			Add<IHSPurchaseRequest>(HandlePurchaseRequest);
			Add<HSPlayerEnteredLobbyEvent>(RestorePendingPurchases);
		}

		/// <summary>
		/// The HD platform variants share the list of their base platform; any platform not listed
		/// adds nothing.
		/// </summary>
		protected void InitializeNonConsumables()
		{
			// Add items that should be available for purchase for the first time and should not be decremented when used!
			switch(Client.Device.LegacyPlatform)
			{
				case SGLegacyPlatform.android:
				case SGLegacyPlatform.androidHD:
					NonConsumables.AddRange(NonConsumables_android);
					break;
				case SGLegacyPlatform.iOS:
				case SGLegacyPlatform.iOSHD:
					NonConsumables.AddRange(NonConsumables_ios);
					break;
				case SGLegacyPlatform.kindle:
					NonConsumables.AddRange(NonConsumables_kindle);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Consumables are added first, so an id in both inputs stays Consumable. Example: products
		/// ["a","b","a"] and NonConsumables ["b","c"] give a and b as Consumable and c as
		/// NonConsumable, three definitions in all.
		/// </summary>
		protected void InitializeProducts(string[] products)
		{
			Log(LogTag + "InitializeProducts()");

			List<Unibill.ProductDefinition> productDefinitions = new List<Unibill.ProductDefinition>();
			// Prevent duplicates in productDefinition list
			List<string> uniqueProductIds = new List<string>();

			// Add consumables that get added per purchase and get decremented on consume.
			foreach(string product in products)
			{
				if(uniqueProductIds.Contains(product)) { continue; }

				productDefinitions.Add(new Unibill.ProductDefinition(product, PurchaseType.Consumable));
				uniqueProductIds.Add(product);
			}

			// Add nonconsumables that should only be added to the items for the first time and should not be decremented once purchased.
			foreach(string nonConsumable in NonConsumables)
			{
				if(uniqueProductIds.Contains(nonConsumable)) { continue; }

				productDefinitions.Add(new Unibill.ProductDefinition(nonConsumable, PurchaseType.NonConsumable));
				uniqueProductIds.Add(nonConsumable);
			}

			// Subscribed before Initialise so the ready callback cannot be missed;
			// HandleOnInitialized unsubscribes itself, so repeated initializations do not stack
			// handlers.
			Unibiller.onBillerReady += HandleOnInitialized;
			Unibiller.Initialise(productDefinitions);
		}

		/// <summary>
		/// Called once per Initialise. On SUCCESS or SUCCESS_WITH_ERRORS the purchase listeners are
		/// removed and then added again, so a second initialization after a store update still
		/// leaves one subscription each. A C# event unsubscribe of an absent handler does nothing.
		/// On CRITICAL_ERROR no listeners are added; only the errors are logged.
		/// </summary>
		protected void HandleOnInitialized(UnibillState state)
		{
			Log(LogTag + "OnBillerReady() BILLER STATE : " + state.ToString());
			Unibiller.onBillerReady -= HandleOnInitialized;

			switch (state)
			{
				case UnibillState.SUCCESS:
				case UnibillState.SUCCESS_WITH_ERRORS:
				{
					RemovePurchaseEventListeners();
					AddPurchaseEventListeners();
					Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Initialized));
					break;
				}
				default:
					break;
			}
			if(state == UnibillState.CRITICAL_ERROR || state == UnibillState.SUCCESS_WITH_ERRORS)
			{
				foreach (UnibillError error in Unibiller.Errors)
				{
					LogError(LogLevel.Minor, error);
				}
			}
		}

		protected void AddPurchaseEventListeners()
		{
			Unibiller.onPurchaseCompleteEvent += HandleOnPurchaseComplete;
			Unibiller.onPurchaseDeferred += HandleOnPurchaseDeferred;
			Unibiller.onPurchaseFailed += HandleOnPurchaseFailed;
		}

		protected void RemovePurchaseEventListeners()
		{
			Unibiller.onPurchaseCompleteEvent -= HandleOnPurchaseComplete;
			Unibiller.onPurchaseDeferred -= HandleOnPurchaseDeferred;
			Unibiller.onPurchaseFailed -= HandleOnPurchaseFailed;
		}

		/// <summary>
		/// Null Stores leaves both maps untouched. Store types must be unique within one update,
		/// since Dictionary.Add throws on a repeated key. An item found in two stores keeps the
		/// first model. Example: Items holds a and b, and the update brings b and c: only c is new,
		/// so InitializeProducts receives [a, b, c].
		/// </summary>
		protected void HandleStoreUpdate(IHSStoreData data)
		{
			if (data.Stores == null) { return; }
			bool isStoreUpdateRequired = false;
			Stores.Clear();

			// Check if we need to update the Unibill product items
			foreach (HSStoreModel store in data.Stores)
			{
				Stores.Add(store.Type, store);
				foreach (HSStoreItemModel item in store.Items)
				{
					if (Items.ContainsKey(item.ProductId)) { continue; }

					Items.Add(item.ProductId, item);
					isStoreUpdateRequired = true;
				}
			}

			// No update needed so return!
			if (!isStoreUpdateRequired) { return; }

			Log (LogTag + "HandleStoreUpdate() - Initializing new products:");
			// Store update needed, setup new product items and start update!
			List<string> productItems = new List<string>();
			foreach (KeyValuePair<string, HSStoreItemModel> pair in Items)
			{
				productItems.Add(pair.Key);
				Log (pair.Value.ToString());
			}
			InitializeProducts(productItems.ToArray());
		}

		/// <summary>
		/// Returns null, and logs it, when no store of that type came in the last update.
		/// </summary>
		public HSStoreModel GetStore(string type)
		{
			HSStoreModel pendingStore;

			if(Stores.TryGetValue(type, out pendingStore))
			{
				return pendingStore;
			}

			Log(LogTag + "GetStore() STORE TYPE NOT FOUND: " + type);

			return null;
		}

		/// <summary>
		/// The store's Theme is used as its asset name; an unknown type gives null.
		/// </summary>
		public string GetStoreAssetName(string type)
		{
			HSStoreModel storeModel = GetStore(type);

			if (storeModel == null) { return null; }

			return storeModel.Theme;
		}

		/// <summary>
		/// Linear scan over the given store's items only; storeModel must not be null, since its
		/// Items are read directly. A missing id gives null.
		/// </summary>
		public HSStoreItemModel GetItem(string itemId, HSStoreModel storeModel)
		{
			for(int i = 0; i < storeModel.Items.Length; i++)
			{
				if(itemId == storeModel.Items[i].ProductId)
				{
					return storeModel.Items[i];
				}
			}

			Log (LogTag + "GetItem() ITEM TYPE NOT FOUND: " + itemId);

			return null;
		}

		/// <summary>
		/// Looks up the server item Id through the Items map; -1 means the product is not
		/// registered, for example before any store data has arrived.
		/// </summary>
		public int GetItemId(string productId)
		{
			foreach (KeyValuePair<string, HSStoreItemModel> pair in Items)
			{
				if (pair.Key == productId) { return pair.Value.Id; }
			}
			return -1;
		}

		/// <summary>
		/// A store has a sale when any of its items has Credits different from BaseCredits; an
		/// unknown store name gives false.
		/// </summary>
		public bool HasSale(string storeName)
		{
			HSStoreModel storeModel;
			if (Stores.TryGetValue(storeName, out storeModel))
			{
				foreach (HSStoreItemModel item in storeModel.Items)
				{
					if (item.BaseCredits != item.Credits) { return true; }
				}
			}
			return false;
		}

		/// <summary>
		/// Requests are dropped while Unibill is not ready or another purchase is open.
		/// PurchaseData is set before initiatePurchase so that the Unibill callbacks can match
		/// their product id against it. The "Purchase" Crittercism transaction stays open through
		/// server verification, while "PurchaseService" ends when Unibill reports completion. The
		/// value is the cost rounded up, so 1.99 becomes 2.
		/// </summary>
		protected void HandlePurchaseRequest(IHSPurchaseRequest request)
		{
			if (!Unibiller.Initialised)
			{
				Log(LogTag + "Unibiller has not been initialized!");
				return;
			}

			if (PurchaseData != null)
			{
				Log(LogTag + "PURCHASE IN PROGRESS: HS INTERNAL REQUEST - InitiatePurchase() id:" + request.ProductId);
				return;
			}

			Log(LogTag + "InitiatePurchase() id:" + request.ProductId);

			HSStoreModel storeModel = GetStore(request.StoreType);
			HSStoreItemModel item = GetItem(request.ProductId, storeModel);

			PurchaseData = new HSPurchaseData(storeModel, item);
			
			LoyaltyLastStatusData = new HSLoyaltyStatusData(item);
			
			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Initialized));
			
			Client.Broadcast(new HSAnalyticsEvent("StorePurchaseInitiated"));
			
			Client.CrittercismService.BeginTransaction("Purchase");
			Client.CrittercismService.SetTransactionValue("Purchase", Mathf.CeilToInt(PurchaseData.Item.Cost));
			Client.CrittercismService.BeginTransaction("PurchaseService");
			Client.CrittercismService.SetTransactionValue("PurchaseService", PurchaseData.Item.Id);
			Client.CrittercismService.LeaveBreadcrumb("Purchase Service Initiated");

			Unibiller.initiatePurchase(request.ProductId, string.Empty);
		}

		/// <summary>
		/// Events for another product, or arriving with no purchase open, are logged and ignored,
		/// and the open purchase is left as it is.
		/// </summary>
		protected void HandleOnPurchaseComplete (Unibill.PurchaseEvent e)
		{
			if (PurchaseData == null || PurchaseData.Item.ProductId != e.PurchasedItem.Id)
			{
				Log(LogTag + "PURCHASE IN PROGRESS: EXTERNAL SERVICE - HandleOnPurchaseComplete() id:" + e.PurchasedItem.Id);
				return;
			}
			Log(LogTag + "HandleOnPurchaseComplete():" + e.ToString());

			Client.CrittercismService.EndTransaction("PurchaseService");
			Client.CrittercismService.LeaveBreadcrumb("Purchase Service Complete");

			VerifyPurchaseReceipt(e);
		}

		/// <summary>
		/// Closes both Crittercism transactions as failed and frees the in-progress slot so that a
		/// new request can start.
		/// </summary>
		protected void HandleOnPurchaseFailed (Unibill.PurchaseFailedEvent e)
		{
			if (PurchaseData == null || PurchaseData.Item.ProductId != e.PurchasedItem.Id)
			{
				Log(LogTag + "PURCHASE IN PROGRESS: EXTERNAL SERVICE - HandleOnPurchaseFailed() id:" + e.PurchasedItem.Id);
				return;
			}
			Log(LogTag + "HandleOnPurchaseFailed():" + e.ToString());

			Client.Broadcast(new HSAnalyticsEvent("StorePurchaseFailed"));
			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Failed));

			Client.CrittercismService.FailTransaction("Purchase");
			Client.CrittercismService.FailTransaction("PurchaseService");
			Client.CrittercismService.LeaveBreadcrumb("Purchase Service Failed");
			ClearPurchaseData();
		}

		protected void HandleOnPurchaseCancelled (PurchasableItem e)
		{
			if (PurchaseData == null || PurchaseData.Item.ProductId != e.Id)
			{
				Log(LogTag + "PURCHASE IN PROGRESS: EXTERNAL SERVICE - HandleOnPurchaseCancelled() id:" + e.Id);
				return;
			}
			Log(LogTag + "HandleOnPurchaseCancelled():" + e.ToString());

			Client.Broadcast(new HSAnalyticsEvent("StorePurchaseServiceCancelled"));
			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Cancelled));

			Client.CrittercismService.FailTransaction("Purchase");
			Client.CrittercismService.FailTransaction("PurchaseService");
			Client.CrittercismService.LeaveBreadcrumb("Purchase Service Cancelled");
			ClearPurchaseData();
		}

		/// <summary>
		/// The product id is saved under the deferred key before the slot is freed, so a new
		/// purchase can start while the deferred one waits.
		/// </summary>
		protected void HandleOnPurchaseDeferred (PurchasableItem e)
		{
			if (PurchaseData == null || PurchaseData.Item.ProductId != e.Id)
			{
				Log(LogTag + "PURCHASE IN PROGRESS: EXTERNAL SERVICE - HandleOnPurchaseDeferred() id:" + e.Id);
				return;
			}
			StoreDeferredItem(e.Id);
			Log(LogTag + "HandleOnPurchaseDeferred():" + e.ToString());

			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Deferred));
			ClearPurchaseData();
		}

		/// <summary>
		/// Only reaches this controller after RefundPurchase subscribes it.
		/// </summary>
		protected void HandleOnPurchaseRefunded (PurchasableItem e)
		{
			Log(LogTag + "HandleOnPurchaseRefunded():" + e.ToString());

			Client.Broadcast(new HSAnalyticsEvent("StorePurchaseServiceRefunded"));

			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Refunded));
			ClearPurchaseData();
		}

		/// <summary>
		/// Parsing gives null on an unsupported platform or when the Unibill receipt cannot be
		/// deserialized; that path reports failure and re-fetches store data. The receipt is saved
		/// as pending before the request is sent, so if no answer arrives, the next lobby entry
		/// sends it again. Receipt and token are set on the shared request before Trigger.
		/// </summary>
		private void VerifyPurchaseReceipt(Unibill.PurchaseEvent e)
		{
			Log(LogTag + "VerifyPurchaseReceipt() - INIT");

			VerificationPurchaseEvent = e;
			VerificationPurchaseReceipt = ParseHSPurchaseReceipt(e, PurchaseData.Item.Token, LoyaltyLastStatusData);
			if (VerificationPurchaseReceipt == null)
			{
				Log(string.Format("{1} VerifyPurchaseReceipt() PARSE SERVICE RECEIPT FAILURE - failed to parse receipt for {0}",
					VerificationPurchaseEvent.PurchasedItem.Id,
					LogTag));
				Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Failed));
				ClearPurchaseData();
				RefreshStoreData();
				return;
			}

			StorePendingItem(VerificationPurchaseReceipt);

			Client.Broadcast(new HSAnalyticsEvent("StorePurchaseVerificationInitiated"));

			Client.CrittercismService.BeginTransaction("PurchaseVerification");
			Client.CrittercismService.SetTransactionValue("PurchaseVerification", PurchaseData.Item.Id);
			Client.CrittercismService.LeaveBreadcrumb("Purchase Verification Initiated");

			VerificationRequest.Receipt = VerificationPurchaseReceipt;
			VerificationRequest.Token = PurchaseData.Item.Token;
			VerificationRequestController.Trigger();
		}

		/// <summary>
		/// Removes the saved receipt by token, then reports completion. The loyalty event is sent
		/// only when a loyalty config is present. Store data is fetched again after the purchase is
		/// cleared.
		/// </summary>
		public void OnVerificationComplete()
		{
			Log(LogTag + "OnVerificationComplete() - SUCCESS");

			RemovePendingItem(VerificationPurchaseReceipt);
			
			Client.Broadcast(new HSAnalyticsEvent("StorePurchaseVerificationCompleted"));
			Client.Broadcast(new HSAnalyticsEvent("StorePurchaseCompleted"));
			if (Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null)
			{
				HSAnalyticsEvent analEvent = new HSAnalyticsEvent("LoyaltyPurchaseCompleted");
				analEvent.SetProperty("purchase_amount", Mathf.CeilToInt(Client.Purchasing.PurchaseData.Item.Cost));
				analEvent.SetProperty("value", Client.Purchasing.PurchaseData.Item.LoyaltyTotalRewardPoints);
				Client.Broadcast(analEvent);
			}
			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Completed));

			Client.CrittercismService.EndTransaction("Purchase");
			Client.CrittercismService.EndTransaction("PurchaseVerification");
			Client.CrittercismService.LeaveBreadcrumb("Purchase Verification Complete");

			ClearPurchaseData();
			RefreshStoreData();
		}

		/// <summary>
		/// SGServerService puts "StatusException: ... - server response:\n" before the server's
		/// body, so the final texts are looked for inside the message; the one found is returned.
		/// </summary>
		private static string FinalVerificationError(SGServerErrorException ex)
		{
			// The first text found in the list wins. Example: a message ending in "server
			// response:\nduplicate receipt" returns "duplicate receipt". A null message falls
			// through and returns null, which then matches no switch case.
			foreach (string text in new string[] { "could not verify purchase", "duplicate receipt", "missing or invalid store item", "bad token" })
			{
				if (ex.Error.ErrorMessage != null && ex.Error.ErrorMessage.Contains(text)) { return text; }
			}
			return ex.Error.ErrorMessage;
		}

		/// <summary>
		/// The four final server answers drop the pending receipt, since a retry cannot succeed;
		/// any other error keeps it saved, so the next lobby entry sends it again. Unlike the
		/// success path, store data is not fetched again here.
		/// </summary>
		public void OnVerificationError(SGServerErrorException ex)
		{
			switch(FinalVerificationError(ex))
			{
				case "could not verify purchase":
				case "duplicate receipt":
				case "missing or invalid store item":
				case "bad token":
					RemovePendingItem(VerificationPurchaseReceipt);
					break;
			}

			Log(string.Format("{3} OnVerificationError() - FAILED - Server failed to verify the payment for {0}, code: {1}, message: {2}",
			                  VerificationPurchaseEvent.PurchasedItem.Id,
			                  ex.Error.Error,
							  ex.Error.ErrorMessage,
			                  LogTag
			                 ));

			Client.Broadcast(new HSAnalyticsEvent("StorePurchaseVerificationFailed"));

			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Failed));

			Client.CrittercismService.FailTransaction("Purchase");
			Client.CrittercismService.FailTransaction("PurchaseVerification");
			Client.CrittercismService.LeaveBreadcrumb("Purchase Verification Failed");
			ClearPurchaseData();
		}

		/// <summary>
		/// Runs on each lobby entry; an empty stored value means nothing is pending and no
		/// coroutine starts.
		/// </summary>
		public void RestorePendingPurchases(HSPlayerEnteredLobbyEvent e)
		{
			string pendingItems = PlayerPrefs.GetString(PendingItemsKey, string.Empty);
			Log(string.Format("{0} RestorePendingPurchases() - Stored Data:\"{1}\"", LogTag, pendingItems));
			if (pendingItems != string.Empty)
			{
				StartCoroutine(VerifyPendingPurchases(pendingItems));
			}
			else
			{
				Log(string.Format("{0} RestorePendingPurchases() - No items to restore.", LogTag));
			}
		}

		private IEnumerator VerifyPendingPurchases(string pendingItems)
		{
			// The saved list is loaded into memory and then cleared from storage. While the
			// checks run, only memory holds the receipts; those still pending are saved at the end.
			PendingItemList = Client.Serializer.Deserialize<List<HSPurchaseReceipt>>(pendingItems);
			ClearPendingItems();
			// Holds the loaded receipt count.
			int PendingItemCount = PendingItemList.Count;
			Log(string.Format("{0} VerifyPendingPurchases() - INIT Pending item count: {1}", LogTag, PendingItemList.Count));
			string pendingList = string.Empty;
			foreach (HSPurchaseReceipt receipt in PendingItemList)
			{
				pendingList += receipt.ToString() + "\n";
			}
			Log(string.Format("{0} VerifyPendingPurchases() - Pending items: {1}", LogTag, pendingList));

			// One shared request object and one shared receipt field are used for all pending
			// receipts. Each check must therefore finish before the next one starts. The loaded
			// receipts are walked while the list starts empty again: a check that fails adds its
			// receipt back to it.
			List<HSPurchaseReceipt> receipts = PendingItemList;
			PendingItemList = new List<HSPurchaseReceipt>();
			foreach(HSPurchaseReceipt receipt in receipts)
			{
				// The receipt's saved loyalty status becomes the current one before its check is
				// sent.
				LoyaltyLastStatusData = receipt.LoyaltyStatus; 
				PendingPurchaseItemVerificationReceipt = receipt;
				PendingVerificationRequest.Receipt = PendingPurchaseItemVerificationReceipt;
				PendingVerificationRequest.Token = PendingPurchaseItemVerificationReceipt.Token;
				PendingVerificationRequestController.Trigger();
				HSAnalyticsEvent ae = new HSAnalyticsEvent("StorePurchasePendingVerificationInitiated");
				ae.SetProperty("purchase_item_id", PendingPurchaseItemVerificationReceipt.ProductId);
				Client.Broadcast(ae);
				Client.CrittercismService.BeginTransaction("PurchasePendingVerification");
				// GetItemId gives -1 when the product is not yet in Items, for example when no
				// store update has arrived yet.
				Client.CrittercismService.SetTransactionValue("PurchasePendingVerification", GetItemId(PendingPurchaseItemVerificationReceipt.ProductId));
				Client.CrittercismService.LeaveBreadcrumb("Purchase Pending Verification Initiated - " + PendingPurchaseItemVerificationReceipt.ProductId);
				// This waits one frame at a time until the server answers for this receipt. Moving
				// on earlier would overwrite the shared receipt while its handlers still need it. The
				// controller is watched, not the request: a refused request is reset (IsDone false).
				while (PendingVerificationRequestController.Processing)
				{
					yield return null;
				}
			}
			// Only receipts re-added by OnPendingPurchaseItemVerificationError are written here;
			// when none remain, nothing is written.
			if (PendingItemList.Count > 0)
			{
				PlayerPrefs.SetString(PendingItemsKey, Client.Serializer.Serialize(PendingItemList));
				PlayerPrefs.Save();
			}
			Log(string.Format("{0} Pending Purchase restore - COMPLETE", LogTag));
			
			ClearPurchaseData();
			RefreshStoreData();
		}

		/// <summary>
		/// A successful check does not re-add the receipt to PendingItemList, so it is not saved
		/// again when the loop ends.
		/// </summary>
		public void OnPendingPurchaseItemVerificationComplete()
		{
			HSAnalyticsEvent ae = new HSAnalyticsEvent("StorePurchasePendingVerificationCompleted");
			ae.SetProperty("purchase_item_id", PendingPurchaseItemVerificationReceipt.ProductId);
			Client.Broadcast(ae);
			Client.CrittercismService.EndTransaction("PurchasePendingVerification");
			Client.CrittercismService.LeaveBreadcrumb("Purchase Pending Verification Complete - " + PendingPurchaseItemVerificationReceipt.ProductId);
			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Completed));
		}

		/// <summary>
		/// The reverse of OnVerificationError: the four final answers drop the receipt, and any
		/// other error adds it back. Example: a timeout message matching none of the four texts is
		/// re-added, saved when the loop ends, and sent again on the next lobby entry.
		/// </summary>
		public void OnPendingPurchaseItemVerificationError(SGServerErrorException ex)
		{
			switch(FinalVerificationError(ex))
			{
				case "could not verify purchase":
				case "duplicate receipt":
				case "missing or invalid store item":
				case "bad token":
					break;
				default:
					PendingItemList.Add(PendingPurchaseItemVerificationReceipt);
					break;
			}
			Log(string.Format("{0} OnPendingPurchaseItemVerificationError FAILED - item id: {1} - error code: {2}",
			                  LogTag,
			                  PendingPurchaseItemVerificationReceipt.ProductId,
			                  ex.Error.Error));

			HSAnalyticsEvent ae = new HSAnalyticsEvent("StorePurchasePendingVerificationFailed");
			ae.SetProperty("purchase_item_id", PendingPurchaseItemVerificationReceipt.ProductId);
			Client.Broadcast(ae);
			Client.CrittercismService.FailTransaction("PurchasePendingVerification");
			Client.CrittercismService.LeaveBreadcrumb("Purchase Pending Verification Failed - " + PendingPurchaseItemVerificationReceipt.ProductId);
			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Failed));
		}

		/// <summary>
		/// Reads, appends to and rewrites the whole saved list; there is no duplicate check, so the
		/// same receipt stored twice appears twice. Save writes PlayerPrefs to disk at once.
		/// </summary>
		private void StorePendingItem(HSPurchaseReceipt receipt)
		{
			Log(string.Format("{0} Store Pending item -  item id: {1}",
			                  LogTag,
			                  receipt.ProductId));

			List<HSPurchaseReceipt> pendingList = new List<HSPurchaseReceipt>();
			string storedPending = PlayerPrefs.GetString(PendingItemsKey, string.Empty);
			if (storedPending != string.Empty)
			{
				pendingList = Client.Serializer.Deserialize<List<HSPurchaseReceipt>>(storedPending);
			}
			pendingList.Add(receipt);
			storedPending = Client.Serializer.Serialize(pendingList);
			PlayerPrefs.SetString(PendingItemsKey, storedPending);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Matches by Token, not by object identity, so every saved receipt with the same token is
		/// removed together. Matches are collected first and removed afterwards because changing a
		/// List inside its own foreach throws InvalidOperationException. An empty stored value logs
		/// and returns without writing.
		/// </summary>
		private void RemovePendingItem(HSPurchaseReceipt receipt)
		{
			Log(string.Format("{0} Remove Pending item -  item id: {1}",
			                  LogTag,
			                  receipt.ProductId));
			List<HSPurchaseReceipt> pendingList = new List<HSPurchaseReceipt>();
			string pendingItems = PlayerPrefs.GetString(PendingItemsKey, string.Empty);
			if (pendingItems != string.Empty)
			{
				pendingList = Client.Serializer.Deserialize<List<HSPurchaseReceipt>>(pendingItems);
			}
			else
			{
				Log(string.Format("{0} No Pending item found -  item id: {1}",
				                  LogTag,
				                  receipt.ProductId));
				return;
			}
			List<HSPurchaseReceipt> trashReceipts = new List<HSPurchaseReceipt>();
			foreach(HSPurchaseReceipt pendingReceipt in pendingList)
			{
				if (receipt.Token == pendingReceipt.Token)
				{
					trashReceipts.Add(pendingReceipt);
				}
			}
			foreach(HSPurchaseReceipt trashedRecipt in trashReceipts)
			{
				pendingList.Remove(trashedRecipt);
			}
			pendingItems = Client.Serializer.Serialize(pendingList);
			PlayerPrefs.SetString(PendingItemsKey, pendingItems);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Writes the empty string, which every reader of this key treats as no saved list.
		/// </summary>
		private void ClearPendingItems()
		{
			PlayerPrefs.SetString(PendingItemsKey, string.Empty);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Reads the deferred ids, clears the key, and stores again every id other than productId;
		/// a match sets IsDeferredPurchase to success. Example: stored [x, y, x] with productId x
		/// leaves [y] and sets the flag. Each re-stored id goes through a full read-write in
		/// StoreDeferredItem.
		/// </summary>
		private void CheckDeferredPurchases(string productId, bool success)
		{
			string deferredItems = PlayerPrefs.GetString(DeferredItemsKey, string.Empty);
			if (deferredItems != string.Empty)
			{
				List<string> DeferredList = Client.Serializer.Deserialize<List<string>>(deferredItems);
				ClearDeferredItems();

				foreach (string deferredItemId in DeferredList)
				{
					if (deferredItemId == productId)
					{
						IsDeferredPurchase = success;
					}
					else
					{
						StoreDeferredItem(deferredItemId);
					}
				}
			}
		}

		/// <summary>
		/// Same read-append-rewrite pattern as StorePendingItem, for product ids; duplicates are
		/// kept.
		/// </summary>
		private void StoreDeferredItem(string item)
		{
			Log(string.Format(LogTag + "Store Deferred item -  item id:" + item));
			List<string> pendingList = new List<string>();
			string storedPending = PlayerPrefs.GetString(DeferredItemsKey, string.Empty);
			if (storedPending != string.Empty)
			{
				pendingList = Client.Serializer.Deserialize<List<string>>(storedPending);
			}
			pendingList.Add(item);
			storedPending = Client.Serializer.Serialize(pendingList);
			PlayerPrefs.SetString(DeferredItemsKey, storedPending);
			PlayerPrefs.Save();
		}

		private void ClearDeferredItems()
		{
			PlayerPrefs.SetString(DeferredItemsKey, string.Empty);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// After this call, completion, deferral and failure callbacks no longer reach this
		/// controller until AddPurchaseEventListeners runs again, in HandleOnInitialized or
		/// HandleOnTransactionsRestored. Each call subscribes the refund handler once more.
		/// </summary>
		public void RefundPurchase()
		{
			RemovePurchaseEventListeners();
			Unibiller.onPurchaseRefunded += HandleOnPurchaseRefunded;
		}

		public void HandleRestoreTransactionsRequest()
		{
		}

		/// <summary>
		/// The normal listeners are removed so that restored purchases reach the restore handler
		/// instead of HandleOnPurchaseComplete; HandleOnTransactionsRestored swaps them back.
		/// </summary>
		public void RestoreTransactions()
		{
			Log(LogTag + "RestoreTransactions called " );
			RestoredTransactionCount = 0;
			RestoredTransactionSuccessCount = 0;
			RestoredTransactionFailedCount = 0;

			RemovePurchaseEventListeners();

			Unibiller.onPurchaseCompleteEvent += HandleOnRestoreTransactionComplete;
			Unibiller.onTransactionsRestored += HandleOnTransactionsRestored;
			Unibiller.restoreTransactions();
		}


		/// <summary>
		/// Each restored purchase event increments the count before its receipt coroutine is
		/// started.
		/// </summary>
		protected void HandleOnRestoreTransactionComplete(Unibill.PurchaseEvent e)
		{
			RestoredTransactionCount++;
			Log(LogTag + "HandleRestoreTransaction() - count:" + RestoredTransactionCount + " event data:" + e.ToString());

			Client.StartCoroutine(VerifyRestoredTransactionReceipt(e));
		}

		private IEnumerator VerifyRestoredTransactionReceipt(Unibill.PurchaseEvent e)
		{
			return null;
		}

		/// <summary>
		/// Runs whether the restore succeeded or not: it removes both restore handlers, re-adds the
		/// normal listeners, frees the purchase slot and broadcasts Restored.
		/// </summary>
		protected void HandleOnTransactionsRestored(bool e)
		{
			Log(LogTag + "HandleOnTransactionsRestored() - restore success:" + e.ToString() + " restored " + RestoredTransactionCount + " transactions!" );
			Log(LogTag + "HandleOnTransactionsRestored() - verifed - successful:" + RestoredTransactionSuccessCount + " failed:" + RestoredTransactionFailedCount  );
			Unibiller.onPurchaseCompleteEvent -= HandleOnRestoreTransactionComplete;
			Unibiller.onTransactionsRestored -= HandleOnTransactionsRestored;
			AddPurchaseEventListeners();
			ClearPurchaseData();
			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Restored));
		}

		/// <summary>
		/// Chooses by Client.Platform, whereas InitializeNonConsumables uses the device's
		/// LegacyPlatform. Android and Kindle deserialize the Unibill receipt string, and a throw
		/// there is logged to Crittercism and gives null. iOS passes the raw receipt and
		/// transaction id without parsing, so it needs no catch. Any other platform returns null,
		/// which VerifyPurchaseReceipt treats as a parse failure.
		/// </summary>
		private HSPurchaseReceipt ParseHSPurchaseReceipt(Unibill.PurchaseEvent e, string token, HSLoyaltyStatusData loyaltyStatus)
		{
			switch(Client.Platform)
			{
				case SGClientPlatform.android:
					try
					{
						var androidUnibillReceipt = Client.Serializer.Deserialize<HSUnibillPurchaseReceipt>(e.PurchasedItem.receipt);
						return new HSPurchaseReceipt(	e.PurchasedItem.Id,
														token,
														loyaltyStatus,
														androidUnibillReceipt.AndroidReceipt,
														androidUnibillReceipt.AndroidSignature);
					}
					catch(Exception ex)
					{
						Client.CrittercismService.LeaveBreadcrumb("Purchase Service Failed to parse receipt");
						Client.CrittercismService.LogHandledException(ex);
						return null;
					}
				case SGClientPlatform.kindle:
					try
					{
						var kindleUnibillReceipt = Client.Serializer.Deserialize<HSUnibillPurchaseReceipt>(e.PurchasedItem.receipt);
						string amazonUserId = kindleUnibillReceipt.AmazonUserId;
						string amazonPurchaseToken = kindleUnibillReceipt.AmazonPurchaseToken;

						return new HSPurchaseReceipt(	e.PurchasedItem.Id,
														token,
														loyaltyStatus,
														null,
														null,
														amazonUserId,
														amazonPurchaseToken);
					}
					catch(Exception ex)
					{
						Client.CrittercismService.LeaveBreadcrumb("Purchase Service Failed to parse receipt");
						Client.CrittercismService.LogHandledException(ex);
						return null;
					}
				case SGClientPlatform.iOS:
					var appleReceipt = e.PurchasedItem.receipt;
					var appleTransactionId = e.TransactionId;

					return new HSPurchaseReceipt(	e.PurchasedItem.Id,
													token,
													loyaltyStatus,
													null,
													null,
													null,
													null,
													appleReceipt,
													appleTransactionId);
				default:
					return null;
			}
		}

		/// <summary>
		/// Grants the item's Credits through the award request and reports completion without any
		/// receipt verification or pending storage.
		/// </summary>
		private void ReportEditorPurchase(HSStoreItemModel item)
		{
			awardCreditsServerRequest.Award = item.Credits;
			Client.Broadcast(awardCreditsServerRequest);

			Client.Broadcast(new HSPurchaseEvent(HSPurchaseEventType.Completed));
			Client.Broadcast(new HSAnalyticsEvent("StorePurchaseCompleted"));

			Client.CrittercismService.EndTransaction("Purchase");
			Client.CrittercismService.LeaveBreadcrumb("Purchase Complete");
			ClearPurchaseData();
		}

		/// <summary>
		/// Frees the in-progress slot and the live verification state; LoyaltyLastStatusData and
		/// the saved pending and deferred lists are left as they are.
		/// </summary>
		private void ClearPurchaseData()
		{
			PurchaseData = null;
			IsDeferredPurchase = false;
			VerificationPurchaseEvent = null;
			VerificationPurchaseReceipt = null;
		}

		/// <summary>
		/// Sends the store data controller's request again.
		/// </summary>
		private void RefreshStoreData()
		{
			StoreDataRequestController.Trigger();
		}
	}
}
