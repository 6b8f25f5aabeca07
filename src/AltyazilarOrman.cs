/*
 * Works like the timed subtitle player in Altyazilar, with its own durations, a list for scene 7
 * and a half-width box. Start picks the arrays by build index. Update shows entry Sira once the
 * clock reaches its time and the screen is free. Delay hides that entry after its duration and
 * advances Sira, and OnGUI draws the current text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AltyazilarOrman : MonoBehaviour
{
    public Font myFont;
    public float Time_ = 0;
    public string[] AltyaziList;
    public float[] AltyaziZamanlama;
    public float[] AltyaziGosterimSure;
    public bool AltyaziGoster = false;
    public string GosterilecekAltYazi;
    public int LoadedLevel;
    public int Sira;

    // Start is called before the first frame update
    void Start()
    {
        LoadedLevel = SceneManager.GetActiveScene().buildIndex;
        AltyazilariSec(LoadedLevel);
    }

    public void AltyazilariSec(int Index)
    {
        // Keyed on LoadedLevel, which Start sets. A scene with no case keeps the arrays already
        // assigned.
        switch (LoadedLevel)
        {
            case 1: //Anadaki Anı
                AltyaziList = new string[1];
                AltyaziList[0] = Language.Get("Subtitle1");

                AltyaziZamanlama = new float[1];
                AltyaziZamanlama[0] = 20.8f;

                AltyaziGosterimSure = new float[1];
                AltyaziGosterimSure[0] = 2.5f;
                break;
            case 2: //Bize Konusan Ses
                AltyaziList = new string[6];
                AltyaziList[0] = Language.Get("Subtitle2");
                AltyaziList[1] = Language.Get("Subtitle3");
                AltyaziList[2] = Language.Get("Subtitle4");
                AltyaziList[3] = Language.Get("Subtitle5");
                AltyaziList[4] = Language.Get("Subtitle6");
                AltyaziList[5] = Language.Get("Subtitle7");

                AltyaziZamanlama = new float[6];
                // Both entries wait for 1 s. Entry 0 shows from 1 s to 3 s, and entry 1 follows
                // from about 3 s for 2.5 s.
                AltyaziZamanlama[0] = 1;
                AltyaziZamanlama[1] = 1;
                AltyaziZamanlama[2] = 26;
                AltyaziZamanlama[3] = 31;
                AltyaziZamanlama[4] = 42;
                AltyaziZamanlama[5] = 55;

                AltyaziGosterimSure = new float[6];
                AltyaziGosterimSure[0] = 2;
                AltyaziGosterimSure[1] = 2.5f;
                AltyaziGosterimSure[2] = 2.5f;
                AltyaziGosterimSure[3] = 3.75f;
                AltyaziGosterimSure[4] = 2.5f;
                AltyaziGosterimSure[5] = 2.5f;
                break;
            case 3: //Sizi Ayrı Dusürdü
                AltyaziList = new string[1];
                AltyaziList[0] = Language.Get("Subtitle8");

                AltyaziZamanlama = new float[1];
                AltyaziZamanlama[0] = 1f;

                AltyaziGosterimSure = new float[1];
                AltyaziGosterimSure[0] = 3f;
                break;
            case 7: //Oyun Hikayesi Sonu
                AltyaziList = new string[4];
                AltyaziList[0] = Language.Get("Subtitle18");
                AltyaziList[1] = Language.Get("Subtitle19");
                AltyaziList[2] = Language.Get("Subtitle20");
                AltyaziList[3] = Language.Get("Subtitle21");

                AltyaziZamanlama = new float[4];
                AltyaziZamanlama[0] = 5;
                AltyaziZamanlama[1] = 22.5f;
                // Entries 2 and 3 both wait for 50 s. Entry 2 shows from 50 s to 53 s, and entry 3
                // follows from about 53 s to 56 s.
                AltyaziZamanlama[2] = 50;
                AltyaziZamanlama[3] = 50;

                AltyaziGosterimSure = new float[4];
                AltyaziGosterimSure[0] = 3;
                AltyaziGosterimSure[1] = 3;
                AltyaziGosterimSure[2] = 3;
                AltyaziGosterimSure[3] = 3f;
                break;
            default:
                break;
        }
    }
    void Update()
    {
        Time_ += Time.deltaTime;
        
        // The length check comes first, so no time is read past the end once every entry has
        // played. An entry starts at its time or when the previous one ends, whichever is later.
        if(Sira < AltyaziList.Length && Time_ >= AltyaziZamanlama[Sira] && AltyaziGoster == false)
        {
            GosterilecekAltYazi = AltyaziList[Sira];

            AltyaziGoster = true;

            StartCoroutine(Delay(AltyaziGosterimSure[Sira]));
        }
    }

    private void OnGUI()
    {
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.contentColor = Color.white;
        GUI.skin.font = myFont;
        GUI.skin.label.fontSize = Screen.height / 15;

        if (AltyaziGoster)
        {
            // A half-width box, centered horizontally, with its middle five sixths of the way
            // down. At 1920x1080 it spans x 480 to 1440 and y 630 to 1170.
            GUI.Label(new Rect((Screen.width / 2) - (Screen.width / 4), Screen.height / 1.2f - (Screen.height / 4), Screen.width / 2, Screen.height / 2), GosterilecekAltYazi);
        }
    }

    IEnumerator Delay(float Value)
    {
        yield return new WaitForSeconds(Value);
        // Advances to the next entry and frees the screen for Update.
        Sira++;
        AltyaziGoster = false;
    }
}
