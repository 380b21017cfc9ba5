/*
 * Describes one achievement: its definition (id, texts, targets, rewards and level parameters)
 * comes from XML, while its progress, level and reward flag live in PlayerPrefs under keys built
 * from id. MaxProgress, RewardedXP and RewardedGold use the fixed fields unless repeated is set,
 * in which case they use per-level values. Those per-level values come either from the achLevels
 * list or from MathUtils.QuadFunc, as calculatingMethod selects. Unlocked compares stored progress
 * with MaxProgress, so NextLevel moves the target without touching the stored count.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Achievement
{
    public enum CalculatingMethod
    {
        [XmlEnum(Name = "MANUAL")]
        MANUAL,
        [XmlEnum(Name = "FUNCTION")]
        FUNCTION
    }

    public string Description
    {
        get { return FormattedDescription(description); }
    }

    //Variables for saving
    [XmlIgnore]
    public int CurrentProgress
    {
        get { return PlayerPrefs.GetInt("AchProgress_" + id, 0); }
        private set { PlayerPrefs.SetInt("AchProgress_" + id, value); }
    }
    [XmlIgnore]
    public bool rewardReceived
    {
        // Kept as an int: any nonzero value reads as true, and writing stores 1 or 0.
        get { return (PlayerPrefs.GetInt("AchReward_" + id, 0) == 0) ? false : true; }
        set { PlayerPrefs.SetInt("AchReward_" + id, (value) ? 1 : 0); }
    }

    [XmlIgnore]
    public int MaxProgress
    {
        get { return (repeated) ? nextProgress : maxProgress; }
    }

    public int RewardedXP
    {
        get { return (repeated) ? nextXP : rewardedXP; }
    }

    public int RewardedGold
    {
        get { return (repeated) ? nextGold : rewardedGold; }
    }

    public string id = "id";
    public string name = "name";
    public string description = "description";
    public int maxProgress = 1;

    /// <summary>
    /// Once MaxProgress is 0, the default progress of 0 already counts as unlocked.
    /// </summary>
    public bool Unlocked
    {
        get { return CurrentProgress >= MaxProgress; }
    }

    public int rewardedXP;
    public int rewardedGold;
    public bool repeated;

    //ach level parameters
    public CalculatingMethod calculatingMethod;
    public int progressBMod;
    public int progressCMod;
    public int progressZMod;

    public int goldBMod;
    public int goldCMod;
    public int goldZMod;

    public int xpBMod;
    public int xpCMod;
    public int xpZMod;
    //rewards and progresses mods for achievement calculating method 0
    public List<AchievementLevel> achLevels = new List<AchievementLevel>(1);

    //achievement calculating method 1
    public int progressAMod = 1;
    public int progressPow = 2;

    public int goldAMod = 1;
    public int goldPow = 2;

    public int xpAMod = 1;
    public int xpPow = 2;

    public void AddProgress(int count)
    {
        CurrentProgress += count;
    }

    public void SetProgress(int count)
    {
        CurrentProgress = count;
    }

    public void NextLevel()
    {
        // Only the level counter advances; stored progress keeps its value and is then judged
        // against the next level's target.
        currentLevel++;
    }

    [XmlIgnore]
    public int currentLevel
    {
        get { return PlayerPrefs.GetInt("AchLevel_" + id, 0); }
        private set { PlayerPrefs.SetInt("AchLevel_" + id, value); }
    }

    [XmlIgnore]
    public int nextProgress
    {
        get {
            // MANUAL reads the achLevels entry at the current level and yields 0 past the end of
            // the list; FUNCTION evaluates at currentLevel + 1, so level 0 uses input 1. nextGold
            // and nextXP below follow the same pattern with their own mods.
            return 
                calculatingMethod == CalculatingMethod.MANUAL ?
                    (currentLevel < achLevels.Count ? achLevels[currentLevel].progress : 0)
                        :
                    MathUtils.QuadFunc(progressAMod, progressBMod, progressCMod, currentLevel + 1, progressZMod, progressPow);
        }
    }
    [XmlIgnore]
    public int nextGold
    {
        get
        {
            return
                calculatingMethod == CalculatingMethod.MANUAL ?
                    (currentLevel < achLevels.Count ? achLevels[currentLevel].gold : 0)
                        :
                    MathUtils.QuadFunc(goldAMod, goldBMod, goldCMod, currentLevel + 1, goldZMod, goldPow);
        }
    }
    [XmlIgnore]
    public int nextXP
    {
        get
        {
            return
                calculatingMethod == CalculatingMethod.MANUAL ?
                    (currentLevel < achLevels.Count ? achLevels[currentLevel].xp : 0)
                        :
                    MathUtils.QuadFunc(xpAMod, xpBMod, xpCMod, currentLevel + 1, xpZMod, xpPow);
        }
    }

    //возвращает отформатированное описание
    //$progress -> макс. прогресс
    string FormattedDescription(string text)
    {
        var formatted = text;

        // Example: "Collect $progress coins" with MaxProgress 10 becomes "Collect 10 coins"; every
        // occurrence is replaced.
        if (text.Contains("$progress"))
        {
            formatted = text.Replace("$progress", MaxProgress.ToString());
        }

        return formatted;
    }
}
