/*
 * Plays a caught-and-respawn sequence when this object's Animator has IsCatched true. It blurs the
 * player's camera and hides the settings button and controls. After 4 s it hides the player and
 * shows two animation objects. After 14.5 s it moves the player to PlayerIsınlanmaNoktası,
 * reactivates it, removes the blur and restores the UI.
 */
using UnityEngine;
using System.Collections;

public class Dream8Manager : MonoBehaviour {

    /// <summary>
    /// Birkez keeps the sequence from restarting while IsCatched stays true.
    /// </summary>
    bool Birkez;
    public GameObject SettingsButton;
    public GameObject Controls;
    public GameObject Player;
    public GameObject PlayerEl;
    public GameObject UyanmaAnim;
    public GameObject MarthaCıglıkAnim;
    public Transform PlayerIsınlanmaNoktası;

    void Update()
    {
        if (GetComponent<Animator>().GetBool("IsCatched") && Birkez == false)
        {
            // Player must be active here, with a camera child carrying the Blur effect.
            Player.GetComponentInChildren<Camera>().GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = true;
            SettingsButton.SetActive(false);
            Controls.SetActive(false);
            Birkez = true;
            StartCoroutine(OlumDelay());
            StartCoroutine(DogumDelay());
        }
    }

    IEnumerator OlumDelay()
    {
        yield return new WaitForSeconds(4f);
        Player.SetActive(false);
        UyanmaAnim.SetActive(true);
        MarthaCıglıkAnim.SetActive(true);

    }
    IEnumerator DogumDelay()
    {
        // Timed from the same frame as OlumDelay, so this runs 10.5 s after the player is hidden.
        yield return new WaitForSeconds(14.5f);
        MarthaCıglıkAnim.SetActive(false);
        // Player is still inactive while it is moved, so it reappears directly at the respawn
        // point.
        Player.transform.position = PlayerIsınlanmaNoktası.transform.position;
        Player.transform.rotation = PlayerIsınlanmaNoktası.transform.rotation;
        // Shown before the blur is turned off, since GetComponentInChildren finds only active objects.
        Player.SetActive(true);
        Player.GetComponentInChildren<Camera>().GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = false;
        PlayerEl.SetActive(true);
        SettingsButton.SetActive(true);
        Controls.SetActive(true);
    }
}
