using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds its scene on an empty one, with no saved prefs, at normal speed.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerLoop.Clear();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    protected static string Label(GameObject shown) => shown.GetComponent<Text>().text;

    /// <summary>A moving body with a trigger box, tagged and named by tag, to touch what stands there.</summary>
    protected static GameObject Touch(string tag, float x = 0, float y = 0, float z = 0, bool trigger = true)
    {
        GameObject toucher = Level.Make(tag, x, y, z, tag);
        Level.Box(toucher, trigger, 1, body: true);
        return toucher;
    }

    /// <summary>A prefab tagged and named by tag, in an array as the scripts keep their prefabs.</summary>
    protected static GameObject[] Spawns(string tag)
    {
        GameObject prefab = Level.Prefab(tag);
        prefab.tag = tag;
        return new[] { prefab };
    }

    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}
