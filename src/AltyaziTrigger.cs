/*
 * Shows the localized line Subtitle13 in the bottom-center box once something enters this trigger,
 * and hides it about five seconds later. The collider is destroyed on entry, so the trigger fires
 * only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AltyaziTrigger : MonoBehaviour
{
    public bool TriggerEnter;
    public string TriggerNote;
    public Font myFont;

    // Start is called before the first frame update
    void Start()
    {
        TriggerNote = Language.Get("Subtitle13");
    }

    public void OnTriggerEnter()
    {
        TriggerEnter = true;

        Destroy(GetComponent<Collider>());
    }

    private void OnGUI()
    {
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.contentColor = Color.white;
        GUI.skin.font = myFont;
        GUI.skin.label.fontSize = Screen.height / 15;

        if (TriggerEnter)
        {
            GUI.Label(new Rect((Screen.width / 2) - (Screen.width / 4), Screen.height / 1.2f - (Screen.height / 4), Screen.width / 2, Screen.height / 2), TriggerNote);
            // Every OnGUI pass while the flag is set starts another Delay. The first one to finish
            // clears the flag, five seconds after the first draw.
            StartCoroutine(Delay(5));
        }
    }

    IEnumerator Delay(float Value)
    {
        yield return new WaitForSeconds(Value);
        TriggerEnter = false;
    }

}
