/*
 * Shows a rewarded-video offer window and, after the video, a success, failure or completion
 * window. Start picks the default or disabled window once, from whether the movie ad manager
 * reports it can play. currentWindow tracks whichever window is showing, so each later step can
 * hide it before showing the next. OpenAd passes Success as all three playback callbacks, so every
 * outcome runs Success. Success asks GameData to add a part, shows the matching window, rewards
 * the player and raises the ad count. Next then shows the completion window or closes the view.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdScript : MonoBehaviour {

	#region 一回のみ動作するかのテスト変数

	bool isSelected;
	#endregion

	#region 画面レイヤー管理用Obj
	[SerializeField]
	GameObject SuccessWindow;

	[SerializeField]
	GameObject FailedWindow;

	[SerializeField]
	GameObject CompleteWindow;

	[SerializeField]
	GameObject DefaultWindow;

	[SerializeField]
	GameObject DisableWindow;
	#endregion



	[SerializeField]
	int parts = 0;
	[SerializeField]
	int talisman;
	[SerializeField]
	bool issuccess = false;

	#region UI更新管理用

	[SerializeField]
	Image itemImage;

	[SerializeField]
	Sprite[] PartsSprites;
	[SerializeField]
	Text PartsText;
	[SerializeField]
	Text CompleteText;

	#endregion

	GameObject currentWindow;

	void Awake(){

	}


	// Use this for initialization
	
	void Start () {
		SuccessWindow.SetActive (false);
		FailedWindow.SetActive (false);
		CompleteWindow.SetActive (false);

		
		// The check runs only here, so the window does not switch if playback becomes possible
		// while it is open.
		if(SingletonMonoBehaviour<MovieAdManager>.Instance.CanPlay()){	
			DefaultWindow.SetActive (true);
			DisableWindow.SetActive (false);

			currentWindow	= DefaultWindow;
		}else{
			DefaultWindow.SetActive (false);
			DisableWindow.SetActive (true);
			currentWindow = DisableWindow;
		}

	}
	
	// Update is called once per frame
	void Update () {

	}


	public void CloseView(){
		SoundManager.GetInstance().CancelSE();
		StageStatusManager.GetInstance ().AllMove ();
		// Stage movement is resumed before the window destroys itself.
		Destroy (this.gameObject);
	}

	public void Next(){
		SoundManager.GetInstance ().AcceptSE ();
		// Equality, not greater-than: with MaxTalismanParts at 5, the completion window appears
		// only when the fifth part has just been added.
		if (parts == DefineData.MaxTalismanParts) {
			currentWindow.SetActive (false);
			currentWindow = CompleteWindow;
			currentWindow.SetActive (true);
			CompleteText.text = "(" + talisman + "/" + DefineData.MaxTalisman + ")";

		} else {
			this.CloseView ();
		}
	}
	//OnClick　ボタンから
	public void OpenAd(){
		if (!isSelected) {
			isSelected = true;
		}

		// Success is passed for all three callbacks, so the reward path also runs when playback
		// does not finish normally.
		SingletonMonoBehaviour<MovieAdManager>.Instance.Play (Success, Success, Success);
	}
		
	public void Fail(){
	}

	public void Success(){

		// IncreaseParts can rewrite parts and talisman through ref, and the new values feed the
		// sprite, the texts here and the completion text in Next.
		issuccess = GameData.GetInstance().IncreaseParts (ref parts,ref talisman);
		currentWindow.SetActive (false);
		if (issuccess) {
			SuccessWindow.SetActive (true);
			Debug.Log (" S parts " + parts + "  tali " + talisman);
			// parts is one-based here: after the first part it is 1, so PartsSprites[0] is shown.
			itemImage.sprite = PartsSprites [parts -1];
			itemImage.SetNativeSize ();
			PartsText.text ="(" + parts +"/" + DefineData.MaxTalismanParts + ")";

		} else {
			FailedWindow.SetActive (true);
		}
		//制限解除から戻ってそのままゲーム開始するため。
		GameObject.Find ("Player").GetComponent<PlayerLightManager> ().Reward ();

		//AdManagerによって表示ビデオ数を管理している。　それを増やす。カウントを増やすスクリプト
		AdManager.GetInstance().Success();
	}
}
