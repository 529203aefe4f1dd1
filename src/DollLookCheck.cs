/*
 * Forwards this renderer's visibility changes, from any camera, to the doll manager's looked
 * state.
 */
using UnityEngine;

public class DollLookCheck : MonoBehaviour {

    public DollManager dollMain;
    
    void OnBecameVisible()
    {
        Debug.Log("Visible");
        dollMain.SetLooked(true);
    }

	void Update () {
	}

    void OnBecameInvisible()
    {
        dollMain.SetLooked(false);
        Debug.Log("Inbisible");

    }

}
