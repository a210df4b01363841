// Stand-in for the store. It answers unpaid; only a test's own call may set paid.
using UnityEngine;

public class IAPControl
{
    public static IAPControl Instance = new IAPControl();
    public bool paid;

    public void BuyProductID(string productId)
    {
        Debug.Log("buy " + productId + ": " + (paid ? "paid" : "unpaid"));
        // The scripts read a paid ad removal from Key_Remove.
        if (paid && productId == "removeads") PlayerPrefs.SetInt("Key_Remove", 1);
    }
}
