/*
 * Tests of firing, switching projectile types and remote granades in GameScene on stage 4. Shots
 * are found as clones named after their prefab. Their speed is the strength times 0.02, the single
 * physics step that AddForce applies to a mass of 1. Contacts come from the host's hit and trigger
 * commands, and sounds and particles are checked in the printed output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootingTests
{
    static GameObject RemoteGranadeButton()
    {
        // The button is reached through the Canvas's children because it starts inactive, and Find
        // returns only active objects.
        return GameObject.Find("Canvas").transform.Cast<Transform>().Single(child => child.name == "RemoteGranadeButton").gameObject;
    }

    [Fact]
    public void ATouchShootsABulletFromTheCameraAlongTheRay()
    {
        Play.Begin("GameScene", 4);
        Play.Run("touch 960,540");
        GameObject bullet = Assert.Single(Play.Named("Bullet(Clone)"));
        Vector3 camera = GameObject.Find("Main Camera").transform.position;
        Assert.Equal(camera, bullet.transform.position);
        // A touch at the screen centre aims along the camera's forward, which points at
        // CameraTarget, and a strength of 5000·0.02 gives a speed of 100.
        Play.Near((GameObject.Find("CameraTarget").transform.position - camera).normalized * 100, bullet.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void EachFingerOffTheButtonsShootsTheTypeOfTheMomentWithItsStrength()
    {
        Play.Begin("GameScene", 4);
        string[] projectiles = { "Bullet", "MiddleBullet", "BigBullet", "LowGranade", "MiddleGranade", "HighGranade", "RemoteGranade" };
        float[] strengths = { 5000, 30000, 40000, 3000, 3000, 3000, 3 };
        for (int type = 0; type < projectiles.Length; type++)
        {
            // Of three fingers, the middle one is over the UI, so two clones of the current type
            // are expected per round.
            Play.Run("touch 960,540 100,100,ui 1500,900", "release");
            Vector3[] velocities = Play.Named(projectiles[type] + "(Clone)").Select(shot => shot.GetComponent<Rigidbody>().velocity).ToArray();
            Assert.Equal(2, velocities.Length);
            // The tolerance, strength·0.0001, is 0.5% of the expected speed, strength·0.02, so the
            // remote granade's 3 gives 0.06 ± 0.0003.
            Assert.All(velocities, velocity => Assert.Equal(strengths[type] * 0.02f, System.Math.Sqrt(velocity.x * velocity.x + velocity.y * velocity.y + velocity.z * velocity.z), strengths[type] * 0.0001));
            // Type 1 aims through each finger, the others through the first finger's point, as written.
            Assert.Equal(type > 0, velocities[0] == velocities[1]);
            // Each round ends by stepping to the next type, so the seven rounds cover types 1 to
            // 7.
            Play.Run("press BulletGenerator.OnBulletSwitchButton");
        }
    }

    [Fact]
    public void AfterAFingerLiftsTheButtonIsStillCheckedForTheFingerOnIt()
    {
        Play.Begin("GameScene", 4);
        // All three fingers go down with the middle one over the UI, then the finger at (100, 100)
        // lifts, leaving the UI finger first and the one at (1500, 900) second, and a second of
        // holding lets the shots repeat.
        Play.Run("touch 100,100 960,540,ui 1500,900", "touch 960,540,ui 1500,900", "wait 1");
        Vector3[] velocities = Play.Named("Bullet(Clone)").Select(shot => shot.GetComponent<Rigidbody>().velocity).ToArray();
        Assert.True(velocities.Length > 2);
        // Only the finger off the button goes on firing, though it is now the second touch.
        Assert.All(velocities.Skip(2), velocity => Assert.Equal(velocities[1], velocity));
    }

    [Fact]
    public void HoldingFiresAgainAfterHalfASecondUntilRelease()
    {
        Play.Begin("GameScene", 4);
        // The first shot comes at touch-down, and 0.45 s is not yet long enough for a second.
        Play.Run("touch 960,540", "wait 0.45");
        Assert.Single(Play.Named("Bullet(Clone)"));
        Play.Run("wait 0.3");
        int held = Play.Named("Bullet(Clone)").Length;
        // By 0.75 s at least one repeat has fired.
        Assert.True(held >= 2);
        Play.Run("release", "wait 0.5");
        Assert.Equal(held, Play.Named("Bullet(Clone)").Length);
        Play.Run("touch 960,540", "wait 0.45");
        // A new touch fires at once and restarts the half-second wait, so exactly one more shot
        // comes within 0.45 s.
        Assert.Equal(held + 1, Play.Named("Bullet(Clone)").Length);
    }

    [Fact]
    public void SwitchingCyclesTheTypesAndShowsTheDetonatorOnlyForRemoteGranades()
    {
        Play.Begin("GameScene", 4);
        Assert.False(RemoteGranadeButton().activeSelf);
        Play.PlaceRemoteGranade();
        // With type 7 selected, only its label is enabled and the detonator button is shown.
        Assert.Equal(new[] { "BulletType7" }, Play.EnabledTexts("BulletType"));
        Assert.True(RemoteGranadeButton().activeSelf);
        // One more press wraps back to type 1, removes the placed granade and hides the button
        // again.
        Play.Run("press BulletGenerator.OnBulletSwitchButton");
        Assert.Empty(GameObject.FindGameObjectsWithTag("remoteGranade"));
        Assert.Equal(new[] { "BulletType1" }, Play.EnabledTexts("BulletType"));
        Assert.False(RemoteGranadeButton().activeSelf);
    }

    [Fact]
    public void SetActiveWarnsOfANameNotOnTheCanvas()
    {
        Play.Begin("GameScene", 4);
        // An unknown name prints a warning naming it, and the call does not throw.
        Assert.Contains("Not found objname:Nothing", Play.Output(() => MyCanvas.SetActive("Nothing", true)));
    }

    [Fact]
    public void ARemoteGranadeFreezesOnContactAndDetonatesOnTheButton()
    {
        Play.Begin("GameScene", 4);
        Rigidbody body = Play.PlaceRemoteGranade().GetComponent<Rigidbody>();
        Assert.False(body.isKinematic);
        // Touching the ground freezes the granade by making its body kinematic.
        Play.Run("hit RemoteGranade(Clone) Ground");
        Assert.True(body.isKinematic);
        // Detonating plays the detonation clip, removes every remote granade and leaves one
        // explosion.
        Assert.Contains("sound detonation", Play.Run("press BulletGenerator.OnRemoteGranadeExprosionButton"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("remoteGranade"));
        Assert.Single(Play.Named("Explosion(Clone)"));
    }

    [Fact]
    public void ATriggerFreezesARemoteGranadeAndTheSignalLastsATenthOfASecond()
    {
        Play.Begin("GameScene", 4);
        Rigidbody body = Play.PlaceRemoteGranade().GetComponent<Rigidbody>();
        Play.Run("trigger RemoteGranade(Clone) Ground");
        Assert.True(body.isKinematic);
        BulletGenerator generator = Play.Get<BulletGenerator>("Generator");
        // The flag is up 0.05 s after the press and down again by 0.1 s.
        Play.Run("press BulletGenerator.OnRemoteGranadeExprosionButton", "wait 0.05");
        Assert.True(generator.granadeFlg);
        Play.Run("wait 0.05");
        Assert.False(generator.granadeFlg);
    }

    [Fact]
    public void DetonatingIsSilentWithNoGranadePlacedOrFromMinus75Down()
    {
        Play.Begin("GameScene", 4);
        // With nothing placed, the button makes no sound.
        Assert.DoesNotContain("sound", Play.Run("press BulletGenerator.OnRemoteGranadeExprosionButton"));
        // A volume of -75, set after the scene has started, is enough to silence the detonation,
        // yet the granade is still removed.
        PlayerPrefs.SetFloat("SfxVolume", -75);
        Play.PlaceRemoteGranade();
        Assert.DoesNotContain("sound", Play.Run("press BulletGenerator.OnRemoteGranadeExprosionButton"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("remoteGranade"));
    }

    [Fact]
    public void HitsPlayParticlesExplodeGranadesAndTheDestroyZoneTakesAnything()
    {
        Play.Begin("GameScene", 4);
        Play.Run("touch 960,540", "release");
        // A bullet that hits the ground plays its particles and stays in the scene.
        Assert.Contains("particles Bullet(Clone)", Play.Run("hit Bullet(Clone) Ground"));
        Assert.Single(Play.Named("Bullet(Clone)"));
        // Three presses select type 4, the low granade, which vanishes on hitting the ground and
        // leaves an explosion.
        Play.Run("press BulletGenerator.OnBulletSwitchButton", "press BulletGenerator.OnBulletSwitchButton", "press BulletGenerator.OnBulletSwitchButton");
        Play.Run("touch 960,540", "release", "hit LowGranade(Clone) Ground");
        Assert.Empty(Play.Named("LowGranade(Clone)"));
        Assert.Single(Play.Named("Explosion(Clone)"));
        // The destroy zone removes even a plain bullet.
        Play.Run("hit Bullet(Clone) DestroyZone");
        Assert.Empty(Play.Named("Bullet(Clone)"));
    }
}
