/*
 * Base for the test classes: the constructor points PlayerPrefs at a file in the temp folder,
 * clears the stored values and builds the scene, and the helpers rebuild it, switch the player on
 * and find objects by name. Tests run one at a time since PlayerPrefs, Time and the host are
 * static.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs (in a file of its own) and the example's scene.
/// </summary>
public abstract class SceneTest
{
    protected GameScene scene;

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        PlayerPrefs.DeleteAll();
        Load();
    }

    protected CharParameters player
    {
        get { return scene.player; }
    }

    protected void Load()
    {
        Host.Clear();
        scene = GameScene.Build();
        // Running 0.1 s lets the new scene play its first frames before a test looks at it.
        scene.Run(0.1f);
    }

    protected void PlayerOn()
    {
        QuestSystem.inst.PlayerSwitchOn();
        scene.Run(0.1f);
    }

    protected GameObject Obj(string name)
    {
        return scene.objects[name];
    }

    protected static bool Exists(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Any(t => t.name == name);
    }
}
