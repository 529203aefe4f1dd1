using System.Collections.Generic;

/// <summary>
/// The notes of one note area, one entry per slot: 0 is empty, n shows playing message page n-1.
/// </summary>
[System.Serializable]
public class NoteObject {
	public List<int> NoteNum;
}
