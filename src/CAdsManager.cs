using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Stores;

/// <summary>
/// Shows the banner and the interstitials, unless the ad-free item is owned.
/// </summary>
public class CAdsManager : MonoBehaviour {
    public static CAdsManager s_oAdsManager;

    private bool _bInterstitialEnabled;

    void Awake() {
        s_oAdsManager = this;
        if (!CPurchaser.s_oPurchaser.getItemReceipt("adfree")) {
            Advertisement.Banner.Show("banner");
            _bInterstitialEnabled = true;
        }
    }

    public bool isBannerVisible() {
        return Advertisement.Banner.isShowing;
    }

    public void disableBanner() {
        Advertisement.Banner.Hide();
    }

    public void disableInterstitial() {
        _bInterstitialEnabled = false;
    }

    public void showInterstitial(Action cbClosed) {
        if (_bInterstitialEnabled) {
            Advertisement.Show("interstitial", cbClosed);
        } else {
            cbClosed();
        }
    }
}
