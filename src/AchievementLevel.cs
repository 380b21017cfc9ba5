/// <summary>
/// One row of an achievement's MANUAL level table: the target and its rewards.
/// </summary>
[System.Serializable]
public class AchievementLevel
{
    public int progress;
    public int gold;
    public int xp;
}
