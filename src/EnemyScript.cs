/*
 * Tracks whether the player's light points at this enemy and marks it stunned once the light has
 * stayed on long enough. Every third frame, CheckPlayerAngle measures the angle between world
 * forward (+z) and the enemy's x–z offset from the player. Entering the cone set by
 * DefineData.CheckAngle starts a countdown from DefineData.LightHitTime, and leaving the cone
 * cancels it. Update runs that countdown and sets the status to stun when it drops below zero.
 */
using UnityEngine;
using UniRx;

public class EnemyScript : MonoBehaviour {

	[SerializeField]
	EnemyStatus currentStatus;

	PlayerManager pManager;

	Transform DollModelTransform;
	[SerializeField]
	string DollName;

	bool isLookedFlg;

	public bool isLooked{
		get{ return isLookedFlg; }
	}

	#region status
	[SerializeField]
	EnemyStatus status;

	enum EnemyStatus
	{
		Idle,
		move,
		slide,
		straight,
		stun
	}
	#endregion

	bool isSlideState;
	float targetX;

	bool isLightSighting;

	float currentHitTime;

	float MinStunTime;
	float MaxStunTime;
	float currentStunTime;

	void Awake(){
		pManager = GameObject.Find ("Player").GetComponent<PlayerManager> ();

		// AddTo ties the subscription to this component, so the checks end when the component is
		// destroyed.
		Observable.IntervalFrame (3, FrameCountType.Update)
			.Subscribe (_ => CheckPlayerAngle ())
			.AddTo (this);
	}

	public void SetLooked(bool _looked){
		isLookedFlg = _looked;
	}

	void CheckPlayerAngle(){
		float target = pManager.GetPlayerAngle ();

		Vector3 sub = this.transform.position - pManager.transform.position;
		float angle = Vector2.Angle (Vector2.up, new Vector2 (sub.x, sub.z));

		if (angle < DefineData.CheckAngle) {
			// Returning while already sighted keeps each check from restarting the countdown.
			if(isLightSighting){
				return;
			}
			SetLightHitStart ();
		} else {
			if(!isLightSighting){
				return;
			}
			isLightSighting = false;
		}
	}

	public void OnNotDisplayedOnCamera(){
		Debug.Log ("Inbisible");
	}

	public void OnDisplayedOnCamera(){
		this.transform.position = pManager.transform.position - new Vector3 (0, 0, 30.0f);
	}

	void Init(){
		DollModelTransform = GameObject.Find (DollName).transform;
	}

	void DollMove(){
		Debug.Log ("Doll Move");
	}

	void Start () {

	}
	
	#region
	void SetLightHitStart(){
		isLightSighting = true;
		currentHitTime = DefineData.LightHitTime;
	}

	void SetStundStart(){
	}
	#endregion

	void Update () {
		if (isLightSighting) {
			currentHitTime -= Time.deltaTime;

			// The countdown is cleared together with the status change, so a stun is set once per
			// sighting.
			if (currentHitTime < 0) {
				currentStatus = EnemyStatus.stun;
				isLightSighting = false;
			}
		}

		if (currentStatus == EnemyStatus.Idle) {
			return;
		}
		if (currentStatus == EnemyStatus.stun) {
			return;
		}
		if (currentStatus == EnemyStatus.move) {
		}
	}
}
