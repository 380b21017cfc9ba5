/*
 * Each time it is enabled, sets an Image's fill to progress between (Level-1)*(Level-1)*100 and
 * Level*Level*100 experience.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageCurExp : MonoBehaviour {
    void Start() {

    }

    void OnEnable() {
        int maxExp = CharParameters.inst.Level * CharParameters.inst.Level * 100;
        int minExp = (CharParameters.inst.Level - 1) * (CharParameters.inst.Level - 1) * 100;
        // At level 3 with 500 experience: (500-400)/(900-400) = 0.2.
        GetComponent<Image>().fillAmount = (float)(CharParameters.inst.Expirence - minExp) / (maxExp - minExp);
    }
}
