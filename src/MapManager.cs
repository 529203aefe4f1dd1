/*
 * Sets up and runs a stage's looping road. MaxMapCount segments are laid end to end along z, and
 * each MapMove call moves the current segment to the front, swapping in the goal segment once
 * clearFlag is set. InitMap also pulls the selected StageInfo, configures the play timer, places
 * items and notes in the road slots, and initialises or removes each ghost. When the timer runs
 * out, CalleTimeOver either releases the monkey or calls SetGetItemFlag(0).
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class MapManager : MonoBehaviour {

	#region マップ管理
	public GameObject[] MapList;
	public int currentMapNum;
	public int MaxMapCount;

	[SerializeField]
	bool timerIsMonkey;

	public int currentMapCount;
	public bool clearFlag;

	public bool clearMapSeted;

	public event UpdateHundler uphundle;
	#endregion


	#region timer
	[SerializeField]
	Image timerImage;
	[SerializeField]
	Sprite[] CountDownSprites;
	#endregion

	#region ゲームオブジェクト

	[SerializeField]
	GameObject[] SetableObjectList;
	[SerializeField]
	GameObject[] NoteObjectList;

	public GameObject GoalMapItem;

	#endregion

	[SerializeField]
	PlayerManager pManager;

	[SerializeField]
	EnemyCarrier[] ghosts;

	[SerializeField]
	StageInfo _stageinf;

	void Start () {
		InitMap ();
	}

	void Update () {
	
	}

	public void ClearFlagOn(){
		clearFlag = true;
	}

	public void MapMove(){
		if (!clearMapSeted) {
			Vector3 pos = MapList [currentMapNum].transform.localPosition;
			// A segment's z is its placement count times DefineData.MapLength; for example, with a
			// length of 50, the fifth placement (count 4) sits at z 200.
			Vector3 setPos = new Vector3 (pos.x, pos.y, currentMapCount * DefineData.MapLength);
			// The goal takes the slot only when the rotation is back at segment 0; after that,
			// MapMove places no more segments.
			if (clearFlag && currentMapNum == 0) {
				GoalMapItem.transform.localPosition = setPos;
				currentMapCount++;
				clearMapSeted = true;
				return;
			}
			MapList [currentMapNum].transform.localPosition = setPos;

			currentMapNum++;
			currentMapNum = currentMapNum % MaxMapCount;

			currentMapCount++;
		}
	}

	void ObjectInit(TObject _to){

		// Indexes of non-none slots; for example, [none, A, B] gives [1, 2], and index i becomes
		// the i-th child of the matching holder.
		List<int> list =	(from p in _to.List.Select((o, i) => new { Content = o, Index = i }) 
			where p.Content != Investigationtarget.none select p.Index)
			.ToList();
		
		Debug.Log (list.Count + "  list");
		
		if (list.Count > 0) {
			foreach (int no in list) {
				Debug.Log (_to.List [no]);
				Debug.Log ("Object No " + no);
				Investigationtarget iTarget = _to.List [no];

				Debug.Log (iTarget);
				GameObject obj = Instantiate ( ResourceManager.GetInstance ().GetObjectFromInvestigationtarget(iTarget) );

				// The holder is matched by GameObject name against the road area's name.
				GameObject addobj = SetableObjectList.Where (x => x.name == _to.name).First ();

				if (addobj == null) {
					return;
				}
				Transform addtr = addobj.transform.GetChild (no);

				obj.transform.parent = addtr;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localRotation = Quaternion.identity;

				int itNo = obj.GetComponent<SelectableObject> ().no;

				// The bloody head gets no item flag.
				if (itNo != (int)Investigationtarget.HeadWithBlood) {
					Debug.Log (itNo);

					PlayingDataScript.GetInstance ().SetItemFlag (itNo, true);
				} else {
					Debug.Log ("Blood");
				}
			}
		}
	}

	void TimerCreate(bool _isMonkey){
		Debug.Log ("Timer Create "  + _isMonkey);
		timerIsMonkey = _isMonkey;
		PlayTimer.GetInstance().mmanager = this;
	}

	public void CalleTimeOver(){
		if (timerIsMonkey) {
			MonkeyStart ();
		} else {
			TimerClear ();
		}
	}

	void TimerClear(){
		Debug.Log ("TimerClear");
		PlayingDataScript.GetInstance ().SetGetItemFlag (0);
	}

	void MonkeyStart(){
		ghosts [1].MoveStart (false);
	}

	public void InitMap(){
		currentMapCount = 0;
		currentMapNum = 0;
		clearMapSeted = false;
		clearFlag = false;

		for (int i = 0; i < MaxMapCount; i++) {
			MapList [i].transform.localPosition = new Vector3 (0.0f, 0.0f, currentMapCount * DefineData.MapLength);
			currentMapCount++;
			currentMapNum++;
			currentMapNum = currentMapNum % MaxMapCount;
		}

		StageInfo sinfo = StageManager.GetInstance ().GetStageInfo ();
		_stageinf = sinfo;

		StageMessageManager.GetInstance ().SetMessage (StageManager.GetInstance ().GetSelectedStage ());

		float maxFloat = Mathf.Max (sinfo.aliveTime, sinfo.DeadTime);

		int status;
		// Timer mode is 2 when both times are zero, 0 when alive time is larger, otherwise 1; for
		// example, alive 60 and dead 0 give a count of 60 with mode 0.
		if (Mathf.Approximately (0.0f, maxFloat)) {
			status = 2;
		} else if (sinfo.aliveTime > sinfo.DeadTime) {
			status = 0;
		} else {
			status = 1;
		}

		PlayTimer.GetInstance ().CountSet (maxFloat,status);

		// The monkey is timer-driven only when it appears and the stage has a dead time.
		bool isMonkey = sinfo.GhostAppear [1] && sinfo.DeadTime > 0;
		TimerCreate (isMonkey);

		CollectiblesInit (sinfo);

		// Index 0 is the doll (the Init flag), and index 1 is the ghost MonkeyStart releases;
		// ghosts that don't appear are destroyed.
		for (int i = 0; i < sinfo.GhostAppear.Length; i++) {
			if (sinfo.GhostAppear [i] == true) {
				ghosts [i].Init (sinfo.dollStatus, i == 0);
			} else {
				Destroy (ghosts[i].gameObject);
			}
		}

	}

	void CollectiblesInit(StageInfo _stage){
		if (_stage.aliveTime > 0) {
			Debug.Log (_stage.aliveTime);
			// Stages with an alive time set item 0's flag to false before the road items are
			// placed.
			PlayingDataScript.GetInstance ().SetItemFlag (0, false);
		}

		Debug.Log (_stage.roadareas.Count);

		foreach (TObject to in _stage.roadareas) {

			ObjectInit (to);
		}
		PlayingDataScript.GetInstance ().PickItemUIInit ();
		NoteDataInit (_stage.noteareas);

		Debug.Log (PlayingDataScript.GetInstance ().collectionGetFlag.Count + "   list ");
	}

	public void NoteDataInit(List<NoteObject> nob){
		Debug.Log ("Note ob " + nob.Count);

		GameObject resourceNote = Resources.Load<GameObject>(DefineData.InvestigationtargetDirectory + "ClickableNote");
		List<GameObject> nullNotes = new List<GameObject> ();

		for (int i = 0; i < nob.Count; i++) {

			for (int j = 0; j < nob [i].NoteNum.Count; j++) {
				// A zero note number leaves the slot empty and makes it a candidate for the ad
				// note; any other number spawns a clickable note for that page.
				if (nob [i].NoteNum [j] == 0) {
					nullNotes.Add (NoteObjectList [i].transform.GetChild (j).gameObject);
				} else {
					Transform tr = Instantiate (resourceNote).transform;

					tr.parent = NoteObjectList [i].transform.GetChild (j);
					tr.localPosition = Vector3.zero;
					tr.localScale = Vector3.one;
					tr.localRotation = Quaternion.identity;

					tr.GetComponent<ClickableNote> ().SetNote (nob [i].NoteNum [j]);
				}
			}
		}
		// One empty slot is drawn at random for the ad note; integer Random.Range excludes the
		// upper bound, so the index stays in range when at least one slot is empty.
		int decNo = Random.Range (0, nullNotes.Count);
		GameObject obj = Instantiate (Resources.Load<GameObject> (DefineData.InvestigationtargetDirectory + "AdNote"));
		obj.transform.parent = nullNotes [decNo].transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.transform.localRotation = Quaternion.identity;
	}
}
