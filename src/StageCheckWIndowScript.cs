/*
 * Stage confirmation dialog: Ok resets StageManager and loads the "3d" scene, while Cancel also
 * resets StageManager but only destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StageCheckWIndowScript : MonoBehaviour {


	public StageCheckWIndowScript(){
	
	}

	public void Ok(){
		
		SoundManager.GetInstance().AcceptSE();
		StageManager.GetInstance().Reset();
		SceneManager.LoadScene ("3d");
	}

	public void Cancel(){
		SoundManager.GetInstance().CancelSE();
		StageManager.GetInstance().Reset();
		Destroy (gameObject);


	}
}
