/*
 * Fills the end-of-level panel each time it is enabled, using the result, gold and XP held by
 * GameMenu.Instance.
 */
using Releases.Scripts;
using UnityEngine;
using UnityEngine.UI;

public class FinalInfo : MonoBehaviour
{
    public GameObject nextLevelButton;
    public Text finalLabel;

    public Text goldLabel;
    public Text xpLabel;

    public string winMessage = "You won!";
    public string lostMessage = "You lose!";

    void OnEnable()
    {
        var won = GameMenu.Instance.Won;

        // The next level is offered only after a win, when levels exist and this is not the last
        // one.
        nextLevelButton.SetActive(!GameMenu.Instance.IsLastLevel && LevelsInfo.HasLevels && won);
        finalLabel.text = won ? winMessage : lostMessage;
        goldLabel.text = GameMenu.Instance.Gold.ToString();
        xpLabel.text = GameMenu.Instance.XP.ToString();

        // The gold and XP labels are filled, but their parent objects are hidden.
        goldLabel.transform.parent.gameObject.SetActive(false);
        xpLabel.transform.parent.gameObject.SetActive(false);
    }
}
