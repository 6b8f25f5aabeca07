/*
 * Controls Google Mobile Ads banner and interstitial display behind a no-ads flag, NoAdsKontrol,
 * read from the DurmadanOynamaKontrol PlayerPrefs key. ShowBanner and ShowAdmobInterstitial act
 * only when the flag is not 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class TumReklamlarınKombini : MonoBehaviour
{

    BannerView AdmobBanner;
    InterstitialAd AdmobInterStatial;



    AdRequest InterstatialAl;
    public AdRequest BannerAl;

    bool AdmobBannerReady;
    bool AdmobInterstatialReady;




    int NoAdsKontrol;


    public SettingPrefs AnaMenuSettings;
    public int ReklamModul;

    void Awake()
    {

        // Awake writes 1 to the key and then sets the field to 1, so the HideBanner condition
        // holds whatever ReklamModul is.
        PlayerPrefs.SetInt("DurmadanOynamaKontrol", 1);

        NoAdsKontrol = PlayerPrefs.GetInt("DurmadanOynamaKontrol");

        NoAdsKontrol = 1;
        InterstatialAl = new AdRequest.Builder().Build();

        if (ReklamModul == 0 || NoAdsKontrol == 1)
        {
            HideBanner();
        }

    }





    /// <summary>
    /// Re-reads the stored flag so a change made after Awake takes effect; a missing key reads as
    /// 0.
    /// </summary>
    public void ReklamsizlikKontrolEt()
    {
        NoAdsKontrol = PlayerPrefs.GetInt("DurmadanOynamaKontrol");
        if (NoAdsKontrol == 1)
        {
            HideBanner();
        }
    }

    public void ShowRewardedVideo()
    {
        if (NoAdsKontrol != 1)
        {


        }


    }

    public void ShowMainMenuRewardedVideo()
    {


    }




    public void ShowInterstitial()
    {
        if (NoAdsKontrol != 1)
        {


        }
    }



    public void ShowAdmobInterstitial()
    {
        if (NoAdsKontrol != 1)
        {
            // The banner is hidden first, and the interstitial is shown only if IsLoaded reports
            // it ready; otherwise nothing else happens.
            AdmobBanner.Hide();
            if (AdmobInterStatial.IsLoaded())
            {

                AdmobInterStatial.Show();

            }

        }
    }





    public void ShowBanner()
    {

        if (NoAdsKontrol != 1)
        {
            if (AdmobBannerReady)
            {

                AdmobBanner.Show();

            }
            // The log line runs whenever the flag allows, even when AdmobBannerReady is false and
            // nothing is shown.
            Debug.Log("Banner Gösterdim");
        }
    }


    public void HideBanner()
    {

    }



    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
    }

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
    }
}
