/*
 * Turns player input into rotation amounts sent through the rotateUpdate event. Update does
 * nothing while isIdle. Otherwise it runs an automatic turn back to angle 0, passes on horizontal
 * touch drag, or waits for a new touch to begin. PlayerManager's playerMoveStart event clears
 * isIdle, and TouchControll sets it from outside. AutoRotate can start a turn at most once per
 * second, disabling the compass button during the cooldown.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;

public class PlayerController : MonoBehaviour {

	Transform playerTr;
	public UnityEngine.Transform playerCameraObject;
	Rigidbody playerRig;
	Vector3 mouseP;
	Touch currentTouch;
	public float speedPow ;
	public bool isIdle;
	public bool isTouch;
	public bool isAuto;
	public bool isCooling;

	[SerializeField]
	float autoRotateSpeed;
	float autoRotateFullTime = 0.4f;

	[SerializeField]
	Button CompasButton;
	CompasView compasView;
	PlayerManager pManager;
	[SerializeField]
	float moveCom;
	// Use this for initialization
	void Awake () {
		compasView = GameObject.Find ("Compas").GetComponent< CompasView>();
		pManager = GetComponent<PlayerManager>();
		pManager.playerMoveStart += PayerMoveStart;
		// Scales with screen width: a 750-pixel-wide screen gives 0.6 and a 1500-pixel one gives
		// 0.3.
		moveCom = 750.0f / Screen.width * 0.6f;
		isIdle = true;
	}
	void Start(){
		Debug.Log (" 180f / autoRotateFullTime " + 180f / autoRotateFullTime + "   Delta  " + 180f / autoRotateFullTime * Time.deltaTime + "   " + Time.deltaTime);
	}

	public event InputRotateUpdate rotateUpdate;


	void PayerMoveStart(){
		isIdle = false;
		Debug.Log ("Call MoveStart");
	}

	void PlayerStop(){
		isIdle = true;
	}

	public void TouchControll(bool _canTouch){
		isIdle = !_canTouch;
		// A drag cut off while input was off would otherwise read a touch that is gone.
		isTouch = false;

	}

	public void AutoRotate(){
		if (!isCooling) {
			// The step is fixed from the frame this is called on. At 60 fps, 180 / 0.4 = 450
			// degrees per second times about 0.0167 s gives about 7.5 degrees per frame.
			autoRotateSpeed = (180f / autoRotateFullTime) * Time.deltaTime;
			isAuto = true;
			isTouch = false;
			StartCoroutine (Cooling ());
		}
	}

	IEnumerator Cooling(){

		isCooling = true;
		CompasButton.interactable = false;
		yield return new WaitForSeconds (1.0f);
		isCooling = false;
		CompasButton.interactable = true;
	}

	public void GameOver(){
		
		isAuto = false;
		isTouch = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (isIdle) {
			return;
		}

			
		if (isAuto) { 
			float angle = pManager.GetPlayerAngle ();
			float addangle;
			// 180以内なら
			if (angle <= 180.0f && angle > 0.0f) {
				if (angle - autoRotateSpeed < 0.0f) {
					addangle = -(angle);
					isAuto = false;
				} else {
					addangle = -autoRotateSpeed;	
				}
			}
			// 180 を超えているなら
			else {
				
				// Angles of 0 or above 180 turn up toward 360. At 350 the step adds 7.5; at 355
				// adding 7.5 would pass 360, so it adds 5 and stops.
				if (Mathf.Approximately (angle, 0.0f)) {
					addangle = 0;
					isAuto = false;
				} else if (angle + autoRotateSpeed > 360.0f) {
					addangle = 360.0f - angle;
					isAuto = false;
				} else {
					addangle = autoRotateSpeed;	
				}
			}
			//角度が限界ならオートローテート終了
			Debug.Log("player angle " + angle + "  delta  " +addangle);
			rotateUpdate (addangle);
			
		} else if (isTouch) {

			currentTouch = Input.GetTouch (0);
			// Drag is clamped to 8 units per frame, so a 20-pixel swipe frame turns only 8.
			float angle = Mathf.Clamp (Input.GetTouch (0).deltaPosition.x, -8.0f, 8.0f) * 1.0f;
			rotateUpdate (angle);


			// The frame on which the touch ends still applies its rotation before dragging stops.
			if (currentTouch.phase == TouchPhase.Ended || currentTouch.phase == TouchPhase.Canceled) {
				isTouch = false;
			}
		} else {
			Debug.Log ("Android");
			if (Input.touchCount == 0) {
				return;
			} else {
				currentTouch = Input.GetTouch (0);
				// Only a touch in its Began phase starts dragging, so a touch already in progress
				// when input is enabled is ignored.
				if (currentTouch.phase == TouchPhase.Began) {
					isTouch = true;
					mouseP = Input.mousePosition;
					Debug.Log ("Enter");
				}
			}
		}
			
	}

}
