using UnityEngine;

/// <summary>
/// In-app purchases through the billing service.
/// </summary>
public class ChromaStackStore : MonoBehaviour {

	public void BuyiAP (string productId) {
		BillingService.RequestPurchase(productId);
	}

	public bool WasPurchased (string productId) {
		return BillingService.IsPurchased(productId);
	}
}
