using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh program on a new install: no scene, no settings.</summary>
public abstract class GameTest : IDisposable
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");

    protected GameTest()
    {
        Host.Reset();
        StageScene.configure = null;
        Debug.logger = null;
        UnityEngine.Random.InitState(1);
        PlayerPrefs.filePath = prefs;
        PlayerPrefs.DeleteAll();
    }

    public void Dispose()
    {
        Host.Reset();
        File.Delete(prefs);
    }

    /// <summary>Loads a stage and runs its intro event, so the chamber is loaded.</summary>
    protected static StageScene Stage(string level = "stage1_1", Action<StageScene> setup = null)
    {
        StageScene.configure = setup;
        StageScene s = StageScene.Load(level);
        s.controller.SendMessage("StartThis");
        Host.Frame();
        return s;
    }

    protected static GameObject Obj(string name, Vector3 position = default(Vector3), string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        return go;
    }

    /// <summary>A script made as a scene makes it: its fields set before Awake.</summary>
    protected static T Inactive<T>(string name, Action<T> setup) where T : MonoBehaviour, new()
    {
        GameObject go = Obj(name);
        go.SetActive(false);
        go.AddComponent<AudioSource>();
        T script = go.AddComponent<T>();
        setup(script);
        go.SetActive(true);
        return script;
    }

    protected static GameObject Body(string name, Vector3 position, string tag = "Untagged", float size = 0.3f)
    {
        return StageScene.Body(name, position, tag, Vector3.one * size);
    }

    /// <summary>A path of objects "a/b/c" made in the scene; the last one is returned.</summary>
    protected static GameObject Path3(string path)
    {
        Transform parent = null;
        GameObject go = null;
        foreach (string part in path.Split('/'))
        {
            go = new GameObject(part);
            go.transform.parent = parent;
            parent = go.transform;
        }
        return go;
    }

    protected static bool Played(string clip) { return Host.clipsPlayed.Any(c => c.name == clip); }

    protected static int Count(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name); }

    protected static Collider2D Ring(string name) { return Obj(name).AddComponent<Collider2D>(); }

    protected static void Hit(GameObject target, GameObject bullet) { StageScene.Hit(target, bullet); }
}
