/*
 * Drives the title screen: arrow buttons move a 1-based selection over the SceneNames labels,
 * Update shows only the selected label, and the start button saves both toggles to PlayerPrefs,
 * maps the selection and the low-model toggle to a static stage number, collapses the tagged title
 * objects and loads GameScene two seconds later. Start restores both toggles from the same
 * PlayerPrefs keys, so the choices persist between runs. stageNum is static, so it survives the
 * scene switch, and other code reads it through getStageNum. Explosions and the sound run only on
 * the full-model path, and the sound plays only when the saved SfxVolume is above -75.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class TitleController : MonoBehaviour
{
    /// <summary>
    /// Fetched from this GameObject in Start; StageLoadInterval and TitleExplosion play its clip,
    /// so an AudioSource must be on the same object.
    /// </summary>
    private AudioSource audioSource;
    //タイトルの文字オブジェクトを格納する
    private GameObject[] titleObj;
    //爆発エフェクト
    public GameObject explosionPrefab;
    //爆発エフェクト( 生まれる位置 )
    public GameObject[] explosionPoint;
    /// <summary>
    /// One label per selectable stage; index SceneNum - 1 is the one shown, and Length is the upper
    /// wrap bound used by the arrow buttons.
    /// </summary>
    public Text[] SceneNames;
    /// <summary>
    /// 1-based selection kept in 1..SceneNames.Length by OnLeftButton and OnRightButton; Update and
    /// OnStartButton act only on values 1 to 11.
    /// </summary>
    public int SceneNum;
    public Toggle LowModelToggle;
    /// <summary>
    /// Static so the choice outlives the switch to GameScene; low-model picks give odd numbers (2 *
    /// SceneNum - 1) and full picks give even numbers (2 * SceneNum), e.g. SceneNum 3 gives 5 or 6.
    /// </summary>
    public static int stageNum;
    public Toggle CollapseSoundToggle;

    private void Start()
    {
        audioSource = this.gameObject.GetComponent<AudioSource>();
        //初期のシーン名
        SceneNum = 1;

        // Always true right after the assignment, so every label but the first is hidden before
        // the first Update runs.
        if (SceneNum == 1)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[0].enabled = true;
        }
        // GetInt returns 0 for a key that was never saved, so on first launch both toggles start
        // off.
        int lowModelFlg = PlayerPrefs.GetInt("LowModelFlg");

        if (lowModelFlg == 1)
        {
            //trueならトグルオン
            LowModelToggle.isOn = true;
        }
        else
        {
            //falseならトグルオフ
            LowModelToggle.isOn = false;
        }

        int collapseSoundFlg = PlayerPrefs.GetInt("CollapseSoundFlg");

        if (collapseSoundFlg == 1)
        {
            //trueならトグルオン
            CollapseSoundToggle.isOn = true;
        }
        else
        {
            //falseならトグルオフ
            CollapseSoundToggle.isOn = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Re-run every frame: hide all labels, then enable index SceneNum - 1, e.g. SceneNum 4
        // shows SceneNames[3]; a SceneNum outside 1..11 leaves the labels as they were, and
        // SceneNames needs at least SceneNum entries or the index throws.
        if (SceneNum == 1)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[0].enabled = true;
        }
        else if (SceneNum == 2)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[1].enabled = true;
        }
        else if (SceneNum == 3)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[2].enabled = true;
        }
        else if (SceneNum == 4)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[3].enabled = true;
        }
        else if (SceneNum == 5)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[4].enabled = true;
        }
        else if (SceneNum == 6)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[5].enabled = true;
        }
        else if (SceneNum == 7)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[6].enabled = true;
        }
        else if (SceneNum == 8)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[7].enabled = true;
        }
        else if (SceneNum == 9)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[8].enabled = true;
        }
        else if (SceneNum == 10)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[9].enabled = true;
        }
        else if (SceneNum == 11)
        {
            for (int i = 0; i < SceneNames.Length; i++)
            {
                //すべて非表示
                SceneNames[i].enabled = false;
            }
            //指定表示
            SceneNames[10].enabled = true;
        }
    }
    /// <summary>
    /// Steps back with wrap-around: with 5 labels, SceneNum 1 drops to 0 and is reset to 5.
    /// </summary>
    public void OnLeftButton()
    {
        // 現在のシーン -1
            SceneNum--;
        //現在のシーン数が1より小さい場合はlengthの値を入れる
        if (1 > SceneNum)
        {
            SceneNum = SceneNames.Length;
        }
    }
    /// <summary>
    /// Steps forward with wrap-around: with 5 labels, SceneNum 5 rises to 6 and is reset to 1.
    /// </summary>
    public void OnRightButton()
    {
        //現在のシーン +1からlengthまで
            SceneNum++;
        //現在のシーン数がlengthより大きい場合は＋をリセットする
        if (SceneNames.Length < SceneNum)
        {
            SceneNum = 1;
        }
    }
    /// <summary>
    /// Saves the toggles, sets stageNum from SceneNum and starts the matching transition; each
    /// branch returns at once, so only one transition starts per press.
    /// </summary>
    public void OnStartButton()
    {
        //ボタン押したらステージ移動
        int collapseSoundFlg;

        if (CollapseSoundToggle.isOn)
        {
            collapseSoundFlg = 1;
        }
        else
        {
            collapseSoundFlg = 0;
        }

        int lowModelFlg;

        if (LowModelToggle.isOn)
        {
            lowModelFlg = 1;
        }
        else
        {
            lowModelFlg = 0;
        }

        // Saved before the scene changes, so Start restores the same toggle states the next time
        // the title scene opens.
        PlayerPrefs.SetInt("CollapseSoundFlg", collapseSoundFlg);
        PlayerPrefs.SetInt("LowModelFlg", lowModelFlg);
        PlayerPrefs.Save();
        Debug.Log("CollapseSoundFlg" + PlayerPrefs.GetInt("CollapseSoundFlg"));
        Debug.Log("簡易版flg" + LowModelToggle.isOn);
        // Low model: stageNum = 2 * SceneNum - 1 (e.g. SceneNum 4 gives 7), with collapse only; if
        // SceneNum is outside 1..11, no branch matches, so stageNum is unchanged and no scene
        // loads.
        if (LowModelToggle.isOn)
        {
            if (SceneNum == 1)
            {
                stageNum = 1;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 2)
            {
                stageNum = 3;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 3)
            {
                stageNum = 5;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 4)
            {
                stageNum = 7;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 5)
            {
                stageNum = 9;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 6)
            {
                stageNum = 11;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 7)
            {
                stageNum = 13;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 8)
            {
                stageNum = 15;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 9)
            {
                stageNum = 17;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 10)
            {
                stageNum = 19;
                LowStageLoadInterval();
                return;
            }
            if (SceneNum == 11)
            {
                stageNum = 21;
                LowStageLoadInterval();
                return;
            }
        }
        else
        {
            // Full model: stageNum = 2 * SceneNum (e.g. SceneNum 4 gives 8), with collapse,
            // explosions and sound.
            if (SceneNum == 1)
            {
                stageNum = 2;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 2)
            {
                stageNum = 4;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 3)
            {
                stageNum = 6;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 4)
            {
                stageNum = 8;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 5)
            {
                stageNum = 10;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 6)
            {
                stageNum = 12;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 7)
            {
                stageNum = 14;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 8)
            {
                stageNum = 16;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 9)
            {
                stageNum = 18;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 10)
            {
                stageNum = 20;
                StageLoadInterval();
                return;
            }
            if (SceneNum == 11)
            {
                stageNum = 22;
                StageLoadInterval();
                return;
            }
        }

    }

    /// <summary>
    /// Clears isKinematic on every object tagged title so physics lets them fall, then loads the
    /// stage after 2 seconds so the collapse can play; each tagged object needs a Rigidbody, or
    /// GetComponent returns null and the assignment throws.
    /// </summary>
    public void LowStageLoadInterval()
    {
        //タイトルをすべて崩す
        titleObj = GameObject.FindGameObjectsWithTag("title");
        foreach (GameObject obj in titleObj)
        {
            obj.GetComponent<Rigidbody>().isKinematic = false;
        }
        // Invoke finds the method by its name string, so renaming StageLoad means changing this
        // string too.
        Invoke("StageLoad", 2f);
    }
    /// <summary>
    /// The same collapse and 2-second delay as LowStageLoadInterval, plus one explosionPrefab
    /// instance at each explosionPoint's position and rotation and one play of the audio clip.
    /// </summary>
    public void StageLoadInterval()
    {
        //タイトルをすべて崩す
        titleObj = GameObject.FindGameObjectsWithTag("title");
        foreach (GameObject obj in titleObj)
        {
            obj.GetComponent<Rigidbody>().isKinematic = false;
        }

        //爆発する
        for (int i = 0; i < explosionPoint.Length; i++)
        {
            Instantiate(explosionPrefab, explosionPoint[i].transform.position, explosionPoint[i].transform.rotation);
        }

        // Reads the value VolumeSettings saves from its slider; an unsaved key reads as 0, which
        // passes this check.
        if (PlayerPrefs.GetFloat("SfxVolume") > -75)
        {
            audioSource.PlayOneShot(audioSource.clip);
        }
        Invoke("StageLoad", 2f);
    }

    /// <summary>
    /// ステージ遷移
    /// </summary>
    public void StageLoad()
    {
        // Loads GameScene by name; stageNum keeps the choice, and that scene can read it through
        // getStageNum.
        Application.LoadLevel("GameScene");
    }

    /// <summary>
    /// Collapse only, with no explosion, sound or scene load.
    /// </summary>
    public void TitleCollapse()
    {
        //タイトルをすべて崩す
        titleObj = GameObject.FindGameObjectsWithTag("title");
        foreach (GameObject obj in titleObj)
        {
            obj.GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    /// <summary>
    /// The same effects as StageLoadInterval without the delayed stage load.
    /// </summary>
    public void TitleExplosion()
    {
        //タイトルをすべて崩す
        titleObj = GameObject.FindGameObjectsWithTag("title");
        foreach (GameObject obj in titleObj)
        {
            obj.GetComponent<Rigidbody>().isKinematic = false;
        }

        //爆発する
        for (int i = 0; i < explosionPoint.Length; i++)
        {
            Instantiate(explosionPrefab, explosionPoint[i].transform.position, explosionPoint[i].transform.rotation);
        }

        if (PlayerPrefs.GetFloat("SfxVolume") > -75)
        {
            audioSource.PlayOneShot(audioSource.clip);
        }
    }

    /// <summary>
    /// Reloading runs Start again, so SceneNum returns to 1 and the toggles are reread from
    /// PlayerPrefs; stageNum keeps its value because it is static.
    /// </summary>
    public void ResetScene()
    {
        //シーンをリロードする
        SceneManager.LoadScene("TitleScene");
    }

    /// <summary>
    /// セットしたステージ番号が返答されます
    /// </summary>
    /// <returns></returns>
    public static int getStageNum()
    {
        // Returns 0 until OnStartButton sets a stage during this run, since a static int starts at
        // 0.
        return stageNum;
    }
}
