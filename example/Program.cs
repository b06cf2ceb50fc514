// The start: plays the engine's part. It builds the scene, sends Awake and Start, then runs one
// frame a typed line (see README) and prints the gold text and the objects now inactive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using MadLevelManager;

/// <summary>
/// Holds every GameObject it creates, in creation order; the demo, the locked level icon and that
/// level's ads button are also kept as fields so Frame and callers can reach them.
/// </summary>
public class Scene
{
    public readonly List<GameObject> objects = new List<GameObject>();
    public readonly BrirevioSDKDemo demo;
    public readonly MadLevelIcon lockedLevel;
    public readonly adsButton lockedLevelAds;

    public Scene()
    {
        demo = Add<BrirevioSDKDemo>("BrirevioSDKDemo", null);
        demo.productIdField = Add<InputField>("ProductIdField", demo);
        demo.bannerAdButton = Add<Button>("BannerAdButton", demo);
        demo.interstitialAdButton = Add<Button>("InterstitialAdButton", demo);
        demo.videoAdButton = Add<Button>("VideoAdButton", demo);
        demo.moreGameButton = Add<Button>("MoreGameButton", demo);
        demo.goldText = Add<Text>("GoldText", demo);
        Add<chinaAds>("chinaAds", null);
        lockedLevel = Add<MadLevelIcon>("LockedLevel", null);
        // Set before Awake and Start go out, so the lock is in place when the level's ads buttons
        // get their first message.
        lockedLevel.locked = true;
        lockedLevelAds = Add<adsButton>("LockedLevelAdsButton", lockedLevel);
        Add<adsButton>("UnlockedLevelAdsButton", Add<MadLevelIcon>("UnlockedLevel", null));
        // Every active object gets Awake before any object gets Start.
        Send("Awake");
        Send("Start");
    }

    /// <summary>
    /// The object is listed before its component is added, so Send reaches it; parent only sets the
    /// transform's parent, which GetComponentInParent walks.
    /// </summary>
    T Add<T>(string name, Component parent) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null) gameObject.transform.parent = parent.transform;
        objects.Add(gameObject);
        return gameObject.AddComponent<T>();
    }

    void Send(string message)
    {
        // ToList applies the filter once up front, so an object that a handler deactivates
        // mid-pass still gets this message.
        foreach (GameObject gameObject in objects.Where(o => o.activeSelf).ToList()) gameObject.SendMessage(message);
    }

    /// <summary> One frame: the line's action, then Update to all. </summary>
    public void Frame(string line)
    {
        // Splits on the first space only: "Extra_Method_Two key" gives argument "key"; a blank
        // line gives one empty word that matches no case or method and is reported as unknown.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "type":
                demo.productIdField.text = argument;
                demo.productIdField.onEndEdit.Invoke(argument);
                break;
            case "Escape":
                // Held for this frame only: Update below sees it and it is reset to None right
                // after.
                Input.down = KeyCode.Escape;
                break;
            case "ads":
                lockedLevelAds.gameObject.SendMessage("OnMouseDown");
                break;
            case "Extra_Method_One":
                BrirevioExtra.Extra_Method_One();
                break;
            case "Extra_Method_Two":
                BrirevioExtra.Extra_Method_Two(argument, new ExtraListener(
                    () => Debug.Log("ExtraListener onSuccess"),
                    message => Debug.Log("ExtraListener onFailure: " + message)));
                break;
            default:
                // Any other word names a public parameterless method of the demo, such as
                // BuyOneGold or VideoAd, called like a button click.
                MethodInfo click = typeof(BrirevioSDKDemo).GetMethod(words[0], Type.EmptyTypes);
                if (click != null) click.Invoke(demo, null);
                else Console.WriteLine("Unknown line: " + line);
                break;
        }
        Send("Update");
        Input.down = KeyCode.None;
        Console.WriteLine(demo.goldText.text + " | inactive: " + string.Join(", ", objects.Where(o => !o.activeSelf).Select(o => o.name)));
    }

    public static void Main()
    {
        Scene scene = new Scene();
        for (string line; (line = Console.ReadLine()) != null;) scene.Frame(line);
    }
}
