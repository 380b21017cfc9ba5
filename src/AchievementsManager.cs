/*
 * Holds the game-wide achievement list and the player level table in static state, and applies
 * progress, experience and gold to them. LoadAchievements must run first: it replaces achs from
 * XML and fills PlayerLevels from the formula in levelsInfo, which AddXP then reads. AddProgress
 * and SetProgress find an achievement by id. On the call that unlocks it, they raise OnUnlock, pay
 * its XP and gold, and log a Facebook app event. Experience and level are kept in PlayerPrefs and
 * gold in CharParameters.inst.Money, while Save writes only the achievement definitions and
 * levelsInfo back to XML.
 */
using System.Collections.Generic;
using Facebook.Unity;
using System.Xml.Serialization;
using System.Xml;
using Releases.Scripts;
using UnityEngine;

public class AchievementsManager
{
    public delegate void UnlockHandler(Achievement ach);
    public static event UnlockHandler OnUnlock;

    public delegate void LevelUpHandler(int level);
    public static event LevelUpHandler OnLevelUp;

    [XmlElement("Achievements")]
    public static List<Achievement> achs = new List<Achievement>();

    public static PlayerLevelsInfo levelsInfo;

    static string achXmlPath = "xml/ach";
    static string levelsXmlPath = "xml/levels";

    /// <summary>
    /// Cumulative XP thresholds indexed by level and filled in LoadAchievements; index 98 is the
    /// highest level AddXP can reach.
    /// </summary>
    public static int[] PlayerLevels = new int[99];

    public static Achievement GetAchievementByID(string id)
    {
        // Returns the first match when ids repeat, and null when none matches.
        return achs.Find(x => x.id == id);
    }

    public static int CurrentXP
    {
        get { return PlayerPrefs.GetInt("PlayerXP", 0); }
        private set { PlayerPrefs.SetInt("PlayerXP", value); }
    }

    public static int CurrentGold
    {
        get { return CharParameters.inst.Money; }
        private set { CharParameters.inst.Money = value; }
    }

    public static int CurrentLvl
    {
        get { return PlayerPrefs.GetInt("PlayerLevel", 0); }
        private set { PlayerPrefs.SetInt("PlayerLevel", value); }
    }

    public static int XPToNextLevel
    {
        // At the last index the current level's threshold is returned, which AddXP uses to cap XP.
        get { return (CurrentLvl < PlayerLevels.Length - 1) ? PlayerLevels[CurrentLvl + 1] : PlayerLevels[CurrentLvl]; }
    }

    public static void AddXP(int count)
    {
        CurrentXP += count;
        // XP is a running total compared with absolute thresholds. Example with thresholds 0, 1,
        // 4, 9: starting at level 0, AddXP(5) reaches level 1 and then level 2, because i--
        // repeats the body while the total still covers the next threshold, and it stops since 5 <
        // 9. OnLevelUp is invoked directly, so a handler must be subscribed.
        if (CurrentLvl < PlayerLevels.Length && CurrentXP >= XPToNextLevel) //если разница достаточна для получения уровня
        {
            //добавляем уровень
            for (int i = 0; i < 1; i++)
            {
                if (CurrentLvl < PlayerLevels.Length - 1)
                {
                    CurrentLvl++;
                    OnLevelUp(CurrentLvl);
                    if (FB.IsInitialized)
                    {
                        // CurrentLvl is zero-based, so the logged number is one higher.
                        FB.LogAppEvent("fb_mobile_level_achieved: " + (CurrentLvl + 1) + " lvl.");
                    }

                    //не хватает еще для нового уровня?
                    if (CurrentLvl < PlayerLevels.Length && CurrentXP >= XPToNextLevel) i--;
                }
                else
                {
                    // At the top level, extra XP is dropped by capping the total at that level's
                    // threshold.
                    CurrentXP = XPToNextLevel;
                }
            }
        }
    }

    public static void AddProgress(string id, int count)
    {
        //получаем ачивку по указанному id
        Achievement ach = GetAchievementByID(id);
        if (ach != null) //если такая ачивка есть
        {
            // Rewards are paid only on the call that crosses from locked to unlocked; calls on an
            // achievement that is already unlocked change nothing. OnUnlock is invoked directly,
            // so a handler must be subscribed.
            if (!ach.Unlocked) //и еще не разлочена
            {
                ach.AddProgress(count); //увеличиваем прогресс на заданное значение
                if (ach.Unlocked) //если после увеличения прогресса ачивка разлочилась
                {
                    OnUnlock(ach); //вызываем событие разлочки
                    AddXP(ach.RewardedXP); //добавляем указанный в ачивке опыт
                    AddGold(ach.RewardedGold); //добавляем указанный в ачивке золото
                    if (FB.IsInitialized)
                    {
                        FB.LogAppEvent("AchievementObtained: " + ach.name + "[" + ach.id + "]");
                    }
                }
            }
        }
        else { Debug.Log("Achievement with given id not found."); }
    }

    public static void SetProgress(string id, int count) //тоже самое (функция выше), но прогресс вместо увеличения устанавливается
    {
        Achievement ach = GetAchievementByID(id);
        if (ach != null)
        {
            if (!ach.Unlocked)
            {
                ach.SetProgress(count);
                if (ach.Unlocked)
                {
                    OnUnlock(ach);
                    AddXP(ach.RewardedXP);
                    AddGold(ach.RewardedGold);
                    if (FB.IsInitialized)
                    {
                        FB.LogAppEvent("AchievementObtained: " + ach.name +"[" + ach.id + "]");
                    }
                }
            }
        }
        else { Debug.Log("Achievement with given id not found."); }
    }

    public static void RemoveGold(int count)
    {
        // When gold is short nothing is deducted, and the caller gets no signal.
        if (CurrentGold >= count)
        {
            CurrentGold -= count;
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("fb_mobile_spent_credits" + count + " gold."); //Количество потраченных монет
            }
        }
    }

    public static void AddGold(int count)
    {
        CharParameters.inst.Money += count;
    }

    public static void AddAchievement() //Добавляет ачивку в список
    {        
        // Changes only the in-memory list; Save is needed to persist it.
        achs.Add(new Achievement()); //создаем новую ачивку и добавляем ее в лист
    }

    public static void DeleteAchievement(Achievement ach)
    {
        achs.Remove(ach);
    }

    public static void LoadAchievements()
    {
        /* XML */
        //лодим бд ачивок
        var xmlAchParser = new XmlParse(achXmlPath);
        achs = xmlAchParser.Load<List<Achievement>>();

        //калькулируем и заполняем уровни-хп
        var xmlLevelsParser = new XmlParse(levelsXmlPath);
        levelsInfo = xmlLevelsParser.Load<PlayerLevelsInfo>();

        for (int i = 0; i < PlayerLevels.Length; i++)
        {
            // The float Pow result is truncated by the int cast. Example with AMod 1, ZMod 0, Pow
            // 2, BMod 0 and CMod 0: level 3 needs 9 XP.
            PlayerLevels[i] = (int) (levelsInfo.levelAMod*Mathf.Pow(i + levelsInfo.levelZMod, levelsInfo.levelPow) +
                        levelsInfo.levelBMod*i + levelsInfo.levelCMod);
        }
    }

    public static void Save() //сохранение ачивок
    {
        var xmlAchParser = new XmlParse(achXmlPath);
        // Progress, levels and reward flags live in PlayerPrefs and are not part of this XML.
        xmlAchParser.Save(achs);

        var xmlLevelsParser = new XmlParse(levelsXmlPath);
        xmlLevelsParser.Save(levelsInfo);
    }
}
