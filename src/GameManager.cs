/*
 * Switches scenes and resets stages in place, and on Android quits the app while Home, Escape or
 * Menu is held. Each stage method compares the active scene's name with its own target scene. From
 * any other scene it loads that scene by name. Inside the target scene it destroys every object
 * tagged remoteGranade and obj, then instantiates the obj prefab once. TestStage follows the same
 * pattern for TestScene but leaves remoteGranade objects alone, and GoToTitle always loads
 * TitleScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Holds only the latest obj-tag search result; each reset overwrites it before iterating.
    /// </summary>
    GameObject[] oldObj;
    /// <summary>
    /// Prefab set in the Inspector and cloned on every in-place reset. A fresh scene load does not
    /// clone it, so the objects present right after loading come from the scene asset, not from
    /// this component. The value is this component's own serialized setting, so a GameManager in
    /// another scene can point at a different prefab.
    /// </summary>
    public GameObject obj;

    /// <summary>
    /// Scratch array for the remoteGranade-tag search, overwritten by every reset except TestStage,
    /// which never fills it.
    /// </summary>
    GameObject[] remoteGranades;

    // Start is called before the first frame update
    void Start()
    {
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
                // Input.GetKey reports a held key, so this fires on any frame one of the three
                // keys is down. The check only runs in an Android player, so Escape in the editor
                // does nothing here.
                Application.Quit();
                return;
            }
        }
    }

    /// <summary>
    /// Targets the scene named GameScene. Example: called from TitleScene, it loads GameScene and
    /// stops. Called again while GameScene is active, it takes the else branch and rebuilds the
    /// objects without reloading.
    /// </summary>
    public void Stage()
    {
            // The comparison uses the exact, case-sensitive scene name, and LoadScene by name also
            // needs the scene listed in the build settings.
            if (SceneManager.GetActiveScene().name != "GameScene")
            {
                //シーンを読み込む
                SceneManager.LoadScene("GameScene");
            }
            else
            {
                //GameSceneならオブジェクトを作り直す
                //SEへりこぷたーを壊す
                remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
                // Destroy is deferred until the end of the current frame, so these grenades still
                // exist and can still run their own updates for the rest of this frame.
                foreach (var a in remoteGranades) { Destroy(a); }

                //古いオブジェクトを壊す
                oldObj = GameObject.FindGameObjectsWithTag("obj");
                // The search runs before Instantiate, so a new clone whose root is tagged obj is
                // not in this array and survives. Moving Instantiate above the search would
                // destroy the clone too.
                foreach (var o in oldObj) { Destroy(o); }

                //作ったやつを作り直す
                Instantiate(obj);

            }
    }

    /// <summary>
    /// Always loads TitleScene, even when it is already active, which reloads it from scratch.
    /// </summary>
    public void GoToTitle()
    {
        SceneManager.LoadScene("TitleScene");
    }

    /// <summary>
    /// Same flow as Stage with the target GameScene1. Each StageN pairs with GameSceneN for N from
    /// 1 to 20, and the reset branch is identical in all of them.
    /// </summary>
    public void Stage1()
    {
        // LoadScene in its default single mode unloads the current scene, so this path needs no
        // tag cleanup.
        if (SceneManager.GetActiveScene().name != "GameScene1")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene1");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            // When no remote grenade is present the search returns an empty array and the loop
            // simply does nothing.
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            // The tag search only finds active objects, so inactive obj-tagged objects stay in the
            // scene after a reset.
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage2 loads GameScene2 or, if it is already active, resets it in place.
    /// </summary>
    public void Stage2()
    {
        if (SceneManager.GetActiveScene().name != "GameScene2")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene2");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage3 targets GameScene3; a reset here clones the same obj field as every other stage
    /// method of this component.
    /// </summary>
    public void Stage3()
    {
        if (SceneManager.GetActiveScene().name != "GameScene3")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene3");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage4 targets GameScene4. Only the scene name differs from the neighbouring methods, so a
    /// change to the reset steps must be repeated in each one.
    /// </summary>
    public void Stage4()
    {
        if (SceneManager.GetActiveScene().name != "GameScene4")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene4");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage5 targets GameScene5. After the reset branch the scene holds the fresh obj clone
    /// alongside the objects pending destruction until the frame ends.
    /// </summary>
    public void Stage5()
    {
        if (SceneManager.GetActiveScene().name != "GameScene5")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene5");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage6 targets GameScene6, with the same load-or-reset branches.
    /// </summary>
    public void Stage6()
    {
        if (SceneManager.GetActiveScene().name != "GameScene6")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene6");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage7 targets GameScene7. Calling it from GameScene6 loads GameScene7 rather than resetting
    /// the current stage.
    /// </summary>
    public void Stage7()
    {
        if (SceneManager.GetActiveScene().name != "GameScene7")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene7");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage8 targets GameScene8.
    /// </summary>
    public void Stage8()
    {
        if (SceneManager.GetActiveScene().name != "GameScene8")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene8");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage9 targets GameScene9. The else branch runs only while GameScene9 itself is active.
    /// </summary>
    public void Stage9()
    {
        if (SceneManager.GetActiveScene().name != "GameScene9")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene9");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage10 targets GameScene10. The scene name must match the build-settings entry exactly for
    /// the load to succeed.
    /// </summary>
    public void Stage10()
    {
        if (SceneManager.GetActiveScene().name != "GameScene10")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene10");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage11 targets GameScene11, with the same load-or-reset branches.
    /// </summary>
    public void Stage11()
    {
        if (SceneManager.GetActiveScene().name != "GameScene11")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene11");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    public void Stage12()
    {
        if (SceneManager.GetActiveScene().name != "GameScene12")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene12");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage13 targets GameScene13. A reset removes remote grenades before obj-tagged objects, both
    /// deferred to the end of the frame.
    /// </summary>
    public void Stage13()
    {
        if (SceneManager.GetActiveScene().name != "GameScene13")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene13");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    public void Stage14()
    {
        if (SceneManager.GetActiveScene().name != "GameScene14")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene14");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage15 targets GameScene15, with the same load-or-reset branches.
    /// </summary>
    public void Stage15()
    {
        if (SceneManager.GetActiveScene().name != "GameScene15")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene15");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    public void Stage16()
    {
        if (SceneManager.GetActiveScene().name != "GameScene16")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene16");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage17 targets GameScene17, with the same load-or-reset branches.
    /// </summary>
    public void Stage17()
    {
        if (SceneManager.GetActiveScene().name != "GameScene17")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene17");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    public void Stage18()
    {
        if (SceneManager.GetActiveScene().name != "GameScene18")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene18");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage19 targets GameScene19, with the same load-or-reset branches.
    /// </summary>
    public void Stage19()
    {
        if (SceneManager.GetActiveScene().name != "GameScene19")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene19");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
    /// <summary>
    /// Stage20 targets GameScene20, the highest numbered scene these methods load.
    /// </summary>
    public void Stage20()
    {
        if (SceneManager.GetActiveScene().name != "GameScene20")
        {
            //シーンを読み込む
            SceneManager.LoadScene("GameScene20");
        }
        else
        {
            //GameSceneならオブジェクトを作り直す
            //SEへりこぷたーを壊す
            remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
            foreach (var a in remoteGranades) { Destroy(a); }

            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }

    /// <summary>
    /// Resets TestScene like the stage methods but skips the remoteGranade sweep, so remote
    /// grenades already placed survive a reset here.
    /// </summary>
    public void TestStage()
    {
        if (SceneManager.GetActiveScene().name != "TestScene")
        {
            //シーンを読み込む
            SceneManager.LoadScene("TestScene");
        }
        else
        {
            //古いオブジェクトを壊す
            oldObj = GameObject.FindGameObjectsWithTag("obj");
            // If the obj tag is not defined in the project's tag list, FindGameObjectsWithTag
            // throws, and the reset stops before Instantiate.
            foreach (var o in oldObj) { Destroy(o); }

            //作ったやつを作り直す
            Instantiate(obj);

        }
    }
}
