using UnityEngine;

/// <summary>
/// A menu panel. Opening and closing play its Animator's open/close animation through the bool
/// "IsOpen".
/// </summary>
public class Menu : MonoBehaviour
{
    public bool IsOpen
    {
        get { return GetComponent<Animator>().GetBool("IsOpen"); }
        set { GetComponent<Animator>().SetBool("IsOpen", value); }
    }
}
