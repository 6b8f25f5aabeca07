using UnityEngine;
using UnityEngine.UI;

public class ArkanaBakTuzakScript2 : MonoBehaviour
{
    public GameObject Plane;
    public GameObject Note;
    // Start is called before the first frame update
    void Start()
    {
        // Finds the object named "20"; GameObject.Find only returns active objects.
        Note = GameObject.Find("20");
    }

    public void OnTriggerEnter()
    {
        // Removing the collider makes the trap fire once; it hides both Plane and Note.
        Destroy(GetComponent<Collider>());
        Plane.SetActive(false);
        Note.SetActive(false);
    }

}
