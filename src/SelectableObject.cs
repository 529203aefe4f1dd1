/*
 * A pickup the player can take only while inside its trigger. Entering or leaving with the Player
 * tag sets isRangeIn, and PickUped reports the number to PlayingDataScript and destroys the
 * object. Subclasses can override the trigger hooks and the pickup.
 */
using UnityEngine;

public class SelectableObject : MonoBehaviour {

    //Inspector Name
    public string name; 

    public int no;
    public bool isRangeIn;

    public virtual void PickUped(){
        if (!isRangeIn) { return; }
        PlayingDataScript.GetInstance().SetGetItemFlag(no);
        Destroy(gameObject);
    }

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter(Collider col) {
        
        TriggerEnterAction(col);
    }

    protected virtual void TriggerEnterAction(Collider col) {
        if (col.tag == "Player") {
            isRangeIn = true;
        }
    }

    void OnTriggerExit(Collider col) {
        
        TriggerExitAction(col);
    }
    protected virtual void TriggerExitAction(Collider col) {
        if (col.tag == "Player") { 
            isRangeIn = false; 
        }
    }
}
