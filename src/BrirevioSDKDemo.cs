/*
 * Demo MonoBehaviour that starts SDK initialization in Awake. On success it queries the inventory,
 * consumes each returned purchase and delivers it, then sets up ads. Button handlers buy items,
 * show ads and exit. Every gold reward goes through IncreaseGolds, which updates the on-screen
 * text and saves the count in PlayerPrefs under "Golds". Buy and BuyOneGold both read
 * userInfo.userId, so a successful init must have set userInfo first.
 */
using UnityEngine;
using UnityEngine.UI;
using com.brirevio.sdk;

public class BrirevioSDKDemo: MonoBehaviour {

    private bool initialized = false;
    /// <summary>
    /// Read from the SDK once after init. HandleAds uses it to either show the banner or hide the
    /// interstitial and video buttons.
    /// </summary>
    private bool adsEnabled = false;

    private UserInfo userInfo;
    /// <summary>
    /// Set only by ProductIdEndEdit from the input field, and Buy sends whatever is stored; it is
    /// null before any edit.
    /// </summary>
    private string productId;


    public InputField productIdField;
    public Button bannerAdButton;
    public Button interstitialAdButton;
    public Button videoAdButton;
    public Button moreGameButton;

    // golds
    public int goldNum;
    public Text goldText;

    void Awake() {
        DontDestroyOnLoad(gameObject);
        // Init starts in Awake, before Start runs. The success lambda stores userInfo before
        // calling AfterInitialized, because the inventory query there reads userInfo.userId.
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
        // The listener ignores the event argument and reads productIdField.text, so the stored id
        // is the field's text at the moment editing ends.
        productIdField.onEndEdit.AddListener(a => { ProductIdEndEdit(productIdField.text); });
    }

    // Use this for initialization
    void Start () {
        // Restores the saved count and falls back to 0 when the key is absent. IncreaseGolds
        // writes to the same key.
        goldNum = PlayerPrefs.GetInt("Golds", 0);
        goldText.text = "Golds: " + goldNum;
    }

    private void AfterInitialized() {
        adsEnabled = BrirevioSDK.GetInstance().IsAdsEnabled();
        // Each purchase returned by the query is consumed, and it is delivered only after consume
        // succeeds. A "100golds" purchase adds 100 golds; any other id is only logged.
        BrirevioSDK.GetInstance().QueryInventory(userInfo.userId, new IQueryListener(
                (purchaseInfos) => {
                    foreach(PurchaseInfo purchaseInfo in purchaseInfos){
                        BrirevioSDK.GetInstance().ConsumePurchase(purchaseInfo, new IConsumeListener(
                            () => {
                                if(purchaseInfo.productId.Equals("100golds")){
                                    IncreaseGolds(100, "query");
                                    Debug.Log("[AfterQuery] Consume success, deliver one gold to player!");
                                }else{
                                    Debug.Log("[AfterQuery] Consume success, deliver " + purchaseInfo.productId + " to player!");
                                }
                            },
                            (message) => {
                                Debug.Log(message);
                            }
                        ));
                    }
                },
                (message) => {
                    Debug.Log(message);
                }
            ));
        // HandleAds runs as soon as the query is issued and does not wait for its callbacks.
        HandleAds();
    }

    // Update is called once per frame
    void Update() {
        // On Android the back button arrives as KeyCode.Escape. The SDK decides whether its own
        // exit flow runs; otherwise only a log line is written.
        if (Input.GetKeyDown(KeyCode.Escape)){
            Debug.Log("Escape key was pressed.");
            if(BrirevioSDK.GetInstance().ShouldUseSDKExit()){
                BrirevioSDK.GetInstance().Exit();
            }else{
                Debug.Log("Game exit");
            }
        }
    }

