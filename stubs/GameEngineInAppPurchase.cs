// Stand-in for the app store's billing: one product (no ads); every purchase answers unpaid and a
// restore finds nothing.
using UnityEngine;

public class GameEngineInAppPurchase : MonoBehaviour
{
	public string[] productIdentifiers = { "noads" };

	public void PurchaseProduct(string productIdentifier)
	{
		Debug.Log("GameEngineInAppPurchase: " + productIdentifier + " not paid");
	}

	public void RestorePurchases()
	{
		Debug.Log("GameEngineInAppPurchase: nothing to restore");
	}
}
