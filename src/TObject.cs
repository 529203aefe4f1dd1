using System.Collections.Generic;

/// <summary>
/// The targets of one road piece, one entry per item slot; none leaves the slot empty.
/// </summary>
[System.Serializable]
public class TObject {
	public string name;
	public List<Investigationtarget> List;
}
