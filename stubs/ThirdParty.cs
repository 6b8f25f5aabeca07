// Stand-ins for the third-party behaviours that the scripts switch on and off: cakeslice.Outline
// (the outline effect), ETCJoystick and ETCDPad (the on-screen controls) and
// UnityStandardAssets.ImageEffects.Blur. They are drawn by the renderer and are not rebuilt: only
// their `enabled` is used.
using UnityEngine;

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class Blur : MonoBehaviour
    {
    }
}

public class ETCJoystick : MonoBehaviour
{
}

public class ETCDPad : MonoBehaviour
{
}
