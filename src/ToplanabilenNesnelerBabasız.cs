/*
 * Handles a one-time pickup: it plays the object's sound, either toggles one outline or raises a
 * counted outline, adds to the found-object count, then destroys the object once the sound ends.
 */
using UnityEngine;
using System.Collections;

public class ToplanabilenNesnelerBabasız : MonoBehaviour
{
    public bool Check;

    public bool TekilOutlineAcilacakMi;
    public cakeslice.Outline TekilOutlineObje;

    public bool AdetliOutlineAcilacakMi;
    public AdetliOutlineEffect AdetliOutlineObje;

    public void GetItem()
    {

        // Check doubles as the once-only guard.
        if (!Check)
        {
            Check = true;

            GetComponent<AudioSource>().Play();

            // The single-outline branch wins, so if both flags are set the counted outline is
            // never raised.
            if (TekilOutlineAcilacakMi)
            {
                // Toggled rather than set, so a pickup turns an already-visible outline off.
                if (!TekilOutlineObje.enabled)
                {
                    TekilOutlineObje.enabled = true;
                }
                else
                {
                    TekilOutlineObje.enabled = false;
                }
            }
            else if (AdetliOutlineAcilacakMi)
            {
                AdetliOutlineObje.AdetArttir();
            }


            // Always counted; no parent condition applies here, unlike ToplanabilenNesneler.
            KacisBolumleriItemGecme.BulunanObjeSayisiniArttir();

            StartCoroutine(Delay());

        }
    }

    IEnumerator Delay()
    {
        // Destruction waits for the pickup sound to end.
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        Destroy(gameObject);
    }
}
