/*
 * Holds a single persistent instance that reads the stage table resource at Start and turns each
 * row into a StageInfo keyed by stage ID, which StageSelect hands out. StageInfo copies timing,
 * the doll's stun range and the ghost appearance flags. For each road area, it also records which
 * slot indexes hold an investigation target. GhostParam and CheckObjectInfo are the small records
 * it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GameDataManager : MonoBehaviour {

	class GameStatus{
		bool isClearPrepare;
		
		Dictionary<Investigationtarget , bool> EventList;

		//タスク完了検知
		public void SetEventClear(Investigationtarget EventFlg){
			// Indexer assignment, so an event not given to SetEventList is added rather than
			// rejected.
			EventList [EventFlg] = true;
		}
	
		//タスク完了設定
		public void SetEventList(List<Investigationtarget> evlist){
			EventList = new Dictionary<Investigationtarget,bool> ();
			for (int i = 0; i < evlist.Count; i++) {
				EventList.Add(evlist[i],false);
			}
		}
	}

	static GameDataManager instance;

	GameStatus gamestatus;

	Dictionary<int,StageInfo> stagelist;

	int selectedStage;

	void Awake(){
		if (instance == null) {
			instance = this;
			// The parent object is what survives scene loads, so this component must sit under a
			// parent.
			DontDestroyOnLoad(this.transform.parent.gameObject);
		} else {
			Destroy (this.gameObject);
		}
	}

	public static GameDataManager GetInstance(){
		return instance;
	}

	void Init(){
		
	}

	// Use this for initialization
	void Start () {

		stagelist = new Dictionary<int, StageInfo> ();

		StageData sdata = Resources.Load<StageData> (DefineData.StageDataPath);

		foreach (StageData.Param _list in sdata.list) {

			StageInfo sinfo = new StageInfo ();
			sinfo.aliveTime = _list.AliveTime;

			sinfo.DollMoveDistance = _list.DollMoveDistance;
			sinfo.DeadTime = _list.DeadTime;
			sinfo.DeathCallObject = _list.DeathCallObject;
			sinfo.Collectibles = _list.Collectibles;
			// The doll's stun range and move distance come from the same row as the stage timing.
			sinfo.dollStatus.StunMaxTime = _list.StunMaxTime;
			sinfo.dollStatus.StunMinTime = _list.StunMinTime;
			sinfo.dollStatus.MoveDistance = _list.DollMoveDistance;

			sinfo.GhostAppear = _list.GhostAppear;

			sinfo.SetRoaders (_list.roadareas);
			sinfo.SetNotes (_list.noteareas);

			// Add throws if two rows share a StageID.
			stagelist.Add (_list.StageID, sinfo);
		}

		Debug.Log (stagelist.Count);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public StageInfo StageSelect(int i){
		Debug.Log ("Stage Info Count   " + stagelist.Count);
		// With an empty table, a blank StageInfo comes back; otherwise an unknown id throws
		// KeyNotFoundException.
		if (stagelist.Count > 0) {
			return stagelist [i];
		}
		return new StageInfo ();
	}
}

[System.Serializable]
public class GhostParam{
	public float StunMinTime;
	public float StunMaxTime;
	public float MoveDistance;
}

public class CheckObjectInfo{
	public string name;
	public Dictionary<int,Investigationtarget> info;
}

[System.Serializable]
/// <summary>
/// ステージ情報。ステージ毎にゴーストが出てくるかや、アイテムの入手が必要な個数。
/// ステージ開始時にこの情報をプレイ画面に引っ張ってくる。
/// </summary>
public class StageInfo {
	public float aliveTime;

	public float DeadTime;
	public float DollMoveDistance;

	public Investigationtarget DeathCallObject;
	public List<Investigationtarget> Collectibles;

	public GhostParam dollStatus = new GhostParam();
	public bool[] GhostAppear;

	public List<NoteObject> noteareas;
	public List<TObject> roadareas;

	public List<CheckObjectInfo> checkobjectInfo = new List<CheckObjectInfo>();

	public void DataInit(TObject to){
		CheckObjectInfo coInfo = new CheckObjectInfo ();
		Dictionary<int, Investigationtarget> dic = new Dictionary<int, Investigationtarget>();
		// Only objects with at least one non-none slot get an entry; for example, slots [none, A,
		// none, B] give {1:A, 3:B}.
		int val =	to.List.Where (x => x != Investigationtarget.none).Count();
		if (val > 0) {
			for (int i = 0; i < to.List.Count; i++) {
				if (to.List [i] != Investigationtarget.none) {
					dic.Add (i, to.List [i]);
				}
			}
			coInfo.name = to.name;
			coInfo.info = dic;
			checkobjectInfo.Add (coInfo);
		}
	}

	public void SetRoaders(List<TObject> _roads){
		// Stores the given list itself, then indexes each entry through DataInit.
		roadareas = _roads;
		foreach (TObject to in roadareas) {
			DataInit (to);
		}
	}

	public void SetNotes(List<NoteObject> _notes){
		noteareas = _notes;
	}
}
