/*
 * Chases and catches the player once they come within SeekRange, overriding the PatrolAtes on the
 * same object. Update pauses patrol and turns toward the player. Farther than AttackRange, it runs
 * at them with the chase animation, chase sound and a run message. Inside AttackRange, it plays
 * the catch animation and starts the death sequence. Leaving range resets the animator flags and
 * resumes patrol, while OnGUI and Delay show the death message and then the dead panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerSeekAndAttack : MonoBehaviour
{
    public float SeekRange;
    public float AttackRange;
    public GameObject Player;
    Vector3 direction;
    public bool ReturnPatrol;
    public float Speed;
    AudioSource SesKaynagı;

    public TumReklamlarınKombini CallAds;
    public GameObject DeadPanel;
    public GameObject SettingButton;
    public GameObject Controls;
    public bool Die;
    string DieNote;
    GUIStyle LabelGuiStyle = new GUIStyle();
    public Font myFont;
    public AudioSource ChaseAudioSource;
    bool ChaseNote;
    string RunNote;



    // Start is called before the first frame update
    void Start()
    {
        SesKaynagı = GetComponent<AudioSource>();
        // Text size is an eighth of the screen height, 135 pixels on a 1080-high screen.
        LabelGuiStyle.fontSize = Screen.height / 8;
        LabelGuiStyle.normal.textColor = Color.white;
        LabelGuiStyle.font = myFont;
        LabelGuiStyle.alignment = TextAnchor.MiddleCenter;
        DieNote = Language.Get("Die_Note");
        RunNote = Language.Get("Run_Note");
    }

    // Update is called once per frame
    void Update()
    {
        // Vector3.Distance includes height, while the AttackRange test below uses the flattened
        // direction.
        if (Vector3.Distance(Player.transform.position, transform.position) <= SeekRange && Time.timeScale == 1)
        {
            GetComponent<PatrolAtes>().PatrolOff();
            // ReturnPatrol records that patrol was paused here, so PatrolOn is called only once
            // when the player leaves range rather than every frame.
            ReturnPatrol = true;

            direction = transform.position - Player.transform.position;
            direction.y = 0;
            // A Slerp factor of 0.1 covers a tenth of the remaining angle each frame, giving a
            // gradual turn.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);

            if (direction.magnitude > AttackRange)
            {
                // As in PatrolAtes, direction points away from the player, so moving along
                // negative local Z closes the distance.
                transform.Translate(0, 0, -Speed);
                GetComponent<Animator>().SetBool("IsFound", true);
                GetComponent<Animator>().SetBool("IsCatched", false);
                ChaseNote = true;
                ChaseAudioSource.enabled = true;

            }
            else if (Die == false)
            {
                // The Die check keeps the catch steps from repeating each frame until Delay clears
                // Die again.
                ChaseNote = false;
                ChaseAudioSource.enabled = false;

                GetComponent<Animator>().SetBool("IsFound", false);
                GetComponent<Animator>().SetBool("IsCatched", true);
                SesKaynagı.enabled = true;
                Die = true;
                SettingButton.GetComponent<Image>().enabled = false;
                Controls.SetActive(false);
            }


        }
        else
        {
            ChaseNote = false;
            ChaseAudioSource.enabled = false;
            GetComponent<Animator>().SetBool("IsFound", false);
            GetComponent<Animator>().SetBool("IsCatched", false);
            if (ReturnPatrol == true)
            {
                GetComponent<PatrolAtes>().PatrolOn();
                ReturnPatrol = false;
            }
        }


    }


    private void OnGUI()
    {
        if (Die == true)
        {
            GUI.Label(new Rect(Screen.width / 2 - Screen.width / 38.4f, Screen.height / 2 - Screen.height / 43.2f, Screen.width / 19.2f, Screen.height / 21.6f), DieNote, LabelGuiStyle);
            SettingButton.GetComponent<Image>().enabled = false;
            // Delay is started on each OnGUI call while Die holds; the first to finish clears Die.
            StartCoroutine(Delay());
        }

        if (ChaseNote == true)
        {
            // The run message sits in a box w/2 wide starting at w/4, with its top at h/1.2 − h/4.
            // On 1920×1080 that is 960×540 at (480, 630).
            GUI.Label(new Rect(Screen.width / 2 - Screen.width / 4, (Screen.height / 1.2f) - Screen.height / 4, Screen.width / 2, Screen.height / 2), RunNote, LabelGuiStyle);
        }

    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(3);

        if (Die == true)
        {
            Die = false;
        }

        DeadPanel.SetActive(true);
        GameObject.Find("RetryButtonText").GetComponent<Text>().text = Language.Get("Retry_Note");
        GameObject.Find("BackToMainMenuButtonText").GetComponent<Text>().text = Language.Get("BackToMainMenu_Header");
    }
}
