/*
 * The first ShareScript to wake becomes the shared instance and any later one destroys its own
 * object; both post methods send the same text with no image path and only log the result they get
 * back.
 */
using UnityEngine;
using SWorker;

/// <summary>
/// Posts the stage result with the store address to Twitter or LINE.
/// </summary>
public class ShareScript : MonoBehaviour {

	static ShareScript instance;

	public static ShareScript GetInstance(){
		return instance;
	}

	void Awake(){
		if (instance == null) {
			instance = this;
		} else {
			Destroy (gameObject);
		}
	}

	string ShareMessage(){
		// An iPhone player links to the iOS store page; every other platform, the editor included,
		// gets the Android link.
		string url = Application.platform == RuntimePlatform.IPhonePlayer ? DefineData.iOSURL : DefineData.AndroidURL;
		return StageMessageManager.GetInstance ().GetStageCaseNo () + " " + StageMessageManager.GetInstance ().GetCharactorName () + " " + url;
	}

	public void PushTwitter(){
		SocialWorker.PostTwitter (ShareMessage (), "", (SocialWorkerResult res) => Debug.Log ("Twitter " + res));
	}

	public void PushLine(){
		SocialWorker.PostLine (ShareMessage (), "", (SocialWorkerResult res) => Debug.Log ("Line " + res));
	}
}
