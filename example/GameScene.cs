/*
 * Builds the playable level in code, in place of an edited scene. Make creates each object and
 * records it by name in objects, and Build adds and wires components by assigning fields and click
 * handlers. Build makes UI panels, an exit dialog, the player, four townspeople with ragdoll
 * children, a car, a trigger zone and the quest system. After Build, Run advances the host in
 * fixed 0.02 s frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// The scene the host loads: the game's classes joined and wired as the inspector would. The
/// example and the tests build it.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Keyed by name, and a later Make with the same name would overwrite the entry, so every name
    /// Build uses is distinct (Townsman1 to Townsman4, Cutscene0 to Cutscene7, and so on).
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    public CharParameters player;
    public readonly List<GameObject> townspeople = new List<GameObject>();

    /// <summary>
    /// The object is parented before SetActive, so an inactive child is judged against its parent's
    /// state.
    /// </summary>
    GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        objects[name] = go;
        return go;
    }

    GameObject Make(string name, Vector3 position)
    {
        var go = Make(name);
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// The box centre is raised by half the height, so the box stands on the object's position: a
    /// size of (0.6, 2, 0.6) spans y 0 to 2 above the feet.
    /// </summary>
    static Rigidbody Body(GameObject go, float mass, Vector3 size)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = new Vector3(0, size.y / 2, 0);
        var body = go.AddComponent<Rigidbody>();
        body.mass = mass;
        return body;
    }

    public static GameScene Build()
    {
        var s = new GameScene();
        // The build holds this level and the next.
        SceneManager.sceneCountInBuildSettings = 2;
        // Index 0 of 2 scenes: GameMenu.IsLastLevel compares 0 with 2 - 1 and is false, and
        // LevelsInfo.HasLevels is true.
        SceneManager.activeSceneIndex = 0;

        s.Make("Main Camera").AddComponent<Camera>();
        var terrain = s.Make("Terrain").AddComponent<BoxCollider>();
        // With centre -0.5 and height 1 the terrain's top face is at y 0, level with the feet of
        // the boxes Body makes, and the host's strict overlap test does not count faces that only
        // touch.
        terrain.center = new Vector3(0, -0.5f, 0);
        terrain.size = new Vector3(200, 1, 200);

        var userPanel = s.Make("UserPanel");
        // The inner Make runs first, so HUD exists under UserPanel before AddedExp is made under
        // HUD.
        var addedExp = s.Make("AddedExp", s.Make("HUD", userPanel.transform).transform);
        addedExp.AddComponent<Text>();
        addedExp.AddComponent<ShowAddedExp>();

        // Made inactive, so components added below only get Awake when the panel is first shown.
        var panel = s.Make("PanelNewLevel", null, false);
        s.Make("Level", panel.transform).AddComponent<Text>().gameObject.AddComponent<TextCurLevel>();
        s.Make("Exp", panel.transform).AddComponent<Text>().gameObject.AddComponent<TextCurExp>();
        s.Make("ExpBar", panel.transform).AddComponent<Image>().gameObject.AddComponent<ImageCurExp>();
        // Its click handler is set further down, once the player exists.
        var close = s.Make("CloseNewLevel", panel.transform).AddComponent<MButton>();

        // Inactive until GameMenu.OnEnd activates it, so FinalInfo and the labels assigned below
        // wake then.
        var finalScreen = s.Make("FinalScreen", null, false);
        var info = finalScreen.AddComponent<FinalInfo>();
        info.nextLevelButton = s.Make("NextLevel", finalScreen.transform);
        info.nextLevelButton.AddComponent<MButton>();
        info.finalLabel = s.Make("Message", finalScreen.transform).AddComponent<Text>();
        info.goldLabel = s.Make("Gold", s.Make("GoldBox", finalScreen.transform).transform).AddComponent<Text>();
        info.xpLabel = s.Make("XP", s.Make("XPBox", finalScreen.transform).transform).AddComponent<Text>();
        var replay = s.Make("Replay", finalScreen.transform).AddComponent<MButton>();

        var menu = s.Make("GameMenu").AddComponent<GameMenu>();
        menu.userPanel = userPanel;
        menu.finalScreen = finalScreen;
        // Replay hides the final screen and raises OnReplaySuccess.
        replay.onClick = b => menu.Replay();

        var exit = s.Make("ExitDialog", null, false).AddComponent<MExit>();
        exit.accessBtn = s.Make("OK", exit.transform).AddComponent<MButton>();
        exit.cancelBtn = s.Make("Cancel", exit.transform).AddComponent<MButton>();
        exit.text = s.Make("Question", exit.transform).AddComponent<MLabel>();
        exit.back = s.Make("Back", exit.transform);
        exit.back.AddComponent<MSprite>();

        s.Make("CarEnterButton").AddComponent<CarEnterBtn>();

        var p = s.Make("Player", new Vector3(2, 0, 2));
        Body(p, 80, new Vector3(0.6f, 2, 0.6f));
        p.AddComponent<Animator>();
        p.AddComponent<ThirdPersonCharacter>();
        p.AddComponent<ThirdPersonUserControl>();
        p.AddComponent<CharLife>();
        s.player = p.AddComponent<CharParameters>();
        s.player.PanelNewLevel = panel;
        p.AddComponent<CarDetecting>();
        // The lambda reads s.player when the button is clicked, not when it is assigned.
        close.onClick = b => s.player.ClosePanelNewLevel();

        // Townspeople; the first two are the attack wave that goes for the player.
        var money = s.Make("Money", null, false).transform;
        // From the player at (2, 0, 2), the first two places are 10 units away (for example dx -8,
        // dz 6), while the last two are about 37 and 39 units away.
        var places = new[] { new Vector3(-6, 0, 8), new Vector3(8, 0, -6), new Vector3(-30, 0, 20), new Vector3(30, 0, -25) };
        for (int i = 0; i < places.Length; i++)
        {
            var t = s.Make("Townsman" + (i + 1), places[i]);
            Body(t, 80, new Vector3(0.6f, 2, 0.6f));
            t.AddComponent<Animator>();
            t.AddComponent<ThirdPersonCharacter>();
            // The component is present but disabled.
            t.AddComponent<ThirdPersonUserControl>().enabled = false;
            t.AddComponent<AIChar>();
            // All four share one Money object. It is kept inactive, so FindObjectsOfType skips it,
            // and Instantiate treats an inactive original as a prefab.
            t.AddComponent<CharLife>().money = money;
            // True for i = 0 and 1, which gives Townsman1 and Townsman2.
            if (i < 2)
                t.AddComponent<AttakeOnPlayer>();
            // A child of the townsman, so it shares his root, and the host ignores overlaps
            // between boxes of the same root.
            var ragdoll = s.Make(t.name + "Ragdoll", t.transform);
            ragdoll.AddComponent<RagdollEnabler>();
            // Kinematic with its collider off until RagdollEnabler.ActivateRagdoll frees the body
            // and enables the collider.
            Body(ragdoll, 80, new Vector3(0.6f, 2, 0.6f)).isKinematic = true;
            ragdoll.GetComponent<BoxCollider>().enabled = false;
            s.townspeople.Add(t);
        }

        var car = s.Make("Car", new Vector3(12, 0, 12));
        car.AddComponent<CarAIControl>().enabled = false;
        Body(car, 1000, new Vector3(2, 1.5f, 4));

        // A trigger box from x -14 to -10, y 0 to 2 and z -14 to -10 (centre y 1, size 4).
        var zone = s.Make("Zone", new Vector3(-12, 0, -12)).AddComponent<BoxCollider>();
        zone.isTrigger = true;
        zone.size = new Vector3(4, 2, 4);
        zone.center = new Vector3(0, 1, 0);
        zone.gameObject.AddComponent<ShowButtonByTrigger>().button = s.Make("ZoneButton").transform;

        s.Make("Achievements").AddComponent<Dostizhenia>();

        var quest = s.Make("QuestSystem").AddComponent<QuestSystem>();
        // Eight cutscene roots, all made inactive.
        quest.catScene = new Transform[8];
        for (int i = 0; i < quest.catScene.Length; i++)
            quest.catScene[i] = s.Make("Cutscene" + i, null, false).transform;
        return s;
    }

    /// <summary>
    /// Runs frames of 0.02 s for the given seconds of real time.
    /// </summary>
    public void Run(float seconds)
    {
        // The float comparison rounds up: 1 s gives 50 frames, 0.5 s gives 25, and 0.03 s gives
        // 1.5, so the loop runs for i = 0 and 1, making 2 frames.
        for (int i = 0; i < seconds * 50; i++)
            Host.Frame(0.02f);
    }
}
