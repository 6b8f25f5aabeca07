using UnityEngine;

/// <summary>
/// A one-time trap that shows Plane when something enters its trigger.
/// </summary>
public class ArkanaBakTuzakScript : MonoBehaviour
{
    public GameObject Plane;
    
    // Start is called before the first frame update
    void Start()
    {
        Plane.SetActive(false);
    }

    public void OnTriggerEnter()
    {
        Destroy(GetComponent<Collider>());
        Plane.SetActive(true);
        // Removes the collider and then this component, so the trap cannot fire again.
        Destroy(this);
    }

}
