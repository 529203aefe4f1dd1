/*
 * Sets up the ad binding and shows a random ad when the app resumes from pause, on Android and
 * iPhone only. On iPhone, Start reads the saved ad-enabled flag and initializes the binding there.
 * On Android, the first resume initializes the binding instead of showing an ad. On both platforms
 * showCount makes the first resume skip the ad, and later resumes go through ShowforScene.
 * SetPlayFlg lets other code turn the resume ads off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoodAdInitial : MonoBehaviour {

	int showCount;
	public bool isPlayOK = true;

	public GoodAdInitial(){
		
	}

	void Start () {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			isPlayOK = GameData.GetInstance().savedata.isAdEnable;
			com.revolab.goodad.GoodAdBinding.InitializeSetting();
		}
	}
	
	void Update () {
	
	}

	void RandomAdShow(){
		if (isPlayOK) {
			if (Application.platform == RuntimePlatform.Android) {
				if (showCount == 0) {
					registerAndroidEvent (null);
					// showCount only moves from 0 to 1, so every resume after the first shows an
					// ad.
					showCount++;
				} else {
					ShowforScene ();
				}
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				if (showCount == 0) {
					showCount++;
				} else {
					ShowforScene ();
				}
			}
		}
	}

	void ShowforScene(){
		// In the title scene an ad shows only during stage select; every other scene shows one on
		// each resume.
		if (SceneManager.GetActiveScene ().name == "title") {
			if (StartState.GetInstance ().GetPhase () == StartPhase.StageSelect) {
				com.revolab.goodad.GoodAdBinding.showRandom();
			}
		} else {
			com.revolab.goodad.GoodAdBinding.showRandom();
		}
	}

	void OnApplicationPause(bool pauseStatus){
		if (!pauseStatus) {
			RandomAdShow ();
		}
	}

	void showGoodAdAndroid(){
		com.revolab.goodad.GoodAdBinding.showRandom();
	}

	public void SetPlayFlg(bool play){
		isPlayOK = play;
	}

	void registerAndroidEvent(onComplete callback){
		com.revolab.goodad.GoodAdBinding.InitializeSetting();
		// The callback is optional, and this class passes null.
		if (callback != null) {
			callback ();
		}
	}

	public delegate void onComplete();
}
