// Stands in for the Unibill in-app billing plugin (global Unibiller, PurchasableItem, PurchaseType,
// UnibillState, UnibillError; namespace Unibill with the product definition and purchase events).
// A billing service with no store behind it: it initialises with the products it is given and
// answers every purchase as failed, since nothing is paid here. Only a test's own call,
// Unibiller.TestCompletePurchase, completes one. Answers arrive on a later frame (see PluginCallbacks).
using System;
using System.Collections.Generic;
using System.Linq;
using Plugins;

namespace Unibill
{
	public class ProductDefinition
	{
		public ProductDefinition(string id, PurchaseType type)
		{
			Id = id;
			Type = type;
		}

		public string Id { get; private set; }
		public PurchaseType Type { get; private set; }
	}

	public class PurchaseEvent
	{
		public PurchaseEvent(PurchasableItem purchasedItem, string transactionId)
		{
			PurchasedItem = purchasedItem;
			TransactionId = transactionId;
		}

		public PurchasableItem PurchasedItem { get; private set; }
		public string TransactionId { get; private set; }

		public override string ToString()
		{
			return string.Format("PurchaseEvent(item:{0}, transaction:{1}, receipt:{2})", PurchasedItem.Id, TransactionId, PurchasedItem.receipt);
		}
	}

	public class PurchaseFailedEvent
	{
		public PurchaseFailedEvent(PurchasableItem purchasedItem, string message)
		{
			PurchasedItem = purchasedItem;
			Message = message;
		}

		public PurchasableItem PurchasedItem { get; private set; }
		public string Message { get; private set; }

		public override string ToString()
		{
			return string.Format("PurchaseFailedEvent(item:{0}, message:{1})", PurchasedItem.Id, Message);
		}
	}
}

public enum PurchaseType { Consumable, NonConsumable }

public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public enum UnibillError { UNIBILLER_NO_PRODUCTS_DEFINED }

public class PurchasableItem
{
	public PurchasableItem(string id, PurchaseType purchaseType)
	{
		Id = id;
		PurchaseType = purchaseType;
	}

	public string Id { get; private set; }
	public PurchaseType PurchaseType { get; private set; }
	/// <summary>The store receipt of the last completed purchase of this item.</summary>
	public string receipt { get; internal set; }

	public override string ToString()
	{
		return string.Format("PurchasableItem(id:{0}, type:{1})", Id, PurchaseType);
	}
}

public static class Unibiller
{
	private static readonly Dictionary<string, PurchasableItem> s_items = new Dictionary<string, PurchasableItem>();
	private static readonly List<Unibill.PurchaseEvent> s_ownedNonConsumables = new List<Unibill.PurchaseEvent>();
	/// <summary>Products asked for whose answer has not come yet (a test's completion answers one).</summary>
	private static readonly List<string> s_unanswered = new List<string>();
	private static int s_nextTransaction = 1;

	public static event Action<UnibillState> onBillerReady;
	public static event Action<Unibill.PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<Unibill.PurchaseFailedEvent> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseDeferred;
	public static event Action<PurchasableItem> onPurchaseRefunded;
	public static event Action<bool> onTransactionsRestored;

	public static bool Initialised { get; private set; }
	public static UnibillError[] Errors { get; private set; } = new UnibillError[0];

	/// <summary>Every purchase asked for, by product id, in order.</summary>
	public static readonly List<string> PurchaseRequests = new List<string>();

	/// <summary>Adds the products to those already known; with none known the biller fails.</summary>
	public static void Initialise(List<Unibill.ProductDefinition> runtimeProducts)
	{
		if (runtimeProducts != null)
		{
			foreach (Unibill.ProductDefinition product in runtimeProducts)
			{
				if (!s_items.ContainsKey(product.Id)) { s_items.Add(product.Id, new PurchasableItem(product.Id, product.Type)); }
			}
		}
		Initialised = s_items.Count > 0;
		Errors = Initialised ? new UnibillError[0] : new[] { UnibillError.UNIBILLER_NO_PRODUCTS_DEFINED };
		UnibillState state = Initialised ? UnibillState.SUCCESS : UnibillState.CRITICAL_ERROR;
		PluginCallbacks.Post(() => { if (onBillerReady != null) { onBillerReady(state); } });
	}

	/// <summary>No store takes payment here: the purchase is answered as failed.</summary>
	public static void initiatePurchase(string productId, string developerPayload = "")
	{
		PurchaseRequests.Add(productId);
		s_unanswered.Add(productId);
		PurchasableItem item = Item(productId);
		string message = Initialised ? "No payment: billing is not available in this build." : "Unibiller is not initialised.";
		PluginCallbacks.Post(() => { if (s_unanswered.Remove(productId) && onPurchaseFailed != null) { onPurchaseFailed(new Unibill.PurchaseFailedEvent(item, message)); } });
	}

	/// <summary>Replays the non-consumables completed so far, then reports the restore as done.</summary>
	public static void restoreTransactions()
	{
		List<Unibill.PurchaseEvent> owned = s_ownedNonConsumables.ToList();
		PluginCallbacks.Post(() =>
		{
			foreach (Unibill.PurchaseEvent purchase in owned)
			{
				if (onPurchaseCompleteEvent != null) { onPurchaseCompleteEvent(purchase); }
			}
			if (onTransactionsRestored != null) { onTransactionsRestored(true); }
		});
	}

	/// <summary>
	/// Test hook, called by nothing else: completes a purchase of the product with the given store
	/// receipt, raising onPurchaseCompleteEvent at once; it is the answer to a purchase still waiting for one.
	/// </summary>
	public static Unibill.PurchaseEvent TestCompletePurchase(string productId, string receipt)
	{
		s_unanswered.Remove(productId);
		PurchasableItem item = Item(productId);
		item.receipt = receipt;
		Unibill.PurchaseEvent purchase = new Unibill.PurchaseEvent(item, "test-transaction-" + s_nextTransaction++);
		if (item.PurchaseType == PurchaseType.NonConsumable) { s_ownedNonConsumables.Add(purchase); }
		if (onPurchaseCompleteEvent != null) { onPurchaseCompleteEvent(purchase); }
		return purchase;
	}

	private static PurchasableItem Item(string productId)
	{
		PurchasableItem item;
		return s_items.TryGetValue(productId ?? string.Empty, out item) ? item : new PurchasableItem(productId, PurchaseType.Consumable);
	}
}
