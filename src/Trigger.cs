/*
 * Keeps an Animator off until something enters the trigger, then starts it.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
    public Animator anim;
    void Start ()
    {
        anim.enabled = false;   
    }
    public void OnTriggerEnter()
    {
        Destroy(GetComponent<Collider>());
        anim.enabled = true;
    }
}
