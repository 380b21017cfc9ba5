/*
 * Checks the player's CharParameters and the characters around it by driving the built scene
 * through scene.Run and Host. Stored stats are loaded with limits and pushed into
 * ThirdPersonCharacter and CharLife, and money is saved on a timer. Experience levels up and
 * pauses the game behind a panel, collisions hurt only above a speed, and the deaths of a townsman
 * and of the player play out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void ProfileIsLoadedWithClampsAppliedAndSavedEveryThreeSecondsAfterTen()
    {
        // Stored keys end in WhiteMan, and Load rebuilds the scene so these values are read at
        // start: a speed of 5 is cut to a multiplier of 2, and health 2.5 gives 250 lifes, 100 per
        // unit.
        PlayerPrefs.SetFloat("max_speedWhiteMan", 5);
        PlayerPrefs.SetFloat("max_healthWhiteMan", 2.5f);
        PlayerPrefs.SetInt("inventarRPGWhiteMan", 3);
        Load();
        Assert.Equal(1, player.Level);
        Assert.Equal(2f, player.tpc.m_AnimSpeedMultiplier);
        Assert.Equal(1f, player.tpc.staminaParam);
        Assert.Equal(250f, player.clf.lifes);
        Assert.Equal(3, player.InventarRPG);

        player.Money = 40;
        // Counting the 0.1 s that Load runs, 9.9 s pass with no save; 0.2 s more crosses ten
        // seconds and the money is written, and a later change is written within the next 3 s.
        scene.Run(9.8f);
        Assert.Equal(0, PlayerPrefs.GetInt("moneyWhiteMan"));
        scene.Run(0.2f);
        Assert.Equal(40, PlayerPrefs.GetInt("moneyWhiteMan"));
        player.Money = 50;
        scene.Run(3);
        Assert.Equal(50, PlayerPrefs.GetInt("moneyWhiteMan"));
    }

    [Fact]
    public void ExperienceLevelsUpPausesUntilThePanelIsClosedAndShowsIt()
    {
        PlayerOn();
        // The 100th point of experience reaches level 2, which pauses time until the panel's close
        // button is clicked.
        player.AddExp(99);
        Assert.Equal(1, player.Level);
        Assert.False(Obj("PanelNewLevel").activeSelf);
        player.AddExp(1);
        Assert.Equal(2, player.Level);
        Assert.Equal(0, Time.timeScale);
        Obj("CloseNewLevel").GetComponent<MButton>().Click();
        Assert.False(Obj("PanelNewLevel").activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Key O is expected to add 500 experience within the next second, reaching level 3 with
        // the labels and bar below; the +500 note hides within 1.1 s after the panel closes.
        Host.PressKey(KeyCode.O);
        scene.Run(1);
        Assert.Equal(3, player.Level);
        Assert.Equal(10, player.ExpirencePoints);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("3", Obj("Level").GetComponent<Text>().text);
        Assert.Equal("600/900", Obj("Exp").GetComponent<Text>().text);
        Assert.Equal(0.4f, Obj("ExpBar").GetComponent<Image>().fillAmount, 3);
        var added = Obj("AddedExp").GetComponent<Text>();
        Assert.True(added.enabled);
        Assert.Equal("+500", added.text);
        Obj("CloseNewLevel").GetComponent<MButton>().Click();
        scene.Run(1.1f);
        Assert.False(added.enabled);
    }

    [Fact]
    public void StatUpgradesReachTheCharacter()
    {
        // The setters push each stat straight into the character, with no frame run: health 2
        // gives 200 lifes.
        player.Max_speed = 1.5f;
        player.Max_strangth = 4;
        player.Max_stamina = 3;
        player.Max_health = 2;
        Assert.Equal(1.5f, player.tpc.m_AnimSpeedMultiplier);
        Assert.Equal(4f, player.tpc.strangthParam);
        Assert.Equal(3f, player.tpc.staminaParam);
        Assert.Equal(200f, player.clf.lifes);
    }

    [Fact]
    public void CollisionDamagesOnlyAboveFive()
    {
        var man = scene.townspeople[2];
        var life = man.GetComponent<CharLife>();
        life.lifes = 100;
        var car = Obj("Car");
        // The car starts 3 m away and moves toward the man, so it reaches him inside each 1 s run;
        // at speed 5 no damage is expected, at 10 a loss of 10 lifes, a fall and fighting mode.
        car.transform.position = man.transform.position + new Vector3(0, 0, 3);
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -5);
        scene.Run(1);
        Assert.Equal(100f, life.lifes);

        car.transform.position = man.transform.position + new Vector3(0, 0, 3);
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -10);
        scene.Run(1);
        Assert.Equal(90f, life.lifes, 3);
        Assert.False(man.GetComponent<ThirdPersonCharacter>().isStandable);
        Assert.True(man.GetComponent<AIChar>().Fighting_mode_ai);

        // Against a body without a Rigidbody, its own speed / 2 counts.
        var wall = new GameObject("Wall").AddComponent<BoxCollider>();
        wall.transform.position = man.transform.position + new Vector3(3, 0, 0);
        man.GetComponent<Rigidbody>().velocity = new Vector3(12, 0, 0);
        // Against the wall the man's 12 counts as 12 / 2 = 6, above five, so he loses 6 more: 90
        // to 84.
        scene.Run(0.5f);
        Assert.Equal(84f, life.lifes, 3);
    }

    [Fact]
    public void DeathsOfATownsmanAndOfThePlayer()
    {
        var man = scene.townspeople[2];
        // After one frame the dead townsman's ragdoll takes over with physics on, his own collider
        // is disabled, his Rigidbody and AI are gone, money drops and the player gains 100
        // experience.
        man.GetComponent<CharLife>().SetDamage(1000);
        scene.Run(0.1f);
        var ragdoll = Obj("Townsman3Ragdoll");
        Assert.False(ragdoll.GetComponent<Rigidbody>().isKinematic);
        Assert.True(ragdoll.GetComponent<BoxCollider>().enabled);
        Assert.False(man.GetComponent<BoxCollider>().enabled);
        Assert.Null(man.GetComponent<Rigidbody>());
        Assert.Null(man.GetComponent<AIChar>());
        Assert.True(Exists("Money(Clone)"));
        Assert.Equal(100, player.Expirence);
        // As in the level-up test, 100 experience reaches level 2 and sets the time scale to 0;
        // closing the panel restores it so the runs below advance time.
        Obj("CloseNewLevel").GetComponent<MButton>().Click();
        Assert.Equal(1, Dostizhenia.inst.KilledPeople);
        // The body must remain 9.6 s after the hit and be destroyed by 10.1 s.
        scene.Run(9.5f);
        Assert.True(man);
        scene.Run(0.5f);
        Assert.False(man);

        player.clf.SetDamage(1000);
        Assert.True(Obj("FinalScreen").activeSelf);
        Assert.Equal("You lose!", Obj("Message").GetComponent<Text>().text);
        Assert.False(Obj("NextLevel").activeSelf);
        Obj("Replay").GetComponent<MButton>().Click();
        Assert.False(Obj("FinalScreen").activeSelf);
        Assert.Equal(100f, player.clf.lifes);
    }
}
