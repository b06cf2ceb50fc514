/*
 * Persistent MonoBehaviour that initializes the SDK when it awakes. After success it reads whether
 * ads are enabled, and HandleAds logs a message when they are off.
 */
using UnityEngine;
using com.brirevio.sdk;

public class chinaAds: MonoBehaviour {

    private bool initialized = false;
    private bool adsEnabled = false;

    private UserInfo userInfo;
    private string productId;




    void Awake() {
        // Keeps this object, and with it the target of the init callbacks, alive across scene
        // loads.
        DontDestroyOnLoad(gameObject);
        productId = "2020122513055684004";
        BrirevioSDK.GetInstance().Init(new IInitListener(
                (userInfo) => {
                    this.userInfo = userInfo;
                    initialized = true;
                    AfterInitialized();
                },
                (message) => {
                    Debug.Log(message);
                }
            ));
    }

    /// <summary>
    /// Called only from the init success callback, so adsEnabled is read after the SDK reports it
    /// is initialized.
    /// </summary>
    private void AfterInitialized() {
        adsEnabled = BrirevioSDK.GetInstance().IsAdsEnabled();
        HandleAds();
    }

    public void HandleAds() {
        if (adsEnabled)
        {  
        }
        else
        {
            Debug.Log("Ads is not enabled");
        }
    }

    // Use this for initialization
    void Start () {

	}

    // Update is called once per frame
    void Update() {
        
    }
}
