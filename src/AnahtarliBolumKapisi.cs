/*
 * A door that opens only once enough objects have been counted. BulunanObjeSayisiniArttir raises a
 * static count shared by every door. KapıyıAc compares that count with GerekliObjeSayisi: if it is
 * high enough, it plays sesler[0], sets open and can enable an outline; otherwise it plays
 * sesler[1] and shows a localized error for up to 10 s. Update then turns the door toward its
 * target rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using cakeslice;

public class AnahtarliBolumKapisi : MonoBehaviour
{
    public string HataMesajı;
    private bool HataMesajıGoster;

    public int GerekliObjeSayisi;

    public static int BulunanObjeSayisi;
    public AudioClip[] sesler;
    public AudioSource audio;

    public Font myFont;

    public bool open = false;
    public bool TekilOutlineAcilacakMi;
    public Outline TekilOutlineObje;

    public float DoorOpenAngle = 90.0f;
    public float smooth = 2.0f;
    public bool once = true;

    void Start()
    {
        audio = GetComponent<AudioSource>();
        // The count is static, so each door's Start resets it for every door.
        BulunanObjeSayisi = 0;

        HataMesajı = Language.Get("EksikAnahtar_Note");
    }

    public static void BulunanObjeSayisiniArttir()
    {
        BulunanObjeSayisi++;

        Debug.Log(BulunanObjeSayisi);
    }

    public void KapıyıAc()
    {
        if (GerekliObjeSayisi <= BulunanObjeSayisi)
        {
            // sesler needs at least two clips: index 0 for opening and index 1 for refusal.
            audio.clip = sesler[0];
            audio.Play();
            open = true;

            if(TekilOutlineAcilacakMi == true)
            {
                TekilOutlineObje.enabled = true;
            }
        }
        else
        {
            audio.clip = sesler[1];
            audio.Play();
            HataMesajıGoster = true;
        }
    }

    void Update()
    {
        if (open && once)
        {
            Quaternion targetRotation = Quaternion.Euler(270, DoorOpenAngle, 0);
            // Slerp by smooth times the frame time moves a fixed share of the remaining angle each
            // frame. With smooth 2 at 60 fps that share is about 3.3%, so the door slows as it
            // closes in.
            transform.localRotation = Quaternion.Slerp(transform.localRotation, targetRotation, smooth * Time.deltaTime);

            if (transform.localRotation == Quaternion.Euler(270, 90, 0))
            {
                once = false;
            }
        }
    }

    private void OnGUI()
    {
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.contentColor = Color.white;
        GUI.skin.font = myFont;
        GUI.skin.label.fontSize = Screen.height / 15;

        if (HataMesajıGoster)
        {
            GUI.Label(new Rect((Screen.width / 2) - (Screen.width / 4), (Screen.height / 1.2f) - (Screen.height / 4), Screen.width / 2, Screen.height / 2), HataMesajı);

            StartCoroutine(Delay());
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(10);
        if(HataMesajıGoster)
        {
            HataMesajıGoster = false;
        }
    }
}
