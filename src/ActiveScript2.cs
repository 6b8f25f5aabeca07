/*
 * On Start, restores normal time scale, then after a fixed 6.14 seconds enables script and hides
 * Giris.
 */
using UnityEngine;

public class ActiveScript2 : MonoBehaviour
{
	public KarimizOlum script;

	public Animator GirisAnim;

	public GameObject Giris;

	public void Start()
	{
		Time.timeScale = 1f;
		StartCoroutine(KurtulmaAnimDelay());
	}

	private System.Collections.IEnumerator KurtulmaAnimDelay()
	{
		yield return new WaitForSeconds(6.14f);
		script.enabled = true;
		Giris.SetActive(false);
	}
}
