// Stand-in for the in-app purchase plugin (IAPPlugin): no store is reachable here, so every answer is
// unpaid and nothing is ever bought or restored.
using UnityEngine;

public static class IAPPlugin
{
	public static void BuyProduct (string sku)
	{
		Debug.Log ("billing " + sku + " not bought");
	}

	public static void RestorePurchases ()
	{
		Debug.Log ("billing nothing to restore");
	}
}
