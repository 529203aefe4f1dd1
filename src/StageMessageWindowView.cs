using UnityEngine;

/// <summary>
/// Stage message window; OpenWindow has no body and keeps no state.
/// </summary>
public class StageMessageWindowView : MonoBehaviour {

	public void OpenWindow()
    {
    
    }

    void Start()
    {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
