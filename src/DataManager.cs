/*
 * Component with a message-data dictionary field; SetInitData loads a MessageData asset from the
 * Xml/MessageData resource path.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Data manager.
/// メッセージデータ関係の管理
/// </summary>
public class DataManager : MonoBehaviour {

	Dictionary<string,MessageData> message_data_dic;

	public void SetInitData(){
		MessageData mdata = Resources.Load<MessageData> ("Xml/MessageData");
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
