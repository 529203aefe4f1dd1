using UnityEngine;

/// <summary>
/// Carries one chaser: its GhostManager, kept inactive until the chase starts, and, for the doll,
/// the model that follows it.
/// </summary>
public class EnemyCarrier : MonoBehaviour {

	[SerializeField]
	GhostManager ghost;

	[SerializeField]
	DollManager doll;

	public void Init(GhostParam _gparam, bool isDoll){
		ghost.Init (_gparam);
		PlayingDataScript.GetInstance ().SetGhost (isDoll, this);
	}

	/// <summary>
	/// The doll model gets its ghost only when the chase starts, so it does not follow before.
	/// </summary>
	public void MoveStart(bool isDoll){
		ghost.gameObject.SetActive (true);
		ghost.MoveStart (isDoll);
		if (doll != null) {
			doll.Init (ghost);
			doll.MoveStart ();
		}
	}
}
