/*
 * Runs a linear quest in which a saved progress counter picks which catScene prefab to
 * instantiate. Start restores progress, hides the player and user panel, then calls Work; each
 * QuestComplite advances the counter and spawns the next prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestSystem : MonoBehaviour {

	public interface IOneQuest {
		void Ready ();


	}
	IOneQuest curQuest;

	GameObject userUI;

	public Transform[] catScene;

	public int progress;

    

	public Transform cameraMain;
	Transform playerMain;


	int end_progress = 9;

	public int End_progress {
		get {
			return end_progress;
		}
	}

	public static QuestSystem inst;

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so a new game starts at catScene[0].
		progress = PlayerPrefs.GetInt ("QuestSystemProgress");

		userUI = GameMenu.Instance.userPanel.transform.GetChild (0).gameObject;
		userUI.SetActive (false);


		inst = this;

		cameraMain = Camera.main.transform;
		playerMain = CharParameters.inst.transform;

		PlayerSwitchOff ();

		Work();
	}

	public void PlayerSwitchOff(){
		playerMain.gameObject.SetActive (false);
		userUI.SetActive (false);
	}
	public void PlayerSwitchOn(){

		cameraMain.gameObject.SetActive (true);
		playerMain.gameObject.SetActive (true);
        userUI.SetActive (true);
		// Showing the player also counts as one completed step.
		QuestComplite ();
	}

	public void PlayerSwitchOnInPos(Transform pos){
		PlayerSwitchOn ();
		if (pos != null) {
			playerMain.position = pos.position;
			playerMain.rotation = pos.rotation;
		}
	}

	public void QuestComplite (){
		progress++;

        AchievementsManager.SetProgress("1", progress);

		// Progress is saved only at 3 and at 9, so a reload resumes from 0, 3 or 9.
		if (progress == 3 || progress == end_progress) {
			PlayerPrefs.SetInt ("QuestSystemProgress", progress);
			if (progress == end_progress) {
				Instantiate (catScene [catScene.Length - 1]);

				return;
			}
		}
			Work ();

	}

	void Work () {

		if (progress == end_progress) {
			// Reached only at load, since QuestComplite returns before calling Work at
			// end_progress.
			Instantiate (catScene [2]);
			return;
		}
		
		// Values with no branch, such as 1, spawn nothing.
		if (progress == 0) {
			Instantiate (catScene [0]);

		}


		if(progress == 2){
			Instantiate (catScene [1]);
		}

			if (progress == 4) {
				Instantiate (catScene [3]);
			}

				if (progress == 5) {
					Instantiate (catScene [4]);
				}

		if (progress == 6) {
			Instantiate (catScene [5]);
		}

				if (progress == 7) {
					Instantiate (catScene [6]);
				}

					if (progress == 8) {
						Instantiate (catScene [7]);
					}
						if (progress == 3) {
							Instantiate (catScene [2]);
						}

	}


}
