using UnityEngine;

/// <summary>
/// Holds a transform field only; there is no behaviour.
/// </summary>
public class DollScript : MonoBehaviour {

    Transform ghostTransform;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
