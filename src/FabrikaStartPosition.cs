/*
 * On Awake, reads a saved start index. Index 1 moves this object to the object named
 * DonusBaslangic, turns it 180 degrees and saves 0, so the move happens once.
 */
using UnityEngine;

public class FabrikaStartPosition : MonoBehaviour
{
    public Vector3 BaslangicYeriVector;
    public int StartPositionIndex;
    private void Awake()
    {
        StartPositionIndex = PlayerPrefs.GetInt("StartPosition2Index");
        switch (StartPositionIndex)
        {
            // Index 0 and any other value keep the scene position.
            case 0:
                break;

            case 1:
                
                BaslangicYeriVector = GameObject.Find("DonusBaslangic").transform.position;
                this.transform.position = BaslangicYeriVector;
                this.transform.localRotation = Quaternion.Euler(0, 180, 0);
                PlayerPrefs.SetInt("StartPosition2Index", 0);
                break;
        }
        Debug.Log(BaslangicYeriVector);
    }
}
