/*
 * Keeps the sound-effect slider, the SfxVolume PlayerPrefs key and the mixer's SfxVolume parameter
 * matched: Start loads the saved value (default -40) into the slider, and ChangeSfxVolume saves
 * each new value and applies it to the mixer.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class VolumeSettings : MonoBehaviour
{
    //AudioMixerデータをUnityエディタから格納できるようにしておく
    public AudioMixer mixer;
    //SE用のスライダー
    public Slider seSlider;
    void Start()
    {
        //前回調整していた値がある場合はそれを受け取って設定する
        seSlider.value = PlayerPrefs.GetFloat("SfxVolume", -40);
    }
    void Update()
    {
    }

    //Sliderの値が変わった場合に呼ばれる
    // SE管理
    public void ChangeSfxVolume()
    {
        Debug.Log("音量"+ seSlider.value);
        //音量が変わると適用し、保持しておく処理を呼び出す
        PlayerPrefs.SetFloat("SfxVolume", seSlider.value);
        PlayerPrefs.Save();
        mixer.SetFloat("SfxVolume", seSlider.value);
    }
}
