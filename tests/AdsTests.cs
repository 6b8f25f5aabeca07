using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AdsTests : GameTest
{
    /// <summary>
    /// Counts exact matches only, so "showad()" is not counted inside "showadOfSkin()".
    /// </summary>
    static int Count(string call) => Host.NativeCalls.FindAll(c => c == call).Count;

    [Fact]
    public void AdsManagerStartsAsksTheAdTypeAndParsesAnswers()
    {
        var ads = Obj("Ads").AddComponent<AdsManager>();
        ads.addMoneyGG1 = ads.addEquipGG2 = new GameObject[0];
        Assert.Same(ads, AdsManager.instance);
        Assert.True(PlayerPrefs.HasKey(AdsManager.addMoneyByGG) && PlayerPrefs.HasKey(AdsManager.addEquipByGG));
        // With -1 as the defaults, a missing key would pull the sum below 0, and HasKey has
        // already shown that both keys exist.
        Assert.Equal(0, PlayerPrefs.GetInt(AdsManager.addMoneyByGG, -1) + PlayerPrefs.GetInt(AdsManager.addEquipByGG, -1));
        // No device call is made before a scene loads, even after 1.9 seconds; the single
        // getGGType() appears only once scene 1 has loaded, and the implicit bool check shows that
        // the manager survived that load.
        Host.Run(1.9f);
        Assert.Empty(Host.NativeCalls);
        SceneManager.LoadScene(1);
        Host.Run(0.2f);
        Assert.True(ads);
        Assert.Equal(new[] { "getGGType()" }, Host.NativeCalls);
        ads.setGGType("2");
        // The answer is parsed as an integer, so text that is not a number throws instead of
        // leaving the type unchanged.
        Assert.Throws<System.FormatException>(() => ads.setGGType("abc"));
        ads.setMoreType("1");
        Assert.Equal((2, 1), (AdsManager.ggType, AdsManager.moreType));
    }

    [Theory]
    [InlineData(1, 60f)]
    [InlineData(2, 30f)]
    [InlineData(3, 15f)]
    public void InterstitialsWaitOutTheCooldownOfTheAdType(int type, float wait)
    {
        // Cooldown per type: type 2 with wait 30 is still blocked at 29.5 seconds and shows its
        // second ad after 30.1 seconds; the first call sends ggtp=0 before showad().
        var ads = Ads(type);
        ads.InterstitialPlay();
        ads.InterstitialPlay();
        Assert.Equal(new[] { "ggtp=0", "showad()" }, Host.NativeCalls);
        Host.Run(wait - 0.5f);
        ads.InterstitialPlay();
        Assert.Equal(1, Count("showad()"));
        Host.Run(0.6f);
        ads.InterstitialPlay();
        Assert.Equal(2, Count("showad()"));
    }

    [Fact]
    public void AdTypeZeroShowsEveryInterstitial()
    {
        // Type 0 has no cooldown, so two back-to-back calls both reach the device.
        var ads = Ads(0);
        ads.InterstitialPlay();
        ads.InterstitialPlay();
        Assert.Equal(2, Count("showad()"));
    }

    [Fact]
    public void RewardedVideoRunsTheCallbackOnTheDevicesAnswer()
    {
        var ads = Ads(1);
        ads.InterstitialPlay();
        // A video request without a reward callback sends no showVideo(); indexes 2 to 4 follow
        // the two calls from the interstitial just above.
        ads.VideoAd();
        Assert.Equal(0, Count("showVideo()"));
        var rewarded = false;
        ads.VideoAd(1, () => rewarded = true);
        Assert.Equal(new[] { "setToast(观看完整视频可获得奖励)", "ggtp=1", "showVideo()" }, Host.NativeCalls.GetRange(2, 3));
        // The half time scale shows that a granted reward resets timeScale to 1 on the next frame,
        // while isGGShow stays false until 60.1 seconds have passed.
        Time.timeScale = 0.5f;
        Host.Frame();
        Assert.True(rewarded);
        Assert.Equal(("setToast(已成功获得奖励!)", 1f, false), (Host.NativeCalls[5], Time.timeScale, AdsManager.isGGShow));
        Host.Run(60.1f);
        Assert.True(AdsManager.isGGShow);
        ads.setToast("1");
        // Both failure answers are expected to restore timeScale to 1, even from 0, and each codes
        // its own toast text.
        Time.timeScale = 0;
        ads.setToast("6");
        Assert.Equal(new[] { "setToast(未成功完整看完视频广告无法获得奖励!)", "setToast(未成功完整看完视频广告无法获得奖励)" }, Host.NativeCalls.TakeLast(2));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FreeCoinAndEquipButtonsCountDownAndAskForAVideo()
    {
        var ads = Ads(1);
        var coin = Obj("coin").AddComponent<Button>();
        var equip = Obj("equip").AddComponent<Button>();
        Label("t", coin.gameObject);
        Label("t", equip.gameObject);
        ads.addMoneyGG1 = new[] { coin.gameObject };
        ads.addEquipGG2 = new[] { equip.gameObject };
        ads.energyTimes = Label("energy");
        ads.energyTime = 12.5f;
        // The same 4.6 seconds reads 00:05 on the coin button and 00:04 on the equip button, and
        // 12.5 energy seconds read 00:12, so these strings pin how each countdown rounds.
        AdsManager.freeCoinsTimes = AdsManager.freeEquipTimes = 4.6f;
        Host.Frame();
        Assert.Equal((false, "00:05", "00:04", "00:12"), (coin.interactable, coin.GetComponentInChildren<Text>().text, equip.GetComponentInChildren<Text>().text, ads.energyTimes.text));
        Host.Run(4.6f);
        Assert.Equal((true, "", true), (coin.interactable, coin.GetComponentInChildren<Text>().text, equip.interactable));
        coin.onClick.Invoke();
        // Here the toast comes after showVideo(), the reverse of the order from VideoAd with a
        // callback.
        Assert.Equal(new[] { "ggtp=1", "showVideo()", "setToast(观看完整视频可获得奖励)" }, Host.NativeCalls.TakeLast(3));
        // The total time is now past the 12.5 energy seconds, so the energy label is emptied.
        Host.Run(8);
        Assert.Equal("", ads.energyTimes.text);
    }

    [Theory]
    [InlineData(1, 5)]
    [InlineData(0, 0)]
    public void FreeButtonsHideAfterFiveClaimsOrWithoutAds(int type, int claims)
    {
        var ads = Ads(type);
        PlayerPrefs.SetInt(AdsManager.addMoneyByGG, claims);
        PlayerPrefs.SetInt(AdsManager.addEquipByGG, claims);
        ads.addMoneyGG1 = new[] { Obj("coin") };
        ads.addEquipGG2 = new[] { Obj("equip") };
        ads.addMoneyGG1[0].AddComponent<Button>();
        ads.addEquipGG2[0].AddComponent<Button>();
        Host.Frame();
        Assert.False(ads.addMoneyGG1[0].activeSelf || ads.addEquipGG2[0].activeSelf);
    }

    [Fact]
    public void OtherDeviceCallsAndTheUnpaidPurchase()
    {
        var ads = Ads(0);
        var paid = false;
        // Product 0 fills the second and third fields of buyGemsOfMoney and, one frame later, adds
        // the failure toast without running the callback; product 3 leaves both fields empty.
        ads.pay(0, () => paid = true);
        Host.Frame();
        ads.pay(3, () => paid = true);
        ads.Banner();
        ads.MoreGame();
        ads.InterstitialPlaySkin(4);
        ads.exitgame();
        ads.orderQuery();
        AdsManager.Toast("x");
        Assert.False(paid);
        Assert.Equal(new[] { "buyGemsOfMoney(0, 6, 礼包)", "setToast(购买失败!)", "buyGemsOfMoney(3, , )", "showBanner1()", "MoreGame()", "skinID=4", "showadOfSkin()", "exitGame()", "Query()", "setToast(x)" }, Host.NativeCalls);
    }

    /// <summary>
    /// Sets isGGShow before each hook so that hooks run with ads allowed unless the hook lambda
    /// clears it, and returns only the calls that this hook added.
    /// </summary>
    static string[] Fire(System.Action hook)
    {
        AdsManager.isGGShow = true;
        var before = Host.NativeCalls.Count;
        hook();
        return Host.NativeCalls.GetRange(before, Host.NativeCalls.Count - before).ToArray();
    }

    [Fact]
    public void AdHooksWithAdTypeOne()
    {
        var hooks = Ads(1).GetComponent<AdEvent>();
        // The interstitial hook shows nothing on its first call and showad() on its second,
        // leaving MenuOpeningCount at 0; the main menu hook, starting from -1, does the same.
        Assert.Empty(Fire(() => AdEvent.InterstitialOpenEvent()));
        Assert.Equal(0, AdsManager.MenuOpeningCount);
        Assert.Contains("showad()", Fire(() => AdEvent.InterstitialOpenEvent()));
        AdsManager.MenuOpeningCount = -1;
        Assert.Empty(Fire(() => AdEvent.MainMenuOpenEvent()));
        Assert.Contains("showad()", Fire(() => AdEvent.MainMenuOpenEvent()));
        foreach (var hook in new[] { AdEvent.ShopOpenEvent, AdEvent.LevelOpenEvent, AdEvent.MissionEvent })
            Assert.Contains("showad()", Fire(hook));
        foreach (var hook in new[] { AdEvent.PauesEvent, AdEvent.videoOpenEvent, hooks.settingOpen })
            Assert.Contains("showVideo()", Fire(hook));
        AdsManager.instance.InterstitialPlay();
        // With an interstitial just shown and isGGShow cleared, the shop hook makes no call, yet
        // the game end hook still sends ggtp=-1 and a video.
        Assert.Empty(Fire(() => { AdsManager.isGGShow = false; AdEvent.ShopOpenEvent(); }));
        Assert.Equal(new[] { "ggtp=-1", "showVideo()" }, Fire(() => { AdsManager.isGGShow = false; AdEvent.GameEndEvent(); }));
        Assert.Equal(new[] { "exitGame()", "ggtp=0", "showad()" }, Fire(() => AdEvent.ExitEvent()));
        // Disabling the AdEvent behaviour clears the static hooks, so callers must null-check
        // them.
        hooks.enabled = false;
        Assert.Null(AdEvent.ShopOpenEvent);
    }

    [Theory]
    [InlineData(1, 5)]
    [InlineData(3, 1)]
    [InlineData(2, 0)]
    public void SignHookShowsByAdType(int type, int firstAdAt)
    {
        Ads(type);
        // Within five calls, type 1 shows only on the fifth, type 3 shows on every call and type 2
        // shows on none.
        for (int call = 1; call <= 5; call++)
            Assert.Equal(call == firstAdAt || (type == 3), Fire(() => AdEvent.SignOpenEvent()).Length > 0);
    }

    [Fact]
    public void AdTypeZeroOnlyLetsTheExitReachTheDevice()
    {
        var hooks = Ads(0).GetComponent<AdEvent>();
        // Under type 0 every hook, including repeats and the setting hook, is called, and
        // exitGame() is the only call expected to be recorded.
        foreach (var hook in new[] { AdEvent.InterstitialOpenEvent, AdEvent.InterstitialOpenEvent, AdEvent.MainMenuOpenEvent, AdEvent.MainMenuOpenEvent, AdEvent.ShopOpenEvent,
            AdEvent.SignOpenEvent, AdEvent.LevelOpenEvent, AdEvent.MissionEvent, AdEvent.PauesEvent, AdEvent.videoOpenEvent, AdEvent.GameEndEvent, hooks.settingOpen, AdEvent.ExitEvent })
            Fire(hook);
        Assert.Equal(new[] { "exitGame()" }, Host.NativeCalls);
    }

    [Theory]
    [InlineData(ShowInad.AdType.Interstitial, true, 0, "")]
    [InlineData(ShowInad.AdType.Video, true, -1, "showVideo()")]
    [InlineData(ShowInad.AdType.Interstitial, false, -1, "")]
    public void ShowInadRaisesItsHookWhenEnabled(ShowInad.AdType type, bool withAds, int menuCount, string call)
    {
        if (withAds) Ads(1);
        else Obj().AddComponent<AdEvent>();
        var go = Obj(active: false);
        go.AddComponent<ShowInad>().type = type;
        go.SetActive(true);
        Assert.Equal(menuCount, AdsManager.MenuOpeningCount);
        Assert.Equal(call, Host.NativeCalls.Count > 0 ? Host.NativeCalls[^1] : "");
    }

    [Fact]
    public void TheAdModuleForcesNoAdsAndShowsNothing()
    {
        // Adding the module stores 1 under DurmadanOynamaKontrol, and none of its show methods
        // reaches the device.
        var ads = Obj().AddComponent<TumReklamlarınKombini>();
        Assert.Equal(1, PlayerPrefs.GetInt("DurmadanOynamaKontrol"));
        ads.ShowInterstitial();
        ads.ShowRewardedVideo();
        ads.ShowBanner();
        ads.ShowAdmobInterstitial();
        ads.ReklamsizlikKontrolEt();
        Assert.Empty(Host.NativeCalls);
    }

    /// <summary>
    /// Starts in scene 3 with the time scale at 0 and runs one frame, so tests see the state right
    /// after the screen's first update.
    /// </summary>
    MiniLoading Loading(int next)
    {
        Host.SetScene(3);
        Label("LoadingText");
        Obj("SettingsButton");
        var loading = Obj("SplashScreen").AddComponent<MiniLoading>();
        loading.NextLevelIndex = next;
        loading.loadingBar = loading.gameObject.AddComponent<Image>();
        loading.percent = Label("percent");
        loading.CallAds = Obj().AddComponent<TumReklamlarınKombini>();
        Time.timeScale = 0;
        Host.Frame();
        return loading;
    }

    [Fact]
    public void LevelLoadingScreenFillsAfterItsWaitAndLoadsTheNextScene()
    {
        var loading = Loading(5);
        // Find returns null for inactive objects, so the null here means the settings button was
        // hidden; the time scale is back to 1.
        Assert.Equal(("Loading...", null, 1f), (GameObject.Find("LoadingText").GetComponent<Text>().text, GameObject.Find("SettingsButton"), Time.timeScale));
        Assert.Contains("From 3 To 5", Host.AnalyticsEvents);
        Host.Run(1.4f);
        // At 1.4 seconds the bar is still empty; by 1.6 seconds it reads 100 and scene 6, one
        // above NextLevelIndex 5, is active.
        Assert.Equal((0f, 3), (loading.loadingBar.fillAmount, SceneManager.GetActiveScene().buildIndex));
        Host.Run(0.2f);
        Assert.Equal(("100", 6), (loading.percent.text, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void ClosingTheCrossPromoStartsTheBarAtOnce()
    {
        var loading = Loading(4);
        loading.CaprazReklamTıkla();
        loading.CaprazReklamKapat();
        Host.Frame();
        Host.Frame();
        // After the promo closes, two frames are enough to load scene 5, one above NextLevelIndex
        // 4, and the NewGamePanelKontrol pref is set to 1.
        Assert.Equal((1, 5), (PlayerPrefs.GetInt("NewGamePanelKontrol"), SceneManager.GetActiveScene().buildIndex));
    }
}
