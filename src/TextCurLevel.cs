/*
 * Writes the character's current level into a Text each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextCurLevel : MonoBehaviour {
    void Start() {

    }

    void OnEnable() {
        GetComponent<Text>().text = string.Empty + CharParameters.inst.Level;
    }
}
