/*
 * Checks how the scene behaves over time through scene.Run. Townspeople wander, and fighters
 * chase, attack and draw neighbours in. The attack wave's deaths and the player's switches move
 * QuestSystem through its stages with cutscenes and saves, and the car and zone buttons show only
 * in the right place.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void TownspeopleWanderOnlyOnTerrain()
    {
        var man = scene.townspeople[3].transform;
        var start = man.position;
        // After 3 s the townsman must have moved while staying at height 0.
        scene.Run(3);
        Assert.NotEqual(start, man.position);
        Assert.Equal(0f, man.position.y);

        // The scene is rebuilt without Load's 0.1 s run so the terrain is renamed before any
        // frame; under another name the townsman stays put, so the ground he walks on is found by
        // that name.
        Host.Clear();
        scene = GameScene.Build();
        man = scene.townspeople[3].transform;
        Obj("Terrain").name = "Ground";
        start = man.position;
        scene.Run(3);
        Assert.Equal(start, man.position);
    }

    [Fact]
    public void FightersChaseAndAttackTheNearestAndNeighboursJoinOnceTheQuestIsOver()
    {
        GameObject chaser = scene.townspeople[2], victim = scene.townspeople[3];
        chaser.transform.position = victim.transform.position + new Vector3(0, 0, 5);
        // Stamina 0.05 keeps the victim standing, so the chaser, started 5 m away, must close to
        // under 1.5 m and attack within 5 s.
        victim.GetComponent<ThirdPersonCharacter>().staminaParam = 0.05f;
        var victimStart = victim.transform.position;
        chaser.GetComponent<AIChar>().FigthingOn();
        scene.Run(5);
        Assert.Equal(victimStart, victim.transform.position);
        Assert.True(Vector3.Distance(chaser.transform.position, victim.transform.position) < 1.5f);
        Assert.Equal(1, chaser.GetComponent<ThirdPersonCharacter>().attake);
        // Below 0.1 stamina a character stands and does not attack.
        Assert.Equal(0, victim.GetComponent<ThirdPersonCharacter>().attake);

        // A neighbour's fight draws others in only once the quest is over.
        victim.GetComponent<ThirdPersonCharacter>().staminaParam = 1;
        scene.Run(1.5f);
        Assert.False(victim.GetComponent<AIChar>().Fighting_mode_ai);
        QuestSystem.inst.progress = QuestSystem.inst.End_progress;
        scene.Run(1.5f);
        Assert.True(victim.GetComponent<AIChar>().Fighting_mode_ai);

        // Once the victim dies the chaser stops attacking within 2 s; the panel click restores the
        // time scale that the kill's experience set to 0.
        victim.GetComponent<CharLife>().SetDamage(1000);
        Obj("CloseNewLevel").GetComponent<MButton>().Click();
        scene.Run(2);
        Assert.Equal(0, chaser.GetComponent<ThirdPersonCharacter>().attake);
    }

    [Fact]
    public void TheAttackWavesLastDeathCompletesTheStage()
    {
        PlayerOn();
        Assert.Equal(1, QuestSystem.inst.progress);
        // Stage 1 waits for both attackers: the first death keeps it, the second moves to stage 2
        // and plays Cutscene1.
        scene.townspeople[0].GetComponent<CharLife>().SetDamage(1000);
        scene.Run(0.1f);
        Assert.Equal(1, QuestSystem.inst.progress);
        scene.townspeople[1].GetComponent<CharLife>().SetDamage(1000);
        scene.Run(0.1f);
        Assert.Equal(2, QuestSystem.inst.progress);
        Assert.True(Exists("Cutscene1(Clone)"));

        // Both die in the same frame: the stage is still completed, once.
        Load();
        PlayerOn();
        scene.townspeople[0].GetComponent<CharLife>().SetDamage(1000);
        scene.townspeople[1].GetComponent<CharLife>().SetDamage(1000);
        scene.Run(0.1f);
        Assert.Equal(2, QuestSystem.inst.progress);
    }

    [Fact]
    public void QuestStagesPlayCutscenesAndAreSavedAtThreeAndTheEnd()
    {
        // Before the switch the player and HUD are off while Cutscene0 plays; switching on starts
        // stage 1 and counts toward achievement 1.
        Assert.False(player.gameObject.activeSelf);
        Assert.False(Obj("HUD").activeSelf);
        Assert.True(Exists("Cutscene0(Clone)"));
        PlayerOn();
        Assert.True(player.gameObject.activeSelf);
        Assert.True(Obj("HUD").activeSelf);
        Assert.Equal(1, AchievementsManager.GetAchievementByID("1").CurrentProgress);

        // Each switch moves one stage: by the car to stage 2 with Cutscene1, not saved, then stage
        // 3, which is saved, and six more to 9, saved as the end with Cutscene7 and achievement 1
        // unlocked.
        QuestSystem.inst.PlayerSwitchOnInPos(Obj("Car").transform);
        Assert.Equal(Obj("Car").transform.position, player.transform.position);
        Assert.True(Exists("Cutscene1(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("QuestSystemProgress"));
        QuestSystem.inst.PlayerSwitchOn();
        Assert.Equal(3, PlayerPrefs.GetInt("QuestSystemProgress"));
        Assert.True(Exists("Cutscene2(Clone)"));
        for (int stage = 4; stage <= 9; stage++)
            QuestSystem.inst.PlayerSwitchOn();
        Assert.Equal(9, PlayerPrefs.GetInt("QuestSystemProgress"));
        Assert.True(Exists("Cutscene7(Clone)"));
        Assert.True(AchievementsManager.GetAchievementByID("1").Unlocked);

        // A saved 3 is resumed on Load with the player off and that stage's Cutscene2 instead of
        // the opening one.
        PlayerPrefs.SetInt("QuestSystemProgress", 3);
        Load();
        Assert.Equal(3, QuestSystem.inst.progress);
        Assert.False(player.gameObject.activeSelf);
        Assert.True(Exists("Cutscene2(Clone)"));
        Assert.False(Exists("Cutscene0(Clone)"));
    }

    [Fact]
    public void CarButtonShowsNearAParkedCarOnly()
    {
        PlayerOn();
        var button = Obj("CarEnterButton");
        Assert.False(button.activeSelf);
        // This point is near the parked car, so the button shows with the car as target; once the
        // car's AI control is enabled, it hides.
        player.transform.position = new Vector3(12, 0, 9.5f);
        scene.Run(0.1f);
        Assert.True(button.activeSelf);
        Assert.Equal(Obj("Car").transform, button.GetComponent<CarEnterBtn>().target);

        Obj("Car").GetComponent<UnityStandardAssets.Vehicles.Car.CarAIControl>().enabled = true;
        scene.Run(0.1f);
        Assert.False(button.activeSelf);
    }

    [Fact]
    public void TriggerButtonShowsWhileThePlayerIsInTheZone()
    {
        PlayerOn();
        var button = Obj("ZoneButton");
        // A townsman inside the zone does not show the button; only the player entering at (-12,
        // 0, -11) does, and leaving hides it.
        scene.townspeople[3].transform.position = new Vector3(-12, 0, -12);
        scene.Run(0.1f);
        Assert.False(button.activeSelf);
        player.transform.position = new Vector3(-12, 0, -11);
        scene.Run(0.1f);
        Assert.True(button.activeSelf);
        player.transform.position = new Vector3(2, 0, 2);
        scene.Run(0.1f);
        Assert.False(button.activeSelf);
    }
}
