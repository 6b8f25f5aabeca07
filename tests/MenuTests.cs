/*
 * Drives the main menu built by MainMenuScene.Build. The tests cover level buttons and lock badges
 * derived from saved progress, languages, graphics and sound settings, video and purchase flows
 * through AdsManager, the new-game reset and menu navigation. Open sets the scene, builds the
 * menu, runs a frame and closes the first-open panel when it shows, so most tests begin at the
 * main menu with first-launch defaults saved. Native calls and analytics events recorded by the
 * Host are checked as strings, in order where order matters.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// A negative adType skips the Ads call. The tests without ads use that, and the ad tests pass
    /// 0 or 1.
    /// </summary>
    static MainMenuScene Open(int adType = -1)
    {
        if (adType >= 0) Ads(adType);
        Host.SetScene(1);
        var menu = MainMenuScene.Build();
        Host.Frame();
        // A first launch shows the first-open panel; its OK closes it and the menu starts.
        if (menu.FirstOpen.FirstOpenPanel.activeSelf)
        {
            menu.FirstOpen.CloseFirstOpen();
            Host.Frame();
        }
        return menu;
    }

    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// A slot counts as open only when its button is interactable and its lock overlay is hidden.
    /// </summary>
    static bool Open(SettingPrefs s, int slot) => s.Butonlar[slot].interactable && !s.Kilitler[slot].activeSelf;

    [Fact]
    public void FreshPrefsOpenTheFirstLevelOfEachChapter()
    {
        // Fresh prefs get CurrentLevel 1, KabusCurrentLevel 10 and KacisCurrentLevel 20, which
        // open slots 0, 9 and 19. Each slot is the level minus one, so slots 1, 10 and 20 stay
        // locked.
        var s = Open().Settings;
        Assert.Equal((1, 10, 20), (PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("KabusCurrentLevel"), PlayerPrefs.GetInt("KacisCurrentLevel")));
        Assert.True(Open(s, 0) && Open(s, 9) && Open(s, 19));
        Assert.False(s.Butonlar[1].interactable || s.Butonlar[10].interactable || s.Butonlar[20].interactable);
        Assert.True(s.giftObj.activeSelf);
        Assert.Equal("1x", s.TotalHeartText.text);
        Assert.Contains("MainMenuOpened", Host.AnalyticsEvents);
        Assert.Equal(75, Application.targetFrameRate);
    }

    [Fact]
    public void SavedProgressOpensSlotsAndShowsTheVideoBadgeOfTheNext()
    {
        PlayerPrefs.SetInt("CurrentLevel", 3);
        PlayerPrefs.SetInt("KabusCurrentLevel", 12);
        PlayerPrefs.SetInt("KacisCurrentLevel", 20);
        // Levels 3, 12 and 20 open slots 0 to 2, 9 to 11 and 19. The next locked slot of each
        // chapter, 3, 12 and 20, shows the badge held as the first child of its lock.
        var s = Open(1).Settings;
        foreach (var slot in new[] { 0, 1, 2, 9, 10, 11, 19 }) Assert.True(Open(s, slot));
        Assert.False(s.Butonlar[3].interactable);
        foreach (var slot in new[] { 3, 12, 20 }) Assert.True(s.Kilitler[slot].transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void TheGiftHidesOnceTheStoryIsOpenAndFullProgressHasNoVideoBadge()
    {
        PlayerPrefs.SetInt("CurrentLevel", 29);
        PlayerPrefs.SetInt("KabusCurrentLevel", 19);
        PlayerPrefs.SetInt("KacisCurrentLevel", 29);
        // At 29, 19 and 29, every button is interactable and the gift is hidden, while hearts stay
        // at 1x.
        var s = Open(1).Settings;
        Assert.False(s.giftObj.activeSelf);
        Assert.All(s.Butonlar, b => Assert.True(b.interactable));
        Assert.Equal("1x", s.TotalHeartText.text);
    }

    [Fact]
    public void LanguagesRelabelTheMenu()
    {
        // The menu opens in the first-launch language. EN gives every label in
        // MainMenuScene.LabelNames text, and TR relabels again, all without a frame.
        var s = Open().Settings;
        Assert.Equal("主菜单", Text("MainMenuHeaderText"));
        s.ChangeLanguage("EN");
        foreach (var name in MainMenuScene.LabelNames) Assert.NotEqual("", Text(name));
        Assert.Equal(("Level 3", "Escape 10", "Return", "OK"), (Text("Level3HeaderText"), Text("KacisLevel10HeaderText"), s.text1.text, s.ThankPanelOkayText.text));
        s.ChangeLanguage("TR");
        Assert.Equal(("Ana Menü", "Bölüm 3"), (Text("MainMenuHeaderText"), Text("Level3HeaderText")));
    }

    [Fact]
    public void GraphicQualityIsAppliedAndSaved()
    {
        // FirstOpen 1 skips the first-launch panel, so the saved quality 2 is applied when the
        // menu opens. GraphicSettings both applies and saves the new level.
        PlayerPrefs.SetInt("FirstOpen", 1);
        PlayerPrefs.SetInt("QualityLevelIndex", 2);
        var s = Open().Settings;
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        s.GraphicSettings(1);
        Assert.Equal((1, 1), (QualitySettings.GetQualityLevel(), PlayerPrefs.GetInt("QualityLevelIndex")));
    }

    [Fact]
    public void SoundClickTogglesPauseAndIcon()
    {
        var s = Open().Settings;
        Assert.Equal((1, false, s.arr[0]), (PlayerPrefs.GetInt("soundopen"), AudioListener.pause, s.soundButton.sprite));
        // Each click flips soundopen between 1 and 0, sets AudioListener.pause to match and swaps
        // the icon between arr[0] and arr[1].
        s.soundClick();
        Assert.Equal((0, true, s.arr[1]), (PlayerPrefs.GetInt("soundopen"), AudioListener.pause, s.soundButton.sprite));
        s.soundClick();
        Assert.Equal((1, false, s.arr[0]), (PlayerPrefs.GetInt("soundopen"), AudioListener.pause, s.soundButton.sprite));
    }

    [Fact]
    public void SavedMuteOpensPaused()
    {
        // A saved 0 pauses audio and shows the muted icon at load, with no click.
        PlayerPrefs.SetInt("soundopen", 0);
        var s = Open().Settings;
        Assert.True(AudioListener.pause);
        Assert.Equal(s.arr[1], s.soundButton.sprite);
    }

    [Fact]
    public void AWatchedVideoUnlocksTheNextLevelOfTheChosenChapter()
    {
        var s = Open(1).Settings;
        // setUnlockId picks the chapter: 2 raises KabusCurrentLevel from 10 to 11 and opens slot
        // 10, 1 raises CurrentLevel to 2, and 3 raises KacisCurrentLevel to 21. unLockClick sends
        // a toast, ggtp=1 and showVideo() in that order. The reward lands a frame later and resets
        // unLockID to -1.
        s.setUnlockId(2);
        s.unLockClick();
        Assert.Equal(new[] { "setToast(观看完整视频可获得奖励)", "ggtp=1", "showVideo()" }, Host.NativeCalls.GetRange(1, 3));
        Host.Frame();
        Assert.Equal(11, PlayerPrefs.GetInt("KabusCurrentLevel"));
        Assert.True(s.Butonlar[10].interactable);
        Assert.Equal(-1, s.unLockID);
        Assert.Contains("setToast(已成功获得奖励!)", Host.NativeCalls);
        s.setUnlockId(1);
        s.unLockClick();
        Host.Frame();
        s.setUnlockId(3);
        s.unLockClick();
        Host.Frame();
        Assert.Equal((2, 21), (PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("KacisCurrentLevel")));
    }

    [Fact]
    public void WithoutAdsManagerUnlockAndPayDoNothing()
    {
        var s = Open().Settings;
        // Without ads, unlock and pay record no native call and leave KabusCurrentLevel at 10,
        // even after a frame.
        s.setUnlockId(2);
        s.unLockClick();
        s.pay();
        Host.Frame();
        Assert.Empty(Host.NativeCalls);
        Assert.Equal(10, PlayerPrefs.GetInt("KabusCurrentLevel"));
    }

    [Fact]
    public void TheGiftPurchaseAnsweredUnpaidChangesNothing()
    {
        // Ad type 0 first sends Query(). pay sends the gift purchase, and a frame later a failure
        // toast follows with nothing changed. payHandlerSuccess("0") then sets CurrentLevel 29 and
        // giftHas 1, hides the gift and enables every button at once.
        var s = Open(0).Settings;
        Assert.Equal("Query()", Host.NativeCalls[0]);
        s.pay();
        Host.Frame();
        Assert.Equal(new[] { "buyGemsOfMoney(0, 6, 礼包)", "setToast(购买失败!)" }, Host.NativeCalls.GetRange(1, 2));
        Assert.Equal((1, 0, true), (PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("giftHas"), s.giftObj.activeSelf));
        AdsManager.instance.payHandlerSuccess("0");
        Assert.Equal((29, 1, false), (PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("giftHas"), s.giftObj.activeSelf));
        Assert.All(s.Butonlar, b => Assert.True(b.interactable));
    }

    [Fact]
    public void NewGameWithoutSaveLoadsTheFirstLevel()
    {
        // With no save flag, new game loads build index 2 on the next frame.
        Open().Settings.NewGameButtonBehavior();
        Host.Frame();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void NewGameWithSaveAsksFirstThenResets()
    {
        // With IsThereSave 1, the button opens NewGameMenu instead and the scene stays 1.
        // NewGameConfirm zeroes the three level prefs and the save flag but keeps FirstOpen 1. The
        // scene load waits a frame.
        PlayerPrefs.SetInt("IsThereSave", 1);
        var menu = Open();
        menu.Settings.NewGameButtonBehavior();
        Host.Frame();
        Assert.True(menu.Menus["NewGameMenu"].IsOpen);
        Assert.False(menu.Menus["MainMenu"].IsOpen);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        menu.Manager.NewGameConfirm();
        Assert.Equal((0, 0, 0, 0, 1), (PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("KabusCurrentLevel"), PlayerPrefs.GetInt("KacisCurrentLevel"), PlayerPrefs.GetInt("IsThereSave"), PlayerPrefs.GetInt("FirstOpen")));
        Host.Frame();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void MenuNavigationOpensMenusAndEscapeGoesBack()
    {
        Time.timeScale = 0;
        AudioListener.volume = 0;
        // Open restores timeScale and volume from the zeros set here to 1, and MenuOpeningCount
        // reads 0. No ad shows on the main menu, but showing GenelBolumSecme sends showad().
        // Escape steps back through the menus, and on MainMenu it sends exitGame() without opening
        // ExitMenu.
        var menu = Open(1);
        Assert.Equal((1f, 1f, 0), (Time.timeScale, AudioListener.volume, AdsManager.MenuOpeningCount));
        Assert.True(menu.Menus["MainMenu"].IsOpen);
        Assert.DoesNotContain("showad()", Host.NativeCalls);
        menu.Manager.showMenu(menu.Menus["GenelBolumSecme"]);
        Assert.True(menu.Menus["GenelBolumSecme"].IsOpen && !menu.Menus["MainMenu"].IsOpen);
        Assert.Contains("showad()", Host.NativeCalls);
        menu.Manager.showMenu(menu.Menus["HikayeBolumleriSecme"]);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(menu.Menus["GenelBolumSecme"].IsOpen);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(menu.Menus["MainMenu"].IsOpen);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Contains("exitGame()", Host.NativeCalls);
        Assert.True(menu.Menus["MainMenu"].IsOpen && !menu.Menus["ExitMenu"].IsOpen);
        menu.Manager.ExitGame();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void HeartsAndThanksPanel()
    {
        var s = Open().Settings;
        PlayerPrefs.SetInt("TotalHeart", 3);
        // SetHeart writes TotalHeart into the label as the count followed by x.
        s.SetHeart();
        Assert.Equal("3x", s.TotalHeartText.text);
        s.OpenThanksPanel();
        Assert.True(s.ThanksPanel.activeSelf);
        Assert.Contains("MainMenuRewardedPlayed", Host.AnalyticsEvents);
        s.CloseThankPanel();
        Assert.False(s.ThanksPanel.activeSelf);
    }

    [Theory]
    [InlineData(5f, 35f)]
    [InlineData(40f, 40f)]
    public void LaterLaunchesKeepTheChosenLanguageAndSensitivityInRange(float saved, float expected)
    {
        // The EN language chosen here persists to the next launch. A saved sensitivity of 5
        // becomes 35 and 40 is kept. TotalHeart goes from 0 to 1 only in the 5 case.
        Open().Settings.ChangeLanguage("EN");
        PlayerPrefs.SetFloat("ControlSensivity", saved);
        PlayerPrefs.SetInt("TotalHeart", 0);
        // Reloading scene 1 and building again without Open acts as a second launch, with prefs
        // kept and no first-open panel.
        SceneManager.LoadScene(1);
        Host.Frame();
        var menu = MainMenuScene.Build();
        Host.Frame();
        Assert.False(menu.FirstOpen.FirstOpenPanel.activeSelf);
        Assert.Equal(("EN", "Main Menu", expected), (Language.CurrentLanguage(), Text("MainMenuHeaderText"), PlayerPrefs.GetFloat("ControlSensivity")));
        Assert.Equal(expected == 35f ? 1 : 0, PlayerPrefs.GetInt("TotalHeart"));
    }

    [Fact]
    public void FirstLaunchShowsTheFirstOpenPanelUntilItCloses()
    {
        Host.SetScene(1);
        // A first launch shows the first-open camera and panel instead of the main camera and
        // canvas. It saves ZH, FirstOpen 1, ControlIndex 0, sensitivity 35 and TotalHeart 1.
        // Choices made there are saved, and the English header and quality 1 apply a frame after
        // closing.
        var f = MainMenuScene.Build().FirstOpen;
        Host.Frame();
        Assert.True(f.FirstOpenPanel.activeSelf && f.FirstOpenCamera.activeSelf && !f.MainCamera.activeSelf && !f.MainCanvas[0].activeSelf);
        Assert.Equal(("ZH", "画质", 1, 0, 35f, 1), (Language.CurrentLanguage(), Text("Graphic Text"), PlayerPrefs.GetInt("FirstOpen"), PlayerPrefs.GetInt("ControlIndex"), PlayerPrefs.GetFloat("ControlSensivity"), PlayerPrefs.GetInt("TotalHeart")));
        f.ChangeLanguage("EN");
        Assert.Equal(("Low", "Graphics", "Select", "Select", "OK"), (Text("LowQualityButtonText"), Text("Graphic Text"), Text("SelectVirtualJoystickText"), Text("SelectTouchButtonsText"), Text("OkText")));
        f.GraphicSettings(1);
        f.ControlChange(1);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("QualityLevelIndex"), PlayerPrefs.GetInt("ControlIndex")));
        f.CloseFirstOpen();
        Assert.True(f.MainCamera.activeSelf && f.LoadingScreen.activeSelf && f.BackGroundVideoCanvas.activeSelf && f.MainCanvas[0].activeSelf);
        Assert.False(f.FirstOpenPanel.activeSelf || f.FirstOpenCamera.activeSelf);
        Host.Frame();
        Assert.Equal(("Main Menu", 1), (Text("MainMenuHeaderText"), QualitySettings.GetQualityLevel()));
    }

    [Theory]
    [InlineData(true, "Tr", "Ana Menü", "Tr")]
    [InlineData(false, "En", "Main Menu", "En")]
    [InlineData(true, "Fr", "", "Fr")]
    public void PlayerLanguageHeaders(bool saved, string dil, string header, string savedAfter)
    {
        // A saved Dil wins over the field. Saved Tr gives the Turkish header, unsaved En comes
        // from the field and is then saved, and Fr leaves the header empty. En() relabels all
        // three headers and saves En.
        if (saved) PlayerPrefs.SetString("Dil", dil);
        var o = Obj().AddComponent<OyuncuTercihleri>();
        o.Dil = saved ? "" : dil;
        o.MainMenuHeaderText = Label("a");
        o.StartHeaderText = Label("b");
        o.SettingsHeaderText = Label("c");
        Host.Frame();
        Assert.Equal((header, savedAfter), (o.MainMenuHeaderText.text, PlayerPrefs.GetString("Dil")));
        o.En();
        Assert.Equal(("Main Menu", "Select Level", "Settings", "En"), (o.MainMenuHeaderText.text, o.StartHeaderText.text, o.SettingsHeaderText.text, PlayerPrefs.GetString("Dil")));
    }
}
