/*
 * Keeps player statistics (kills, distance on foot, distance by car, maximum height) in
 * PlayerPrefs and passes kills and height to AchievementsManager. Each getter reloads the stored
 * value, so the private fields only hold the last read or write. Awake exposes the instance
 * through a static field.
 */
using UnityEngine;

public class Dostizhenia : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it stays null until this component has awoken.
    /// </summary>
    public static Dostizhenia inst;

    int killedPeople;
    float kmPeshkom;


    public Transform panelMaximumHeight50, panelMaximumHeight100, panelMaximumHeight150;
    public Transform panelKilled10, panelKilled50, panelKilled100, panelKilled500, panelKilled1000, panelKilled5000, panelKilled10000;

    public int KilledPeople
    {
        get
        {
            // Reads PlayerPrefs on every access, and a missing key yields 0.
            killedPeople = PlayerPrefs.GetInt("killedPeople");
            return killedPeople;
        }
        set
        {
            killedPeople = value;
            PlayerPrefs.SetInt("killedPeople", killedPeople);

            // All three achievements get the same running total, which sets their progress rather
            // than adding to it.
            AchievementsManager.SetProgress("2", killedPeople);
            AchievementsManager.SetProgress("3", killedPeople);
            AchievementsManager.SetProgress("4", killedPeople);
        }
    }

    public float KmPeshkom
    {
        get
        {
            kmPeshkom = PlayerPrefs.GetFloat("kmPeshkom");
            return kmPeshkom;
        }
        set
        {
            kmPeshkom = value;
            PlayerPrefs.SetFloat("kmPeshkom", kmPeshkom);
        }
    }

    float kmByCar;
    public float KmByCar
    {
        get
        {
            kmByCar = PlayerPrefs.GetFloat("kmByCar");
            return kmByCar;
        }
        set
        {
            kmByCar = value;
            PlayerPrefs.SetFloat("kmByCar", kmByCar);
        }
    }
    float maximumHeight;
    public float MaximumHeight
    {
        get
        {
            maximumHeight = PlayerPrefs.GetFloat("maximumHeight");
            return maximumHeight;
        }
        set
        {
            maximumHeight = value;
            PlayerPrefs.SetFloat("maximumHeight", maximumHeight);

            // Only one band can match: 120 adds 1 to achievement 6, 160 adds 1 to 7, and anything
            // under 50 adds nothing. Every assignment adds again, even when the height is
            // unchanged.
            if (maximumHeight >= 50 && maximumHeight < 100)
                AchievementsManager.AddProgress("5", 1);
            if (maximumHeight >= 100 && maximumHeight < 150)
                AchievementsManager.AddProgress("6", 1);
            if (maximumHeight >= 150)
                AchievementsManager.AddProgress("7", 1);
        }
    }

    void Awake()
    {
        inst = this;
    }

    void Update()
    {

    }
}
