/*
 * On trigger entry, hides DuranKiz, Player and Controls, shows OdayaGiris and Suruklenme, and
 * starts two independent coroutines. One hides those two objects again and enables script near the
 * end of the animation, and the other activates AudioSource after 15 seconds.
 */
using UnityEngine;

public class ActiveScript : MonoBehaviour
{
	public KizimizOlum script;

	public GameObject DuranKiz;

	public GameObject OdayaGiris;

	public GameObject Suruklenme;

	public Animator SuruklenmeAnim;

	public GameObject Player;

	public GameObject Controls;

	public GameObject AudioSource;

	public void OnTriggerEnter()
	{
		DuranKiz.SetActive(false);
		Player.SetActive(false);
		Controls.SetActive(false);
		OdayaGiris.SetActive(true);
		Suruklenme.SetActive(true);
		StartCoroutine(KurtulmaAnimDelay());
		StartCoroutine(SoundDelay());
	}

	private System.Collections.IEnumerator KurtulmaAnimDelay()
	{
		// Waits for the length of the controller's first clip minus 0.5 s, so a 4 s clip waits 3.5
		// s and the objects hide just before the clip ends.
		yield return new WaitForSeconds(SuruklenmeAnim.runtimeAnimatorController.animationClips[0].length - 0.5f);
		OdayaGiris.SetActive(false);
		Suruklenme.SetActive(false);
		script.enabled = true;
	}

	private System.Collections.IEnumerator SoundDelay()
	{
		yield return new WaitForSeconds(15f);
		AudioSource.SetActive(true);
	}
}
