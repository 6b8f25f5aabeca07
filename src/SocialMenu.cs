/*
 * Exposes an OpenURL entry point that takes an index; its body does nothing.
 */
using UnityEngine;

public class SocialMenu : MonoBehaviour
{
    public void OpenURL(int Index)
    {
    }
}
