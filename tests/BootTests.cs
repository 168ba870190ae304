/*
 * Drives one fresh launch from the Splash scene through Story into Game. It checks that the first
 * run records the story as seen. It also checks that building the Game scene makes GameControl
 * pick guardian 1, grant the gift, stamp LastTime, show the main menu and, after a few seconds,
 * play the main BGM.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void SplashLoadsStoryOnFirstRunThenGameAndGameControlSetsTheFirstGuardian()
    {
        SceneManager.LoadSceneAsync("Splash");
        EngineHost.Step();
        // Each scene switch is followed by BuildLoading and a timed run: Story is reached after
        // about 5 s, and Game after a further 15 s.
        GameScene.BuildLoading();
        EngineHost.Run(5.1f);
        Assert.Equal("Story", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Initial Set")); // kept across loads
        GameScene.BuildLoading();
        EngineHost.Run(15.1f);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("StoryViewed"));

        GameObject cam = GameScene.Build();
        EngineHost.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentPlayer"));
        Assert.True(GameControl.youHaveGift);
        Assert.NotEqual("", PlayerPrefs.GetString("LastTime"));
        Assert.NotNull(GameObject.Find("UI Main(Clone)"));
        EngineHost.Run(3);
        Assert.Equal("Main BGM", cam.GetComponent<MusicControl>().bgmAudioSource.clip.name);
    }
}
