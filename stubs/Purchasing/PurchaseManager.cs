// Stand-in for the store's billing (PurchaseManager): nothing can be bought or restored here, so
// every request is answered unpaid.
using UnityEngine;

public class PurchaseManager : MonoBehaviour
{
    public void Buy_NoAd()
    {
        Debug.Log("[billing] Buy_NoAd: not purchased");
    }

    public void RestorePurchases()
    {
        Debug.Log("[billing] RestorePurchases: nothing to restore");
    }
}
