// Stand-in for the ad network's kit, not the kit: no network is reached. A load answers at once, with no
// ad when noFill is set; the player's click on the ad on screen, and the interstitial's close, come
// through Click and Close.
using AudienceNetwork.Utility;
using UnityEngine;

namespace AudienceNetwork {

    public enum AdSize { RECTANGLE_HEIGHT_250 }

    public abstract class Ad {
        public static bool noFill;
        public static Ad onScreen;
        public bool disposed;

        public void Register (GameObject gameObject) { }

        public void Dispose () {
            disposed = true;
            if (onScreen == this) onScreen = null;
        }

        public abstract void Click ();
    }

    public class AdView : Ad {
        public Action AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
        public Action<string> AdViewDidFailWithError;

        public AdView (string placementId, AdSize size) { }

        public void LoadAd () {
            if (noFill) AdViewDidFailWithError ("No fill"); else AdViewDidLoad ();
        }

        public void Show (double y) {
            Debug.Log ("Banner shown " + y * AdUtilityBridge.Instance.convert (y) + " px from the top");
            onScreen = this;
            AdViewWillLogImpression ();
        }

        public override void Click () { AdViewDidClick (); }
    }

    public class InterstitialAd : Ad {
        public Action InterstitialAdDidLoad, InterstitialAdDidClick, InterstitialAdDidClose;

        public InterstitialAd (string placementId) { }

        public void LoadAd () {
            if (noFill) Debug.Log ("Interstitial failed to load with error: No fill"); else InterstitialAdDidLoad ();
        }

        public void Show () {
            Debug.Log ("Interstitial shown");
            onScreen = this;
        }

        public override void Click () { InterstitialAdDidClick (); }

        public void Close () {
            onScreen = null;
            InterstitialAdDidClose ();
        }
    }
}
