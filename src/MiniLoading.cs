/*
 * Shows an ad, then loads the scene at build index NextLevelIndex+1 in the background while a bar
 * and a percentage track it. Scene activation is held until DelayBool is set, either by Delay
 * after 1.5 seconds or by CaprazReklamKapat. After that, Update fills the bar and lets the scene
 * activate once it is full.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MiniLoading : MonoBehaviour
{
    public float loadingTime;
    public Image loadingBar;
    public Text percent;
    public int NextLevelIndex;

    private AsyncOperation sceneLoadingOperation;


    public TumReklamlarınKombini CallAds;
    public bool DelayBool;
    public GameObject CaprazReklam;

    private void Start()
    {
        // These nine indices request a rewarded video; every other index requests an interstitial.
        if(NextLevelIndex==4|| NextLevelIndex == 7|| NextLevelIndex == 10|| NextLevelIndex == 13|| NextLevelIndex == 16 || NextLevelIndex == 19|| NextLevelIndex == 23|| NextLevelIndex == 26 || NextLevelIndex == 29 )
        {
            CallAds.ShowRewardedVideo();
        }
        else
        {
             CallAds.ShowInterstitial();
        }

        Time.timeScale = 1;
        StartCoroutine(Delay());
        GameObject.Find("LoadingText").GetComponent<Text>().text = Language.Get("Loading_Title");
        GameObject.Find("SettingsButton").SetActive(false);
         sceneLoadingOperation = Application.LoadLevelAsync((NextLevelIndex+1));
         sceneLoadingOperation.allowSceneActivation = false;
         loadingBar.fillAmount = 0;

        // For example, leaving build index 3 with NextLevelIndex 4 logs the event "From 3 To 4".
        Analytics.CustomEvent("From " + SceneManager.GetActiveScene().buildIndex  +" To " + NextLevelIndex);
    }
    


    public void CaprazReklamTıkla()
    {
        PlayerPrefs.SetInt("NewGamePanelKontrol", 1);
    }

    public void CaprazReklamKapat()
    {
        Time.timeScale = 1;
        DelayBool = true;
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1.5f);
        DelayBool = true;
    }


    void Update()
    {
        if(DelayBool)
        {
            if (loadingBar.fillAmount <= 1)
            {
                // Progress is added each frame rather than assigned. While activation is held,
                // progress stops at 0.9, so the bar goes 0 → 0.9 → 1.0, since the Image clamps
                // fillAmount to 0–1. On that second frame the == 1 check below passes.
                loadingBar.fillAmount += sceneLoadingOperation.progress;
            }
            if (loadingBar.fillAmount == 1)
            {
                sceneLoadingOperation.allowSceneActivation = true;
            }


            percent.text = (loadingBar.fillAmount * 100).ToString("f0");
        }
        
    }
}
