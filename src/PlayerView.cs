/*
 * Exposes LightOn, which enables or disables the player's hand light component according to its
 * boolean argument.
 */
using UnityEngine;

public class PlayerView : MonoBehaviour {

    private PlayerManager pManager;
    private Light HundLight;
    private Transform PlayerRotateCamera;

    public void LightOn(bool _on)
    {
        HundLight.enabled = _on;
    
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
