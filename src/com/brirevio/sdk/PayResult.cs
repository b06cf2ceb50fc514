/*
 * Holds the product id and order id of a payment; FromJavaObject reads both through the Java
 * object's getProductId and getCpOrderId getters, one bridge call each.
 */
using UnityEngine;

namespace com.brirevio.sdk
{
    public class PayResult
    {
        public string productId;

        public string cpOrderId;

        public PayResult(string productId, string cpOrderId)
        {
            this.productId = productId;
            this.cpOrderId = cpOrderId;
        }

        public static PayResult FromJavaObject(AndroidJavaObject javaObject)
        {
            return new PayResult(
                javaObject.Call<string>("getProductId"),
                javaObject.Call<string>("getCpOrderId"));
        }
    }
}
