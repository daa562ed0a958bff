/*
 * Base for the test classes. Its constructor resets the engine and registers the scene builders
 * before each test, and its static helpers wrap loading, lookup, preference reads and logged
 * output. Tests run one at a time because they all share static engine state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins from an empty world, with the example's scene builders registered.</summary>
public abstract class World
{
    protected World()
    {
        Engine.Reset();
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    protected static void PlayLevel(int level)
    {
        PlayerPrefs.SetInt("SELECTEDLEVELINDEX", level);
        Load("Game");
    }

    protected static T Get<T>()
    {
        // Throws InvalidOperationException when no object has a T.
        return Engine.Objects.SelectMany(o => o.GetComponents<T>()).First();
    }

    protected static GameObject Obj(string name) => Scenes.FindAny(name);

    protected static bool Shown(string name) => Obj(name).activeInHierarchy;

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    protected static bool Said(string line) => Engine.Output.Contains(line);
}
