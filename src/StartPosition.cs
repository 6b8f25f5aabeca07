/*
 * Places the object it sits on at a spawn point chosen by the StartPositionIndex value saved in
 * PlayerPrefs, read once in Start.
 */
using UnityEngine;

public class StartPosition : MonoBehaviour
{
    public Vector3 BaslangicYeriVector;

  
    public int StartPositionIndex;
    
    // Use this for initialization
    void Start()
    {
        StartPositionIndex = PlayerPrefs.GetInt("StartPositionIndex");

        // Index 0, a missing key (GetInt returns 0) or any unlisted value leaves the scene's own
        // placement; cases 1 and 2 copy a named marker's position, set a fixed yaw and reset the
        // key to 0, so the override lasts one load.
        switch (StartPositionIndex)
        {
            case 0:

                break;
            case 1:
                BaslangicYeriVector = GameObject.Find("UstKatKapisiYeri").transform.position;
                gameObject.transform.position = BaslangicYeriVector;
                gameObject.transform.localRotation = Quaternion.Euler(0, 270, 0);
                PlayerPrefs.SetInt("StartPositionIndex", 0);
                break;
            case 2:
                BaslangicYeriVector = GameObject.Find("BodrumKapisiYeri").transform.position;
                gameObject.transform.position = BaslangicYeriVector;
                gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
                PlayerPrefs.SetInt("StartPositionIndex", 0);
                break;
        }



    }
}
