using UnityEngine;
using System.IO;

/// <summary>
/// Save data: the cleared stage, the sound setting, ads and talismans, written to a file at every
/// change and read back in Awake.
/// </summary>
public class GameData : MonoBehaviour {

	static GameData instance;

	public SaveData savedata;

	public static GameData GetInstance(){
		return instance;
	}

	void Awake(){
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (transform.parent.gameObject);
			Load ();
		} else {
			Destroy (gameObject);
		}
	}

	string SavePath(){
		return Path.Combine (Application.persistentDataPath, "savedata.json");
	}

	void Load(){
		if (File.Exists (SavePath ())) {
			savedata = JsonUtility.FromJson<SaveData> (File.ReadAllText (SavePath ()));
		} else {
			savedata = new SaveData ();
		}
	}

	void Save(){
		File.WriteAllText (SavePath (), JsonUtility.ToJson (savedata));
	}

	public void Clear(int stageId){
		if (stageId > savedata.ClearStageNo) {
			savedata.ClearStageNo = stageId;
		}
		Save ();
	}

	public void Continue(){
		savedata.TalismanCount--;
		Save ();
	}

	public void SEVolumeChange(bool mute){
		savedata.SEvolume = mute;
		Save ();
	}

	/// <summary>
	/// Adds one part for a watched video; a full set of parts becomes a talisman. Fails when
	/// MaxTalisman talismans are already held.
	/// </summary>
	public bool IncreaseParts(ref int parts, ref int talisman){
		if (savedata.TalismanCount >= DefineData.MaxTalisman) {
			return false;
		}
		savedata.TalismanParts++;
		parts = savedata.TalismanParts;
		if (savedata.TalismanParts >= DefineData.MaxTalismanParts) {
			savedata.TalismanCount++;
			savedata.TalismanParts = 0;
		}
		talisman = savedata.TalismanCount;
		Save ();
		return true;
	}
}

[System.Serializable]
public class SaveData {
	public int ClearStageNo = -1;
	public bool SEvolume;
	public bool isAdEnable = true;
	public int TalismanCount;
	public int TalismanParts;
}
