/*
 * Tests of the orbiting follow camera and the settings panel, each starting a fresh GameScene on
 * stage 4 through Play, typing host commands and reading back the camera's angles and position,
 * the UI controls and PlayerPrefs. A finger given the ui flag is reported as over a UI element, so
 * these drags turn the camera without the shots that fingers off the buttons fire in the shooting
 * tests. The settings tests open the panel, edit it, and then enter or close it, and later drags
 * show whether the saved speeds and inversions took effect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CameraAndSettingsTests
{
    static FollowCamera Camera()
    {
        return Play.Get<FollowCamera>("Main Camera");
    }

    [Fact]
    public void TheCameraOrbitsTheTargetWhenDragged()
    {
        Play.Begin("GameScene", 4);
        float pitch = 10 * Mathf.Deg2Rad;
        // At the start the yaw is 0 and the pitch is 10 degrees, so the camera sits 25 units from
        // a point 8 up: y = 8 + 25·sin 10° and z = -25·cos 10°.
        Play.Near(new Vector3(0, 8 + 25 * MathF.Sin(pitch), -25 * MathF.Cos(pitch)), Camera().transform.position);
        Play.Run("touch 960,540,ui", "drag 30 20");
        // With nothing saved, a 30-point sideways drag adds 30 degrees of yaw, and a 20-point
        // upward drag takes 20 off the pitch, from 10 to -10.
        Assert.Equal(30, Camera().horizontalAngle);
        Assert.Equal(-10, Camera().verticalAngle);
        // Yaw 30 and pitch -10 give a horizontal reach of 25·cos 10° along (-sin 30°, -cos 30°) =
        // (-0.5, -√3/2), with the camera 25·sin 10° below the same point.
        Play.Near(new Vector3(25 * MathF.Cos(pitch) * -0.5f, 8 - 25 * MathF.Sin(pitch), -25 * MathF.Cos(pitch) * MathF.Sqrt(3) / 2), Camera().transform.position);
        Play.Run("press FollowCamera.DefaultCameraRotation");
        Assert.Equal(0, Camera().horizontalAngle);
        Assert.Equal(10, Camera().verticalAngle);
        Play.Run("press FollowCamera.CameraRotationFlg");
        Assert.True(Camera().cameraRotationFlg);
        Play.Run("press FollowCamera.CameraRotationFlg");
        Assert.False(Camera().cameraRotationFlg);
    }

    [Fact]
    public void PitchIsClampedYawWrappedAndTheCameraKeptAboveGround()
    {
        Play.Begin("GameScene", 4);
        // Yaw 0 - 30 wraps to 330, pitch 10 - 500 stops at -88, and at that pitch the camera's
        // height is held at 0 to three places.
        Play.Run("touch 960,540,ui", "drag -30 500");
        Assert.Equal(330, Camera().horizontalAngle);
        Assert.Equal(-88, Camera().verticalAngle);
        Assert.Equal(0, Camera().transform.position.y, 3);
        // A 1000-point drag the other way stops the pitch at the upper bound, 88.
        Play.Run("drag 0 -1000");
        Assert.Equal(88, Camera().verticalAngle);
    }

    [Fact]
    public void EnteringTheSettingsSavesThemAndTheReloadedCameraUsesThem()
    {
        Play.Begin("GameScene", 4);
        Play.Run("press ConfigSettings.OnConfigButton");
        // The inversion toggle is saved as the integer -1, and the effect volume goes both to the
        // mixer and to PlayerPrefs; the panel is gone once the settings are entered.
        string output = Play.Run("slider HorizontalSlider 2", "toggle HorizontalReversToggle on", "slider SeSlider -30", "press ConfigSettings.EnterConfig");
        Assert.Contains("mixer SfxVolume = -30", output);
        Assert.Equal(2, PlayerPrefs.GetFloat("HorizontalMovingSpeed"));
        Assert.Equal(-1, PlayerPrefs.GetInt("HorizontalRotationReversFlg"));
        Assert.Equal(-30, PlayerPrefs.GetFloat("SfxVolume"));
        Assert.Null(GameObject.Find("ConfigPanel"));
        Play.Run("touch 960,540,ui", "drag 20 0");
        // The numbers fit a drag divided by the saved speed and negated by the inversion: 20 / 2 =
        // 10, turned back from 0 to -10, which wraps to 350.
        Assert.Equal(350, Camera().horizontalAngle);
    }

    [Fact]
    public void TheVerticalSpeedAndInversionComeFromTheSavedSettings()
    {
        Play.Begin("GameScene", 4);
        Play.Run("press ConfigSettings.OnConfigButton", "slider VerticalSlider 4", "toggle VerticalReversToggle on", "press ConfigSettings.EnterConfig");
        Play.Run("touch 960,540,ui", "drag 0 20");
        // The same rule on the pitch: 20 / 4 = 5, negated by the inversion, takes the pitch from
        // 10 up to 15, where an unmodified drag would lower it.
        Assert.Equal(15, Camera().verticalAngle);
    }

    [Fact]
    public void NothingSavedGivesTheDefaults()
    {
        Play.Begin("GameScene", 4);
        Assert.Null(GameObject.Find("ConfigPanel"));
        Play.Run("press ConfigSettings.OnConfigButton");
        Assert.Equal(1, Play.Get<Slider>("HorizontalSlider").value);
        Assert.Equal(1, Play.Get<Slider>("VerticalSlider").value);
        Assert.False(Play.Get<Toggle>("HorizontalReversToggle").isOn);
        Assert.False(Play.Get<Toggle>("VerticalReversToggle").isOn);
        Assert.False(Play.Get<Toggle>("CollapseSoundToggle").isOn);
        // With nothing saved, the effect volume slider starts at -40.
        Assert.Equal(-40, Play.Get<Slider>("SeSlider").value);
    }

    [Fact]
    public void ClosingOrPressingConfigAgainDiscardsTheEdits()
    {
        // Both ways of leaving without entering are checked, each from a fresh scene, so the
        // reopened panel has to show the defaults again.
        foreach (string close in new[] { "press ConfigSettings.OnConfigWindowCloseButton", "press ConfigSettings.OnConfigButton" })
        {
            Play.Begin("GameScene", 4);
            Play.Run("press ConfigSettings.OnConfigButton", "slider HorizontalSlider 3", "toggle CollapseSoundToggle on", close);
            Assert.Null(GameObject.Find("ConfigPanel"));
            Play.Run("press ConfigSettings.OnConfigButton");
            Assert.Equal(1, Play.Get<Slider>("HorizontalSlider").value);
            Assert.False(Play.Get<Toggle>("CollapseSoundToggle").isOn);
        }
    }

    [Fact]
    public void TheEffectVolumeIsSavedSetOnTheMixerAndPutBackOnTheSlider()
    {
        Play.Begin("GameScene", 4);
        string output = Play.Run("press ConfigSettings.OnConfigButton", "slider SeSlider -20", "press VolumeSettings.ChangeSfxVolume");
        Assert.Contains("mixer SfxVolume = -20", output);
        Assert.Equal(-20, PlayerPrefs.GetFloat("SfxVolume"));
        // Going to the title and back reloads the scene, so the -20 on the new slider can only
        // come from the saved value.
        Play.Run("press GameManager.GoToTitle", "press GameManager.Stage");
        Assert.Equal(-20, Play.Get<VolumeSettings>("VolumeSettings").seSlider.value);
    }
}
