using UnityEngine;
using com.brirevio.sdk;

public class adsButton : MonoBehaviour
{
    MadLevelManager.MadLevelIcon icon;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a MadLevelIcon on a parent. This button stays visible only while that icon is
        // locked.
        icon = GetComponentInParent<MadLevelManager.MadLevelIcon>();
        if(! icon.locked)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// OnMouseDown fires only if this object has a collider.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("cliced on ads");
        BrirevioSDK.GetInstance().RewardedVideoAd(new IAdsListener(adsLoaded, showIcon));
    }

    void adsLoaded()
    {
        Debug.Log("ads video loaded");
    }

    void showIcon()
    {
        // Unlocks only after the video completes.
        icon.locked = false;
        gameObject.SetActive(false);
    }
}
