/*
 * Turns this object toward the player and moves it closer while within SeekRange, stopping at
 * FollowDistance. Once the yaw difference to the player falls between 140 and 220, it enables the
 * Animator, then the AudioSource half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FollowPlayer : MonoBehaviour
{
    public float SeekRange;
    public GameObject Player;
    private Vector3 direction;
    public float Speed;
   public float FollowDistance;
    public float AngleDiffrence;
    private bool TekCıglık;
    private Animator Animator_;
    private AudioSource SesKaynak;
    private void Start()
    {
        Animator_ = GetComponent<Animator>();
        SesKaynak = GetComponent<AudioSource>();
    }
    private void Update()
    {
        direction = this.transform.position - Player.transform.position;
        if (Vector3.Distance(Player.transform.position, this.transform.position) <= SeekRange)
        {
            direction = this.transform.position - Player.transform.position;
            direction.y = 0;
            // direction points from the player to this object, so LookRotation faces away.
            // Translate along negative local z therefore moves toward the player.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(direction), 0.1f);
            if (direction.magnitude > FollowDistance)
            {
                this.transform.Translate(0, 0, -Speed);
            }
        }
        // For example, a yaw of 0 here and 0 on the player gives -(0-180-0) = 180, inside the
        // window.
        AngleDiffrence = -(transform.localEulerAngles.y-180 - Player.transform.localEulerAngles.y);
        // TekCıglık latches so the animation and delayed sound start only once.
        if (AngleDiffrence <= 220 && AngleDiffrence >= 140 && !TekCıglık)
        {
            Animator_.enabled=true;
            StartCoroutine(Delay());
            TekCıglık = true;
        }
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        SesKaynak.enabled=true;
    }
}