    public void BuyOneGold() {
        Debug.Log("BuyOneGold");
        BrirevioSDK.GetInstance().Pay("100golds", userInfo.userId, new IPayListener(
                (payResult) => {
                    Debug.Log("onPaid");
                    // Consumes using the productId and cpOrderId from the pay result, and delivers
                    // only inside the success callback.
                    BrirevioSDK.GetInstance().ConsumePurchase(payResult.productId, payResult.cpOrderId, new IConsumeListener(
                        () => {
                            Debug.Log("onConsumed");
                            // Starting from 0 saved golds, the text becomes "Golds: 100, Reason:
                            // paid" and 100 is saved.
                            IncreaseGolds(100, "paid");
                            Debug.Log("Consume success, deliver one hundred gold to player!");
                        },
                        (message) => {
                            Debug.Log("Failed to consume => " + message);
                        }
                    ));
                },
                (message) => {
                    Debug.Log(message);
                }
            ));
    }

    public void Buy() {
        Debug.Log("Buy");
        BrirevioSDK.GetInstance().Pay(productId, userInfo.userId, new IPayListener(
                (payResult) => {
                    Debug.Log("onPaid");
                    BrirevioSDK.GetInstance().ConsumePurchase(payResult.productId, payResult.cpOrderId, new IConsumeListener(
                        () => {
                            Debug.Log("onConsumed");
                            Debug.Log("Consume success, deliver " + productId + " to player!");
                        },
                        (message) => {
                            Debug.Log("Failed to consume => " + message);
                        }
                    ));
                },
                (message) => {
                    Debug.Log(message);
                }
            ));
    }

    /// <summary>
    /// Repeats initialization but does not call AfterInitialized, so the inventory query and ad
    /// setup are not run again.
    /// </summary>
    public void InitializeButton() {
        Debug.Log("InitializeButton");
        BrirevioSDK.GetInstance().Init(new IInitListener(
                (userInfo) => {
                    this.userInfo = userInfo;
                    initialized = true;
                },
                (message) => {
                    Debug.Log(message);
                }
            )); 
    }

    public void ExitButton() {
        Debug.Log("ExitButton");
        if(BrirevioSDK.GetInstance().ShouldUseSDKExit()){
            BrirevioSDK.GetInstance().Exit();
        }else{
            Debug.Log("Game exit");
        }
    }

    /// <summary>
    /// When ads are off, the interstitial and video buttons are hidden, but the banner button stays
    /// active.
    /// </summary>
    public void HandleAds() {
        if(adsEnabled) {
            BrirevioSDK.GetInstance().BannerAd();
        } else {
            Debug.Log("Ads is not enabled");
            // disable ads
            interstitialAdButton.gameObject.SetActive(false);
            videoAdButton.gameObject.SetActive(false);
        }
    }

    public void BannerAd() {
        BrirevioSDK.GetInstance().BannerAd();
    }

    public void InterstitialAd() {
        BrirevioSDK.GetInstance().InterstitialAd();
    }

    public void VideoAd() {
        BrirevioSDK.GetInstance().RewardedVideoAd(
            new IAdsListener(
                () => {
                    Debug.Log("onAdsLoad");
                },
                () => {
                    // This second delegate is the completion callback, so the 10 golds are granted
                    // only when the rewarded video finishes.
                    IncreaseGolds(10, "video complete");
                }
            )
        );
    }

    public void ShowMoreGame() {
        BrirevioSDK.GetInstance().MoreGame();
    }

    /// <summary>
    /// Adds num to the running total, shows the total with the reason, and saves it. For example,
    /// 100 golds plus a video reward gives "Golds: 110, Reason: video complete".
    /// </summary>
    private void IncreaseGolds(int num, string reason) {
        goldNum = goldNum + num;
        goldText.text = "Golds: " + goldNum + ", Reason: " + reason;
        PlayerPrefs.SetInt("Golds", goldNum);
    }

    public void ProductIdEndEdit(string productId) {
        Debug.Log("productId update to " + productId);
        this.productId = productId;
    }

}
