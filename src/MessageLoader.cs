/*
 * Loads per-stage message text from a resource asset and serves it to other scripts through a
 * static instance. Awake keeps the first instance across scene loads and destroys any later copy.
 * Start copies each asset row into a MessageInfo, then sorts the list by stage number. MessageInfo
 * is the plain serializable record for one stage.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class MessageLoader : MonoBehaviour {

	static MessageLoader instance = null;
	[SerializeField]
	List<MessageInfo> list ;
	public static MessageLoader GetInstance(){
		return instance;
	}

	public MessageInfo GetStageMessageInfo(int stageNo){
		// Lookup is by list position, not by stageNo: after sorting, index 2 holds the
		// third-smallest stage number. An index past the end returns an empty MessageInfo whose
		// arrays and strings are null.
		if (list.Count <= stageNo) {
			return new MessageInfo ();
		}
		return list [stageNo];
	}
	// Use this for initialization
	void Awake () {
		if(instance == null){
			instance = this;
			// The parent object is kept alive, carrying this object and its siblings with it.
			DontDestroyOnLoad( transform.parent.gameObject );
		}
		else{
			Destroy( gameObject );
		}
	}
	void Start () {
		MessageData data = Resources.Load<MessageData> (DefineData.MessageDataPath);
		list = new List<MessageInfo>();
		foreach (MessageData.Param x in data.List) {
			MessageInfo info = new MessageInfo ();
			info.stageNo = x.stageNo;
			info.OpningMessage = x.OpningMessage;
			info.PlayingMessage = x.PlayingMessage;
			info.EndMessage = x.EndMessage;
			info.charactorName = x.charactorName;
			info.stageTitle = x.param_title;
			info.deadEnd = x.deadEnd;
			info.GameOverMessage = x.GameOverMessage;
			list.Add (info);			
		}
		Debug.Log (list.Count);
		//ステージ番号でソート
		list = list.OrderBy(x=>x.stageNo).ToList ();
	}
}

[Serializable]
public class MessageInfo{
	public int stageNo;
	public string[] OpningMessage;
	public string[] PlayingMessage;
	public string[] EndMessage;
	public string charactorName;
	public string stageTitle;
	public string deadEnd;
	public string GameOverMessage;
}
