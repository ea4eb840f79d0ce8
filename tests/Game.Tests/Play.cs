using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the game as the example joins it: a fresh run in a scene, typed commands, objects read back.
/// </summary>
static class Play
{
    public static void Begin(string scene, int stage = 0)
    {
        TitleController.stageNum = stage;
        Host.Start(scene);
    }

    /// <summary>
    /// Runs the commands, one frame or more each, and returns what the game printed.
    /// </summary>
    public static string Run(params string[] commands)
    {
        return Output(() => Array.ForEach(commands, Host.Execute));
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static GameObject[] Named(string name)
    {
        return Engine.Objects.Where(gameObject => gameObject.name == name).ToArray();
    }

    public static string[] EnabledTexts(string prefix)
    {
        return Engine.Objects.Where(gameObject => gameObject.name.StartsWith(prefix) && gameObject.GetComponent<Text>()?.enabled == true)
            .Select(gameObject => gameObject.name).ToArray();
    }

    public static string Scene()
    {
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    }

    /// <summary>
    /// Selects the remote granade (type 7) and places one.
    /// </summary>
    public static GameObject PlaceRemoteGranade()
    {
        for (int i = 0; i < 6; i++)
        {
            Run("press BulletGenerator.OnBulletSwitchButton");
        }
        Run("touch 960,540", "release");
        return Assert.Single(GameObject.FindGameObjectsWithTag("remoteGranade"));
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Math.Abs(expected.x - actual.x) + Math.Abs(expected.y - actual.y) + Math.Abs(expected.z - actual.z) < 0.01f,
            "expected " + expected + ", got " + actual);
    }
}
