using UnityEngine;

/// <summary>
/// A container, a drawer or cupboard, that holds pickups; ToplanabilenNesneler counts an item only
/// while it is open.
/// </summary>
public class NesnelerinHareketi : MonoBehaviour
{
    public bool open;
    public Animator Animator_;

    /// <summary>
    /// The player's tap opens or closes it and plays the matching animation.
    /// </summary>
    public void ChangeOpenStatus()
    {
        open = !open;
        Animator_.SetBool("IsTrue", open);
    }
}
