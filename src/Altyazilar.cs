/*
 * Plays a timed list of localized subtitles for the current scene, picked by the scene's build
 * index. Start fills three parallel arrays: the text, the earliest time each line may appear and
 * how long it stays. Update advances a clock and shows the entry at Sira once its time has come
 * and no other line is on screen. The Delay coroutine later hides that line and moves Sira on.
 * OnGUI only draws the current text, so all three methods work through AltyaziGoster,
 * GosterilecekAltYazi and Sira.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Altyazilar : MonoBehaviour
{
    public Font myFont;
    /// <summary>
    /// Seconds since this component started, summed from frame deltas in Update and compared
    /// against AltyaziZamanlama.
    /// </summary>
    public float Time_ = 0;
    /// <summary>
    /// The three arrays are read with the same index and need equal lengths. Entry i shows
    /// AltyaziList[i] no earlier than AltyaziZamanlama[i] seconds, for AltyaziGosterimSure[i]
    /// seconds.
    /// </summary>
    public string[] AltyaziList;
    public float[] AltyaziZamanlama;
    public float[] AltyaziGosterimSure;
    public bool AltyaziGoster = false;
    public string GosterilecekAltYazi;
    public int LoadedLevel;
    /// <summary>
    /// Index of the next entry to show. Only Delay increments it, so after the last entry it equals
    /// AltyaziList.Length and Update stops.
    /// </summary>
    public int Sira;

    // Start is called before the first frame update
    void Start()
    {
        LoadedLevel = SceneManager.GetActiveScene().buildIndex;
        AltyazilariSec(LoadedLevel);
    }

    public void AltyazilariSec(int Index)
    {
        // The choice is keyed on LoadedLevel, which Start sets from the active scene's build index
        // before this call. A scene with no case keeps whatever arrays were already assigned.
        switch (LoadedLevel)
        {
            case 1: //Anadaki Anı
                AltyaziList = new string[1];
                AltyaziList[0] = Language.Get("Subtitle1");

                AltyaziZamanlama = new float[1];
                AltyaziZamanlama[0] = 20.8f;

                AltyaziGosterimSure = new float[1];
                AltyaziGosterimSure[0] = 3.5f;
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
                // Entries 0 and 1 share the 1 s mark. Entry 0 shows from 1 s to 4 s, and entry 1
                // starts on the first frame after the flag clears, near 4 s, for 3.5 s.
                AltyaziZamanlama[0] = 1;
                AltyaziZamanlama[1] = 1;
                AltyaziZamanlama[2] = 26;
                AltyaziZamanlama[3] = 31;
                AltyaziZamanlama[4] = 42;
                AltyaziZamanlama[5] = 55;

                AltyaziGosterimSure = new float[6];
                AltyaziGosterimSure[0] = 3;
                AltyaziGosterimSure[1] = 3.5f;
                AltyaziGosterimSure[2] = 4;
                AltyaziGosterimSure[3] = 4.75f;
                AltyaziGosterimSure[4] = 3.5f;
                AltyaziGosterimSure[5] = 3.5f;
                break;
            case 3: //Sizi Ayrı Dusürdü
                AltyaziList = new string[1];
                AltyaziList[0] = Language.Get("Subtitle8");

                AltyaziZamanlama = new float[1];
                AltyaziZamanlama[0] = 1f;

                AltyaziGosterimSure = new float[1];
                AltyaziGosterimSure[0] = 4f;
                break;
            case 10: //Odan
                AltyaziList = new string[2];
                AltyaziList[0] = Language.Get("Subtitle22");
                AltyaziList[1] = Language.Get("Subtitle23");

                AltyaziZamanlama = new float[2];
                AltyaziZamanlama[0] = 1f;
                AltyaziZamanlama[1] = 9;

                AltyaziGosterimSure = new float[2];
                AltyaziGosterimSure[0] = 3.5f;
                AltyaziGosterimSure[1] = 5f;
                break;
            case 11: //Oda
                AltyaziList = new string[1];
                AltyaziList[0] = Language.Get("Subtitle24");

                AltyaziZamanlama = new float[1];
                AltyaziZamanlama[0] = 1.5f;

                AltyaziGosterimSure = new float[1];
                AltyaziGosterimSure[0] = 4f;
                break;
            case 12: //Tasviri Hatirladin
                AltyaziList = new string[11];

                // A language other than TR gets the English lines. The current language is saved,
                // switched to EN for the eleven lookups, then restored.
                string Lang = Language.CurrentLanguage().ToString();

                if(Lang == "TR")
                {
                    AltyaziList[0] = Language.Get("TasvirSub1");
                    AltyaziList[1] = Language.Get("TasvirSub2");
                    AltyaziList[2] = Language.Get("TasvirSub3");
                    AltyaziList[3] = Language.Get("TasvirSub4");
                    AltyaziList[4] = Language.Get("TasvirSub5");
                    AltyaziList[5] = Language.Get("TasvirSub6");
                    AltyaziList[6] = Language.Get("TasvirSub7");
                    AltyaziList[7] = Language.Get("TasvirSub8");
                    AltyaziList[8] = Language.Get("TasvirSub9");
                    AltyaziList[9] = Language.Get("TasvirSub10");
                    AltyaziList[10] = Language.Get("TasvirSub11");
                }
                else
                {
                    Language.SwitchLanguage("EN");
                    AltyaziList[0] = Language.Get("TasvirSub1");
                    AltyaziList[1] = Language.Get("TasvirSub2");
                    AltyaziList[2] = Language.Get("TasvirSub3");
                    AltyaziList[3] = Language.Get("TasvirSub4");
                    AltyaziList[4] = Language.Get("TasvirSub5");
                    AltyaziList[5] = Language.Get("TasvirSub6");
                    AltyaziList[6] = Language.Get("TasvirSub7");
                    AltyaziList[7] = Language.Get("TasvirSub8");
                    AltyaziList[8] = Language.Get("TasvirSub9");
                    AltyaziList[9] = Language.Get("TasvirSub10");
                    AltyaziList[10] = Language.Get("TasvirSub11");

                    Language.SwitchLanguage(Lang);
                }

                AltyaziZamanlama = new float[11];
                AltyaziZamanlama[0] = 5;
                AltyaziZamanlama[1] = 12;
                AltyaziZamanlama[2] = 19;
                AltyaziZamanlama[3] = 23;
                AltyaziZamanlama[4] = 29;
                AltyaziZamanlama[5] = 32;
                AltyaziZamanlama[6] = 36;
                AltyaziZamanlama[7] = 39;
                AltyaziZamanlama[8] = 43.5f;
                AltyaziZamanlama[9] = 48;
                AltyaziZamanlama[10] = 55;

                AltyaziGosterimSure = new float[11];
                AltyaziGosterimSure[0] = 6.5f;
                AltyaziGosterimSure[1] = 6f;
                AltyaziGosterimSure[2] = 3f;
                AltyaziGosterimSure[3] = 5;
                AltyaziGosterimSure[4] = 3;
                AltyaziGosterimSure[5] = 4;
                AltyaziGosterimSure[6] = 2;
                AltyaziGosterimSure[7] = 4;
                AltyaziGosterimSure[8] = 4;
                AltyaziGosterimSure[9] = 6;
                AltyaziGosterimSure[10] = 4;
                break;
            default:
                break;
        }
    }
    void Update()
    {
        // Time_ keeps counting while a line is shown, so a delayed entry does not push back the
        // times of the entries after it.
        Time_ += Time.deltaTime;
       
        // The length check comes first, so the timing array is never read past its end. An entry
        // starts at its scheduled time or when the previous one ends, whichever is later.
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
            // The box is two thirds of the screen wide, centered horizontally, with its middle
            // five sixths of the way down. At 1920x1080 it is x 320, y 630, width 1280, height
            // 540, and the font size is 72.
            GUI.Label(new Rect((Screen.width / 2) - (Screen.width / 3), Screen.height / 1.2f - (Screen.height / 4), Screen.width / 1.5f, Screen.height / 2), GosterilecekAltYazi);
        }
    }

    IEnumerator Delay(float Value)
    {
        yield return new WaitForSeconds(Value);
        // Moves to the next entry and frees the screen. If that entry's time has already passed,
        // the next Update shows it.
        Sira++;
        AltyaziGoster = false;
    }
}
