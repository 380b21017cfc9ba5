/*
 * Checks the achievement system: statistics on Dostizhenia.inst feed achievement progress and
 * survive a rebuild, and AchievementsManager pays gold and XP once and raises OnLevelUp. Repeated
 * achievements step through their level table and then a formula, the list round-trips through its
 * XML file, and rewards are logged as analytics lines on the console. Changes to the static event,
 * the console and the file are undone in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class AchievementTests : SceneTest
{
    static int Progress(string id)
    {
        return AchievementsManager.GetAchievementByID(id).CurrentProgress;
    }

    [Fact]
    public void StatisticsDriveTheKillAndHeightAchievements()
    {
        // Going from 9 to 10 kills must unlock achievement 2, while achievement 3 counts the same
        // 10 kills without unlocking, so its target lies above 10.
        Dostizhenia.inst.KilledPeople = 9;
        Dostizhenia.inst.KilledPeople++;
        Assert.True(AchievementsManager.GetAchievementByID("2").Unlocked);
        Assert.Equal(10, Progress("3"));
        Assert.False(AchievementsManager.GetAchievementByID("3").Unlocked);

        // Progress follows each height assigned, not only a new record: 40 reaches none of
        // achievements 5 to 7, 150 counts only 7, and lowering to 120 afterwards also counts 6.
        Dostizhenia.inst.MaximumHeight = 40;
        Dostizhenia.inst.MaximumHeight = 150;
        Assert.Equal(new[] { 0, 0, 1 }, new[] { Progress("5"), Progress("6"), Progress("7") });
        Dostizhenia.inst.MaximumHeight = 120;
        Assert.Equal(new[] { 0, 1, 1 }, new[] { Progress("5"), Progress("6"), Progress("7") });

        Dostizhenia.inst.KmPeshkom = 1.5f;
        Dostizhenia.inst.KmByCar = 7;
        // Load rebuilds the scene without clearing PlayerPrefs, so these statistics, the kill
        // count included, must come back from storage.
        Load();
        Assert.Equal(1.5f, Dostizhenia.inst.KmPeshkom);
        Assert.Equal(7f, Dostizhenia.inst.KmByCar);
        Assert.Equal(10, Dostizhenia.inst.KilledPeople);
    }

    [Fact]
    public void AchievementsUnlockOnceAndRewardXPLevelsAndGold()
    {
        Assert.Equal(7, AchievementsManager.achs.Count);
        Assert.Equal(400, AchievementsManager.PlayerLevels[2]);
        Assert.Equal("Kill 10 people", AchievementsManager.GetAchievementByID("2").Description);
        int levelled = 0;
        // OnLevelUp is static, so the handler is removed in finally to keep it from outliving this
        // test.
        AchievementsManager.LevelUpHandler onLevel = l => levelled = l;
        AchievementsManager.OnLevelUp += onLevel;
        try
        {
            AchievementsManager.AddProgress("2", 10);
            // The second call after the unlock adds nothing: progress stays at 10, and gold and XP
            // are paid once, 100 each.
            AchievementsManager.AddProgress("2", 10);
            Assert.Equal(10, Progress("2"));
            Assert.Equal(100, player.Money);
            Assert.Equal(100, AchievementsManager.CurrentXP);
            Assert.Equal(1, levelled);

            // Asking for more gold than the player holds leaves the balance unchanged; 60 of 100
            // leaves 40.
            AchievementsManager.RemoveGold(150);
            Assert.Equal(100, player.Money);
            AchievementsManager.RemoveGold(60);
            Assert.Equal(40, player.Money);

            // Far more XP than the table holds must stop at level 98, with XP equal to that
            // level's table entry.
            AchievementsManager.AddXP(2000000000);
            Assert.Equal(98, AchievementsManager.CurrentLvl);
            Assert.Equal(AchievementsManager.PlayerLevels[98], AchievementsManager.CurrentXP);
        }
        finally
        {
            AchievementsManager.OnLevelUp -= onLevel;
        }
    }

    [Fact]
    public void RepeatedAchievementsFollowTheirLevelTableOrFormula()
    {
        AchievementsManager.AddAchievement();
        var ach = AchievementsManager.achs.Last();
        ach.repeated = true;
        ach.description = "Win $progress games";
        ach.achLevels.Add(new AchievementLevel { progress = 2, gold = 5, xp = 1 });
        ach.achLevels.Add(new AchievementLevel { progress = 4, gold = 7, xp = 3 });
        // With 3 against the first entry's target of 2 the achievement unlocks; NextLevel moves to
        // the second entry, fills $progress with its target 4 and relocks it, since 3 is below 4.
        ach.SetProgress(3);
        Assert.True(ach.Unlocked);
        ach.NextLevel();
        Assert.Equal(new[] { 4, 7, 3 }, new[] { ach.MaxProgress, ach.RewardedGold, ach.RewardedXP });
        Assert.Equal("Win 4 games", ach.Description);
        Assert.False(ach.Unlocked);
        ach.NextLevel();
        Assert.Equal(0, ach.MaxProgress);

        ach.calculatingMethod = Achievement.CalculatingMethod.FUNCTION;
        ach.progressBMod = 1;
        ach.goldZMod = 1;
        Assert.Equal(9 + 3, ach.MaxProgress);
        Assert.Equal(16, ach.RewardedGold);
        Assert.Equal(9, ach.RewardedXP);
    }

    [Fact]
    public void AddedAchievementsAreSavedAndLoadedBack()
    {
        var file = Path.Combine(AppContext.BaseDirectory, "Resources", "xml", "ach.xml");
        // Save writes over the XML file the achievements are loaded from, so its text is kept here
        // and written back in finally for the other tests.
        var original = File.ReadAllText(file);
        try
        {
            AchievementsManager.AddAchievement();
            AchievementsManager.achs.Last().id = "8";
            AchievementsManager.DeleteAchievement(AchievementsManager.GetAchievementByID("7"));
            AchievementsManager.Save();
            AchievementsManager.LoadAchievements();
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "8" }, AchievementsManager.achs.Select(a => a.id));
            Assert.Equal(400, AchievementsManager.PlayerLevels[2]);
        }
        finally
        {
            File.WriteAllText(file, original);
        }
    }

    [Fact]
    public void AnalyticsLogLevelsAchievementsAndSpentGold()
    {
        var output = new StringWriter();
        var console = Console.Out;
        // Console output goes to a StringWriter to capture the analytics lines and is put back in
        // finally, since Console.Out is shared by the whole process.
        Console.SetOut(output);
        try
        {
            AchievementsManager.AddProgress("2", 10);
            AchievementsManager.RemoveGold(20);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("FB event: AchievementObtained: Troublemaker[2]", output.ToString());
        Assert.Contains("FB event: fb_mobile_level_achieved: 2 lvl.", output.ToString());
        Assert.Contains("FB event: fb_mobile_spent_credits20 gold.", output.ToString());
    }
}
