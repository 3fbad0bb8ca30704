/*
 * Drives the console host's scenarios through Program.Play, then checks Program.State, the ad
 * stub's static fields and the captured console output. Restarts are counted from the level-load
 * lines in that output.
 */
using System.Diagnostics;
using System.Reflection;
using AudienceNetwork;
using AudienceNetwork.Utility;
using UnityEngine;
using Xunit;

public class JobTests {
    readonly StringWriter log = new StringWriter ();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one. The ad flags are
    /// static and would otherwise carry over from the previous test, and the console is redirected
    /// so that log lines can be searched.
    /// </summary>
    public JobTests () {
        Console.SetOut (log);
        Ad.noFill = false;
        Ad.onScreen = null;
        Program.LoadLevel (true);
    }

    static string Play (params string[] lines) {
        foreach (var line in lines) Program.Play (line);
        return Program.State ();
    }

    /// <summary>
    /// Splitting on the log line gives one more piece than there are occurrences, so three pieces
    /// mean two restarts.
    /// </summary>
    int Restarts => log.ToString ().Split ("Loaded level 0").Length - 1;

    [Fact]
    public void StartHidesTheAdScreenAndLocksContinue () {
        Assert.Equal ("on: ", Program.State ());
    }

    [Fact]
    public void LoadedBannerOpensTheAdScreen () {
        Assert.Equal ("on: first background", Play ("LoadAd", "ShowTheAd"));
        Assert.Equal ("AdWrapIn", GM_Level1_Logic.levelControl.thisAnim.state);
        Assert.Equal (0, Restarts);
    }

    [Theory]
    [InlineData (false, false)]
    [InlineData (true, true)]
    public void WithNoAdReadyTheLevelRestarts (bool adOn, bool noFill) {
        Ad.noFill = noFill;
        Program.LoadLevel (adOn);
        Play ("LoadInt", "ShowInt");
        Assert.Equal (1, Restarts);
        Assert.Null (Ad.onScreen);
        Play ("LoadAd", "ShowTheAd");
        Assert.Equal (2, Restarts);
        // The banner's failure message must appear exactly when noFill is set.
        Assert.Equal (noFill, log.ToString ().Contains ("Ad view failed to load with error: No fill"));
        Assert.Equal ("on: close continue", Play ("ActivateShow"));
    }

    [Fact]
    public void BannerClickUnlocksContinueAndTheReturnSwapsTheButtons () {
        Assert.Equal ("on: first background close", Play ("LoadAd", "ShowTheAd", "ActivateShow"));
        // Show multiplies y by the Android factor 3, so 300 px means the banner was placed 100
        // points down.
        Assert.Contains ("Banner shown 300 px from the top\nAd view logged impression.", log.ToString ());
        var banner = Ad.onScreen;
        Assert.Equal ("on: first background close", Play ("OnApplicationPause true", "OnApplicationPause false"));
        Assert.Equal ("on: first background close continue", Play ("click", "OnApplicationPause true"));
        // Returning after a click swaps first for second, sets the done sprite, drops the close
        // button and disposes the banner.
        Assert.Equal ("on: second background continue done", Play ("OnApplicationPause false"));
        Assert.True (banner.disposed);
    }

    [Fact]
    public void ContinueDisposesTheBannerAndRestarts () {
        Play ("LoadAd", "ShowTheAd", "ActivateShow");
        var banner = Ad.onScreen;
        Play ("ContinueBtn");
        Assert.True (banner.disposed);
        Assert.Equal (1, Restarts);
    }

    [Theory]
    [InlineData ("click", 190)]
    [InlineData ("close", 0)]
    public void InterstitialRestartsTheLevelAndIsDisposed (string action, int delay) {
        Play ("LoadAd", "ShowTheAd", "ActivateShow");
        var banner = Ad.onScreen;
        Play ("LoadInt", "ShowInt");
        var interstitial = Assert.IsType<InterstitialAd> (Ad.onScreen);
        var clock = Stopwatch.StartNew ();
        Play (action);
        // The click case expects at least 190 ms to pass before the restart and the close case
        // none; each allows 190 ms of slack.
        Assert.InRange (clock.ElapsedMilliseconds, delay, delay + 190);
        Assert.Equal (1, Restarts);
        Assert.True (interstitial.disposed && banner.disposed);
    }

    [Fact]
    public void ScreenSizesComeFromTheDeviceOutsideTheMacEditor () {
        var bridge = AdUtilityBridge.Instance;
        // 1080 by 1920 pixels at 480 dpi give a factor of 3, hence 360 by 640 points.
        Assert.Equal (new [] { 1080, 1920, 360, 640, 3.0 }, new [] { bridge.deviceWidth (), bridge.deviceHeight (), bridge.width (), bridge.height (), bridge.convert (1) });
        Application.platform = RuntimePlatform.OSXEditor;
        // createInstance is private, so it is reached by reflection. The platform is set back to
        // Android right after, so later tests still see the device.
        var editor = typeof (AdUtilityBridge).GetMethod ("createInstance", BindingFlags.Static | BindingFlags.NonPublic).Invoke (null, null);
        Application.platform = RuntimePlatform.Android;
        Assert.IsType<AdUtilityBridge> (editor);
    }
}
