/*
 * Runs a first-launch setup screen. On Awake, if the FirstOpen flag is not 1, it hides the main
 * camera and canvases and shows the first-open panel and camera. It then applies a default
 * language, quality, control scheme and sensitivity, and saves the flag so later launches skip
 * this. Buttons call ChangeLanguage, GraphicSettings and ControlChange to save choices to
 * PlayerPrefs. CloseFirstOpen then restores the main view with the loading screen and background
 * video.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstOpen : MonoBehaviour
{
    public GameObject MainCamera;
    public GameObject LoadingScreen, BackGroundVideoCanvas;
    public GameObject[] MainCanvas;
    public GameObject FirstOpenPanel, FirstOpenCamera;
    private void Awake()
    {   
        if (PlayerPrefs.GetInt("FirstOpen") != 1)
        {
            MainCamera.SetActive(false);
            for (int i = 0; i < MainCanvas.Length; i++)
            {
                MainCanvas[i].SetActive(false);
            }
            FirstOpenPanel.SetActive(true);
            FirstOpenCamera.SetActive(true);
            Language.SwitchLanguage("ZH");
            SetLanguage();
            GraphicSettings(0);
            PlayerPrefs.SetInt("FirstOpen", 1);
            PlayerPrefs.SetInt("ControlIndex", 0);
            PlayerPrefs.SetFloat("ControlSensivity",35);
            PlayerPrefs.SetInt("TotalHeart", 1);
        }else if(PlayerPrefs.GetFloat("ControlSensivity") < 10 || PlayerPrefs.GetFloat("ControlSensivity") > 60)
        {
            PlayerPrefs.SetFloat("ControlSensivity", 35);
            PlayerPrefs.SetInt("TotalHeart", 1);
        }
    }
    public void ChangeLanguage(string Lang)
    {
        Language.SwitchLanguage(Lang);
        SetLanguage();
    }
    void SetLanguage()
    {
        // Labels are looked up by object name. GameObject.Find only returns active objects, so
        // these must be active when this runs.
        GameObject.Find("LowQualityButtonText").GetComponent<Text>().text = Language.Get("LowQualityButton_Header");
        GameObject.Find("MediumQualityButtonText").GetComponent<Text>().text = Language.Get("MediumQualityButton_Header");
        GameObject.Find("HighQualityButtonText").GetComponent<Text>().text = Language.Get("HighQualityButton_Header");
        GameObject.Find("Language Text").GetComponent<Text>().text = Language.Get("OptionsLanguageSelections_Header");
        GameObject.Find("Graphic Text").GetComponent<Text>().text = Language.Get("OptionsGraphicSelections_Header");
        GameObject.Find("SelectVirtualJoystickText").GetComponent<Text>().text = Language.Get("Select_Note");
        GameObject.Find("SelectTouchButtonsText").GetComponent<Text>().text = Language.Get("Select_Note");
        GameObject.Find("OkText").GetComponent<Text>().text = Language.Get("Ok_Note");
    }
    public void GraphicSettings(int index)
    {
        // Index 0 is written as the default on first launch.
        PlayerPrefs.SetInt("QualityLevelIndex", index);
    }
    public void ControlChange(int index)
    {
        PlayerPrefs.SetInt("ControlIndex", index);
    }
    public void CloseFirstOpen()
    {
        MainCamera.SetActive(true);
        // These two objects are only switched on here, never hidden in Awake.
        LoadingScreen.SetActive(true);
        BackGroundVideoCanvas.SetActive(true);
        for (int i = 0; i < MainCanvas.Length; i++)
        {
            MainCanvas[i].SetActive(true);
        }
        FirstOpenPanel.SetActive(false);
        FirstOpenCamera.SetActive(false);
    }
}
