/*
 * Loads the scene at build index 1 two seconds after Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{
	private void Start()
	{
		Invoke("load", 2f);
	}

	private void load()
	{
		SceneManager.LoadScene(1);
	}
}
