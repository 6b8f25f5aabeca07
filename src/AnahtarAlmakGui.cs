/*
 * Draws a key icon in the upper left with a 0/1 or 1/1 counter. KeyIndex picks which saved
 * PlayerPrefs flags decide the count. GetKey sets KeyHave for the current session, and cases 0 and
 * 1 also take that into account.
 */
using UnityEngine;

public class AnahtarAlmakGui : MonoBehaviour
{
    private Rect position;
    private Rect position2;

    public Texture2D KeyTex;
    public bool KeyHave = false;
    /// <summary>
    /// 0 reads DownStairsKey, 1 reads ExitKey and 2 reads both. Any other value draws nothing.
    /// </summary>
    public int KeyIndex = 0;
    private string Empty = "0/1";
    private string Full = "1/1";

    // Start is called before the first frame update
    void Start()
    {
        // The rects are computed once from the screen size with integer division. At 1920x1080 the
        // icon sits at 32, 90 with size 147 by 72, and the text sits at 147, 90 with size 147 by
        // 83.
        position = new Rect((Screen.width / 60), (Screen.height / 12), (Screen.width / 13), (Screen.height / 15));
        position2 = new Rect((Screen.width / 13), (Screen.height / 12), (Screen.width / 13), (Screen.height / 13));
    }

    public void GetKey()
    {
        KeyHave = true;
    }

    public void OnGUI()
    {
        switch (KeyIndex)
        {
            case 0:
                // GetInt returns 0 for a key that was never saved, so without a saved flag the
                // counter shows 1/1 only after GetKey.
                if (PlayerPrefs.GetInt("DownStairsKey") != 1)
                {
                    GUI.DrawTexture(position, KeyTex);
                    if (KeyHave == false)
                    {
                        GUI.Label(position2, Empty);
                    }
                    else
                    {
                        GUI.Label(position2, Full);
                    }
                }
                else
                {
                    GUI.DrawTexture(position, KeyTex);
                    GUI.Label(position2, Full);
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("ExitKey") != 1)
                {
                    GUI.DrawTexture(position, KeyTex);
                    if (KeyHave == false)
                    {
                        GUI.Label(position2, Empty);
                    }
                    else
                    {
                        GUI.Label(position2, Full);
                    }
                }
                else
                {
                    GUI.DrawTexture(position, KeyTex);
                    GUI.Label(position2, Full);
                }
                break;
            // Case 2 ignores KeyHave and shows 1/1 when either ExitKey or DownStairsKey is saved
            // as 1.
            case 2:
                if (PlayerPrefs.GetInt("ExitKey") != 1)
                {
                    if (PlayerPrefs.GetInt("DownStairsKey") != 1)
                    {
                        GUI.DrawTexture(position, KeyTex);
                        GUI.Label(position2, Empty);
                    }
                    else
                    {
                        GUI.DrawTexture(position, KeyTex);
                        GUI.Label(position2, Full);
                    }
                }
                else
                {
                    GUI.DrawTexture(position, KeyTex);
                    GUI.Label(position2, Full);
                }
                break;
            default:
                break;
        }
    }
}
