/*
 * On entering a trigger, enables the SiradakiLevel component, shows the end-of-level button panel
 * and freezes the game by setting timeScale to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrmanNextLevel : MonoBehaviour
{
    public GameObject SplashScreen;
    public GameObject BitisButtonlariPanel;
    private Button DevamButtonu;
    public CurrentLevelControlUnit SiradakiLevel;

    public void OnTriggerEnter()
    {
        SiradakiLevel.enabled = true;

        BitisButtonlariPanel.SetActive(true);
        Time.timeScale = 0f;


    }

   

}
