/*
 * Tests of stage setup, rebuilding, scene changes, the quit on Escape, and pausing rigidbodies.
 * Play.Begin stores the chosen stage number before the scene starts. The assertions read the stage
 * name, the camera target's height, the camera distance, the ground scales and the single object
 * tagged obj that holds the stage.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests
{
    /// <summary>
    /// Both grounds are scaled on x and z only, and y stays 1.
    /// </summary>
    static void AssertGrounds(float scale)
    {
        Play.Near(new Vector3(scale, 1, scale), GameObject.Find("Ground").transform.localScale);
        Play.Near(new Vector3(scale, 1, scale), GameObject.Find("CameraGround").transform.localScale);
    }

    [Fact]
    public void TheChosenStageIsSetUp()
    {
        // Stage 6 gets its own name, a target 12 up, a camera 40 away and grounds scaled to 90,
        // and its prefab is cloned as the one obj.
        Play.Begin("GameScene", 6);
        Assert.Equal("3 箱型ビル", Play.Get<Text>("StageName").text);
        Assert.Equal(12, GameObject.Find("CameraTarget").transform.position.y);
        Assert.Equal(40, Play.Get<FollowCamera>("Main Camera").distance);
        AssertGrounds(90);
        Assert.Equal("Stage6(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("obj")).name);
    }

    [Fact]
    public void ResetRebuildsTheStageAndTheTitleButtonGoesBack()
    {
        Play.Begin("GameScene", 4);
        GameObject stage = Assert.Single(GameObject.FindGameObjectsWithTag("obj"));
        Play.PlaceRemoteGranade();
        // Reset clears the placed remote granade and puts a new Stage4 clone in place of the old
        // object.
        Play.Run("press GameController.resetStage");
        Assert.Empty(GameObject.FindGameObjectsWithTag("remoteGranade"));
        GameObject rebuilt = Assert.Single(GameObject.FindGameObjectsWithTag("obj"));
        Assert.NotSame(stage, rebuilt);
        Assert.Equal("Stage4(Clone)", rebuilt.name);
        Play.Run("press GameController.GoToTitle");
        Assert.Equal("TitleScene", Play.Scene());
    }

    [Fact]
    public void StageButtonsLoadTheirSceneFromElsewhereAndRebuildInsideIt()
    {
        Play.Begin("TitleScene");
        Play.Run("press GameManager.Stage5");
        // From the title, Stage5 loads its own scene, where the stage object is the scene's own
        // and not a clone; pressing Stage5 again inside that scene rebuilds it as a clone and
        // clears remote granades.
        Assert.Equal("GameScene5", Play.Scene());
        Assert.Equal("Stage5", Assert.Single(GameObject.FindGameObjectsWithTag("obj")).name);
        Play.PlaceRemoteGranade();
        Play.Run("press GameManager.Stage5");
        Assert.Empty(GameObject.FindGameObjectsWithTag("remoteGranade"));
        Assert.Equal("Stage5(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("obj")).name);
        Play.Run("press GameManager.GoToTitle");
        Assert.Equal("TitleScene", Play.Scene());
    }

    [Fact]
    public void TestStageKeepsRemoteGranadesAndStageLoadsTheGameScene()
    {
        Play.Begin("TestScene", 4);
        Play.PlaceRemoteGranade();
        // Unlike reset, TestStage keeps the placed remote granade, and the single stage object is
        // a Stage4 clone.
        Play.Run("press GameManager.TestStage");
        Assert.Single(GameObject.FindGameObjectsWithTag("remoteGranade"));
        Assert.Equal("Stage4(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("obj")).name);
        Play.Run("press GameManager.Stage");
        Assert.Equal("GameScene", Play.Scene());
    }

    [Fact]
    public void TheTestSceneUsesItsFixedValuesAndRebuildsTheChosenStage()
    {
        // The test scene shows its own name, target height 10, distance 30 and ground scale 60
        // whatever stage was chosen, yet its reset builds the chosen stage 4.
        Play.Begin("TitleScene", 4);
        Play.Run("press GameManager.TestStage");
        Assert.Equal("test", Play.Get<Text>("StageName").text);
        Assert.Equal(10, GameObject.Find("CameraTarget").transform.position.y);
        Assert.Equal(30, Play.Get<FollowCamera>("Main Camera").distance);
        AssertGrounds(60);
        Play.Run("press TestSceneController.resetStage");
        Assert.Equal("Stage4(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("obj")).name);
        Play.Run("press TestSceneController.GoToTitle");
        Assert.Equal("TitleScene", Play.Scene());
    }

    [Fact]
    public void EscapeQuitsOnAndroidOnly()
    {
        Play.Begin("GameScene", 4);
        // Escape prints quit and sets the quit request only when Engine.Platform is Android.
        Engine.Platform = RuntimePlatform.LinuxPlayer;
        Assert.DoesNotContain("quit", Play.Run("key Escape"));
        Assert.False(Engine.QuitRequested);
        Engine.Platform = RuntimePlatform.Android;
        Assert.Contains("quit", Play.Run("key Escape"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PauseKeepsTheVelocitiesAndResumeRestoresThem()
    {
        Play.Begin("GameScene", 4);
        Play.Run("touch 960,540", "release");
        Rigidbody body = Play.Get<Rigidbody>("Bullet(Clone)");
        Vector3 velocity = body.velocity;
        // A made-up angular velocity checks that pausing keeps that value too.
        body.angularVelocity = new Vector3(1, 2, 3);
        // Pause makes the body kinematic and keeps its velocities in a VelocityTmp component.
        body.Pause(body.gameObject);
        Assert.True(body.isKinematic);
        // Zeroing both in between shows that Resume restores the kept values rather than leaving
        // the current ones.
        body.velocity = body.angularVelocity = Vector3.zero;
        body.Resume(body.gameObject);
        // Destroy takes effect at the end of a frame, so the 0.02 s wait lets the VelocityTmp
        // component go before it is checked.
        Play.Run("wait 0.02");
        Assert.Equal(velocity, body.velocity);
        Assert.Equal(new Vector3(1, 2, 3), body.angularVelocity);
        Assert.False(body.isKinematic);
        Assert.Null(body.GetComponent<VelocityTmp>());
    }

    [Fact]
    public void ResumingABodyNeverPausedChangesNothing()
    {
        Play.Begin("TitleScene");
        // The title letters start kinematic, and with no VelocityTmp kept, Resume leaves both the
        // kinematic flag and the velocity unchanged.
        Rigidbody body = Play.Get<Rigidbody>("TitleLetter1");
        body.velocity = new Vector3(1, 2, 3);
        body.Resume(body.gameObject);
        Assert.True(body.isKinematic);
        Assert.Equal(new Vector3(1, 2, 3), body.velocity);
    }
}
