/*
 * Drives one pursuer, the doll or the monkey chosen by isDoll, through a small state machine. Init
 * subscribes to the player's move and light events and parks the ghost in waiting, MoveStart
 * releases it, and Update dispatches each frame. While moving, it advances along z at the player's
 * speed plus a re-rolled extra speed and weaves in x between random targets. Only the doll reacts
 * to light. Touching the player's damage area ends the game.
 */
using UnityEngine;
using System.Collections;

public class GhostManager : MonoBehaviour {

	public float Range_Max_stunTime;
	public float Range_Min_stunTime;
	public float lightTime;

	[SerializeField]
	bool isDoll;

	bool isInited;
	bool isLooked;
	bool isLighting;

	[SerializeField]
	GhostStatus currentStatus;
	[SerializeField]
	GhostStatus prevStatus;

	[SerializeField]
	MoveStatus MoveType;

	AudioSource soundAudio;

	[SerializeField]
	AudioClip[] clapSound;
	int currentSoundNum;
	int soundMaxNum;
	[SerializeField]
	float loopTime;

	[SerializeField]
	float minLoopTime;
	[SerializeField]
	float maxLoopTime;



	PlayerManager pManager;

	float playerSpeed;

	Transform ghTr;
	Rigidbody ghRig;

	float currentLightTime;

	float SlideDirection;
	float currentXposition;
	float targetXposition;

	float RelationSpeed;
	float additionalSpeed;
	public float Range_Max_additionalSpeed;
	public float Range_Min_additionalSpeed;
	float currentShiftTime;
	public float Range_Max_shiftTime;
	public float Range_Min_shiftTime;

	enum GhostStatus
	{
		Idle,
		move,
		stun,
		light,
		waiting
	}

	enum MoveStatus
	{
		Normal,
		Slow
	}

	float currentStunTime;

	public bool GetIsLookedFlag(){
		return isLooked;
	}

	public void SetLookedFlag(bool _islooked){
		isLooked = _islooked;
	}

	void Awake () {
		ghTr = this.GetComponent<Transform> ();
		ghRig = this.GetComponent<Rigidbody> ();

		currentSoundNum = 0;
		soundMaxNum = clapSound.Length;
		soundAudio = GetComponent<AudioSource> ();
	}

	public void Init(GhostParam _gparam){
		pManager = GameObject.Find ("Player").GetComponent<PlayerManager> ();
		playerSpeed = pManager.playerSpeed;

		// These handlers are removed in OnDestroy, which checks pManager because Init may never
		// have run.
		pManager.playerMoveStart += MoveShiftUP;
		pManager.playerMoveStop += MoveShiftDown;
		pManager.lightSwitchChange += SetLightingFlag;

		currentStatus = GhostStatus.Idle;

		isInited = true;

		SlideDirection = 1.0f;

		// Only the doll takes its stun range from the stage; the monkey keeps its inspector
		// values.
		if (isDoll) {
			Range_Max_stunTime = _gparam.StunMaxTime;
			Range_Min_stunTime = _gparam.StunMinTime;
		}

		// This overwrites the Idle set above, so Init leaves the ghost waiting until MoveStart.
		currentStatus = GhostStatus.waiting;
	}

	/// <summary>
	/// Unity calls this when the ghost is destroyed, so its handlers leave the player's events.
	/// </summary>
	void OnDestroy(){
		if (pManager) {
			pManager.playerMoveStop -= MoveShiftDown;

			pManager.playerMoveStart -= MoveShiftUP;
			pManager.lightSwitchChange -= SetLightingFlag;
		}
	}

	void SetLightingFlag(bool _on){
		isLighting = _on;
	}

	void MoveShiftUP(){
		MoveType = MoveStatus.Normal;

		RelationSpeed = playerSpeed;
	}

	void MoveShiftDown(){
		MoveType = MoveStatus.Slow;

		RelationSpeed = 0.0f;
	}

	void Stun(){
		// Counts down by frame time; the first frame that finds it at or below zero clamps it and
		// returns to move.
		if (currentStunTime > 0) {
			currentStunTime -= Time.deltaTime;
		} else {
			currentStunTime = 0;
			currentStatus = GhostStatus.move;
		}
	}

	void Move(){
		currentXposition = ghTr.position.x;
		float distance = Mathf.Abs (targetXposition - currentXposition);
		// Within 0.2 units of the target x, the direction flips and a new target is picked.
		if (distance < 0.2f) {
			NewSlidePositionSet ();
		}

		Vector3 velocity = CreateSpeed ();
		ghRig.MovePosition(ghTr.position+ velocity);

	}

	Vector3 CreateSpeed(){

		// Per second, x moves 1 unit in the slide direction and z moves additionalSpeed plus
		// playerSpeed; for example, 2 + 5 at 60 fps gives about 0.117 units of z per frame.
		return new Vector3 (1f * SlideDirection, 0.0f,1f*additionalSpeed + playerSpeed) * Time.deltaTime;
	}

