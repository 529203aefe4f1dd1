/*
 * Pause loads the config window prefab from the UI resource folder, sets it up for use during
 * play, plays the accept sound and stops the stage through StageStatusManager.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	
	// Use this for initialization


	public PauseScript(){
	}

	public void Pause(){

		// The `as` cast gives null if the loaded asset is not a GameObject.
		GameObject win = Instantiate(Resources.Load (DefineData.UIDataPath + "ConfigWindow")) as GameObject;
	
		win.GetComponent<ConfigWindowScript>().InitFromPlaying();
		SoundManager.GetInstance().AcceptSE();
		StageStatusManager.GetInstance().AllStop();

	}

	void Start () {
		
	}
	
}
