/*
 * Runs a tap-to-escape struggle. Start hides Martha and the outcome objects and starts the
 * struggle animation, and after one second Delay2 opens the tap window. While Trigger holds, OnGUI
 * counts taps and Update spends timeLeft. Ten taps switch to the escape animation and load
 * 11-CennetTasviri after 9.3 s. Running out of time shows the death animation and loads the same
 * scene 14 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KarimizOlum : MonoBehaviour
{

    public Animator BogusmaAnim;
    public Animator OlmeAnim;
    public Animator KurtulmaAnim;
    public GameObject BogusmaItem;
    public GameObject OlmeItem;
    public GameObject KurtulmaItem;

    public GameObject Martha;

    bool Trigger;
    bool Die;

    int Counter;

    /// <summary>
    /// Seconds left to reach ten taps; it only counts down while Trigger holds, so the one-second
    /// wait in Delay2 does not use it up.
    /// </summary>
    float timeLeft = 5;

    public GUIStyle ButtonGuiStyle = new GUIStyle();
    GUIStyle LabelGuiStyle = new GUIStyle();

    void Start()
    {
        Martha.SetActive(false);

        BogusmaItem.SetActive(false);
        OlmeItem.SetActive(false);
        KurtulmaItem.SetActive(false);

        ButtonGuiStyle.fontSize = Screen.height / 15;
        LabelGuiStyle.fontSize = Screen.height / 13;
        LabelGuiStyle.normal.textColor = Color.white;
        LabelGuiStyle.alignment = TextAnchor.MiddleCenter;

        BogusmaItem.SetActive(true);
        BogusmaAnim.enabled = true;
        StartCoroutine(Delay2());
    }

    void OnGUI()
    {
        if (Trigger)
        {
            // At 1920x1080 the rect is x -240, y 216, 2400 by 1350, so it spans the full width
            // below the top fifth; the empty label puts no text on it.
            if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 1.6f, Screen.height - Screen.height / 1.25f, Screen.width / 0.8f, Screen.height / 0.8f), string.Empty, ButtonGuiStyle))
            {
                Counter += 1;
                Debug.Log(Counter);
            }
        }

        if (Die)
        {
            // A new Delay starts on each OnGUI pass while Die holds; the first one loads the scene
            // 14 s after death.
            StartCoroutine(Delay());
        }
    }

    void Update()
    {
        if (Trigger)
        {
            timeLeft -= Time.deltaTime;
            // Taps count only while Trigger is on and death turns it off, so ten or more taps
            // always came in time, even two in one frame or the tenth in the last frame.
            if (Counter >= 10)
            {
                BogusmaItem.SetActive(false);
                BogusmaAnim.enabled = false;
                KurtulmaItem.SetActive(true);
                KurtulmaAnim.enabled = true;

                KurtulmaItem.SetActive(true);
                KurtulmaAnim.enabled = true;
                StartCoroutine(KurtulmaAnimDelay());

                Trigger = false;
                StartCoroutine(Delay3());
            }
            else
            {
                if (timeLeft <= 0 && Counter < 10)
                {
                    // Death needs timeLeft strictly below zero, so a frame that lands exactly on
                    // zero waits one more frame.
                    if (timeLeft < 0)
                    {
                        BogusmaAnim.enabled = false;
                        BogusmaItem.SetActive(false);
                        OlmeItem.SetActive(true);
                        OlmeAnim.enabled = true;
                        Trigger = false;
                        Die = true;
                    }
                }
            }
        }
    }

    IEnumerator KurtulmaAnimDelay()
    {
        // Trigger is cleared only after this call, and the body runs up to the yield at once, so
        // this check passes and the escape object hides after the first clip's length.
        if (Trigger)
        {
            yield return new WaitForSeconds(KurtulmaAnim.runtimeAnimatorController.animationClips[0].length);
            KurtulmaItem.SetActive(false);
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(14);
        if (Die == true)
        {
            SceneManager.LoadScene("11-CennetTasviri");
        }
    }

    IEnumerator Delay2()
    {
        yield return new WaitForSeconds(1);
        Trigger = true;
    }

    IEnumerator Delay3()
    {
        yield return new WaitForSeconds(9.3f);
        SceneManager.LoadScene("11-CennetTasviri");
    }
}
