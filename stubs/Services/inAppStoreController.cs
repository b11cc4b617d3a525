// Stand-in for inAppStoreController, the game's in-app store (Unity IAP) wrapper: no store here, so a purchase
// answers unpaid on a later frame, unless a test marked that product paid with MarkPaid.
using System.Collections.Generic;
using UnityEngine;

public class inAppStoreController
{
    public static readonly inAppStoreController Instance = new inAppStoreController();

    private static readonly HashSet<string> _paid = new HashSet<string>();

    static inAppStoreController()
    {
        EngineHost.OnReset += _paid.Clear;
    }

    /// <summary>For tests only: the next BuyProductId(productId) is paid and raises OnPurchaseSuccessEvent.</summary>
    public static void MarkPaid(string productId)
    {
        _paid.Add(productId);
    }

    public void BuyProductId(string productId)
    {
        bool paid = _paid.Remove(productId);
        ServiceRunner.Later(events =>
        {
            if (paid)
            {
                events.OnPurchaseSuccessEvent.Invoke(productId);
            }
            else
            {
                Debug.Log("Purchase of " + productId + " was not paid");
            }
        });
    }

    public void RestorePurchases()
    {
        Debug.Log("RestorePurchases: nothing to restore");
    }
}
