/*
 * Turns a tap on a pickup-layer object into an action. A press records the object under the
 * pointer, and the release raycasts again and acts only if the same object is still hit. Objects
 * tagged "PickUpItem" are picked up, and those tagged "AdObject" are handed to AdManager.
 * SetTouchable switches both steps off, and a second instance destroys itself in Awake.
 */
using UnityEngine;

public class ObjectClick : MonoBehaviour {

	
	public UnityEngine.EventSystems.EventSystem eventsystem;
	
	Ray ray;
	Ray rayItem;
	RaycastHit hit;
	GameObject selectedGameObject;
	bool isTouchable;

	static ObjectClick instance;

	void Awake(){
		if (instance == null) {
			instance = this;
		} else {
			Destroy (gameObject);
			return;
		}

		isTouchable = true;
		// The EventSystem is looked up by the object name "EventSystem".
		eventsystem = GameObject.Find ("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem> ();
	}

	public static ObjectClick GetInstance(){
		return instance;
	}

	public void SetTouchable(bool touch){
		isTouchable = touch;
	}
	
	// Update is called once per frame
	void Update () {
		if (isTouchable) {
			if (Input.GetMouseButtonDown (0)) {
				searchRoom ();
			} else if (Input.GetMouseButtonUp (0)) {
				ItemSelected ();
				// The selection is cleared after each release so a stale press cannot pair with a
				// later one.
				selectedGameObject = null;
			}
		}
	}


	public void ItemSelected(){
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Both raycasts hit only the PickUpItem layer, over a very long range.
		if (Physics.Raycast (ray, out hit, 10000000, 1 << LayerMask.NameToLayer ("PickUpItem"))) {
			Debug.Log ("In Ray");
			Debug.Log (hit.collider.gameObject.name);
			// Pressing on one object and releasing on another does nothing, and so does a release
			// after a press that hit nothing.
			if (hit.collider.gameObject == selectedGameObject) {
		
				if (selectedGameObject.tag == "PickUpItem") {
					selectedGameObject.GetComponent<SelectableObject> ().PickUped ();
				}else if(selectedGameObject.tag == "AdObject"){
					AdManager.GetInstance().PickUpAd(selectedGameObject);
				}
			
			}
		}
	}
	public void searchRoom(){
		selectedGameObject = null;
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		//Rayが何かに当たったか
		if (Physics.Raycast (ray, out hit, 10000000, 1 << LayerMask.NameToLayer ("PickUpItem"))) {
			Debug.Log ("In Ray");
			Debug.Log (hit.collider.gameObject.name);
			selectedGameObject = hit.collider.gameObject;
			
	
			
		}

	}
}
