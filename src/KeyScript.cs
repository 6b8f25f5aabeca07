/*
 * Records a key pickup and keeps a collected key from reappearing. Start destroys the key if
 * PlayerPrefs already marks it taken. GetKey sets Check and toggles the outline, and the next
 * Update saves the flag, calls GetKey on the Player's AnahtarAlmakGui and destroys the key.
 */
using UnityEngine;

public class KeyScript : MonoBehaviour
{
    public int KeyIndex; //0 yer altı anahtarı, 1 bahçe anahtarı

    public bool Check; //turn-up stairsi çalıştırmak için

    public bool TekilOutlineAcilacakMi; //eğer turn-up stairse toplanabiliyorsak outlinesi kapanacağı için tekil anahtar olarak kapatıp açmak gerekiyou
    public cakeslice.Outline TekilOutlineObje;

    void Start()
    {
        if (KeyIndex == 0)
        {
            if(PlayerPrefs.GetInt("DownStairsKey") == 1)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            // A KeyIndex other than 0 or 1 is never destroyed here, and once checked it does
            // nothing in Update.
            if(KeyIndex == 1 && PlayerPrefs.GetInt("ExitKey") == 1)
            {
                Destroy(gameObject);
            }
        }
    }

    public void GetKey()
    {
        Check = true;
        if (TekilOutlineAcilacakMi)
        {
            // This toggles rather than forcing the outline on, so two calls before the next Update
            // leave it as it was.
            if(!TekilOutlineObje.enabled)
            {
                TekilOutlineObje.enabled = true;
            }
            else
            {
                TekilOutlineObje.enabled = false;
            }
        }
    }

    void Update()
    {
        if(Check)
        {
            if (KeyIndex==0)
            {
                PlayerPrefs.SetInt("DownStairsKey", 1);
                GameObject.Find("Player").GetComponent<AnahtarAlmakGui>().GetKey();
                Destroy(gameObject);
            }
            else
            {
                if(KeyIndex == 1)
                {
                    PlayerPrefs.SetInt("ExitKey", 1);
                    GameObject.Find("Player").GetComponent<AnahtarAlmakGui>().GetKey();
                    Destroy(gameObject);
                }
            }
        }
    }
}
