/*
 * When the player enters this trigger, the stage status advances, the selected stage is recorded
 * as cleared and the ending message starts.
 */
using UnityEngine;

public class GoalScript : MonoBehaviour {

	void Start(){
		
	}

	void Update(){
		
	}

	void OnTriggerEnter(Collider col){

		Debug.Log ("On Enter");

		if (col.tag == "Player") {
			//StageClear

			StageStatusManager.GetInstance ().StatusChange ();

			int selectedStageId = StageManager.GetInstance ().GetSelectedStage ();
			GameData.GetInstance ().Clear (selectedStageId);

			StageMessageManager.GetInstance ().Ending ();

		}
	}
}
