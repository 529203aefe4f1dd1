using UnityEngine;

/// <summary>
/// Resumes the stage when the ad window closes.
/// </summary>
public class ContinueMovieWindow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Close()
    {
        Continue();
        Destroy(gameObject);
    }
    void Continue()
    {
        StageStatusManager.GetInstance().Continue();
    }
}
