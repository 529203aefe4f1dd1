/*
 * Holds one Param per stage in List; each carries the opening, playing and end message pages as
 * string arrays, plus single strings for the character name, title, dead end and game over.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stage messages loaded from Resources "XML/MessageData".
/// </summary>
public class MessageData : ScriptableObject {

	public List<Param> List = new List<Param> ();

	[System.Serializable]
	public class Param {
		public int stageNo;
		public string[] OpningMessage;
		public string[] PlayingMessage;
		public string[] EndMessage;
		public string charactorName;
		public string param_title;
		public string deadEnd;
		public string GameOverMessage;
	}
}
