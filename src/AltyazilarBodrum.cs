/*
 * Shows one of three localized basement subtitles when trigger objects ask for it, drawn by OnGUI
 * in the bottom-center box. AltyazilariSec sets the text and starts coroutines that set and clear
 * one visibility flag. A later call replaces the text, while the earlier timers still act on that
 * same flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AltyazilarBodrum : MonoBehaviour
{
    public Font myFont;
    public float Time_ = 0;
    public string[] AltyaziTetikliList;
    public bool AltyaziGoster = false;
    public string GosterilecekAltYazi;

    private void Start()
    {
        AltyaziTetikliList = new string[3];
        AltyaziTetikliList[0] = Language.Get("Subtitle15");
        AltyaziTetikliList[1] = Language.Get("Subtitle16");
        AltyaziTetikliList[2] = Language.Get("Subtitle17");
    }
    public void AltyazilariSec(int Index)
    {
        switch (Index)
        {
            // Index 0 appears after a 4.5 s wait and then stays for 4 s, so it is visible from 4.5
            // s to 8.5 s after the call.
            case 0:
                GosterilecekAltYazi = AltyaziTetikliList[0];
                StartCoroutine(Delay(4.5f));
                break;
            // Indexes 1 and 2 appear at once and hide after 3 s and 4 s. Any other index does
            // nothing.
            case 1:
                GosterilecekAltYazi = AltyaziTetikliList[1];
                AltyaziGoster = true;

                StartCoroutine(DelayStandart(3f));
                break;
            case 2:
                GosterilecekAltYazi = AltyaziTetikliList[2];
                AltyaziGoster = true;

                StartCoroutine(DelayStandart(4f));
                break;
            default:
                break;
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
            GUI.Label(new Rect((Screen.width / 2) - (Screen.width / 4), Screen.height / 1.2f - (Screen.height / 4), Screen.width / 2, Screen.height / 2), GosterilecekAltYazi);
        }
    }

    IEnumerator Delay(float Value)
    {
        yield return new WaitForSeconds(Value);

        AltyaziGoster = true;

        StartCoroutine(Delay2(4));
    }

    IEnumerator Delay2(float Value)
    {
        yield return new WaitForSeconds(Value);
        AltyaziGoster = false;
    }

    IEnumerator DelayStandart(float Value)
    {
        yield return new WaitForSeconds(Value);
        AltyaziGoster = false;
    }
}
