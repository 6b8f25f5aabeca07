/*
 * Swaps two objects on trigger entry: pickup starts shown and pickup1 hidden, and entering
 * reverses them.
 */
using UnityEngine;

public class ArabaSilTrigger : MonoBehaviour
{
    public GameObject pickup;
    public GameObject pickup1;

    void Start()
    {
        pickup.SetActive(true);
        pickup1.SetActive(false);
    }
    public void OnTriggerEnter()
    {
        pickup.SetActive(false);
        pickup1.SetActive(true);
    }
}
