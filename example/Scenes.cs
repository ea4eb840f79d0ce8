/*
 * Builds each scene's objects by hand as the callback that Engine calls after it empties the scene
 * on a load. Build chooses the title layout or the play layout by name. The play layout serves
 * GameScene, TestScene and GameScene1 to GameScene20, and the numbered form also places that stage
 * directly. Objects passed to Engine.Prefab stay out of the scene until something copies them, and
 * Add makes a named object with one component, optionally under a parent, which is how every UI
 * control here is made.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts load by name, with the fewest objects that they look up or are
/// handed, and the inspector fields set as a scene would set them. Art is a blank object.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are eleven stage titles, shown in this order by the title screen's texts SceneName1 to
    /// SceneName11.
    /// </summary>
    static readonly string[] StageNames =
    {
        "1 筒型建築物", "2 四角柱型建築物", "3 箱型ビル", "4 縦長箱型ビル", "5 八角形型ビル", "6 トランプタワー",
        "7 棒倒しの塔", "8 四角推型建築物", "9 井桁型建築物", "10 塔門型建築物", "11 門型建築物",
    };

    /// <summary>
    /// The order matters: Play gives entries 0–2 an IgaguriController, entries 3–5 a
    /// GranadeController and entry 6 a RemoteGranadeController, and it wires the generator's prefab
    /// fields by index.
    /// </summary>
    static readonly string[] Projectiles =
    {
        "Bullet", "MiddleBullet", "BigBullet", "LowGranade", "MiddleGranade", "HighGranade", "RemoteGranade",
    };

    public static void Build(string name)
    {
        if (name == "TitleScene")
        {
            Title();
        }
        else if (name == "GameScene" || name == "TestScene" || name.StartsWith("GameScene") && int.TryParse(name.Substring(9), out int stage) && stage >= 1 && stage <= 20)
        {
            // Because && binds tighter than ||, GameScene and TestScene pass unconditionally. For
            // the numbered form, Substring(9) skips "GameScene", so "GameScene7" gives 7, while
            // "GameScene0", "GameScene21" or "GameSceneX" print "no scene" and leave the emptied
            // scene empty.
            Play(name);
        }
        else
        {
            System.Console.WriteLine("no scene " + name);
        }
    }

    static void Title()
    {
        GameObject title = new GameObject("TitleController");
        title.AddComponent<AudioSource>().clip = new AudioClip { name = "explosion" };
        TitleController controller = title.AddComponent<TitleController>();
        controller.SceneNames = new Text[StageNames.Length];
        for (int i = 0; i < StageNames.Length; i++)
        {
            // Names count from 1, so SceneName1 holds the first title.
            controller.SceneNames[i] = Add<Text>("SceneName" + (i + 1));
            controller.SceneNames[i].text = StageNames[i];
        }
        controller.LowModelToggle = Add<Toggle>("LowModelToggle");
        controller.CollapseSoundToggle = Add<Toggle>("CollapseSoundToggle");
        // As a prefab, Explosion stays out of the scene; the controller copies it when it needs
        // one.
        controller.explosionPrefab = Engine.Prefab(new GameObject("Explosion"));
        controller.explosionPoint = new[] { Point("ExplosionPoint1", -2), Point("ExplosionPoint2", 2) };
        for (int i = 0; i < 3; i++)
        {
            GameObject letter = new GameObject("TitleLetter" + (i + 1)) { tag = "title" };
            // i * 2 - 2 places the three kinematic letters at x = -2, 0 and 2, at height 5.
            letter.transform.position = new Vector3(i * 2 - 2, 5, 0);
            letter.AddComponent<Rigidbody>().isKinematic = true;
        }
        new GameObject("GameManager").AddComponent<GameManager>();
    }

    static void Play(string name)
    {
        GameObject target = new GameObject("CameraTarget");
        target.transform.position = new Vector3(0, 1, 0);
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<FollowCamera>().lookTarget = target.transform;
        new GameObject("InputManager").AddComponent<InputManager>();
        GameObject ground = new GameObject("Ground") { layer = LayerMask.NameToLayer("Ground") };
        GameObject cameraGround = new GameObject("CameraGround") { layer = LayerMask.NameToLayer("Ground") };
        // The chained assignment gives both grounds the same 10×1×10 scale.
        ground.transform.localScale = cameraGround.transform.localScale = new Vector3(10, 1, 10);

        GameObject generatorObject = new GameObject("Generator");
        generatorObject.AddComponent<AudioSource>().clip = new AudioClip { name = "detonation" };
        BulletGenerator generator = generatorObject.AddComponent<BulletGenerator>();
        GameObject explosion = Engine.Prefab(new GameObject("Explosion"));
        GameObject[] prefabs = new GameObject[Projectiles.Length];
        generator.bulletTypeText = new Text[Projectiles.Length];
        for (int i = 0; i < Projectiles.Length; i++)
        {
            prefabs[i] = Engine.Prefab(new GameObject(Projectiles[i]));
            prefabs[i].AddComponent<Rigidbody>();
            generator.bulletTypeText[i] = Add<Text>("BulletType" + (i + 1));
            generator.bulletTypeText[i].text = Projectiles[i];
        }
        // With i from 0 to 2, prefabs[i] covers the bullets and prefabs[i + 3] covers the grenades
        // 3–5, which share the explosion prefab.
        for (int i = 0; i < 3; i++)
        {
            prefabs[i].AddComponent<IgaguriController>();
            prefabs[i].AddComponent<ParticleSystem>();
            prefabs[i + 3].AddComponent<GranadeController>().explosionPrefab = explosion;
        }
        // Only the remote grenade prefab carries a tag.
        prefabs[6].tag = "remoteGranade";
        prefabs[6].AddComponent<RemoteGranadeController>().explosionPrefab = explosion;
        generator.bulletPrefab = prefabs[0];
        generator.middleBulletPrefab = prefabs[1];
        generator.bigBulletPrefab = prefabs[2];
        generator.lowGranadePrefab = prefabs[3];
        generator.middleGranadePrefab = prefabs[4];
        generator.highGranadePrefab = prefabs[5];
        generator.remoteGranadePrefab = prefabs[6];

        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<MyCanvas>();
        new GameObject("RemoteGranadeButton").transform.parent = canvas.transform;
        GameObject panel = new GameObject("ConfigPanel");
        panel.transform.parent = canvas.transform;
        ConfigSettings config = new GameObject("ConfigSettings").AddComponent<ConfigSettings>();
        config.configPanel = panel;
        config.mixer = new AudioMixer { name = "Mixer" };
        config.horizontalSlider = Add<Slider>("HorizontalSlider", panel);
        config.horizontalRotationReversToggle = Add<Toggle>("HorizontalReversToggle", panel);
        config.verticalSlider = Add<Slider>("VerticalSlider", panel);
        config.verticalRotationReversToggle = Add<Toggle>("VerticalReversToggle", panel);
        config.CollapseSoundToggle = Add<Toggle>("CollapseSoundToggle", panel);
        config.seSlider = Add<Slider>("SeSlider", panel);
        VolumeSettings volume = new GameObject("VolumeSettings").AddComponent<VolumeSettings>();
        // ConfigSettings and VolumeSettings are handed the same mixer and SE slider, so both act
        // on one pair of objects.
        volume.mixer = config.mixer;
        volume.seSlider = config.seSlider;

        // The destroy zone sits far below the ground, at y = -50.
        new GameObject("DestroyZone").AddComponent<DestroyZone>().transform.position = new Vector3(0, -50, 0);
        Text stageNameText = Add<Text>("StageName");
        GameObject[] stages = new GameObject[22];
        for (int i = 0; i < stages.Length; i++)
        {
            // The 22 stage prefabs, Stage1 to Stage22, are each tagged obj and kept out of the
            // scene.
            stages[i] = Engine.Prefab(Stage(i + 1));
        }
        // The stage chosen on the title screen picks the prefab: 3 gives stages[2], which is
        // Stage3, and any value outside 1–22 leaves the manager with null.
        int chosen = TitleController.getStageNum();
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.obj = chosen >= 1 && chosen <= stages.Length ? stages[chosen - 1] : null;

        // GameController and TestSceneController receive identical wiring; only the component type
        // differs.
        if (name == "GameScene")
        {
            GameController controller = new GameObject("GameController").AddComponent<GameController>();
            controller.stageNameText = stageNameText;
            controller.cameraTargetObj = target;
            controller.camera = camera;
            controller.groundObj = ground;
            controller.cameraGroundObj = cameraGround;
            controller.stageObj = stages;
        }
        else if (name == "TestScene")
        {
            TestSceneController controller = new GameObject("TestSceneController").AddComponent<TestSceneController>();
            controller.stageNameText = stageNameText;
            controller.cameraTargetObj = target;
            controller.camera = camera;
            controller.groundObj = ground;
            controller.cameraGroundObj = cameraGround;
            controller.stageObj = stages;
        }
        else
        {
            // For "GameScene7", a live Stage7 object is built in the scene, and the manager's
            // prefab becomes stages[6] whatever the title screen chose.
            int stage = int.Parse(name.Substring(9));
            Stage(stage);
            manager.obj = stages[stage - 1];
        }
    }

    static GameObject Point(string name, float x)
    {
        GameObject point = new GameObject(name);
        // Both explosion points share height 4; Title places them at x = -2 and 2.
        point.transform.position = new Vector3(x, 4, 0);
        return point;
    }

    static GameObject Stage(int number)
    {
        return new GameObject("Stage" + number) { tag = "obj" };
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        // With no parent given, the object is a root of the scene.
        gameObject.transform.parent = parent?.transform;
        return gameObject.AddComponent<T>();
    }
}
