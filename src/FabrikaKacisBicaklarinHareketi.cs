/*
 * Handles a one-time pickup: the first GetItem call plays the attached sound and raises the
 * found-object count, plus the outline counter when enabled. Once the clip ends, it sets the
 * animator's IsTrue flag and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FabrikaKacisBicaklarinHareketi : MonoBehaviour { 
    public Animator Animator_;
    public bool Check;
    private bool Bikere;
    public bool AdetliOutlineAcilacakMi;
    public AdetliOutlineEffect AdetliOutlineObje;
    public void GetItem()
    {
        // Bikere latches on the first call, so repeated calls never count twice.
        if (!Bikere)
        {
            Bikere = true;
            Check = true;
            GetComponent<AudioSource>().Play();
            if (Check)
            {
                if (AdetliOutlineAcilacakMi == true)
                {
                    AdetliOutlineObje.AdetArttir();
                }
                KacısBolumleriKapı.BulunanObjeSayisiniArttir();
                StartCoroutine(Delay());
            }
        }
    }
    IEnumerator Delay()
    {
        // Waiting one clip length lets the sound finish before Destroy removes its AudioSource.
        yield return new WaitForSeconds(this.GetComponent<AudioSource>().clip.length);
        Animator_.SetBool("IsTrue", true);
        Destroy(this.gameObject);
    }
}
