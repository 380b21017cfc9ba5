using UnityEngine;

/// <summary>
/// Атакует игрока
/// </summary>
public class AttakeOnPlayer : MonoBehaviour {

	CharLife clf;
	// Use this for initialization
	void Start () {
		GetComponent<AIChar> ().SetAttakedTarged(FindObjectOfType<CharParameters>().transform);

		clf = GetComponent<CharLife> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (clf.lifes <= 0) {
			Destroy (this);
			enabled = false;
            // Destroy is deferred to frame end, so a dead one switches itself off; none left on
            // means this was the last, even when several die in one frame.
            if (System.Array.FindAll (FindObjectsOfType<AttakeOnPlayer>(), a => a.enabled).Length == 0)
            {
                // Квест окончен

                QuestSystem.inst.QuestComplite ();
			}
		}


	}
}
