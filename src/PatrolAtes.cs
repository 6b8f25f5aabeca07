/*
 * Walks an object around the loop of Nodes and kills the player on contact. Update steers toward
 * the current node while Patrol_ is set and time runs at scale 1. PatrolOff and PatrolOn let
 * another script pause patrolling. Touching the object named "Player" starts a death sequence:
 * OnGUI shows the burned message and blurs the camera while Die is set, then Delay clears Die and
 * opens the dead panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class PatrolAtes : MonoBehaviour
{
    public bool Patrol_;
    Vector3 direction;
    public Transform[] Nodes;
    public int NodeIndex;
    public float PatrolSpeed;
    AudioSource SesKaynagı;

    public TumReklamlarınKombini CallAds;
    public GameObject DeadPanel;
    public GameObject SettingButton;
    public GameObject Controls;
    public bool Die;
    string DieNote;
    GUIStyle LabelGuiStyle = new GUIStyle();
    public Font myFont;

    public GameObject PlayerMainCamera;

    private void Start()
    {
        SesKaynagı = GetComponent<AudioSource>();
        LabelGuiStyle.fontSize = Screen.height / 10;
        LabelGuiStyle.normal.textColor = Color.white;
        LabelGuiStyle.font = myFont;
        LabelGuiStyle.alignment = TextAnchor.MiddleCenter;
        DieNote = Language.Get("Burned_Note");
    }

    // Update is called once per frame
    void Update()
    {
        

        if (Patrol_==true && Time.timeScale==1)
        {
    
            // direction points away from the node, so LookRotation faces away and the negative-Z
            // Translate below moves back toward it. A Slerp factor of 1 turns instantly, and the
            // speed is a per-frame distance not scaled by deltaTime.
            direction = transform.position - Nodes[NodeIndex].position;
            direction.y = 0;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 1f);

            if (direction.magnitude > 1)
            {
                transform.Translate(0, 0, -PatrolSpeed);

            }
            else
            {
                // Once within one unit horizontally, the next node is taken, wrapping from the
                // last back to 0.
                if (NodeIndex == Nodes.Length - 1)
                {
                    NodeIndex = 0;
                }
                else
                {
                    NodeIndex++;
                }
            }
        }

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Player")
        {
            SesKaynagı.enabled = true;
            Die = true;
            SettingButton.GetComponent<Image>().enabled = false;
            Controls.SetActive(false);
            // Removing this object's collider stops the trigger from firing a second time.
            Destroy(GetComponent<Collider>());
        }

    }

    public void PatrolOff()
    {
        Patrol_ = false;
    }

    public void PatrolOn()
    {
        Patrol_ = true;
    }

    private void OnGUI()
    {
        if (Die == true)
        {
            // Width w/19.2 with offset w/38.4 centres the label. On 1920×1080 it is a 100×50 box
            // at (910, 515) with 108-pixel text.
            GUI.Label(new Rect(Screen.width / 2 - Screen.width / 38.4f, Screen.height / 2 - Screen.height / 43.2f, Screen.width / 19.2f, Screen.height / 21.6f), DieNote, LabelGuiStyle);
            SettingButton.GetComponent<Image>().enabled = false;
            // One Delay starts on each OnGUI call while Die holds; the first to finish clears Die,
            // which stops further starts.
            StartCoroutine(Delay());
            PlayerMainCamera.GetComponent<Blur>().enabled = true;
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(3);

        if (Die == true)
        {
            Die = false;
        }

        // The panel is activated before the GameObject.Find calls because Find only returns active
        // objects, so the button texts inside it can be reached.
        DeadPanel.SetActive(true);
        GameObject.Find("RetryButtonText").GetComponent<Text>().text = Language.Get("Retry_Note");
        GameObject.Find("BackToMainMenuButtonText").GetComponent<Text>().text = Language.Get("BackToMainMenu_Header");
    }


}
