/*
 * Runs one timed subtitle at scene start and two notes that other code triggers, all drawn in the
 * same bottom-center box. Update and Delay step through the timed list as the other subtitle
 * players do. IlkNotuAc and BilgisayarNotuAc raise their own flags through coroutines. Each flag
 * draws its own label, so two active flags overlap in one rectangle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AltyazilarZemin : MonoBehaviour
{
    public Font myFont;
    public float Time_ = 0;
    public string[] AltyaziList;
    public string[] AltyaziTetikliList;
    public float[] AltyaziZamanlama;
    public float[] AltyaziGosterimSure;
    public bool AltyaziGoster = false;
    public bool IlkNotTrigger = false;
    public bool BilgisayarTrigger = false;
    public string GosterilecekAltYazi;
    public int LoadedLevel;
    public int Sira;

    // Start is called before the first frame update
    void Start()
    {
        LoadedLevel = SceneManager.GetActiveScene().buildIndex;
        AltyazilariSec(LoadedLevel);
    }

    public void IlkNotuAc()
    {
        IlkNotTrigger = true;
        // The first note shows at once, and Delay2 hides it 5 s later.
        StartCoroutine(Delay2(5f));
    }

    public void BilgisayarNotuAc()
    {
        // Waits 18 s before showing the second note, and Delay4 hides it 5 s after that, so it is
        // visible from 18 s to 23 s after the call.
        StartCoroutine(Delay3(18));
    }

    /// <summary>
    /// Loads the same data whatever the scene: the two triggered notes, plus Subtitle8 shown at 1 s
    /// for 3 s.
    /// </summary>
    public void AltyazilariSec(int Index)
    {
        // OnGUI reads both entries as soon as their flags are set, so this array must be filled
        // first.
        AltyaziTetikliList = new string[2];
        AltyaziTetikliList[0] = Language.Get("Subtitle9");
        AltyaziTetikliList[1] = Language.Get("Subtitle10");

        //Sizi Ayrı Dusürdü
        AltyaziList = new string[1];
        AltyaziList[0] = Language.Get("Subtitle8");

        AltyaziZamanlama = new float[1];
        AltyaziZamanlama[0] = 1f;

        AltyaziGosterimSure = new float[1];
        AltyaziGosterimSure[0] = 3f;
    }
    void Update()
    {
        Time_ += Time.deltaTime;
       
        // The length check comes first, so the single timing entry is not read past its end after
        // it has played.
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
            GUI.Label(new Rect((Screen.width / 2) - (Screen.width / 4), Screen.height / 1.2f - (Screen.height / 4), (Screen.width / 2), Screen.height / 2), GosterilecekAltYazi);
        }

        if(IlkNotTrigger)
        {
            GUI.depth = 0;
            GUI.Label(new Rect((Screen.width / 2) - (Screen.width / 4), Screen.height / 1.2f - (Screen.height / 4), (Screen.width / 2), Screen.height / 2), AltyaziTetikliList[0]);
        }

        if(BilgisayarTrigger)
        {
            GUI.Label(new Rect((Screen.width / 2) - (Screen.width / 4), Screen.height / 1.2f - (Screen.height / 4), (Screen.width / 2), Screen.height / 2), AltyaziTetikliList[1]);
        }
    }

    IEnumerator Delay(float Value)
    {
        yield return new WaitForSeconds(Value);
        Sira++;
        AltyaziGoster = false;
    }

    IEnumerator Delay2(float Value)
    {
        yield return new WaitForSeconds(Value);
        IlkNotTrigger = false;
    }

    IEnumerator Delay3(float Value)
    {
        yield return new WaitForSeconds(Value);
        BilgisayarTrigger = true;
        StartCoroutine(Delay4(5));
    }

    IEnumerator Delay4(float Value)
    {
        yield return new WaitForSeconds(Value);
        BilgisayarTrigger = false;
    }
}
