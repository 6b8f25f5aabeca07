using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Disabled in the level; enabled when the level is finished, it saves the level reached by build
/// index, as KacisBolumleriItemGecme.BolumuGec does.
/// </summary>
public class CurrentLevelControlUnit : MonoBehaviour
{
    public int LevelSelectButtonIndex;

    void Start()
    {
        int buildIndex = SceneManager.GetActiveScene().buildIndex;

        if (buildIndex >= 0 && buildIndex <= 12) //curentlevel 1-12 (0-12) arasıysa
        {
            PlayerPrefs.SetInt("CurrentLevel", LevelSelectButtonIndex);
        }

        if (buildIndex >= 13 && buildIndex <= 22) //Kabus 1-10 (13-22) arasıysa
        {
            PlayerPrefs.SetInt("KabusCurrentLevel", LevelSelectButtonIndex);
        }

        if (buildIndex >= 23 && buildIndex <= 32) //Kaçış 1-10 (23-32) arasıysa
        {
            PlayerPrefs.SetInt("KacisCurrentLevel", LevelSelectButtonIndex);
        }

        PlayerPrefs.SetInt("IsThereSave", 1);
    }
}
