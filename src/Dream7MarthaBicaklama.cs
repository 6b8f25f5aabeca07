/*
 * Runs a scripted scene once enough items have been collected, by comparing a shared static
 * counter with GerekliObjeSayisi when MarthayıBıcakla is called. On success it disables the
 * visible control set and hides the player. It swaps Martha's idle animator for this object's
 * Animator and starts timed coroutines that play four clips. After 15 seconds they show
 * SplashScreen, freeze time and store LevelSelectButtonIndex under KabusCurrentLevel. Otherwise a
 * localized message is drawn through OnGUI for about ten seconds.
 */
using UnityEngine;
using System.Collections;

public class Dream7MarthaBicaklama : MonoBehaviour
{
    public string HataMesajı;
    bool HataMesajıGoster;
    public int GerekliObjeSayisi;
    /// <summary>
    /// Static, so item scripts can raise it through BulunanObjeSayisiniArttir without a reference;
    /// Start sets it to 0 when the scene begins.
    /// </summary>
    public static int BulunanObjeSayisi;
    public AudioClip[] sesler;
    public AudioSource SesKaynagı1;
    public AudioSource SesKaynagı2;
    public AudioSource SesKaynagı3;
    public Font myFont;
    public Animator MarthaIdleAnim;
    public GameObject Player;

    private GameObject BitisButtonlariPanel;
    private UnityEngine.UI.Button DevamButtonu;
    public int LevelSelectButtonIndex;

    Transform Controls;

    public GameObject SettingButton;
    public GameObject SplashScreen;

    void Start()
    {
        BulunanObjeSayisi = 0;
        HataMesajı = Language.Get("EksikNesne_Note");
        // Requires an object named Controls whose first child holds two ETCJoystick objects and
        // whose second holds two ETCDPad objects.
        Controls = GameObject.Find("Controls").GetComponent<Transform>();
    }
    public static void BulunanObjeSayisiniArttir()
    {
        BulunanObjeSayisi++;
        Debug.Log(BulunanObjeSayisi);
    }
    public void MarthayıBıcakla()
    {
        if (GerekliObjeSayisi <= BulunanObjeSayisi)
        {
            // Only the first active control set is disabled; if neither is active, input stays
            // enabled.
            if (Controls.GetChild(0).gameObject.activeSelf == true)
            {
                Controls.GetChild(0).GetChild(0).GetComponent<ETCJoystick>().enabled = false;
                Controls.GetChild(0).GetChild(1).GetComponent<ETCJoystick>().enabled = false;
            }
            else if (Controls.GetChild(1).gameObject.activeSelf == true)
            {
                Controls.GetChild(1).GetChild(0).GetComponent<ETCDPad>().enabled = false;
                Controls.GetChild(1).GetChild(1).GetComponent<ETCDPad>().enabled = false;
            }

            Player.SetActive(false);
            MarthaIdleAnim.enabled = false;
            GetComponent<Animator>().enabled = true;
            StartCoroutine(Ses1Delay());
            StartCoroutine(Ses2Delay());
            StartCoroutine(Ses3Delay());
            StartCoroutine(Ses4Delay());
            StartCoroutine(BitisDelay());
        }
        else
        {
            HataMesajıGoster = true;
        }
    }
    void OnGUI()
    {
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.contentColor = Color.white;
        GUI.skin.font = myFont;
        GUI.skin.label.fontSize = Screen.height / 15;

        if (HataMesajıGoster == true)
        {
            GUI.Label(new Rect(Screen.width / 2 - Screen.width / 4, Screen.height / 1.2f - Screen.height / 4, Screen.width / 2, Screen.height / 2), HataMesajı);
            // A new HataMesajıDelay starts on every OnGUI call while the message shows, and the
            // earliest one to finish hides it.
            StartCoroutine(HataMesajıDelay());
        }
    }
    IEnumerator HataMesajıDelay()
    {
        yield return new WaitForSeconds(10);

        if (HataMesajıGoster == true)
        {
            HataMesajıGoster = false;
        }
    }

    /// <summary>
    /// All four clip coroutines count from the same call, so clips play at 2.3, 3, 3.05 and 9
    /// seconds, and sesler needs four entries.
    /// </summary>
    IEnumerator Ses1Delay()
    {
        yield return new WaitForSeconds(2.3f);
        SesKaynagı1.clip = sesler[0];
        SesKaynagı1.Play();
    }
    IEnumerator Ses2Delay()
    {
        yield return new WaitForSeconds(3f);
        SesKaynagı2.clip = sesler[1];
        SesKaynagı2.Play();


    }
    IEnumerator Ses3Delay()
    {
        yield return new WaitForSeconds(3.05f);
        SesKaynagı3.clip = sesler[2];
        SesKaynagı3.Play();
    }
    IEnumerator Ses4Delay()
    {
        yield return new WaitForSeconds(9f);
        // Reuses SesKaynagı2, cutting off sesler[1] if it is still playing at 9 seconds.
        SesKaynagı2.clip = sesler[3];
        SesKaynagı2.Play();
    }
    IEnumerator BitisDelay()
    {

        // WaitForSeconds uses scaled time, so this wait stretches if timeScale is lowered first.
        yield return new WaitForSeconds(15f);

        SplashScreen.SetActive(true);
        Time.timeScale = 0;

        // Time stays frozen after this; other code has to restore timeScale.
        PlayerPrefs.SetInt("KabusCurrentLevel", LevelSelectButtonIndex);

    }

}
