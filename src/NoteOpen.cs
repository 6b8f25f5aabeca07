/*
 * Shows a note's texture on screen through immediate-mode GUI, with a localized back button.
 * ChangeOpenStatus opens the note when it is closed and OpenAble is set. OnGUI draws it while open
 * and clears OpenAble, and Gecikme sets OpenAble again after six seconds, which spaces out
 * reopening. The first viewing uses a smaller layout; closing it clears FirstOpen, so later
 * viewings use the larger one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


[RequireComponent(typeof(AudioSource))]
public class NoteOpen : MonoBehaviour
{

    public bool open;
    public bool OpenAble;
    public Texture aTexture;
    AudioSource audio;
    public bool FirstOpen=true;
    Vector3 EskiYer = new Vector3();
    private string BackButtonHeaader;
    GUIStyle guiStyle = new GUIStyle();

    void Start()
    {
        // The note shown is the main texture of this object's own material.
        aTexture = GetComponent<Renderer>().material.mainTexture;
        // Font size scales with screen width through integer division; a 1920-pixel-wide screen
        // gives 96.
        guiStyle.fontSize = Screen.width / 20;
        guiStyle.normal.textColor = Color.black;
        guiStyle.alignment = TextAnchor.MiddleCenter;
        audio = GetComponent<AudioSource>();
        BackButtonHeaader = Language.Get("RetunButton_Header");

    }

    public void ChangeOpenStatus()
    {
        if (open == false)
        {
            if (OpenAble == true)
            {
                audio.Play();
                open = true;
            }

        }
        
    }

    public void OnGUI()
    {
        if (open ==true)
        {
            if(FirstOpen==true)
            {

              // OnGUI runs at least once per frame while the note is open, so a new Gecikme starts
              // on every call. OpenAble stays false until one of the pending coroutines finishes
              // after the note closes.
              OpenAble = false;

                StartCoroutine(Gecikme());
                // Width is w/2.8 and x is w/2 − w/5.6, which is half that width, so the texture is
                // centred horizontally and vertically. On 1920×1080 this gives about 686×900 at
                // (617, 90).
                GUI.DrawTexture(new Rect((Screen.width / 2) - (Screen.width / 5.6f), Screen.height / 2 - Screen.height /2.4f,Screen.width / 2.8f, Screen.height / 1.2f), aTexture, ScaleMode.StretchToFill,true, 10.0f);
                if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 12, Screen.height - Screen.height / 5, Screen.width / 6, Screen.height / 8), BackButtonHeaader, guiStyle))
                {
                    audio.Play();
                    open = false;
                    FirstOpen = false;

                }
            }
           
            else 
            {
                OpenAble = false;
                StartCoroutine(Gecikme());
                // The later layout is likewise centred: it is half the screen wide and h/1.1 tall.
                GUI.DrawTexture(new Rect((Screen.width / 2) - (Screen.width / 4), Screen.height / 2 - Screen.height / 2.2f, Screen.width / 2, Screen.height / 1.1f), aTexture, ScaleMode.StretchToFill, true, 10.0f);
                if (GUI.Button(new Rect((Screen.width / 2 - Screen.width /16) , Screen.height - Screen.height / 5, Screen.width/10, Screen.height / 8), BackButtonHeaader, guiStyle))
                {
                    audio.Play();
                    open = false;
                    StartCoroutine(Gecikme());

                }
            }

        }
        
    }

    IEnumerator Gecikme()
    {      
        yield return new WaitForSeconds(6);
        OpenAble = true;
    }
}
