/*
 * Runs a menu screen where one Menu is open at a time. Start restores time scale and audio volume
 * to 1 and opens CurrentMenu. showMenu closes the previous menu, opens the new one and raises ad
 * events. Update maps the Escape key to a return target in ReturnMenus, chosen by the open menu's
 * name. NewGameConfirm clears saved progress before handing off to a loading script.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public Menu CurrentMenu;
    /// <summary>
    /// Escape uses index 1 from MainMenu, index 2 from the three level-select menus and index 0
    /// from any other menu, so this array needs at least three entries.
    /// </summary>
    public Menu[] ReturnMenus;
    public Button[] Buttons;

    private void Start()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;

        showMenu(CurrentMenu);
    }
    public void showMenu(Menu menu)
    {
        // A menu named ExitMenu is never opened; only the exit event fires, and CurrentMenu stays
        // as it was.
        if (menu.name.Equals("ExitMenu"))
        {
            AdEvent.ExitEvent.Invoke();
        }
        else
        {
            if (CurrentMenu != null)
            {
                CurrentMenu.IsOpen = false;
            }

            CurrentMenu = menu;
            CurrentMenu.IsOpen = true;

            // When no AdsManager instance exists, ad events are skipped, but the menu switch above
            // has already happened.
            if (AdsManager.instance==null)
            {
                return;
            }
            else
            {
                if (menu.name.Equals("GenelBolumSecme") || menu.name.Equals("MainMenu"))
                {
                    AdEvent.InterstitialOpenEvent.Invoke();
                }
            }
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (CurrentMenu.name == "MainMenu")
            {
                showMenu(ReturnMenus[1]);
            }
            else if (CurrentMenu.name == "HikayeBolumleriSecme" || CurrentMenu.name == "KabusBolumleriSecme" || CurrentMenu.name == "KacisBolumleriSecme")
            {
                showMenu(ReturnMenus[2]);
            }
            else
            {
                showMenu(ReturnMenus[0]);
            }
        }
    }


    public void ExitGame()
    {
        Application.Quit();
    }

    public void NewGameConfirm()
    {
        // Progress for the three level sets and the save flag go to 0 and FirstOpen goes to 1
        // before the loading script is given index 1.
        PlayerPrefs.SetInt("CurrentLevel", 0);
        PlayerPrefs.SetInt("KabusCurrentLevel", 0);
        PlayerPrefs.SetInt("KacisCurrentLevel", 0);
        PlayerPrefs.SetInt("IsThereSave", 0);
        PlayerPrefs.SetInt("FirstOpen", 1);

        GameObject.Find("SplashScreen 1").GetComponent<LoadingScript>().LevelİndexSelect(1);
    }
   
}
