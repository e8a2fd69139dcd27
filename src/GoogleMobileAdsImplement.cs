/*
 * Keeps a single ad controller alive across scene loads, showing a bottom smart banner only in
 * scene 0 and serving interstitials on request. RequestBanner and RequestInterstitial replace the
 * ad object wholesale: they destroy the old one, register the logging handlers and start a load,
 * and banner shows are scheduled with Invoke after a request. When no interstitial is ready,
 * ShowInterstitial hands off to a show_start_app_ad receiver on the same GameObject and starts
 * another load.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class GoogleMobileAdsImplement : MonoBehaviour
{

    /// <summary>
    /// Sent with every request as the "color_bg" extra, written as a hex color without a leading
    /// '#'.
    /// </summary>
    public string adBackgroundColor = "9B30FF"; // See http://www.w3schools.com/html/html_colors.asp
    /// <summary>
    /// Static, so it outlives scene loads and duplicate instances; the analytics session is started
    /// at most once per run.
    /// </summary>
    private static bool isStartSessionAnalytics = false;
    private BannerView bannerView;
    private InterstitialAd interstitial;

    /// <summary>
    /// Set by the first instance to wake; any later copy, such as one in a reloaded scene, destroys
    /// itself in Awake so only one controller persists.
    /// </summary>
    private static bool objCreated;

    private GoogleAnalyticsV3 ana_script;

    /// <summary>
    /// Fires on the persistent instance for each scene loaded after the first; scene 0 gets a new
    /// banner shown half a second after the request, every other scene hides the current one.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (level == 0)
        {
            RequestBanner();
            Invoke("ShowBanner", 0.5f);
        }
        else
        {
            HideBanner();
        }
    
    }
    /// <summary>
    /// Fallback entry used by show_heyzap_ads when its own interstitial is unavailable; unlike
    /// ShowInterstitial it never forwards the request again, so the two fallbacks cannot bounce
    /// back and forth.
    /// </summary>
    public void show_ins_ad()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // Half a second after showing, RequestInterstitial destroys this interstitial and
            // loads a fresh one.
            Invoke("RequestInterstitial", 0.5f);
        }
        else
        {
            interstitial.LoadAd(createAdRequest());
        }
    }
    void Awake()
    {
        if (!objCreated)
        {
            DontDestroyOnLoad(gameObject);
            objCreated = true;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("analytic_obj") != null)
        {
            ana_script = GameObject.FindGameObjectWithTag("analytic_obj").GetComponent<GoogleAnalyticsV3>();
        }
        if (!isStartSessionAnalytics)
        {
            // The flag is set even when no analytics component was found, so no later attempt is
            // made this run.
            isStartSessionAnalytics = true;
            if (ana_script != null)
            {
                ana_script.StartSession();
            }
        }
        // The banner request waits 0.5 s and its show another 0.5 s, so the first banner appears
        // about one second after Start.
        Invoke("InitBannerForSingleObj", 0.5f);
        RequestInterstitial();
    }

    void InitBannerForSingleObj()
    {
        RequestBanner();
        Invoke("ShowBanner", 0.5f);
    }
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            print("Admob- Showing Interstitial Ad");
            interstitial.Show();
            Invoke("RequestInterstitial", 0.5f);
        }
        else
        {
			// send to heyzap
			gameObject.SendMessage("show_start_app_ad",SendMessageOptions.DontRequireReceiver);
            print("Admob- Interstitial is not ready yet.");
            // Reloads the current interstitial so a later call can find it ready.
            interstitial.LoadAd(createAdRequest());
        }

    }

    /// <summary>
    /// Needs bannerView to exist; callers schedule it with Invoke after RequestBanner.
    /// </summary>
    public void ShowBanner()
    {
        print("Admob- Showing Banner Ad");
        bannerView.Show();
    }

    public void HideBanner()
    {
        print("Admob- Hide Banner Ad");
        bannerView.Hide();
    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        // Integer Random.Range excludes the upper bound, so this picks branch 0 or 1 with equal
        // odds.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        }
        else
        {
            adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        }

        // Destroy the previous banner, then create a smart banner at the bottom of the screen.
        if (bannerView != null)
        {
            // Destroying first leaves at most one banner from this controller alive.
            bannerView.Destroy();
        }
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);


        // Register for ad events.
        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());

    }

    private void RequestInterstitial()
    {
        

        string adUnitId;

        if (UnityEngine.Random.Range(0, 2) == 0)
        {
			adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID_1";
			
			}
        else
        {
			adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID_2";
        }

        // Destroy the previous interstitial, then create a new one.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        // Each new object needs its handlers registered again below.
        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }
    /// <summary>
    /// Builds a fresh request per load with two test devices registered, a "game" keyword, gender
    /// and birthday targeting, child-directed treatment off and the background color extra.
    /// </summary>
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", adBackgroundColor)
                .Build();
    }
    // BannerView events handler

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("Admob- HandleAdLoaded event received.");
    }

    /// <summary>
    /// Banner handlers only print; a failed load triggers no retry.
    /// </summary>
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("Admob- HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("Admob- HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("Admob- HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("Admob- HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("Admob- HandleAdLeftApplication event received");
    }

    // Interstitial events handler

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("Admob- HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("Admob- HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("Admob- HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("Admob- HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("Admob- HandleInterstitialClosed event received");
        // Starts loading again on whichever interstitial is current once the shown one closes.
        interstitial.LoadAd(createAdRequest());
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("Admob- HandleInterstitialLeftApplication event received");
    }

}
