// The start: plays Unity's part for the game's opening on the engine stand-in. The boot scene
// (build index 0) loads the main menu (build index 1), which is built here as the scene holds it.
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;

MainMenuScene menu = null;
SceneManager.sceneLoaded += (scene, mode) =>
{
    if (scene.buildIndex == 1) menu = MainMenuScene.Build();
};

new GameObject("Loading").AddComponent<loading>();
var ads = new GameObject("AdsManager");
var adsManager = ads.AddComponent<AdsManager>();
adsManager.addMoneyGG1 = new GameObject[0];
adsManager.addEquipGG2 = new GameObject[0];
ads.AddComponent<AdEvent>();

Host.Run(2.5f);
// The first launch shows the first-open panel in ZH; its OK button closes it.
Console.WriteLine($"[{Language.CurrentLanguage()}] First open: {Text("Language Text")} | {Text("Graphic Text")} | {Text("OkText")}");
menu.FirstOpen.CloseFirstOpen();
Host.Frame();
PrintMenu();
menu.Settings.ChangeLanguage("EN");
PrintMenu();

Host.Press(KeyCode.Escape);
Host.Frame();
Console.WriteLine("After Escape, open: " + string.Join(", ", menu.Menus.Where(m => m.Value.IsOpen).Select(m => m.Key)));

menu.Settings.NewGameButtonBehavior();
Host.Frame();
Console.WriteLine("New game loads build index " + SceneManager.GetActiveScene().buildIndex);
Console.WriteLine("Device calls: " + string.Join("; ", Host.NativeCalls));

void PrintMenu()
{
    Console.WriteLine($"[{Language.CurrentLanguage()}] {Text("MainMenuHeaderText")}: " +
        string.Join(" | ", new[] { "NewGameText", "SelectLevelText", "StoryButtonText", "AboutUsButtonText", "OptionsButtonText", "ExıtButtonText" }.Select(Text)));
    Console.WriteLine("Open level buttons: " + string.Join(" ", Enumerable.Range(0, 29).Where(i => menu.Settings.Butonlar[i].interactable)));
}

string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
