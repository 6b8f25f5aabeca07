/*
 * Stages the same tap-to-escape struggle as KarimizOlum, but the tap window opens at once. Start
 * shows the struggle animation, enables audio, sets Trigger and hides the player. While Trigger
 * holds, OnGUI counts taps and Update spends five seconds. Ten taps play the escape animation and
 * load 11-CennetTasviri after 14 s. A timeout plays the death animation and loads the same scene
 * 11 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KizimizOlum : MonoBehaviour
{
    public Animator BogusmaAnim;
    public Animator OlmeAnim;
    public Animator KurtulmaAnim;
    public GameObject BogusmaItem;
    public GameObject OlmeItem;
    public GameObject KurtulmaItem;

    public GameObject player;

    public AudioSource audio;

    bool Trigger;
    bool Die;

    int Counter;

    /// <summary>
    /// Counts down only while Trigger holds; since Start sets Trigger, the five seconds begin on
    /// the first Update.
    /// </summary>
    float timeLeft = 5;

    public GUIStyle ButtonGuiStyle = new GUIStyle();
    GUIStyle LabelGuiStyle = new GUIStyle();

    void Start()
    {
        BogusmaItem.SetActive(false);
        OlmeItem.SetActive(false);
        KurtulmaItem.SetActive(false);

        ButtonGuiStyle.fontSize = Screen.height / 15;
        LabelGuiStyle.fontSize = Screen.height / 13;
        LabelGuiStyle.normal.textColor = Color.white;
        LabelGuiStyle.alignment = TextAnchor.MiddleCenter;

        audio.enabled = true;

        Trigger = true;
        BogusmaItem.SetActive(true);
        BogusmaAnim.enabled = true;
        // No method here reactivates the player; both outcomes end by loading another scene.
        player.SetActive(false);
    }

    void OnGUI()
    {
        if (Trigger)
        {
            // The rect spans x from -0.125 to 1.125 of the width and y from 0.2 of the height to
            // past the bottom, so nearly any tap counts.
            if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 1.6f, Screen.height - Screen.height / 1.25f, Screen.width / 0.8f, Screen.height / 0.8f), string.Empty, ButtonGuiStyle))
            {
                Counter += 1;
                Debug.Log(Counter);
            }
        }

        if (Die)
        {
            // A new Delay starts on each OnGUI pass while Die holds; the first one loads the scene
            // 11 s after death.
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
                StartCoroutine(Delay2());
            }
            else
            {
                if (timeLeft <= 0 && Counter < 10)
                {
                    // The strict test means death comes on the first frame where timeLeft drops
                    // below zero.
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
        // Trigger is still true when this starts, because the line after the call clears it, so
        // the escape object hides after the first clip's length.
        if (Trigger)
        {
            yield return new WaitForSeconds(KurtulmaAnim.runtimeAnimatorController.animationClips[0].length);
            KurtulmaItem.SetActive(false);
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(11);
        if (Die == true)
        {
            SceneManager.LoadScene("11-CennetTasviri");
        }
    }

    IEnumerator Delay2()
    {
        yield return new WaitForSeconds(14);
        SceneManager.LoadScene("11-CennetTasviri");
    }
}
