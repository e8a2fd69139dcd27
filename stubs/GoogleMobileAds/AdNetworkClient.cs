// Stand-in for the ad network behind AdMob, which can't be reached here: a load fills at once, a shown
// interstitial is used up until the next load, and load, show and hide each print one line.
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class AdNetworkClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        IAdListener listener;
        string adUnitId;
        bool loaded;

        public AdNetworkClient(IAdListener listener) { this.listener = listener; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            List<string> extras = new List<string>();
            foreach (KeyValuePair<string, string> extra in request.Extras) extras.Add(extra.Key + "=" + extra.Value);
            Debug.Log("AdMob: load " + adUnitId + " keywords " + string.Join(",", request.Keywords) + " extras " + string.Join(",", extras));
            loaded = true;
            listener.FireAdLoaded();
        }
        public bool IsLoaded() { return loaded; }
        public void ShowBannerView() { Debug.Log("AdMob: show " + adUnitId); }
        public void HideBannerView() { Debug.Log("AdMob: hide " + adUnitId); }
        public void ShowInterstitial()
        {
            Debug.Log("AdMob: show " + adUnitId);
            loaded = false;
            listener.FireAdOpened();
        }
        public void DestroyBannerView() { }
        public void DestroyInterstitial() { }
    }
}
