using UnityEngine;

/// <summary>
/// Holds only a number for the inspector.
/// </summary>
public class SelectableBaseObject : MonoBehaviour {

    public int no;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
