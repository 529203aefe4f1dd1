/*
 * Reports to the ghost manager whether this renderer is visible to any camera.
 */
using UnityEngine;

public class GostLookCheck : MonoBehaviour {

    public GhostManager ghostMain;

    void OnBecameVisible() {
        
        ghostMain.SetLookedFlag(true);
        Debug.Log("Visible");
    }

    void OnBecameInvisible() {
        ghostMain.SetLookedFlag(false);
        Debug.Log("Inbisible");

    }
}
