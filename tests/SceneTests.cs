/*
 * Plays the Scene through xunit, one typed line per frame, and checks the captured console output,
 * the gold text, AT's purchase list and which objects are inactive. Dispose runs before and after
 * each test and resets what tests share: the console, PlayerPrefs.txt, AT.paying, AT.purchases and
 * the two environment settings. Test parallelization is turned off for the assembly because these
 * are process-wide.
 */
using System;
using System.IO;
using System.Linq;
using com.brirevio.sdk;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary> The demo scene as a player plays it, one typed line a frame. </summary>
public class SceneTests : IDisposable
{
    /// <summary>
    /// The console as it was when the test class was built, restored by Dispose so later output
    /// goes back to it.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();
    Scene scene;

    public SceneTests()
    {
        // Clears whatever an earlier test left in the shared file and statics before this test
        // starts, not only after it ends.
        Dispose();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete("PlayerPrefs.txt");
        AT.paying = false;
        AT.purchases.Clear();
        Environment.SetEnvironmentVariable("BRIREVIO_ADS", null);
        Environment.SetEnvironmentVariable("BRIREVIO_SDK_EXIT", null);
    }

    /// <summary>
    /// Builds a fresh scene, so Awake and Start run here, and returns all output captured since the
    /// constructor, start-up lines included.
    /// </summary>
    string Run(params string[] lines)
    {
        scene = new Scene();
        foreach (string line in lines) scene.Frame(line);
        return log.ToString();
    }

    /// <summary>
    /// Counts by splitting: "a banner b banner" split on "banner" gives three pieces, so two.
    /// </summary>
    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    bool Active(string name) { return scene.objects.Single(o => o.name == name).activeSelf; }

    [Fact]
    public void SignInAtStartGivesTheGuest()
    {
        Assert.Contains("userid=guest userName=Guest", Run());
    }

    [Fact]
    public void AdsAtStart()
    {
        Assert.Contains("[AT] banner ad shown", Run());
        Assert.True(Active("InterstitialAdButton") && Active("VideoAdButton"));
    }

    [Fact]
    public void AdsOffHidesTheAdButtons()
    {
        Environment.SetEnvironmentVariable("BRIREVIO_ADS", "off");
        string output = Run();
        Assert.Equal(2, Count(output, "Ads is not enabled"));
        Assert.DoesNotContain("banner", output);
        Assert.False(Active("InterstitialAdButton") || Active("VideoAdButton"));
        // Only the interstitial and video buttons are hidden; the banner button stays active.
        Assert.True(Active("BannerAdButton"));
    }

    [Fact]
    public void PendingPurchasesAreConsumedAtSignIn()
    {
        // Payments made before the scene exists are pending when Start signs in; the one for
        // another user is not returned by the guest's query, so it is the only purchase left.
        AT.paying = true;
        BrirevioSDK.GetInstance().Pay("100golds", "guest", new IPayListener(null, null));
        BrirevioSDK.GetInstance().Pay("sword", "guest", new IPayListener(null, null));
        BrirevioSDK.GetInstance().Pay("shield", "someone else", new IPayListener(null, null));
        string output = Run();
        Assert.Contains("[AfterQuery] Consume success, deliver one gold to player!", output);
        Assert.Contains("[AfterQuery] Consume success, deliver sword to player!", output);
        Assert.Equal("Golds: 100", scene.demo.goldText.text);
        Assert.Equal("shield", AT.purchases.Single().getProductId());
    }

    [Fact]
    public void GoldsAreKeptForTheNextStart()
    {
        Run("VideoAd");
        Assert.Equal(10, PlayerPrefs.GetInt("Golds", 0));
        // The second Scene reads the saved value at start, before Dispose deletes the file.
        Assert.Equal("Golds: 10", new Scene().demo.goldText.text);
    }

    [Fact]
    public void ProductIdFieldSetsTheProduct()
    {
        Assert.Contains("productId update to sword", Run("type sword"));
    }

