// Stand-in for the in-app store (billing service): there is no store here, so every purchase is answered
// unpaid. Only a test's own call sets answersPaid.
using System;
using UnityEngine;

public class InAppStore {
    public static InAppStore instance = new InAppStore();
    public bool answersPaid;

    public void BuyProduct(string productId, Action onPurchaseComplete) {
        Debug.Log("Store: " + productId + (answersPaid ? " paid" : " unpaid"));
        if (answersPaid) onPurchaseComplete();
    }
}
