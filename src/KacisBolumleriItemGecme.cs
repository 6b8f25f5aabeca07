/*
 * Lets the player leave a level only after collecting enough objects. BolumuGec compares the
 * shared static tally, which BulunanObjeSayisiniArttir raises, with GerekliObjeSayisi. On success
 * it freezes time, saves progress under a key chosen by the active scene's build index and shows
 * SplashScreen. Otherwise OnGUI shows a localized warning until Delay clears it, and Update keeps
 * the ObjeToplamUI counter text current.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KacisBolumleriItemGecme : MonoBehaviour
{
    GameObject BitisButtonlariPanel;
    Button DevamButtonu;
    public string HataMesajı;
    bool HataMesajıGoster = false;

    public int GerekliObjeSayisi; //gerekli kaç obje varsa
    /// <summary>
    /// Static, so every instance shares one tally and callers need no reference to raise it; Start
    /// resets it to zero when this object starts.
    /// </summary>
    public static int BulunanObjeSayisi; //toplanan obje sayısı

    public Font myFont;

    public int LevelSelectButtonIndex;

    public GameObject SplashScreen;

    void Start()
    {
        BulunanObjeSayisi = 0;
        HataMesajı = Language.Get("EksikNesne_Note");
    }

    public static void BulunanObjeSayisiniArttir()
    {
        BulunanObjeSayisi++;
    }


    public void BolumuGec()
    {
        if (GerekliObjeSayisi <= BulunanObjeSayisi) //gerekli obje sayısı toplandıysa
        {
            // With the collider gone, this object takes no more collisions or trigger contacts
            // after the level is passed.
            Destroy(GetComponent<Collider>());

            Time.timeScale = 0;

            // The build index picks the key: index 15 writes LevelSelectButtonIndex to
            // KabusCurrentLevel, while an index above 32 writes no level key but IsThereSave is
            // still set.
            if(SceneManager.GetActiveScene().buildIndex >= 0 && SceneManager.GetActiveScene().buildIndex <= 12) //curentlevel 1-12 (0-12) arasıysa
            {
                PlayerPrefs.SetInt("CurrentLevel", LevelSelectButtonIndex); //bulunduğum leveli kaydet
            }

            if(SceneManager.GetActiveScene().buildIndex >= 13 && SceneManager.GetActiveScene().buildIndex <= 22) //Kabus 1-10 (13-22) arasıysa
            {
                PlayerPrefs.SetInt("KabusCurrentLevel", LevelSelectButtonIndex); //bulunduğum leveli kaydet
            }

            if (SceneManager.GetActiveScene().buildIndex >= 23 && SceneManager.GetActiveScene().buildIndex <= 32) //Kaçış 1-10 (23-32) arasıysa
            {
                PlayerPrefs.SetInt("KacisCurrentLevel", LevelSelectButtonIndex); //bulunduğum leveli kaydet
            }

            PlayerPrefs.SetInt("IsThereSave", 1); //kaydetmece olduğunu kaydet

            SplashScreen.SetActive(true);
        }
        else //eğer tuşa basıldığında pickup sayısı yetersizse
        {
            HataMesajıGoster = true;
        }  
    }

    void OnGUI()
    {
        GUI.skin.label.alignment = TextAnchor.MiddleCenter; //yazıların konumu
        GUI.contentColor = Color.white; //rengi
        GUI.skin.font = myFont;
        GUI.skin.label.fontSize = Screen.height / 15; //size
        if (HataMesajıGoster)
        {
            // At 1920x1080 the box is x 480, y 630, 960 by 540, centred horizontally, with font
            // size 72 from Screen.height / 15.
            GUI.Label(new Rect(Screen.width / 2 - Screen.width / 4, Screen.height / 1.2f - Screen.height / 4, Screen.width / 2, Screen.height / 2), HataMesajı);
            // Each OnGUI pass while the flag is on starts another Delay; the earliest one clears
            // the flag five seconds after the message first appears.
            StartCoroutine(Delay());
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(5);
        if (HataMesajıGoster == true)
        {
            HataMesajıGoster = false;
        }
    }

    void Update()
    {
        // Once the tally exceeds the requirement, the label stops updating and keeps its last
        // text, such as 5/5.
        if (BulunanObjeSayisi <= GerekliObjeSayisi) //toplanan obje sayısı gerekli obje sayısına eşit veya küçükse
        {
            GameObject.Find("ObjeToplamUI").GetComponent<Text>().text = BulunanObjeSayisi.ToString() + "/" + GerekliObjeSayisi.ToString();
        }
    }
}
