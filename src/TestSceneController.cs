/*
 * Sets up and resets a test stage chosen on the title screen. Start reads
 * TitleController.getStageNum() and, for numbers 1 to 20, fills a name, camera values, a ground
 * scale and the stage prefab. It then writes "test" into the label, lifts the camera target by 9,
 * sets the FollowCamera distance to 30 and widens both grounds by 50. resetStage destroys remote
 * grenades and obj-tagged objects and clones the prefab Start chose.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestSceneController : MonoBehaviour
{
    /// <summary>
    /// Start picks a label for each stage, but the text it finally writes on screen is the fixed
    /// string "test".
    /// </summary>
    string stageName;
    public Text stageNameText;

    /// <summary>
    /// These per-stage values are set in Start alongside stageObjMemory; for example, stage 9 gives
    /// 14, 40 and 75.
    /// </summary>
    float cameraTargetPositionY;
    public GameObject cameraTargetObj;
    float cameraDistance;
    /// <summary>
    /// This object must carry a FollowCamera component, because Start writes 30 to its distance.
    /// </summary>
    public GameObject camera;
    float groundLocalScale;
    public GameObject groundObj;
    public GameObject cameraGroundObj;

    /// <summary>
    /// Indexed by stage number minus one, so it needs at least as many entries as the highest stage
    /// number used, up to 20, or Start throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] stageObj;
    /// <summary>
    /// Holds the prefab Start picked, which resetStage clones; it stays null when the stage number
    /// is outside 1 to 20.
    /// </summary>
    GameObject stageObjMemory;

    GameObject[] oldObj;

    GameObject[] remoteGranades;

    // Start is called before the first frame update
    void Start()
    {
        // These are separate ifs, not else-if, so at most one branch matches. A number outside 1
        // to 20 matches none and leaves every value at its default.
        if (TitleController.getStageNum() == 1)
        {
            stageName = "1 筒型建築物 小 test";
            cameraTargetPositionY = 6.0f;
            cameraDistance = 18f;
            groundLocalScale = 40f;
            // Example: stage 1 uses stageObj[0], a camera target height of 6.0, a distance of 18
            // and a ground scale of 40.
            stageObjMemory = stageObj[0];
        }
        if (TitleController.getStageNum() == 2)
        {
            stageName = "1 筒型建築物";
            cameraTargetPositionY = 6.0f;
            cameraDistance = 20f;
            groundLocalScale = 50f;
            stageObjMemory = stageObj[1];
        }
        if (TitleController.getStageNum() == 3)
        {
            stageName = "2 四角柱型建築物 小";
            cameraTargetPositionY = 6.0f;
            cameraDistance = 20f;
            groundLocalScale = 50f;
            stageObjMemory = stageObj[2];
        }
        if (TitleController.getStageNum() == 4)
        {
            stageName = "2 四角柱型建築物";
            cameraTargetPositionY = 7.0f;
            cameraDistance = 25f;
            groundLocalScale = 50f;
            stageObjMemory = stageObj[3];
        }
        if (TitleController.getStageNum() == 5)
        {
            stageName = "3 箱型ビル 小";
            cameraTargetPositionY = 8.0f;
            cameraDistance = 30f;
            groundLocalScale = 65f;
            stageObjMemory = stageObj[4];
        }
        if (TitleController.getStageNum() == 6)
        {
            stageName = "3 箱型ビル";
            cameraTargetPositionY = 11.0f;
            cameraDistance = 40f;
            groundLocalScale = 80f;
            stageObjMemory = stageObj[5];
        }
        if (TitleController.getStageNum() == 7)
        {
            stageName = "4 縦長箱型ビル 小";
            cameraTargetPositionY = 17.0f;
            cameraDistance = 45f;
            groundLocalScale = 80f;
            // Stages 7 and 8 share camera and ground values and differ only in name and prefab.
            stageObjMemory = stageObj[6];
        }
        if (TitleController.getStageNum() == 8)
        {
            stageName = "4 縦長箱型ビル";
            cameraTargetPositionY = 17.0f;
            cameraDistance = 45f;
            groundLocalScale = 80f;
            stageObjMemory = stageObj[7];
        }
        if (TitleController.getStageNum() == 9)
        {
            stageName = "5 八角形型ビル 小";
            cameraTargetPositionY = 14.0f;
            cameraDistance = 40f;
            groundLocalScale = 75f;
            stageObjMemory = stageObj[8];
        }
        if (TitleController.getStageNum() == 10)
        {
            stageName = "5 八角形型ビル";
            cameraTargetPositionY = 17.0f;
            cameraDistance = 45f;
            groundLocalScale = 85f;
            stageObjMemory = stageObj[9];
        }
        if (TitleController.getStageNum() == 11)
        {
            stageName = "6 トランプタワー 小";
            cameraTargetPositionY = 11.0f;
            cameraDistance = 40f;
            groundLocalScale = 80f;
            stageObjMemory = stageObj[10];
        }
        if (TitleController.getStageNum() == 12)
        {
            stageName = "6 トランプタワー";
            cameraTargetPositionY = 13.0f;
            cameraDistance = 40f;
            groundLocalScale = 80f;
            stageObjMemory = stageObj[11];
        }
        if (TitleController.getStageNum() == 13)
        {
            stageName = "7 棒倒しの塔 小";
            cameraTargetPositionY = 9.0f;
            cameraDistance = 25f;
            groundLocalScale = 50f;
            stageObjMemory = stageObj[12];
        }
        if (TitleController.getStageNum() == 14)
        {
            stageName = "7 棒倒しの塔";
            cameraTargetPositionY = 11.0f;
            cameraDistance = 30f;
            groundLocalScale = 60f;
            stageObjMemory = stageObj[13];
        }
        if (TitleController.getStageNum() == 15)
        {
            stageName = "8 四角推型建築物 小";
            cameraTargetPositionY = 3.0f;
            cameraDistance = 17f;
            groundLocalScale = 40f;
            stageObjMemory = stageObj[14];
        }
        if (TitleController.getStageNum() == 16)
        {
            stageName = "8 四角推型建築物";
            cameraTargetPositionY = 4.0f;
            cameraDistance = 17f;
            groundLocalScale = 40f;
            stageObjMemory = stageObj[15];
        }
        if (TitleController.getStageNum() == 17)
        {
            stageName = "9 井桁型建築物 小";
            cameraTargetPositionY = 13.0f;
            cameraDistance = 35f;
            groundLocalScale = 70f;
            stageObjMemory = stageObj[16];
        }
        if (TitleController.getStageNum() == 18)
        {
            stageName = "9 井桁型建築物";
            cameraTargetPositionY = 16.0f;
            cameraDistance = 40f;
            groundLocalScale = 75f;
            stageObjMemory = stageObj[17];
        }
        if (TitleController.getStageNum() == 19)
        {
            stageName = "10 塔門型建築物 小";
            cameraTargetPositionY = 4.0f;
            cameraDistance = 25f;
            groundLocalScale = 60f;
            stageObjMemory = stageObj[18];
        }
        if (TitleController.getStageNum() == 20)
        {
            stageName = "10 塔門型建築物";
            cameraTargetPositionY = 9.0f;
            cameraDistance = 30f;
            groundLocalScale = 60f;
            stageObjMemory = stageObj[19];
        }

        //テキストに書き込む
        stageNameText.text =  "test";
        //プレイヤーの位置を上げる
        var targetPosition = cameraTargetObj.transform.position;
        // Example: a target at y 2.0 moves to y 11.0, and x and z are kept.
        cameraTargetObj.transform.position
            = new Vector3(targetPosition.x, targetPosition.y + 9.0f, targetPosition.z);
        //カメラを遠ざける
        camera.GetComponent<FollowCamera>().distance = 30f;
        //地面を拡大する
        groundObj.transform.localScale += new Vector3(50f, 0f, 50f);
        // Because += adds to the current scale, a ground of (10, 1, 10) becomes (60, 1, 60), and y
        // is untouched.
        cameraGroundObj.transform.localScale += new Vector3(50f, 0f, 50f);
    }

    // Update is called once per frame
    void Update()
    {
        //Androidで実行
        if (Application.platform == RuntimePlatform.Android)
        {
            //ホーム・戻る・メニューキーで終了
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
            {
                Application.Quit();
                return;
            }
        }
    }

    public void GoToTitle()
    {
        SceneManager.LoadScene("TitleScene");
    }

    /// <summary>
    /// Resets in place without reloading the scene. It relies on Start having run, because the
    /// clone is whatever stageObjMemory holds.
    /// </summary>
    public void resetStage()
    {
        //SEへりこぷたーを壊す
        remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
        // Removal is deferred to the end of the frame, so old and new objects coexist until then.
        foreach (var a in remoteGranades) { Destroy(a); }

        //古いオブジェクトを壊す
        oldObj = GameObject.FindGameObjectsWithTag("obj");
        // The search runs before Instantiate, so a fresh clone tagged obj is not caught in this
        // sweep.
        foreach (var o in oldObj) { Destroy(o); }

        //作ったやつを作り直す
        Instantiate(stageObjMemory);
    }
}
