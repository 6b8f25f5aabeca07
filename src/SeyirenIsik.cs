/*
 * Toggles a light object on and off at random whole-second intervals.
 */
using UnityEngine;

public class SeyirenIsik : MonoBehaviour
{
    public float blinkFrequency;
    private void Start()
    {
        // The integer overload excludes its upper bound, so the first toggle comes after 0 to 4
        // seconds.
        blinkFrequency = Random.Range(0, 5);
    }
    public GameObject myLight;
    private void Update()
    {
        blinkFrequency -= Time.deltaTime;
        if (blinkFrequency<=0)
        {
            if (!myLight.activeSelf)
            {
                myLight.SetActive(true);
            }
            else
            {
                myLight.SetActive(false);
            }
            // Later waits are 1, 2 or 3 seconds.
            blinkFrequency = Random.Range(1, 4);
        }
    }

}
