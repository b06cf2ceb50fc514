/*
 * Holds the product id and order id of an unconsumed purchase, read from the Java object by its
 * two getters; that pair is what ConsumePurchase takes to consume it.
 */
using UnityEngine;

namespace com.brirevio.sdk
{
    public class PurchaseInfo
    {
        public string productId;

        public string cpOrderId;

        public PurchaseInfo(string productId, string cpOrderId)
        {
            this.productId = productId;
            this.cpOrderId = cpOrderId;
        }

        public static PurchaseInfo FromJavaObject(AndroidJavaObject javaObject)
        {
            return new PurchaseInfo(
                javaObject.Call<string>("getProductId"),
                javaObject.Call<string>("getCpOrderId"));
        }
    }
}
