/*
 * Acts as a door that opens only once enough objects are held. KapıyıAc compares the shared static
 * tally with GerekliObjeSayisi. When enough are held, it plays sesler[0], freezes time, saves
 * progress under a key chosen by build index and shows SplashScreen. Otherwise it plays sesler[1]
 * and sets a localized warning, which OnGUI draws until Delay clears it.
 * ToplanicakObjeArayüzGoster equal to 1 chooses the missing-key text and turns on the counter
 * label; any other value chooses the wrong-door text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KacısBolumleriKapı : MonoBehaviour
{
    GameObject BitisButtonlariPanel;
    Button DevamButtonu;
    string HataMesajı;
    bool HataMesajıGoster = false;

    public int GerekliObjeSayisi; //gerekli kaç obje varsa
    /// <summary>
    /// Static and separate from the tally in KacisBolumleriItemGecme; Start resets it to zero
    /// whenever an instance starts.
    /// </summary>
    public static int BulunanObjeSayisi; //toplanan obje sayısı

    public AudioClip[] sesler;
    public AudioSource audio;

    public Font myFont;

    public int ToplanicakObjeArayüzGoster;

    public int LevelSelectButtonIndex;

    public GameObject SplashScreen;

    void Start()
    {
        // Replaces any source set in the inspector with the AudioSource on this same object.
        audio = GetComponent<AudioSource>();
        BulunanObjeSayisi = 0;
    }

    public static void BulunanObjeSayisiniArttir()
    {
        BulunanObjeSayisi++;
    }


    public void KapıyıAc()
    {
        if (GerekliObjeSayisi <= BulunanObjeSayisi) //gerekli obje sayısı toplandıysa
        {
            Destroy(GetComponent<Collider>());

            // sesler must hold at least two clips: index 0 plays on opening and index 1 on
            // refusal.
            audio.clip = sesler[0];
            audio.Play();

            Time.timeScale = 0;

            // For example, build index 25 skips this branch and the next one, then stores
            // LevelSelectButtonIndex as KacisCurrentLevel.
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
            Debug.Log(HataMesajı);
            audio.clip = sesler[1];
            audio.Play();
            HataMesajıGoster = true;
            if (ToplanicakObjeArayüzGoster == 1)
            {
                // Only the value 1 counts as the key case; 0, 2 or any other value gives the
                // wrong-door text.
                HataMesajı = Language.Get("EksikAnahtar_Note");
            }
            else
            {
                HataMesajı = Language.Get("YanlısKapi_Note");
            }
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
            GUI.Label(new Rect(Screen.width / 2 - Screen.width / 4, Screen.height / 1.2f - Screen.height / 4, Screen.width / 2, Screen.height / 2), HataMesajı);
            // Each pass while the flag is on starts another Delay; the first to finish hides the
            // message five seconds after it appears.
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
        // Testing Find in the condition skips the update when no ObjeToplamUI exists, so the Find
        // on the next line always gets an object.
        if (BulunanObjeSayisi <= GerekliObjeSayisi && ToplanicakObjeArayüzGoster == 1 && GameObject.Find("ObjeToplamUI")) //toplanan obje sayısı gerekli obje sayısına eşit veya küçükse
        {
            GameObject.Find("ObjeToplamUI").GetComponent<Text>().text = BulunanObjeSayisi.ToString() + "/" + GerekliObjeSayisi.ToString();
        }
    }
}
