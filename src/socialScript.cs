using UnityEngine;

public class socialScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Button hooks that forward to the ShareScript singleton, which must already exist.
	/// </summary>
	public void Twitter(){
		ShareScript.GetInstance ().PushTwitter();
	}
	public void Line(){
		ShareScript.GetInstance ().PushLine();
	}
}
