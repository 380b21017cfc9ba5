/*
 * Pops up a "+N" experience label, reached through the static inst set in Awake, and hides it a
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowAddedExp : MonoBehaviour {
    public static ShowAddedExp inst;
    Text txt;
    float timeLast;
    void Awake() {
        inst = this;
        txt = GetComponent<Text>();
        txt.text = string.Empty;
        txt.enabled=false;
    }

    public void ShowAddedExpText(int exp) {
        // Each call restarts the one-second window.
        timeLast = Time.time;
        txt.enabled=true;
        txt.text="+"+exp;
    }

    void Update() {
        if (Time.time > timeLast + 1) txt.enabled=false;
    }
}
