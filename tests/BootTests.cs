/*
 * Checks that the loading behaviour keeps scene 0 active for 1.9 seconds and has switched to build
 * index 1 by 2.2 seconds.
 */
using StandIn;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void BootSceneLoadsTheMainMenuAfterTwoSeconds()
    {
        Obj().AddComponent<loading>();
        Host.Run(1.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Host.Run(0.3f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
