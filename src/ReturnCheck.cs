/*
 * Confirmation dialog: toTitle and toSelect play the accept sound, block further input on the
 * dialog, set StartState's phase and load the title scene. StartState survives scene loads, so the
 * phase set here is still there in the title scene. CloseWindow plays the cancel sound and removes
 * the dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnCheck : MonoBehaviour {

	public ReturnCheck(){
	}

	public void  toTitle(){
		SoundManager.GetInstance().AcceptSE();
		// Blocks a second press while the scene loads.
		GetComponent<CanvasGroup> ().interactable = false;
		StartState.GetInstance ().SetStart ();
		SceneManager.LoadScene ("title");

	}

	public void  toSelect(){
		SoundManager.GetInstance().AcceptSE();
		GetComponent<CanvasGroup> ().interactable = false;
		StartState.GetInstance ().SetSelect ();
		SceneManager.LoadScene ("title");


	}
		
	public void CloseWindow(){
		SoundManager.GetInstance().CancelSE();
		Destroy (gameObject);
	}
}
