// The start: a console host that plays the engine's part. It builds the level's scene in code, then reads
// lines: a message for the ad screen (LoadAd, ShowTheAd, OnApplicationPause false, ...), or click and
// close for the ad on screen. After each line it prints what on the ad screen is on.
using AudienceNetwork;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

    public static AdHandler handler;

    public static void LoadLevel (bool adOn) {
        new GameObject ().AddComponent<GM_Level1_Logic> ().thisAnim = new Animator ();
        handler = new GameObject ().AddComponent<AdHandler> ();
        handler.continueButton = new Button ();
        handler.adBG = new Image ();
        handler.doneSprite = new Sprite ();
        handler.firstButton = new GameObject ();
        handler.secondButton = new GameObject ();
        handler.bgScreen = new GameObject ();
        handler.emergencyClose = new GameObject ();
        handler.adOn = adOn;
        Application.onLevelLoaded = level => LoadLevel (adOn);
        handler.gameObject.SendMessage ("Start");
    }

    public static void Play (string line) {
        var words = line.Split (' ');
        if (line == "click") Ad.onScreen?.Click ();
        else if (line == "close") (Ad.onScreen as InterstitialAd)?.Close ();
        else handler.gameObject.SendMessage (words[0], words.Length > 1 ? bool.Parse (words[1]) : null);
    }

    public static string State () {
        var on = new [] { ("first", handler.firstButton.activeSelf), ("second", handler.secondButton.activeSelf),
            ("background", handler.bgScreen.activeSelf), ("close", handler.emergencyClose.activeSelf),
            ("continue", handler.continueButton.interactable), ("done", handler.adBG.sprite == handler.doneSprite) };
        return "on: " + string.Join (" ", on.Where (item => item.Item2).Select (item => item.Item1));
    }

    public static void Main (string[] args) {
        Ad.noFill = args.Contains ("--no-fill");
        LoadLevel (!args.Contains ("--ads-off"));
        for (string line; (line = Console.ReadLine ()) != null;) {
            Play (line);
            Console.WriteLine (State ());
        }
    }
}
