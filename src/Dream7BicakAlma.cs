/*
 * Handles picking up a single item. The counter text on ObjeToplamUI starts at 0/1. The first
 * GetItem call plays this object's sound, raises the shared count in Dream7MarthaBicaklama, shows
 * 1/1 and destroys the object after the clip's length.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Dream7BicakAlma : MonoBehaviour
{

    public bool Check;
    bool Bikere;

    void Start()
    {

        GameObject.Find("ObjeToplamUI").GetComponent<Text>().text = "0/1";

    }

    public void GetItem()
    {

        // Bikere makes every later call do nothing.
        if (Bikere == false)
        {
            Bikere = true;
            Check = true;

            AudioSource SesKaynagiBicakKalktigindaOynat = GetComponent<AudioSource>();
            SesKaynagiBicakKalktigindaOynat.Play();

            if (Check == true)
            {
                Dream7MarthaBicaklama.BulunanObjeSayisiniArttir();
                GameObject.Find("ObjeToplamUI").GetComponent<Text>().text = 1 + "/1";
                StartCoroutine(Delay());
            }
        }
    }
    IEnumerator Delay()
    {
        // Needs the AudioSource to have a clip assigned.
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        Destroy(this.gameObject);
    }

}