	void Lighting(){
		if (currentStatus == GhostStatus.stun) {
			return;
		}
		// The first lit frame enters light and starts the timer. Later lit frames count it down,
		// and when it runs out, a random stun time is rolled, the state becomes stun and the CRT
		// effect plays.
		if (currentStatus == GhostStatus.light) {
			if (currentLightTime > 0) {
				currentLightTime -= Time.deltaTime;
			} else {
				currentStunTime = Random.Range(Range_Min_stunTime,Range_Max_stunTime);
				StatusChange (GhostStatus.stun);

				CRTEffect.GetInstance ().CRTAction ();

			}
			return;
		}
		StatusChange (GhostStatus.light);
		currentLightTime = lightTime;
	}


	public void MoveStart(bool _isdoll){		//WaitingFunc
		// Only the ghost whose kind matches the argument starts; the other ignores the call.
		if (_isdoll == isDoll) {
			transform.parent = null;
			currentStatus = GhostStatus.move;
			RandomSpeedShiftTime ();
			StartCoroutine (SoundLoop ());
		}
	}

	public void MoveStop(){		//WaitingFunc
		currentStatus = GhostStatus.Idle;
	}

	public void MoveOnlyStart(){
		currentStatus = GhostStatus.move;
	}

	public void Continue(){
		// Continuing pushes the ghost 200 units back along z before it resumes moving.
		transform.position = transform.position + new Vector3 (0, 0, -200f);
		currentStatus = GhostStatus.move;
	}

	IEnumerator SpeedShiftCountDown(){
		yield return new WaitForSeconds (currentShiftTime);
		// The re-roll chains itself only while the ghost is moving; any other state ends the
		// chain.
		if (currentStatus == GhostStatus.move) {
			RandomSpeedShiftTime ();
		}
	}

	void RandomSpeedShiftTime(){
		additionalSpeed = Random.Range (Range_Min_additionalSpeed, Range_Max_additionalSpeed);
		currentShiftTime = Random.Range (Range_Min_shiftTime, Range_Max_shiftTime);
		StartCoroutine ("SpeedShiftCountDown");
	}

	void NewSlidePositionSet(){
		SlideDirection = -1 * SlideDirection;


		float min;
		float max;

		// The new target lies between the current x and the limit on the new side; for example, at
		// x 1 turning left with a left limit of -3, it is drawn from -3 to 1.
		if (SlideDirection < 0) {
			min = DefineData.MoveLimitLeft;
			max = currentXposition;
		} else {
			min = currentXposition;
			max = DefineData.MoveLimitRight;
		}

		targetXposition = Random.Range (min, max);
		
	}

	void StatusChange(GhostStatus _next){
		// The monkey never enters light, so its state stays as it was.
		if (_next == GhostStatus.light) {
			if (!isDoll) {
				return;
			}
		}
		prevStatus = currentStatus;
		currentStatus = _next;
	}

	bool LightCheck(){
		return pManager.isLighthing(this.transform.position);
	}

	void OnTriggerEnter(Collider col){
		Debug.Log ("InCollision");
		if (col.tag == "PlayerDamageArea") {
			Debug.Log ("Catch GameOver");
			StageStatusManager.GetInstance ().GameOver (isDoll);
		}
	}

	IEnumerator SoundLoop(){
		while (true) {
			// Steps play only while moving; otherwise the loop waits a frame and checks again.
			if (currentStatus != GhostStatus.move) {
				yield return null;
				continue;
			}
			yield return StartCoroutine (WalkSound ());
		}
	}

	IEnumerator WalkSound(){
		// The monkey rolls a fresh interval before each step; the doll keeps its set loopTime.
		if (!isDoll) {
			loopTime = Random.Range (minLoopTime, maxLoopTime);
		}
		yield return new WaitForSeconds (loopTime);
		Debug.Log (" play one shot");
		soundAudio.PlayOneShot (clapSound [currentSoundNum]);
		currentSoundNum = (currentSoundNum + 1) % soundMaxNum;
	}
	void Update(){
		if (currentStatus == GhostStatus.Idle) {
			return;
		}

		// The default status is Idle, so nothing past this point runs until Init has set pManager.
		if (isInited) {
			if (currentStatus == GhostStatus.stun) {
				Stun ();
				return;
			}

			// While the doll is lit, Lighting handles everything; when the light leaves, the state
			// saved before lighting is restored. The monkey ignores the light and keeps moving.
			if (isDoll && LightCheck ()) {
				Debug.Log ("照射中");

				//光を当てられてる時
				Lighting ();
				return;

			} else {
				if (currentStatus == GhostStatus.light) {
					currentStatus = prevStatus;
				}
			}

			// Only move advances position; waiting stays put until MoveStart.
			if (currentStatus == GhostStatus.move) {
				Move ();
			}
		}
	}
}
