/*
 * Handles picking up a collectible: GetItem plays the pickup sound, updates an outline, raises the
 * found-object count on KacısBolumleriKapı and destroys the object once the clip has played.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ToplanabilenNesneler : MonoBehaviour
{
    public bool Check;

    
    public GameObject Babası;

    bool Bikere;

    public bool TekilOutlineAcilacakMi;
    public cakeslice.Outline TekilOutlineObje;

    public bool AdetliOutlineAcilacakMi;
    public AdetliOutlineEffect AdetliOutlineObje;

    public void GetItem()
    {

        // Bikere makes pickup run once, and only while the parent's NesnelerinHareketi is open.
        if (!Bikere && Babası.GetComponentInParent<NesnelerinHareketi>().open)
        {
            Bikere = true;
            Check = true;

            GetComponent<AudioSource>().Play();

            // The single outline is toggled rather than just enabled; when both flags are set only
            // this branch runs.
            if (TekilOutlineAcilacakMi)
            {
                if(!TekilOutlineObje.enabled)
                {
                    TekilOutlineObje.enabled = true;
                }
                else
                {
                    TekilOutlineObje.enabled = false;
                }
            }
            else if(AdetliOutlineAcilacakMi)
            {
                AdetliOutlineObje.AdetArttir();
            }




            if (Check && Babası.GetComponentInParent<NesnelerinHareketi>().open)
            {

                KacısBolumleriKapı.BulunanObjeSayisiniArttir();
                StartCoroutine(Delay());

            }
        }
    }

    /// <summary>
    /// Waits the clip's length so the sound finishes before Destroy removes the AudioSource along
    /// with the object.
    /// </summary>
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        Destroy(gameObject);
    }
}
