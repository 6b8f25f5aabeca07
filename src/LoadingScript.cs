using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The splash screen that starts a level from the menu.
/// </summary>
public class LoadingScript : MonoBehaviour
{
    /// <summary>
    /// Build index 0 is the boot scene, so level LevelIndex is build index LevelIndex + 1, as in
    /// MiniLoading.
    /// </summary>
    public void LevelİndexSelect(int LevelIndex)
    {
        SceneManager.LoadScene(LevelIndex + 1);
    }
}
