// Stand-in for the Unibill in-app purchase service (billing): ready at once, every purchase answers unpaid unless a test's own call sets it paid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Unibill
{
	public enum PurchaseType { Consumable, NonConsumable, Subscription }
	public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

	public class ProductDefinition
	{
		public string PlatformSpecificId { get; private set; }
		public PurchaseType Type { get; private set; }
		public ProductDefinition (string id, PurchaseType type) { PlatformSpecificId = id; Type = type; }
	}

	public class PurchasableItem
	{
		public string Id { get; internal set; }
		public PurchaseType PurchaseType { get; internal set; }
		/// <summary>
		/// Always true here; in Unibill this reflects whether the store offers the item.
		/// </summary>
		public bool AvailableToPurchase { get { return true; } }
	}

	public class PurchaseEvent
	{
		public PurchasableItem PurchasedItem { get; internal set; }
	}

	public class PurchaseFailedEvent
	{
		public PurchasableItem PurchasedItem { get; internal set; }
		public string Reason { get; internal set; }
	}

	public static class Unibiller
	{
		static List<PurchasableItem> items = new List<PurchasableItem> ();
		static bool paid;
		public static event Action<UnibillState> onBillerReady;
		public static event Action<bool> onTransactionsRestored;
		public static event Action<PurchaseFailedEvent> onPurchaseFailed;
		public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
		public static event Action<PurchasableItem> onPurchaseDeferred;

		/// <summary>For a test alone: the next purchases are paid.</summary>
		public static void SetPaid (bool value) { paid = value; }

		public static void Initialise (List<ProductDefinition> products)
		{
			items = products.Select (p => new PurchasableItem { Id = p.PlatformSpecificId, PurchaseType = p.Type }).ToList ();
			if (onBillerReady != null) onBillerReady (UnibillState.SUCCESS);
		}

		public static PurchasableItem[] AllPurchasableItems { get { return items.ToArray (); } }
		public static PurchasableItem[] AllNonConsumablePurchasableItems { get { return items.Where (i => i.PurchaseType == PurchaseType.NonConsumable).ToArray (); } }

		/// <summary>
		/// The payload is ignored, and completion or failure is raised before this call returns; in
		/// Unibill the store answers later, after the player's choice.
		/// </summary>
		public static void initiatePurchase (PurchasableItem item, string developerPayload)
		{
			UnityEngine.Debug.Log ("Unibiller.initiatePurchase " + item.Id + (paid ? ": paid" : ": unpaid"));
			if (paid) { if (onPurchaseCompleteEvent != null) onPurchaseCompleteEvent (new PurchaseEvent { PurchasedItem = item }); }
			else if (onPurchaseFailed != null) onPurchaseFailed (new PurchaseFailedEvent { PurchasedItem = item, Reason = "unpaid" });
		}
	}
}
