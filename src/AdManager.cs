/*
 * Keeps one instance that pauses the stage and shows a confirmation window when an ad pickup is
 * touched; the picked object is held until Success destroys it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour {

	private static AdManager instance;

	GameObject paperObject;


	public static AdManager GetInstance(){
		return instance;
	}

	void Awake(){
		// A later copy destroys its own GameObject, so GetInstance keeps returning the first one.
		if (instance == null) {
			instance = this;
		} else {
			Destroy (this.gameObject);
		}
	}

	public void PickUpAd(GameObject obj){

		StageStatusManager.GetInstance ().AllStop ();
		paperObject = obj;
		Instantiate(Resources.Load(DefineData.UIDataPath + "CheckAd"));
	}

	public void ContinueMovie(){
		// All three ad outcomes (finished, failed or skipped) lead to the same continue window.
		MovieAdManager.Instance.Play (SuccessContinue, SuccessContinue, SuccessContinue);
	}

	public void SuccessContinue(){
		Instantiate(Resources.Load(DefineData.UIDataPath + "ContinueMovieWindow"));
	}

	public void Success(){
		Destroy (paperObject);
	}

	void Start () {
		
	}
	

	void Update () {
		
	}
}
