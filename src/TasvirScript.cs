/*
 * Drives a timed end screen. Start caches two localized button labels and stores 10 under
 * CurrentLevel. Update counts elapsed seconds until 67, then shows Canvas, labels its buttons and
 * hides Video. The public methods reload the active scene or load build index 13.
 */
using UnityEngine;


using UnityEngine.UI;


using UnityEngine.Networking;

using Random = UnityEngine.Random;

using System;


using UnityEngine.SceneManagement;



public class TasvirScript : MonoBehaviour

{

    string BackMenu;
    string Replay;

    public float Time_;

    public GameObject Canvas;
    public GameObject Video;



    // Use this for initialization

    void Start()
    {
        BackMenu = Language.Get("Devamet_Note");
        Replay = Language.Get("ReplayButton_Header");
        PlayerPrefs.SetInt("CurrentLevel", 10);
    }

    // Update is called once per frame

    void Update()
    {
        Time_ += Time.deltaTime;
        if(Time_>=67)
        {
            Canvas.SetActive(true);
            // SetLanguage runs after Canvas is activated because GameObject.Find only finds active
            // objects; from then on these three steps repeat every frame.
            SetLanguage();
            Video.SetActive(false);
            
        }
       
    }

    void SetLanguage()

    {
        GameObject.Find("BackToMainMenuButtonText").GetComponent<Text>().text = BackMenu;
        GameObject.Find("ReplayButtonText").GetComponent<Text>().text = Replay;
        
    }

    public void ReplayScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void OpenMainMenu()
    {
        SceneManager.LoadScene(13);
    }
}
