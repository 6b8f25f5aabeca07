// Builds the main menu (build index 1) as the scene would hold it, with the inspector's
// references set: the example calls it when the boot scene loads build index 1, and the menu
// tests call it too.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds what Build creates so callers reach it without a name search: the menus by name, the
/// canvas's MenuManager, the SettingPrefs on the canvas and the FirstOpen component.
/// </summary>
public class MainMenuScene
{
    /// <summary>Every label that SettingPrefs and FirstOpen look up by name.</summary>
    public static readonly string[] LabelNames = new[]
    {
        "MainMenuHeaderText", "NewGameText", "SelectLevelText", "StoryButtonText", "AboutUsButtonText", "OptionsButtonText",
        "ExıtButtonText", "OptionsHeaderText", "OptionsMenuRetunButtonText", "LowQualityButtonText", "MediumQualityButtonText",
        "HighQualityButtonText", "Language Text", "Graphic Text", "HikayeLevelHeaderText", "KabusLevelHeaderText",
        "KacisLevelHeaderText", "StoryFullText", "AboutUsFullText", "ExitYesButtonText", "ExitNoButtonText", "ExıtMenuCheckText",
        "NewGameYesText", "NewGameNoText", "NewGameCheckText", "LoadingText", "HikayeBolumleriButtonText",
        "KabusBolumleriButtonText", "KacisBolumleriButtonText"
    }
        .Concat(Enumerable.Range(1, 9).Select(i => $"Level{i}HeaderText"))
        .Concat(Enumerable.Range(1, 10).Select(i => $"KabusLevel{i}HeaderText"))
        .Concat(Enumerable.Range(1, 10).Select(i => $"KacisLevel{i}HeaderText"))
        .Concat(Enumerable.Range(1, 4).Select(i => $"ScenesMenuReturnHeader{i}"))
        .ToArray();

    /// <summary>
    /// Each name becomes a canvas child with an Animator and a Menu, keyed in Menus by this exact
    /// string; Build then looks up MainMenu, ExitMenu and GenelBolumSecme by key, so renaming one
    /// of those here makes that lookup throw.
    /// </summary>
    public static readonly string[] MenuNames =
        { "MainMenu", "GenelBolumSecme", "HikayeBolumleriSecme", "KabusBolumleriSecme", "KacisBolumleriSecme", "NewGameMenu", "ExitMenu" };

    public MenuManager Manager;
    public Dictionary<string, Menu> Menus = new Dictionary<string, Menu>();
    public SettingPrefs Settings;
    public FirstOpen FirstOpen;

    /// <summary>
    /// Nothing is reused or cleared: each call makes a full new set of objects, so a second call
    /// while the first set exists leaves two objects of each name.
    /// </summary>
    public static MainMenuScene Build()
    {
        var scene = new MainMenuScene();
        var canvas = new GameObject("MainCanvas");
        foreach (var name in MenuNames)
        {
            var menu = Child(name, canvas);
            menu.AddComponent<Animator>();
            scene.Menus[name] = menu.AddComponent<Menu>();
        }
        scene.Manager = canvas.AddComponent<MenuManager>();
        scene.Manager.CurrentMenu = scene.Menus["MainMenu"];
        // Also sets the starting menu above: MainMenu is CurrentMenu, and three of the seven menus
        // are given as ReturnMenus.
        scene.Manager.ReturnMenus = new[] { scene.Menus["MainMenu"], scene.Menus["ExitMenu"], scene.Menus["GenelBolumSecme"] };
        // Every label is an active Text under the canvas; the list has 62 names: 29 written out,
        // then 9 + 10 + 10 + 4 generated, e.g. Level1HeaderText to Level9HeaderText and
        // ScenesMenuReturnHeader1 to ScenesMenuReturnHeader4.
        foreach (var name in LabelNames) Label(name, canvas);

        // The first-open panel has quality and language labels of its own, and starts hidden.
        var firstOpenPanel = Child("FirstOpenPanel", null, false);
        foreach (var name in new[] { "LowQualityButtonText", "MediumQualityButtonText", "HighQualityButtonText", "Language Text", "Graphic Text",
            "SelectVirtualJoystickText", "SelectTouchButtonsText", "OkText" }) Label(name, firstOpenPanel);
        // Created inactive so its Awake, OnEnable and Start wait until the end of Build, after
        // every reference below is set.
        var firstOpen = Child("FirstOpen", null, false);
        scene.FirstOpen = firstOpen.AddComponent<FirstOpen>();
        scene.FirstOpen.MainCamera = Child("Main Camera", null);
        scene.FirstOpen.LoadingScreen = Child("LoadingScreen", null, false);
        scene.FirstOpen.BackGroundVideoCanvas = Child("BackGroundVideoCanvas", null, false);
        scene.FirstOpen.MainCanvas = new[] { canvas };
        scene.FirstOpen.FirstOpenPanel = firstOpenPanel;
        scene.FirstOpen.FirstOpenCamera = Child("FirstOpenCamera", null, false);

        // On the canvas, so its Start waits while the first-open panel hides the canvas.
        var settings = scene.Settings = Child("SettingPrefs", canvas).AddComponent<SettingPrefs>();
        // Both arrays and the loop use 29, so button i and lock i share index i from 0 to 28.
        settings.Butonlar = new Button[29];
        settings.Kilitler = new GameObject[29];
        for (int i = 0; i < 29; i++)
        {
            settings.Butonlar[i] = Child("LevelButton" + i, canvas).AddComponent<Button>();
            // Every level button starts not interactable; the example lists only the buttons that
            // are interactable afterwards as open.
            settings.Butonlar[i].interactable = false;
            settings.Kilitler[i] = Child("Kilit" + i, canvas);
            // Each lock gets an inactive VideoUnlock child of its own.
            Child("VideoUnlock" + i, settings.Kilitler[i], false);
        }
        settings.text1 = Label("text1", canvas);
        settings.text2 = Label("text2", canvas);
        settings.soundButton = Child("SoundButton", canvas).AddComponent<Image>();
        // Index 0 is the SoundOn sprite and index 1 the SoundOff sprite.
        settings.arr = new[] { new Sprite { name = "SoundOn" }, new Sprite { name = "SoundOff" } };
        settings.giftObj = Child("Gift", canvas);
        settings.TotalHeartText = Label("TotalHeartText", canvas);
        settings.ThanksPanel = Child("ThanksPanel", canvas, false);
        // The okay label is created under the inactive ThanksPanel, so it stays hidden with it.
        settings.ThankPanelOkayText = Label("ThankPanelOkayText", settings.ThanksPanel);

        new GameObject("SplashScreen 1").AddComponent<LoadingScript>();
        // Activated last, once its references and the canvas with SettingPrefs exist.
        firstOpen.SetActive(true);
        return scene;
    }

    /// <summary>
    /// A null parent leaves the object at the scene root; active false switches it off only after
    /// it is created and parented.
    /// </summary>
    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent) => Child(name, parent).AddComponent<Text>();
}
