using UnityEngine;

/// <summary>
/// Gives the prefab of an investigation target from Resources.
/// </summary>
public class ResourceManager {

	static ResourceManager instance;

	public static ResourceManager GetInstance(){
		if (instance == null) {
			instance = new ResourceManager ();
		}
		return instance;
	}

	public GameObject GetObjectFromInvestigationtarget(Investigationtarget target){
		return Resources.Load<GameObject> (DefineData.InvestigationtargetDirectory + DefineData.TargetNameFull [(int)target]);
	}
}
