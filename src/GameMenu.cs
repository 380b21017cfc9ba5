using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's menus: the user panel and the final screen of a round. Loads the achievements on
/// Awake and reports unlocks and new player levels.
/// </summary>
public class GameMenu : MonoBehaviour
{
    public static GameMenu Instance;

    public GameObject userPanel;
    public GameObject finalScreen;

    public event Action OnReplaySuccess;

    public bool Won { get; private set; }
    public int Gold { get; private set; }
    public int XP { get; private set; }

    public bool IsLastLevel
    {
        get { return SceneManager.GetActiveScene().buildIndex == SceneManager.sceneCountInBuildSettings - 1; }
    }

    void Awake()
    {
        Instance = this;
        AchievementsManager.LoadAchievements();
        // Static events: detached first so a reloaded scene reports once.
        AchievementsManager.OnUnlock -= Unlocked;
        AchievementsManager.OnUnlock += Unlocked;
        AchievementsManager.OnLevelUp -= LevelUp;
        AchievementsManager.OnLevelUp += LevelUp;
    }

    static void Unlocked(Achievement ach)
    {
        Debug.Log("Achievement unlocked: " + ach.name);
    }

    static void LevelUp(int level)
    {
        Debug.Log("Player level " + (level + 1));
    }

    public void OnEnd(bool won, int gold, int xp, int stars)
    {
        Won = won;
        Gold = gold;
        XP = xp;
        finalScreen.SetActive(true);
    }

    /// <summary>
    /// Called by the final screen's replay button.
    /// </summary>
    public void Replay()
    {
        finalScreen.SetActive(false);
        if (OnReplaySuccess != null)
            OnReplaySuccess();
    }
}
