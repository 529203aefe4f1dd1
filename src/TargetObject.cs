using UnityEngine;

/// <summary>
/// Holds only a name for the inspector.
/// </summary>
public class TargetObject : MonoBehaviour {

    public string Name;

    Transform[] ItemSetTransform;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
