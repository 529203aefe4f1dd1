/*
 * Moves a doll onto its ghost's position every frame once Init has run, and freezes it while
 * either the doll or the ghost is flagged as looked at. MoveStart detaches the doll from its
 * parent so it moves in world space.
 */
using UnityEngine;

public class DollManager : MonoBehaviour {

	bool islooked;

	public DollManager(){
		
	}

	public void SetLookedFlag(bool _islooked){
		islooked = _islooked;
	}

	public void End(){
		
	}

	/// <summary>
	/// Has the same effect as SetLookedFlag.
	/// </summary>
	public void SetLooked(bool _islooked){
		islooked = _islooked;
	}


	bool isInited;



	void Awake(){

	}
	Transform ghTransform;
	GhostManager ghManager;
	public void Init(GhostManager _gm){
		ghManager = _gm;
		ghTransform = _gm.transform;
		isInited = true;
	}

	public void MoveStart(){
		ghTransform = ghManager.transform;
		transform.parent =  null;

	}
	// Update is called once per frame
	void Update () {
		if(isInited){
			if (islooked) {
				return;
			}
			if (ghManager.GetIsLookedFlag ()) {
				return;
			} else {
				// Only the position is copied; the doll's rotation is left as it is.
				transform.position = ghTransform.position;
			}
		}	
	}

}
