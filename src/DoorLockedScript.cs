/*
 * Opens a door when ChangeDoorState is called on it while it is unlocked. On the next Update it
 * sets a start-position index for doors 3 and 4, enables SiradakiLevel, shows LoadingScreen and
 * freezes time. Start decides the lock from a PlayerPrefs int stored under PlayerPrefsKeyName:
 * only the value 1 unlocks, and locked doors 1 and 2 get a localized tip. Trying a locked or
 * already open door plays the second clip and raises TipTextOpen, which OnGUI draws until a Delay
 * coroutine clears it.
 */
using UnityEngine;
using System.Collections;

public class DoorLockedScript : MonoBehaviour {

    public bool open;
    public float DoorOpenAngle = 270.0f;
    public float DoorCloseAngle;
    public float smooth = 2.0f;
    public bool Locked;
    public AudioClip[] sesler;
    public AudioSource audio;

    public string PlayerPrefsKeyName;

    public GameObject LoadingScreen;

    public int DoorIndex;

    public Font myFont;

    private bool once = true;

    public string TipText;

    public bool TipTextOpen;

    public GameObject BitisButtonlariPanel;
    private UnityEngine.UI.Button DevamButtonu;
    public CurrentLevelControlUnit SiradakiLevel;

    void Start()
    {
        audio = GetComponent<AudioSource>();

        // An empty key gets 1 stored under it, so the read below finds 1 and the door starts
        // unlocked.
        if (PlayerPrefsKeyName == string.Empty)
        {
            PlayerPrefs.SetInt(PlayerPrefsKeyName, 1);
        }

        // Any other stored value locks the door, including the 0 that GetInt returns for a key
        // that was never set.
        if (PlayerPrefs.GetInt(PlayerPrefsKeyName) != 1)
        {
            Locked = true;

            switch (DoorIndex)
            {
                // Door 0 keeps whatever TipText it already has.
                case 0:

                    break;
                case 1:
                    TipText = Language.Get("Subtitle11");
                    break;
                case 2:
                    TipText = Language.Get("Subtitle12");
                    break;
            }
        }
        else
        {
            Locked = false;
        }


    }

    public void ChangeDoorState()
    {
        if (open == false && Locked == false)
        {
            // sesler needs at least two clips: index 0 for opening and index 1 for the refused
            // attempt.
            audio.clip = sesler[0];
            open = true;
            audio.Play();
        }
        else
        {
            // Reached when the door is locked or already open.
            audio.clip = sesler[1];
            audio.Play();
            TipTextOpen = true;
        }

    }


    void Update()
    {
        // once limits this block to a single frame after the door opens, so the PlayerPrefs write
        // and the loading screen happen one time.
        if (open == true && once == true && Locked == false)
        {
            once = false;
            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(270.0f, DoorOpenAngle, 0), smooth * Time.deltaTime);

            switch (DoorIndex)
            {
                case 3:
                    PlayerPrefs.SetInt("StartPositionIndex", 1);
                    break;
                case 4:
                    PlayerPrefs.SetInt("StartPositionIndex", 2);
                    break;
            }

            SiradakiLevel.enabled = true;
            LoadingScreen.SetActive(true);
            Time.timeScale = 0;
        }
    }
    void OnGUI()
    {
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.contentColor = Color.white;
        GUI.skin.font = myFont;
        // Font size follows screen height; for example, 1080 px gives 72.
        GUI.skin.label.fontSize = Screen.height / 15;

        if (TipTextOpen == true)
        {
            // The box is half the screen wide and half as tall, centred horizontally; on 1920x1080
            // it sits at x 480 and y 630 (1080/1.2 - 270) with a size of 960x540.
            GUI.Label(new Rect(Screen.width / 2 - Screen.width / 4, Screen.height / 1.2f - Screen.height / 4, Screen.width / 2, Screen.height / 2), TipText);
            // A new Delay starts on every OnGUI call while the tip shows, and the earliest pending
            // one to finish clears the flag.
            StartCoroutine(Delay());
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(8);

        if (TipTextOpen == true)
        {
            TipTextOpen = false;
        }
    }
}
