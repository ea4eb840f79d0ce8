/*
 * Binds the config panel's sliders and toggles to PlayerPrefs. Start loads the stored values,
 * EnterConfig writes them back and applies the sound level, and both closing paths restore the
 * stored values. Every exit reloads the active scene, so Start runs again with the panel hidden
 * and FollowCamera rereads the saved speeds and reverse flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class ConfigSettings : MonoBehaviour
{
    public GameObject configPanel;
    public Slider horizontalSlider;
    public Toggle horizontalRotationReversToggle;
    public Slider verticalSlider;
    public Toggle verticalRotationReversToggle;
    public AudioMixer mixer;
    public Toggle CollapseSoundToggle;
    public Slider seSlider;

    private void Start()
    {
        configPanel.SetActive(false);
        horizontalSlider.value = PlayerPrefs.GetFloat("HorizontalMovingSpeed", 1);
        // Reverse flags are stored as 1 for normal and -1 for reversed, the sign FollowCamera
        // multiplies input by; any stored value other than 1 shows the toggle as on.
        horizontalRotationReversToggle.isOn = PlayerPrefs.GetInt("HorizontalRotationReversFlg", 1) == 1 ? false : true;
        verticalSlider.value = PlayerPrefs.GetFloat("VerticalMovingSpeed", 1);
        verticalRotationReversToggle.isOn = PlayerPrefs.GetInt("VerticalRotationReversFlg", 1) == 1 ? false : true;
        // No default is given, so a missing key reads 0 and the toggle starts off.
        CollapseSoundToggle.isOn = PlayerPrefs.GetInt("CollapseSoundFlg") == 1 ? true : false;
        // Defaults to -40 when unset; the slider holds the raw value later passed to the mixer.
        seSlider.value = PlayerPrefs.GetFloat("SfxVolume", -40);
    }

    private void Update()
    {

    }



    public void EnterConfig()
    {
        PlayerPrefs.SetFloat("HorizontalMovingSpeed", horizontalSlider.value);
        PlayerPrefs.SetInt("HorizontalRotationReversFlg", horizontalRotationReversToggle.isOn ? -1 : 1);

        PlayerPrefs.SetFloat("VerticalMovingSpeed", verticalSlider.value);
        PlayerPrefs.SetInt("VerticalRotationReversFlg", verticalRotationReversToggle.isOn ? -1 : 1);

        PlayerPrefs.SetInt("CollapseSoundFlg", CollapseSoundToggle.isOn ? 1 : 0);

        PlayerPrefs.SetFloat("SfxVolume", seSlider.value);

        PlayerPrefs.Save();

        // Applies the level to the mixer's exposed SfxVolume parameter before the scene reload.
        mixer.SetFloat("SfxVolume", seSlider.value);

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Discards edits by putting the stored values back into the controls, then reloads the scene.
    /// </summary>
    public void OnConfigWindowCloseButton()
    {
        horizontalSlider.value = PlayerPrefs.GetFloat("HorizontalMovingSpeed", 1);
        horizontalRotationReversToggle.isOn = PlayerPrefs.GetInt("HorizontalRotationReversFlg", 1) == 1 ? false : true;
        verticalSlider.value = PlayerPrefs.GetFloat("VerticalMovingSpeed", 1);
        verticalRotationReversToggle.isOn = PlayerPrefs.GetInt("VerticalRotationReversFlg", 1) == 1 ? false : true;
        CollapseSoundToggle.isOn = PlayerPrefs.GetInt("CollapseSoundFlg") == 1 ? true : false;
        seSlider.value = PlayerPrefs.GetFloat("SfxVolume", -40);

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Works as a toggle: the first press only shows the panel, and a press while it is open
    /// discards edits the same way the close button does.
    /// </summary>
    public void OnConfigButton()
    {
        if(configPanel.activeSelf)
        {
            horizontalSlider.value = PlayerPrefs.GetFloat("HorizontalMovingSpeed", 1);
            horizontalRotationReversToggle.isOn = PlayerPrefs.GetInt("HorizontalRotationReversFlg", 1) == 1 ? false : true;
            verticalSlider.value = PlayerPrefs.GetFloat("VerticalMovingSpeed", 1);
            verticalRotationReversToggle.isOn = PlayerPrefs.GetInt("VerticalRotationReversFlg", 1) == 1 ? false : true;
            CollapseSoundToggle.isOn = PlayerPrefs.GetInt("CollapseSoundFlg") == 1 ? true : false;
            seSlider.value = PlayerPrefs.GetFloat("SfxVolume", -40);

            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        else
        {
            configPanel.SetActive(true);
        }
    }
}
