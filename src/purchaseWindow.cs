/*
 * Purchase dialog that hides its restore button at start and passes buy and restore requests to
 * the PurchaseManager object, which it finds by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class purchaseWindow : MonoBehaviour {

    [SerializeField]
    GameObject Restore;


	void Start () {
        Restore.SetActive(false);
    }

    public void AdPurchase()
    {

        GameObject.Find("PurchaseManager").GetComponent<PurchaseManager>().Buy_NoAd();
        Destroy(this.gameObject);
    }

    public void Close()
    {
        Destroy(this.gameObject);
    }

    public void ReStore()
    {
        // Unlike AdPurchase, this leaves the window open after a restore request.
        GameObject.Find("PurchaseManager").GetComponent<PurchaseManager>().RestorePurchases();
    }
}
