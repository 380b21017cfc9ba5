/*
 * Checks the exit dialog and the final screen through their buttons and GameMenu.Instance.OnEnd.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
    [Fact]
    public void ExitDialogAsksAndQuitsAfterTheInterstitialOrHides()
    {
        Obj("ExitDialog").SetActive(true);
        scene.Run(0.1f);
        // Opening the dialog and running a frame fills its question and dims the back sprite to
        // half; Cancel hides it without quitting, and OK ends with Host.quit set.
        Assert.Equal("Are you sure?", Obj("Question").GetComponent<MLabel>().text);
        Assert.Equal(0.5f, Obj("Back").GetComponent<MSprite>().alpha);
        Obj("Cancel").GetComponent<MButton>().Click();
        Assert.False(Obj("ExitDialog").activeSelf);
        Assert.False(Host.quit);

        Obj("ExitDialog").SetActive(true);
        Obj("OK").GetComponent<MButton>().Click();
        Assert.True(Host.quit);
        AdsManager.Instance.exitAds = false;
    }

    [Fact]
    public void FinalScreenOffersTheNextLevelOnlyAfterAWinWithLevelsLeft()
    {
        // A win shows its gold and XP and offers the next level; with the active scene at index 1,
        // or a build of one scene, the same win offers none.
        GameMenu.Instance.OnEnd(true, 30, 40, 3);
        Assert.Equal("You won!", Obj("Message").GetComponent<Text>().text);
        Assert.Equal("30", Obj("Gold").GetComponent<Text>().text);
        Assert.Equal("40", Obj("XP").GetComponent<Text>().text);
        Assert.True(Obj("NextLevel").activeSelf);

        GameMenu.Instance.Replay();
        SceneManager.activeSceneIndex = 1;
        GameMenu.Instance.OnEnd(true, 0, 0, 3);
        Assert.False(Obj("NextLevel").activeSelf);

        GameMenu.Instance.Replay();
        SceneManager.activeSceneIndex = 0;
        SceneManager.sceneCountInBuildSettings = 1;
        GameMenu.Instance.OnEnd(true, 0, 0, 3);
        Assert.False(Obj("NextLevel").activeSelf);
    }
}
