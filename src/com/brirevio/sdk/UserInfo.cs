/*
 * Holds a user's id, name and token, built either directly or by reading all three from an Android
 * Java object through its getter methods.
 */
using UnityEngine;

namespace com.brirevio.sdk
{
    public class UserInfo
    {
        public string userId;

        public string userName;

        public string userToken;

        public UserInfo(string userId, string userName, string userToken)
        {
            this.userId = userId;
            this.userName = userName;
            this.userToken = userToken;

            // Writes only the id and name to the Unity log; the token is not included.
            Debug.Log("userid=" + userId + " userName=" + userName);
        }

        public static UserInfo FromJavaObject(AndroidJavaObject javaObject)
        {
            // The getter results are passed in the constructor's order: id, name, token.
            return new UserInfo(
                javaObject.Call<string>("getUserId"),
                javaObject.Call<string>("getUserName"),
                javaObject.Call<string>("getUserToken"));
        }
    }
}
