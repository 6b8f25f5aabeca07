/*
 * Drives the main menu. Awake seeds default progress in PlayerPrefs. Start then calls init, which
 * reads the three progress counters and unlocks the matching level buttons. It also sets the gift
 * object, the heart label, the saved language and the graphics quality. Level buttons share one
 * array split into ranges: story from index 0, Kabus from 9 and Kacis from 19, each unlocked up to
 * its counter. Rewarded video and purchase callbacks write new progress to PlayerPrefs and call
 * init again to refresh the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class SettingPrefs : MonoBehaviour 
{
    /// <summary>
    /// Copies of the PlayerPrefs progress counters, refreshed on every init call; each is the
    /// exclusive upper index of the slots opened in its range of Butonlar.
    /// </summary>
    public int CurrentLevel;
    public int KabusCurrentLevel;
    public int KacisCurrentLevel;

    public Text text1;
    public Text text2;

    public int QualityLevelIndex;
    /// <summary>
    /// Read in init; 0 makes NewGameButtonBehavior start level 1 at once, and any other value shows
    /// a confirmation menu first.
    /// </summary>
    public int IsThereSave;

    /// <summary>
    /// Default language code, written to PlayerPrefs under "Language" on first run; when that key
    /// exists, init replaces this with the stored value.
    /// </summary>
    public string Dil="EN";

    [Header ("Butans")]
    public Button[] Butonlar;
    public GameObject[] Kilitler;

    public Button KabusBolumleriButton;
    public Button KacisBolumleriButton;
    public Image KabusBolumleriKilitImage;
    public Image KacisBolumleriKilitImage;

    public Text TotalHeartText;
    public GameObject ThanksPanel;
    public Text ThankPanelOkayText;

    public GameObject giftObj;

    /// <summary>
    /// Chooses which counter the next rewarded video advances: 1 story, 2 Kabus, 3 Kacis. It is
    /// reset to -1 after each reward, and any other value only refreshes the menu.
    /// </summary>
    public int unLockID = -1;

    /// <summary>
    /// Runs before Start, so the defaults seeded here are in place when init reads them.
    /// </summary>
    private void Awake()
    {
        Analytics.CustomEvent("MainMenuOpened");
        Application.targetFrameRate = 75;
        if (!PlayerPrefs.HasKey("CurrentLevel"))
        {
            // Story starts at 1, so on a fresh install init opens only Butonlar[0].
            PlayerPrefs.SetInt("CurrentLevel",1);
        }

        // Both side counters are seeded only when the Kabus key is missing. 10 and 20 are
        // exclusive bounds, so the init loops open exactly index 9 and index 19, the first slot of
        // each range.
        if (!PlayerPrefs.HasKey("KabusCurrentLevel"))
        {
            PlayerPrefs.SetInt("KabusCurrentLevel",10);  //Kabus bölümleri 1 den devam ettngi için başlama hatası olmaması için 10 yazdık.
            PlayerPrefs.SetInt("KacisCurrentLevel",20);  //Kacis bölümleri 1 den devam ettngi için başlama hatası olmaması için 20 yazdık.
        }
    }

    /// <summary>
    /// arr[0] is shown while sound plays and arr[1] while AudioListener is paused; soundopen 1
    /// means on and 0 means muted.
    /// </summary>
    public Image soundButton;
    public Sprite[] arr;
    void Start()
    {
        // init fills the menu from saved progress; payOrder only registers payHandler and starts
        // an order query, and payHandler itself re-runs init.
        init();
        payOrder();

        // First run defaults to sound on.
        if (!PlayerPrefs.HasKey("soundopen")) {
        PlayerPrefs.SetInt("soundopen",1);
        }

        if (PlayerPrefs.GetInt("soundopen") == 0) {
            AudioListener.pause = true;
            soundButton.sprite = arr[1];
        }else{
            AudioListener.pause = false;
            soundButton.sprite = arr[0];
        }
    }

    /// <summary>
    /// Can run more than once: it only turns buttons on and locks off and never relocks a slot, so
    /// each call reflects progress that has only grown.
    /// </summary>
    void init()
    {
        // The gift shows only while no purchase is recorded (giftHas 0) and story progress is
        // below 29; payHandler sets both, which hides it.
        if (PlayerPrefs.GetInt("giftHas", 0) == 0)
        {
            if (PlayerPrefs.GetInt("CurrentLevel") >= 29)
            {
                giftObj.SetActive(false);
            }
            else
            {
                giftObj.SetActive(true);
            }
        }
        else
        {
            giftObj.SetActive(false);
        }


        CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
        KabusCurrentLevel = PlayerPrefs.GetInt("KabusCurrentLevel");
        KacisCurrentLevel = PlayerPrefs.GetInt("KacisCurrentLevel");
        IsThereSave = PlayerPrefs.GetInt("IsThereSave");

        print(CurrentLevel +"-----------"+ KabusCurrentLevel +"---------"+ KacisCurrentLevel +"-----------"+ IsThereSave);

        if (PlayerPrefs.HasKey ("Language"))
        {
            Dil = PlayerPrefs.GetString ("Language");
        }
        else
        {
            PlayerPrefs.SetString("Language", Dil);
        }

        LanguageSettings();
        
        // With no saved key GetInt returns 0, so the first quality level in the project settings
        // is applied and written back.
        QualityLevelIndex = PlayerPrefs.GetInt("QualityLevelIndex");
        GraphicSettings(QualityLevelIndex);


        // Awake seeds CurrentLevel to 1, so this branch runs only when a 0 was stored; the first
        // slot is then opened anyway.
        if (CurrentLevel == 0) //Eğer CurrentLevel 0 ise hiçbir rütbeye gelmemedi oyunu hiç açmadık anlamına gelir.
        {
            Butonlar[0].interactable = true;
            Kilitler[0].SetActive(false);
        }
        else
        {
           for (int i = 0; i < CurrentLevel; i++) //For de 0 dan CurrentLevele kadar kodu çalıştırıyorum. Örnek 3 rütbeyem init metodunun içindeki for döngüsü 0 dan 3 e kadar çalışır. Böylece 2.3.4. rütbelerimi açmış olurum. 4. rütbede 4. i yi alması için CurrentLevel=4 çünkü sayımız 0 dan başlıyor.
            {
                Butonlar[i].interactable = true;
                Kilitler[i].SetActive(false); 
            }

            // For ad types 1 to 3, the first child under the next still-locked slot's lock object
            // is shown. Example: CurrentLevel 3 opens slots 0 to 2 and activates the child under
            // Kilitler[3]; the length check skips this once no slot is left.
            if ((AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3) && CurrentLevel < Kilitler.Length)
            {
                Kilitler[CurrentLevel].transform.GetChild(0).gameObject.SetActive(true);
            }
        }


        if (KabusCurrentLevel == 0) //Eğer KabusCurrentLevel 0 ise hiçbir rütbeye gelmemedi oyunu hiç açmadık anlamına gelir.
        {
            Butonlar[9].interactable = true;
            Kilitler[9].SetActive(false);
        }
        else
        {
            // Example: KabusCurrentLevel 12 opens slots 9, 10 and 11; with the default 10, only
            // slot 9 opens.
            for (int i = 9; i < KabusCurrentLevel; i++)
            {
                Butonlar[i].interactable = true;
                Kilitler[i].SetActive(false); 
            }

            if (AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3)
            {
                Kilitler[KabusCurrentLevel].transform.GetChild(0).gameObject.SetActive(true);
            }
        }

          if (KacisCurrentLevel == 0) //Eğer KacisCurrentLevel 0 ise hiçbir rütbeye gelmemedi oyunu hiç açmadık anlamına gelir.
        {
            Butonlar[19].interactable = true;
            Kilitler[19].SetActive(false);
        }
        else
        {
            // Example: the default 20 opens only slot 19, and each rewarded Kacis unlock adds one
            // more.
            for (int i = 19; i < KacisCurrentLevel; i++)
            {
                Butonlar[i].interactable = true;
                Kilitler[i].SetActive(false); 
            }


            if ((AdsManager.ggType == 1 || AdsManager.ggType == 2 || AdsManager.ggType == 3) && KacisCurrentLevel < Kilitler.Length)
            {
                Kilitler[KacisCurrentLevel].transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        // TotalHeart defaults to 1 when never written, shown as "1x".
        int TotalHeart = PlayerPrefs.GetInt("TotalHeart",1);
        TotalHeartText.text = TotalHeart.ToString() + "x";
    }

    /// <summary>
    /// Flips the saved flag between 0 and 1, then applies the same pause and sprite logic as Start;
    /// a stored value other than 0 or 1 is left as it is and treated as on.
    /// </summary>
    public void soundClick() {

        if (PlayerPrefs.GetInt("soundopen") == 0) {
        PlayerPrefs.SetInt("soundopen",1);

        }else if (PlayerPrefs.GetInt("soundopen") == 1) {
        PlayerPrefs.SetInt("soundopen",0);
        }

        if (PlayerPrefs.GetInt("soundopen") == 0) {
        AudioListener.pause = true;
        soundButton.sprite = arr[1];
        }else{
        AudioListener.pause = false;
        soundButton.sprite = arr[0];
        }
    }

    /// <summary>
    /// Must be called before unLockClick so unLockHandler knows which counter to advance.
    /// </summary>
    public void setUnlockId(int id)
    {
        unLockID = id;
    }
    public void unLockClick()
    {
        // Without an AdsManager instance the click does nothing.
        if (AdsManager.instance)
        {
            AdsManager.instance.VideoAd(1, unLockHandler);
        }
    }



    /// <summary>
    /// Passed to VideoAd as its callback. It raises the chosen counter by one, rebuilds the menu
    /// through init, then clears unLockID so a later callback without a new setUnlockId changes
    /// nothing.
    /// </summary>
    void unLockHandler()
    {
        if (unLockID == 1)
        {
            // Example: CurrentLevel 3 becomes 4, so the next init also opens slot 3.
            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
        }
        else if (unLockID == 2)
        {
            PlayerPrefs.SetInt("KabusCurrentLevel", PlayerPrefs.GetInt("KabusCurrentLevel") + 1);
        }
        else if (unLockID == 3)
        {
            PlayerPrefs.SetInt("KacisCurrentLevel", PlayerPrefs.GetInt("KacisCurrentLevel") + 1);
        }
        init();
        unLockID = -1;
    }

    public void pay()
    {
        if (AdsManager.instance)
        {
            AdsManager.instance.pay(0, payHandler);
        }
    }

    /// <summary>
    /// Returns without effect when no AdsManager exists. The handler is assigned before orderQuery
    /// runs, so it is already in place when the query starts.
    /// </summary>
    public void payOrder()
    {
        if (AdsManager.instance == null)
        {
            return;
        }
        AdsManager.instance.payHandlerEvent = payHandler;
        AdsManager.instance.orderQuery();
    }

    /// <summary>
    /// Story progress 29 makes init loop over indices 0 to 28, which also covers the Kabus slots
    /// (from 9) and Kacis slots (from 19). Setting giftHas to 1 hides giftObj.
    /// </summary>
    void payHandler()
    {
        PlayerPrefs.SetInt("CurrentLevel", 29);

        PlayerPrefs.SetInt("giftHas", 1);

        init();
    }

    /// <summary>
    /// Re-reads TotalHeart and refreshes the same label that init fills, with the same default of
    /// 1.
    /// </summary>
    public void SetHeart()
    {
        int TotalHeart = PlayerPrefs.GetInt("TotalHeart",1);
        TotalHeartText.text = TotalHeart.ToString() + "x";
    }

    public void OpenThanksPanel()
    {
        ThanksPanel.SetActive(true);
        Analytics.CustomEvent("MainMenuRewardedPlayed");
    }

    public void CloseThankPanel()
    {
        ThanksPanel.SetActive(false);
    }

    /// <summary>
    /// IsThereSave holds the value read in the last init call, not a fresh PlayerPrefs read.
    /// </summary>
    public void NewGameButtonBehavior()
    {
        if (IsThereSave == 0)
        {
            GameObject.Find("SplashScreen 1").GetComponent<LoadingScript>().LevelİndexSelect(1);
        }
        else
        {
            GameObject.Find("MainCanvas").GetComponent<MenuManager>().showMenu(GameObject.Find("NewGameMenu").GetComponent<Menu>());
        }
    }

    /// <summary>
    /// SwitchLanguage runs first so the Language.Get calls in LanguageSettings return text in the
    /// new language.
    /// </summary>
    public void ChangeLanguage(string Lang)
    {
        Language.SwitchLanguage(Lang);
        LanguageSettings();
    }

    /// <summary>
    /// Looks each label up by name with GameObject.Find, which returns only active objects. A
    /// missing or inactive label makes the chained GetComponent throw a NullReferenceException, and
    /// the assignments after it are skipped.
    /// </summary>
    private void LanguageSettings()
    {
        //MainMenu scenes

        GameObject.Find("MainMenuHeaderText").GetComponent<Text>().text = Language.Get("MainMenu_Header");
        GameObject.Find("NewGameText").GetComponent<Text>().text = Language.Get("NewGameButton_Header");
        GameObject.Find("SelectLevelText").GetComponent<Text>().text = Language.Get("SelectLevelButton_Header");
        GameObject.Find("StoryButtonText").GetComponent<Text>().text = Language.Get("StoryButton_Header");
        GameObject.Find("AboutUsButtonText").GetComponent<Text>().text = Language.Get("AboutUsButton_Header");
        GameObject.Find("OptionsButtonText").GetComponent<Text>().text = Language.Get("OptionsButton_Header");
        GameObject.Find("ExıtButtonText").GetComponent<Text>().text = Language.Get("ExıtButton_Header");
        GameObject.Find("OptionsHeaderText").GetComponent<Text>().text = Language.Get("OptionsMenu_Header");
        GameObject.Find("OptionsMenuRetunButtonText").GetComponent<Text>().text = Language.Get("RetunButton_Header");
        GameObject.Find("LowQualityButtonText").GetComponent<Text>().text = Language.Get("LowQualityButton_Header");
        GameObject.Find("MediumQualityButtonText").GetComponent<Text>().text = Language.Get("MediumQualityButton_Header");
        GameObject.Find("HighQualityButtonText").GetComponent<Text>().text = Language.Get("HighQualityButton_Header");
        GameObject.Find("Language Text").GetComponent<Text>().text = Language.Get("OptionsLanguageSelections_Header");
        GameObject.Find("Graphic Text").GetComponent<Text>().text = Language.Get("OptionsGraphicSelections_Header");

        //SelectScenes

        //Story
        GameObject.Find("HikayeLevelHeaderText").GetComponent<Text>().text = Language.Get("SelectLevel_Header");
        // All three level-select headers use the same key.
        GameObject.Find("KabusLevelHeaderText").GetComponent<Text>().text = Language.Get("SelectLevel_Header");
        GameObject.Find("KacisLevelHeaderText").GetComponent<Text>().text = Language.Get("SelectLevel_Header");


        //Hikayedeki butonların yazılarını oluşturuyorum
        GameObject.Find("Level1HeaderText").GetComponent<Text>().text = Language.Get("Level1");
        GameObject.Find("Level2HeaderText").GetComponent<Text>().text = Language.Get("Level2");
        GameObject.Find("Level3HeaderText").GetComponent<Text>().text = Language.Get("Level3");
        GameObject.Find("Level4HeaderText").GetComponent<Text>().text = Language.Get("Level4");
        GameObject.Find("Level5HeaderText").GetComponent<Text>().text = Language.Get("Level5");
        GameObject.Find("Level6HeaderText").GetComponent<Text>().text = Language.Get("Level6");
        GameObject.Find("Level7HeaderText").GetComponent<Text>().text = Language.Get("Level7");
        GameObject.Find("Level8HeaderText").GetComponent<Text>().text = Language.Get("Level8");
        GameObject.Find("Level9HeaderText").GetComponent<Text>().text = Language.Get("Level9");

        //Kabus
        GameObject.Find("KabusLevel1HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel1");
        GameObject.Find("KabusLevel2HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel2");
        GameObject.Find("KabusLevel3HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel3");
        GameObject.Find("KabusLevel4HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel4");
        GameObject.Find("KabusLevel5HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel5");
        GameObject.Find("KabusLevel6HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel6");
        GameObject.Find("KabusLevel7HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel7");
        GameObject.Find("KabusLevel8HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel8");
        GameObject.Find("KabusLevel9HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel9");
        GameObject.Find("KabusLevel10HeaderText").GetComponent<Text>().text = Language.Get("KabusLevel10");

        //Kacis
        GameObject.Find("KacisLevel1HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel1");
        GameObject.Find("KacisLevel2HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel2");
        GameObject.Find("KacisLevel3HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel3");
        GameObject.Find("KacisLevel4HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel4");
        GameObject.Find("KacisLevel5HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel5");
        GameObject.Find("KacisLevel6HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel6");
        GameObject.Find("KacisLevel7HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel7");
        GameObject.Find("KacisLevel8HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel8");
        GameObject.Find("KacisLevel9HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel9");
        GameObject.Find("KacisLevel10HeaderText").GetComponent<Text>().text = Language.Get("KacisLevel10");

        //Butondaki retun butonunun yazısı
        GameObject.Find("ScenesMenuReturnHeader1").GetComponent<Text>().text  = Language.Get("RetunButton_Header");
        GameObject.Find("ScenesMenuReturnHeader2").GetComponent<Text>().text = Language.Get("RetunButton_Header");
        GameObject.Find("ScenesMenuReturnHeader3").GetComponent<Text>().text = Language.Get("RetunButton_Header");
        GameObject.Find("ScenesMenuReturnHeader4").GetComponent<Text>().text = Language.Get("RetunButton_Header");

        //Hikaye ve hakkimizda yazilari
        GameObject.Find("StoryFullText").GetComponent<Text>().text = Language.Get("StoryFullText");
        // text1 and text2 get the return label through their inspector references instead of a
        // lookup by name.
        text1.text = Language.Get("RetunButton_Header");
        GameObject.Find("AboutUsFullText").GetComponent<Text>().text = Language.Get("AboutUsFullText");
        text2.text = Language.Get("RetunButton_Header");


        //Exit and New Game Menu
        GameObject.Find("ExitYesButtonText").GetComponent<Text>().text = Language.Get("Yes");
        GameObject.Find("ExitNoButtonText").GetComponent<Text>().text = Language.Get("No");
        GameObject.Find("ExıtMenuCheckText").GetComponent<Text>().text = Language.Get("ExitCheck_Header");

        GameObject.Find("NewGameYesText").GetComponent<Text>().text = Language.Get("Yes");
        GameObject.Find("NewGameNoText").GetComponent<Text>().text = Language.Get("No");
        GameObject.Find("NewGameCheckText").GetComponent<Text>().text = Language.Get("NewGameCheck_Header");


        GameObject.Find("LoadingText").GetComponent<Text>().text = Language.Get("Loading_Title");

        GameObject.Find("HikayeBolumleriButtonText").GetComponent<Text>().text = Language.Get("Hikaye_Note");
        GameObject.Find("KabusBolumleriButtonText").GetComponent<Text>().text = Language.Get("Kabus_Note");
        GameObject.Find("KacisBolumleriButtonText").GetComponent<Text>().text = Language.Get("Kacis_Note");

        // GetHeart
        ThankPanelOkayText.text = Language.Get("Ok_Note");
    }

    /// <summary>
    /// Applies the quality level and saves it, so the next init restores the same index; when
    /// called from init, it rewrites the value it just read.
    /// </summary>
    public void GraphicSettings(int index)
    {
        QualitySettings.SetQualityLevel(index);
        PlayerPrefs.SetInt("QualityLevelIndex", index);
    }
}
