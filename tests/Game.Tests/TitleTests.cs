/*
 * These tests drive the title scene through a Play helper. It loads a scene, runs scripted steps
 * such as presses, toggles and waits, and returns their text output. Each test starts from
 * "TitleScene" and checks page browsing, saved toggles, the start sequence, the volume cutoff for
 * sound and the standalone title effects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    /// <summary>
    /// A letter counts as falling when its Rigidbody is not kinematic. Every object tagged "title"
    /// must match the expected state, and Assert.All also passes when none are found.
    /// </summary>
    static void AssertLettersFall(bool fall)
    {
        Assert.All(GameObject.FindGameObjectsWithTag("title"), letter => Assert.Equal(fall, !letter.GetComponent<Rigidbody>().isKinematic));
    }

    [Fact]
    public void BrowsingShowsOnlyTheCurrentPageAndWrapsBothWays()
    {
        Play.Begin("TitleScene");
        // Left from the first page wraps to the last page, 11. Right then wraps back to 1 and
        // advances to 2. Only one SceneName text may be enabled at a time.
        Play.Run("press TitleController.OnLeftButton");
        Assert.Equal(new[] { "SceneName11" }, Play.EnabledTexts("SceneName"));
        Play.Run("press TitleController.OnRightButton");
        Assert.Equal(new[] { "SceneName1" }, Play.EnabledTexts("SceneName"));
        Play.Run("press TitleController.OnRightButton");
        Assert.Equal(new[] { "SceneName2" }, Play.EnabledTexts("SceneName"));
    }

    [Fact]
    public void TheTogglesAreSavedOnStartAndRestoredOnTheTitle()
    {
        Play.Begin("TitleScene");
        // Pressing start writes both toggles to PlayerPrefs as 1.
        Play.Run("toggle LowModelToggle on", "toggle CollapseSoundToggle on", "press TitleController.OnStartButton");
        Assert.Equal(1, PlayerPrefs.GetInt("LowModelFlg"));
        Assert.Equal(1, PlayerPrefs.GetInt("CollapseSoundFlg"));
        // After two seconds in the game, returning to the title must turn the toggles back on from
        // the saved flags.
        Play.Run("wait 2", "press GameController.GoToTitle");
        Assert.True(Play.Get<Toggle>("LowModelToggle").isOn);
        Assert.True(Play.Get<Toggle>("CollapseSoundToggle").isOn);
        Play.Run("toggle LowModelToggle off", "press TitleController.OnStartButton");
        Assert.Equal(0, PlayerPrefs.GetInt("LowModelFlg"));
    }

    [Fact]
    public void TheFullStartDropsTheLettersExplodesAndLoadsTheGameAfterTwoSeconds()
    {
        Play.Begin("TitleScene");
        string output = Play.Run("press TitleController.OnRightButton", "press TitleController.OnStartButton");
        // With page 2 selected and the full model, the chosen stage is 4.
        Assert.Equal(4, TitleController.stageNum);
        AssertLettersFall(true);
        Assert.Equal(2, Play.Named("Explosion(Clone)").Length);
        Assert.Contains("sound explosion", output);
        // The scene must still be the title at 1.9 seconds and must switch by 2.0.
        Play.Run("wait 1.9");
        Assert.Equal("TitleScene", Play.Scene());
        Play.Run("wait 0.1");
        Assert.Equal("GameScene", Play.Scene());
    }

    [Fact]
    public void TheLighterStartTakesTheOddStageWithoutExplosionOrSound()
    {
        Play.Begin("TitleScene");
        string output = Play.Run("toggle LowModelToggle on", "press TitleController.OnLeftButton", "press TitleController.OnStartButton");
        // The lighter model takes the odd stage, which is 21 for page 11 here.
        Assert.Equal(21, TitleController.stageNum);
        AssertLettersFall(true);
        Assert.Empty(Play.Named("Explosion(Clone)"));
        Assert.DoesNotContain("sound", output);
        Play.Run("wait 2");
        Assert.Equal("GameScene", Play.Scene());
    }

    [Fact]
    public void TheFullStartIsSilentFromMinus75Down()
    {
        Play.Begin("TitleScene");
        // -75 is silent and -74 plays, so the cutoff lies between them.
        PlayerPrefs.SetFloat("SfxVolume", -75);
        Assert.DoesNotContain("sound", Play.Run("press TitleController.OnStartButton"));
        PlayerPrefs.SetFloat("SfxVolume", -74);
        Assert.Contains("sound explosion", Play.Run("press TitleController.OnStartButton"));
    }

    [Fact]
    public void TitleEffectsDropAndExplodeWithoutLoading()
    {
        Play.Begin("TitleScene");
        Assert.DoesNotContain("sound", Play.Run("press TitleController.TitleCollapse"));
        AssertLettersFall(true);
        Assert.Empty(Play.Named("Explosion(Clone)"));
        // The explosion is checked after 2.5 seconds with no scene load. ResetScene then makes the
        // letters kinematic again and removes the explosions.
        Assert.Contains("sound explosion", Play.Run("press TitleController.TitleExplosion", "wait 2.5"));
        Assert.Equal(2, Play.Named("Explosion(Clone)").Length);
        Assert.Equal("TitleScene", Play.Scene());
        Play.Run("press TitleController.ResetScene");
        AssertLettersFall(false);
        Assert.Empty(Play.Named("Explosion(Clone)"));
    }
}
