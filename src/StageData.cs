/*
 * One Param per stage: its StageID, the timing and stun-range values, DollMoveDistance, the
 * DeathCallObject and Collectibles targets, the GhostAppear flags, and one TObject list per road
 * piece and one NoteObject list per note area.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stage table loaded from Resources "XML/StageData".
/// </summary>
public class StageData : ScriptableObject {

	public List<Param> list = new List<Param> ();

	[System.Serializable]
	public class Param {
		public int StageID;
		public float AliveTime;
		public float DollMoveDistance;
		public float DeadTime;
		public Investigationtarget DeathCallObject;
		public List<Investigationtarget> Collectibles;
		public float StunMaxTime;
		public float StunMinTime;
		public bool[] GhostAppear;
		public List<TObject> roadareas;
		public List<NoteObject> noteareas;
	}
}
