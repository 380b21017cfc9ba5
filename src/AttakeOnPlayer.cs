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
            // Destroy is deferred to frame end, so this one is still counted; one left means it
            // was the last.
            if (FindObjectsOfType<AttakeOnPlayer>().Length <= 1)
            {
                // Квест окончен

                QuestSystem.inst.QuestComplite ();
			}
		}


	}
}
