/*
 * Configures an exit confirmation dialog on Start: sets the prompt, makes confirm set AdsManager's
 * exitAds flag then show an interstitial, makes cancel deactivate the dialog, and half-dims the
 * backdrop.
 */
using UnityEngine;

public class MExit : MonoBehaviour
{
    public MButton accessBtn;
    public MButton cancelBtn;

    public MLabel text;

    public GameObject back;

    void Start()
    {
        text.text = "Are you sure?";

        accessBtn.onClick = delegate (MButton a)
        {
            // The flag is set first so it is already true when ShowInterstitial runs.
            AdsManager.Instance.exitAds = true;
            AdsManager.Instance.ShowInterstitial();
            return;
        };

        cancelBtn.onClick = delegate (MButton a) {
            gameObject.SetActive(false);
            return;
        };

        back.GetComponent<MSprite>().alpha = 0.5f;

    }

    void Update()
    {
    
    }
}
