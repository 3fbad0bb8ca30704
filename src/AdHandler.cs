/*
 * Runs an Audience Network banner and interstitial around the current level, and reloads the level
 * when the flow ends. LoadAd and LoadInt request the ads, and their load callbacks set adLoaded
 * and intLoaded. ShowTheAd, ActivateShow and ShowInt check those flags before showing anything;
 * with no ad ready, they reload the scene or unlock the continue button instead. A banner click
 * sets AdClicked, so when the app resumes after leaving through the ad, OnApplicationPause shows
 * the second button and the done sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AudienceNetwork;

public class AdHandler : MonoBehaviour {

    [Header ("TIE TO GRAPHICAL ELEMENTS")]
    public Button continueButton;
    public Image adBG;
    public Sprite doneSprite;

    private AdView currentAdView;
    private InterstitialAd newIntAd;
    /// <summary>
    /// Only the banner click callback sets this, and OnApplicationPause reads it on resume to tell
    /// that the user left through the ad.
    /// </summary>
    private bool AdClicked;

    public GameObject firstButton, secondButton;
    public GameObject bgScreen;

    public GameObject emergencyClose;
    private bool adLoaded, intLoaded;

    public bool adOn = true;

    /// <summary>
    /// All flags start false and the continue button is locked, so nothing unlocks until a callback
    /// fires or a fallback path runs.
    /// </summary>
    private void Start () {
        emergencyClose.SetActive(false);
        adLoaded = false;
        intLoaded = false;
        AdClicked = false;
        continueButton.interactable = false;
        ActivateAdScreen (false);
    }

    /// <summary>
    /// Showing the screen enables only the first button; the second appears only when
    /// OnApplicationPause handles a resume after a click.
    /// </summary>
    void ActivateAdScreen (bool active) {
        if (active) {
            firstButton.SetActive (true);
            secondButton.SetActive (false);
            bgScreen.SetActive (true);
        } else {
            firstButton.SetActive (false);
            secondButton.SetActive (false);
            bgScreen.SetActive (false);
        }
    }

    private void RequestBanner () {
        this.currentAdView = new AdView(
            "YOUR_BANNER_PLACEMENT_ID", 
            AdSize.RECTANGLE_HEIGHT_250  
        );

        // The ad is registered with this GameObject before the callbacks are attached and LoadAd
        // is called.
        currentAdView.Register (this.gameObject);
        currentAdView.AdViewDidLoad = delegate () {
            Debug.Log ("Ad view loaded.");
            adLoaded = true;
        };
        currentAdView.AdViewDidFailWithError = delegate (string error) {
            Debug.Log ("Ad view failed to load with error: " + error);
            // A failed load clears the flag, so ShowTheAd restarts the level instead of opening
            // the ad screen.
            adLoaded = false;
        };
        currentAdView.AdViewWillLogImpression = delegate () {
            Debug.Log ("Ad view logged impression.");
        };
        currentAdView.AdViewDidClick = delegate () {
            Debug.Log ("Ad view clicked.");
            AdClicked = true;
            continueButton.interactable = true;
            Debug.Log ("========AD CLICKED AND USER LEFT========");
        };
        this.currentAdView.LoadAd ();
    }

    private void RequestInterstitial () {
        this.newIntAd = new InterstitialAd ("YOUR_INTERSTITIAL_PLACEMENT_ID"); 
        newIntAd.Register (this.gameObject);
        newIntAd.InterstitialAdDidLoad = delegate () {
            Debug.Log ("===INT LOADED (AD) ====");
            intLoaded = true;
        };
        newIntAd.InterstitialAdDidClick = delegate () {
            Debug.Log ("AD CLICKED");
            // The 0.2 second wait lets the click be handled before the scene reloads.
            StartCoroutine (RestartLevelafterInt (0.2f));

        };
        newIntAd.InterstitialAdDidClose = delegate () {
            Debug.Log ("==INT CLOSED===");
            // Reloading the scene destroys this object, so OnDestroy then disposes both ads.
            Application.LoadLevel (Application.loadedLevel);
        };
        this.newIntAd.LoadAd ();
    }

    void OnDestroy () {
        // Dispose of the ads when the scene is destroyed//
        if (this.newIntAd != null)
        {
            this.newIntAd.Dispose();
        }
        if (this.currentAdView != null)
        {
            this.currentAdView.Dispose();
        }
    }

    IEnumerator RestartLevelafterInt (float delay) {
        yield return new WaitForSeconds (delay);
        Application.LoadLevel (Application.loadedLevel);

    }

    public void ShowInt () {
        if (adOn == true && intLoaded == true) {
            newIntAd.Show ();
        } else {
            Debug.Log ("NO AD LOADED RESTART");
            Application.LoadLevel (Application.loadedLevel);
        }
    }

    private void OnApplicationPause (bool pause) {
        // Only a resume is handled; pausing does nothing here.
        if (pause) {} else {
            if (currentAdView != null && AdClicked == true) {
                firstButton.SetActive (false);
                secondButton.SetActive (true);
                emergencyClose.SetActive (false);
                adBG.sprite = doneSprite;
                currentAdView.Dispose ();
            }
        }
    }

    public void ActivateShow () {
        // Without a loaded banner the continue button is unlocked at once, so the player can still
        // leave the ad screen.
        if (adLoaded == true) {
            currentAdView.Show (100);
        } else {
            continueButton.interactable = true;
        }
        // The emergency close control appears 0.2 seconds later whether or not a banner was shown.
        StartCoroutine (WaitForEmergency ());
    }

    IEnumerator WaitForEmergency () {
        yield return new WaitForSeconds (0.2f);
        emergencyClose.SetActive (true);
    }

    public void ShowTheAd (){
        // The wrap-in animation and ad screen appear only when a banner has loaded; otherwise the
        // level restarts at once.
        if (adLoaded == true)
        {
            GM_Level1_Logic.levelControl.thisAnim.Play("AdWrapIn");
            ActivateAdScreen(true);
        }else{
            Application.LoadLevel(Application.loadedLevel);
            Debug.Log("NO AD LOADED, RESTARTING LEVEL");
        }
    }
    public void LoadAd () {
        if (adOn) {
            RequestBanner ();
        }
    }

    public void LoadInt () {
        if (adOn) {
            RequestInterstitial ();
        }
    }

    public void ContinueBtn (){
        Debug.Log("CLICKED CONTINUE");
        currentAdView.Dispose();
        Application.LoadLevel(Application.loadedLevel);


    }

}
