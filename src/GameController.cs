/*
 * Sets up a stage from the number TitleController.getStageNum() returns. Each number from 1 to 22
 * selects a display name, how far the camera target is raised, the orbit distance handed to
 * FollowCamera, how much the ground planes grow and which stageObj prefab to build. Start applies
 * these once and keeps the prefab so resetStage can rebuild the stage. Update quits on Android
 * device keys, and GoToTitle loads the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

    private string stageName;

    public UnityEngine.UI.Text stageNameText;

    /// <summary>
    /// Added to cameraTargetObj's current y; it is not an absolute height.
    /// </summary>
    private float cameraTargetPositionY;
    public GameObject cameraTargetObj;

    /// <summary>
    /// Copied into FollowCamera.distance.
    /// </summary>
    private float cameraDistance;
    public GameObject camera;

    /// <summary>
    /// Added to the x and z scale of both ground objects; y is left unchanged.
    /// </summary>
    private float groundLocalScale = 0;
    public GameObject groundObj;

    public GameObject cameraGroundObj;

    public GameObject[] stageObj;

    /// <summary>
    /// Prefab picked for this stage, instantiated again by resetStage.
    /// </summary>
    private GameObject stageObjMemory;

    private GameObject[] oldObj;

    private GameObject[] remoteGranades;

    // Use this for initialization
    void Start()
    {
        // Stage n always uses stageObj[n - 1], so the array needs 22 prefabs in stage order. A
        // number outside 1–22 matches no branch and leaves stageName and stageObjMemory null, so
        // the final Instantiate has no prefab to copy.
        if(TitleController.getStageNum() == 1)
        {
            stageName = "1 筒型建築物 小";
            cameraTargetPositionY = 6f;
            cameraDistance = 18f;
            groundLocalScale = 40f;
            stageObjMemory = stageObj[0];
        }
        if (TitleController.getStageNum() == 2)
        {
            stageName = "1 筒型建築物";
            cameraTargetPositionY = 6f;
            cameraDistance = 20f;
            groundLocalScale = 50f;
            stageObjMemory = stageObj[1];
        }
        if (TitleController.getStageNum() == 3)
        {
            stageName = "2 四角柱型建築物 小";
            cameraTargetPositionY = 6f;
            cameraDistance = 20f;
            groundLocalScale = 50f;
            stageObjMemory = stageObj[2];
        }
        if (TitleController.getStageNum() == 4)
        {
            stageName = "2 四角柱型建築物";
            cameraTargetPositionY = 7;
            cameraDistance = 25f;
            groundLocalScale = 50f;
            stageObjMemory = stageObj[3];
        }
        if (TitleController.getStageNum() == 5)
        {
            stageName = "3 箱型ビル 小";
            cameraTargetPositionY = 8;
            cameraDistance = 30f;
            groundLocalScale = 65f;
            stageObjMemory = stageObj[4];
        }
        if (TitleController.getStageNum() == 6)
        {
            stageName = "3 箱型ビル";
            cameraTargetPositionY = 11;
            cameraDistance = 40f;
            groundLocalScale = 80f;
            stageObjMemory = stageObj[5];
        }
        if (TitleController.getStageNum() == 7)
        {
            stageName = "4 縦長箱型ビル 小";
            cameraTargetPositionY = 17;
            cameraDistance = 45f;
            groundLocalScale = 80f;
            stageObjMemory = stageObj[6];
        }
        if (TitleController.getStageNum() == 8)
        {
            stageName = "4 縦長箱型ビル";
            cameraTargetPositionY = 17;
            cameraDistance = 45f;
            groundLocalScale = 80f;
            stageObjMemory = stageObj[7];
        }
        if (TitleController.getStageNum() == 9)
        {
            stageName = "5 八角形型ビル 小";
            cameraTargetPositionY = 14;
            cameraDistance = 40f;
            groundLocalScale = 75f;
            stageObjMemory = stageObj[8];
        }
        if (TitleController.getStageNum() == 10)
        {
            stageName = "5 八角形型ビル";
            cameraTargetPositionY = 17;
            cameraDistance = 45f;
            groundLocalScale = 85f;
            stageObjMemory = stageObj[9];
        }
        if (TitleController.getStageNum() == 11)
        {
            stageName = "6 トランプタワー 小";
            cameraTargetPositionY = 11;
            cameraDistance = 40f;
            groundLocalScale = 80f;
            stageObjMemory = stageObj[10];
        }
        if (TitleController.getStageNum() == 12)
        {
            stageName = "6 トランプタワー";
            cameraTargetPositionY = 13;
            cameraDistance = 40f;
            groundLocalScale = 80f;
            stageObjMemory = stageObj[11];
        }
        if (TitleController.getStageNum() == 13)
        {
            stageName = "7 棒倒しの塔 小";
            cameraTargetPositionY = 9;
            cameraDistance = 25f;
            groundLocalScale = 50f;
            stageObjMemory = stageObj[12];
        }
        if (TitleController.getStageNum() == 14)
        {
            stageName = "7 棒倒しの塔";
            cameraTargetPositionY = 11;
            cameraDistance = 30f;
            groundLocalScale = 60f;
            stageObjMemory = stageObj[13];
        }
        if (TitleController.getStageNum() == 15)
        {
            stageName = "8 四角推型建築物 小";
            cameraTargetPositionY = 3;
            cameraDistance = 17f;
            groundLocalScale = 40f;
            stageObjMemory = stageObj[14];
        }
        if (TitleController.getStageNum() == 16)
        {
            stageName = "8 四角推型建築物";
            cameraTargetPositionY = 4;
            cameraDistance = 17f;
            groundLocalScale = 40f;
            stageObjMemory = stageObj[15];
        }
        if (TitleController.getStageNum() == 17)
        {
            stageName = "9 井桁型建築物 小";
            cameraTargetPositionY = 13;
            cameraDistance = 35f;
            groundLocalScale = 70f;
            stageObjMemory = stageObj[16];
        }
        if (TitleController.getStageNum() == 18)
        {
            stageName = "9 井桁型建築物";
            cameraTargetPositionY = 16;
            cameraDistance = 40f;
            groundLocalScale = 75f;
            stageObjMemory = stageObj[17];
        }
        if (TitleController.getStageNum() == 19)
        {
            stageName = "10 塔門型建築物 小";
            cameraTargetPositionY = 4;
            cameraDistance = 25f;
            groundLocalScale = 60f;
            stageObjMemory = stageObj[18];
        }
        if (TitleController.getStageNum() == 20)
        {
            stageName = "10 塔門型建築物";
            cameraTargetPositionY = 9;
            cameraDistance = 30f;
            groundLocalScale = 60f;
            stageObjMemory = stageObj[19];
        }
        if (TitleController.getStageNum() == 21)
        {
            stageName = "11 門型建築物 小";
            cameraTargetPositionY = 6f;
            cameraDistance = 25f;
            groundLocalScale = 60f;
            stageObjMemory = stageObj[20];
        }
        if (TitleController.getStageNum() == 22)
        {
            stageName = "11 門型建築物";
            cameraTargetPositionY = 6f;
            cameraDistance = 35f;
            groundLocalScale = 70f;
            stageObjMemory = stageObj[21];
        }
        stageNameText.text = stageName;
        Vector3 targetPosition = cameraTargetObj.transform.position;
        // Raises the target by the stage's offset; for example stage 6 lifts a target at y 0 to y
        // 11.
        cameraTargetObj.transform.position = new Vector3(targetPosition.x, targetPosition.y + cameraTargetPositionY, targetPosition.z);
        // FollowCamera.Update reads distance every frame, so the new value takes effect no matter
        // which Start runs first.
        camera.GetComponent<FollowCamera>().distance = cameraDistance;
        // Scale grows by addition: a ground at (1, 1, 1) becomes (41, 1, 41) on stage 1. The
        // camera ground grows by the same amount.
        groundObj.transform.localScale = groundObj.transform.localScale + new Vector3(groundLocalScale, 0, groundLocalScale);
        cameraGroundObj.transform.localScale = cameraGroundObj.transform.localScale + new Vector3(groundLocalScale, 0, groundLocalScale);

        Instantiate(stageObjMemory);

    }

    // Update is called once per frame
    void Update()
    {
        // Only on Android does holding Home, Escape (the back key) or Menu quit; other platforms
        // ignore these keys here.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
            {
                Application.Quit();
            }
        }
    }

    public void GoToTitle()
    {
        SceneManager.LoadScene("TitleScene");
    }

    public void resetStage()
    {
        // Removes only objects tagged remoteGranade or obj, then builds a new copy of the stage
        // prefab. Destroy takes effect at the end of the frame, so the old and new objects exist
        // together until then.
        remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
        for (int i = 0; i < remoteGranades.Length; i++)
        {
            Destroy(remoteGranades[i]);
        }


        oldObj = GameObject.FindGameObjectsWithTag("obj");
        for (int i = 0; i < oldObj.Length; i++)
        {
            Destroy(oldObj[i]);
        }
        
        Instantiate(stageObjMemory);
    }



}
