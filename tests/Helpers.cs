using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new phone: no saved settings, output captured.</summary>
public abstract class SceneTest
{
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Engine.Out = output;
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(0);
        Program.Start();
    }

    protected string Seen => output.ToString();

    /// <summary>How many times the text was printed.</summary>
    protected int Count(string text) => Seen.Split(text).Length - 1;

    protected void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Do(command);
    }

    protected static GameObject Object(string name) => GameObject.Find(name);

    protected static string Texture(string name) => Object(name).GetComponent<Renderer>().material.mainTexture.name;

    /// <summary>Loads the game scene the way the menu does, with these settings saved.</summary>
    protected static GlobalGameManager LoadGame(int board = 0, int single = 1, int manual = 0, string language = "EN")
    {
        PlayerPrefs.SetInt("bgIndex", board);
        PlayerPrefs.SetInt("singleMode", single);
        PlayerPrefs.SetInt("manualMove", manual);
        PlayerPrefs.SetString("GAME_LANGUAGE", language);
        PlayerPrefs.SetString("player1name", "Ann");
        PlayerPrefs.SetString("player2name", "Bob");
        SceneManager.LoadScene("game-c#");
        Engine.Frame();
        Engine.Frame();
        return Object("GameManager").GetComponent<GlobalGameManager>();
    }

    static FieldInfo Field(string name) =>
        typeof(GlobalGameManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);

    protected static T Get<T>(string name) => (T)Field(name).GetValue(Object("GameManager").GetComponent<GlobalGameManager>());

    protected static void Set(string name, object value) => Field(name).SetValue(null, value);

    /// <summary>A roll draws 15 shown faces, then the face.</summary>
    protected static (int, int, int)[] Roll(int face) =>
        Enumerable.Repeat((0, 6, -1), 15).Append((1, 7, face)).ToArray();

    /// <summary>Seeds Random so that its next draws come out as planned (-1: any value).</summary>
    protected static void Plan(params (int min, int max, int value)[][] parts)
    {
        var draws = parts.SelectMany(p => p).ToArray();
        for (int seed = 0; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            if (draws.All(d => UnityEngine.Random.Range(d.min, d.max) is int v && (d.value < 0 || v == d.value)))
            {
                UnityEngine.Random.InitState(seed);
                return;
            }
        }
    }

    /// <summary>A star's draws: direction (0 forward, 1 back), then its distance.</summary>
    protected static (int, int, int)[] Star(int direction, int power) => new[] { (0, 2, direction), (1, 7, power) };
}
