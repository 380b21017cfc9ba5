/*
 * On enable, writes experience as "current/Level*Level*100", such as "500/900" at level 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextCurExp : MonoBehaviour {
    void Start() {

    }

    void OnEnable() {
        GetComponent<Text>().text = string.Empty + CharParameters.inst.Expirence+"/"+(CharParameters.inst.Level*CharParameters.inst.Level*100);
    }
}
