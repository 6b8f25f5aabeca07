/*
 * Keeps this object alive across scene loads, starting when Start runs.
 */
using UnityEngine;

public class Dont : MonoBehaviour
{
	private void Start()
	{
		Object.DontDestroyOnLoad(gameObject);
	}
}