    [Fact]
    public void BuyOneGoldPaysConsumesAndGives100Golds()
    {
        AT.paying = true;
        Assert.Contains("Consume success, deliver one hundred gold to player!", Run("BuyOneGold"));
        Assert.Equal("Golds: 100, Reason: paid", scene.demo.goldText.text);
        Assert.Empty(AT.purchases);
    }

    [Fact]
    public void UnpaidPaymentIsLoggedAndGivesNothing()
    {
        // With paying left false the payment is refused and nothing is stored.
        Assert.Contains("Payment of '100golds' refused", Run("BuyOneGold"));
        Assert.Equal("Golds: 0", scene.demo.goldText.text);
        Assert.Empty(AT.purchases);
    }

    [Fact]
    public void BuyDeliversTheTypedProduct()
    {
        AT.paying = true;
        Assert.Contains("Consume success, deliver sword to player!", Run("type sword", "Buy"));
        Assert.Empty(AT.purchases);
    }

    [Fact]
    public void ConsumeOfAnUnknownOrderFails()
    {
        string message = null;
        // Calls the SDK without a scene; the order id matches no stored purchase.
        BrirevioSDK.GetInstance().ConsumePurchase("100golds", "unknown", new IConsumeListener(null, m => message = m));
        Assert.Equal("No purchase of '100golds' with order unknown", message);
    }

    [Fact]
    public void InitializeButtonSignsInAgain()
    {
        Assert.Equal(3, Count(Run("InitializeButton"), "userid=guest"));
    }

    [Fact]
    public void ExitButtonAndEscapeUseTheSDKExit()
    {
        // ExitButton and Escape each show the exit dialog; VideoAd adds none, as Escape is held
        // for its own frame only.
        Assert.Equal(2, Count(Run("ExitButton", "Escape", "VideoAd"), "[AT] exit dialog shown"));
    }

    [Fact]
    public void ExitWithoutTheSDKsIsTheGames()
    {
        Environment.SetEnvironmentVariable("BRIREVIO_SDK_EXIT", "off");
        string output = Run("ExitButton", "Escape");
        // With BRIREVIO_SDK_EXIT set to off, ShouldUseSDKExit is false, so both exits take the
        // game's path.
        Assert.Equal(2, Count(output, "Game exit"));
        Assert.DoesNotContain("[AT] exit", output);
    }

    [Fact]
    public void AdButtons()
    {
        string output = Run("BannerAd", "InterstitialAd", "ShowMoreGame");
        // One banner comes from Start and one from the BannerAd line.
        Assert.Equal(2, Count(output, "[AT] banner ad shown"));
        Assert.Contains("[AT] interstitial ad shown", output);
        Assert.Contains("[AT] more games shown", output);
    }

    [Fact]
    public void RewardedVideoGives10Golds()
    {
        Run("VideoAd");
        Assert.Equal("Golds: 10, Reason: video complete", scene.demo.goldText.text);
    }

    [Fact]
    public void LevelAdsButtonUnlocksTheLockedLevel()
    {
        Run();
        Assert.False(Active("UnlockedLevelAdsButton"));
        Assert.True(Active("LockedLevelAdsButton"));
        scene.Frame("ads");
        Assert.False(scene.lockedLevel.locked);
        Assert.False(Active("LockedLevelAdsButton"));
    }

    [Fact]
    public void ExtraMethodOneRunsTheGamesMethodForTheActivity()
    {
        Assert.Contains("[ExtraAT] ext_method_one ran for UnityPlayerActivity", Run("Extra_Method_One"));
    }

    [Fact]
    public void ExtraMethodTwoTellsTheListener()
    {
        // The first line passes "key" as the argument; the second passes an empty one, which
        // fails.
        string output = Run("Extra_Method_Two key", "Extra_Method_Two");
        Assert.Contains("ExtraListener onSuccess", output);
        Assert.Contains("ExtraListener onFailure: No key given", output);
    }
}
