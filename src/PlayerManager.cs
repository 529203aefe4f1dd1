/*
 * Drives the player forward along its facing while the status is moving and the camera looks
 * roughly straight ahead, measuring progress by the rigidbody's z. That progress triggers map
 * segment swaps, first-stage tutorial popups at set distances, and a single doll start. Camera yaw
 * changes arrive through PlayerController's rotateUpdate event and also scroll the compass. A
 * footstep coroutine alternates two clips while walking, and the light state is passed to
 * subscribers and used for enemy light checks.
 */
using UnityEngine;
using System.Collections;
using UniRx;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour {

    MapManager mapManager;

    public Vector3 defPos;

    Rigidbody playerRig;
    PlayerController pController;

    CompasView compView;

    [SerializeField]
    PlayerStatus currentStatus;

    [SerializeField]
    GameObject GameOver_doll;
    [SerializeField]
    GameObject GameOver_monkey;

    Coroutine step_cor;

    float currentDistance;
    float lapDistance;

    float speedPow;

    float WalkingDistance;

    float GhostStartDistance;

    bool activeflg;
    bool inputableflg;
    bool calledGhost;

    bool isstep;
    int isLeftStep;
    AudioSource audio;
    [SerializeField]
    AudioClip[] StepSE;

	bool isMovable;


    [SerializeField]
    float[] firstStageTutorialDistance;

    float[] selectTutorial;

    int selectStage;

    bool isNeedTutorial;

    int currentIndex;

    bool isLighting;

    [SerializeField]
    PlayerLightManager plManager;

    public float playerSpeed {
        get { return speedPow; }
    }

    public bool isActive {
        get { return activeflg; }
    }

    public bool isInputable {
        get { return inputableflg; }
    }

    public Transform playerCameraObject;

    public event PlayerMove playerMoveStart;
    public event PlayerStop playerMoveStop;

    public event LightSwitch lightSwitchChange;

    void Awake() {
        playerRig = GetComponent<Rigidbody>();
        // The camera carrier child and the Compas and MapManager objects are looked up by name and
        // must exist in the scene.
        playerCameraObject = transform.FindChild("CameraCarrier");
        speedPow = DefineData.walkingspeed;
        currentStatus = PlayerStatus.waiting;
        pController = GetComponent<PlayerController>();
        pController.rotateUpdate += Rotate;
        audio = GetComponent<AudioSource>();

        compView = GameObject.Find("Compas").GetComponent<CompasView>();
        mapManager = GameObject.Find("MapManager").GetComponent<MapManager>();
    }

    void OnDestroy() {
        // Unsubscribes so the controller stops calling Rotate on a destroyed player.
        pController.rotateUpdate -= Rotate;
    }

    public void Init(int _stage){
        selectStage = _stage;
        // Tutorial popups run only for stage 0, starting at the first distance in
        // firstStageTutorialDistance.
        isNeedTutorial = (_stage == 0);
        if (isNeedTutorial) {
            selectTutorial = firstStageTutorialDistance;
            currentIndex= 0;
        }
    }

    void Start() {
        activeflg = true;
        // Measured from the spawn z, so the doll starts after DollMoveDistance units of travel
        // from the start point.
        GhostStartDistance = StageManager.GetInstance().GetStageInfo().DollMoveDistance + transform.position.z;
        Init(StageManager.GetInstance().GetSelectedStage());

    }

    public void MoveStop() {
        currentStatus = PlayerStatus.waiting;
        StopStep();
    }

    public void GameOver(bool isDoll) {
        StopStep();
        GetComponent<PlayerController>().GameOver();
        Transform gt;
        if(isDoll){
            gt = Instantiate(GameOver_doll).transform;
        }else{
            gt = Instantiate(GameOver_monkey).transform;
        }
        gt.parent = playerCameraObject.transform.FindChild("MainCamera");
        gt.localPosition = Vector3.zero;
        gt.localRotation = Quaternion.identity;
    }

    public void ReStart() {
        currentStatus = PlayerStatus.moving;
        StartStep();
    }

    // Update is called once per frame
    void Update() {
        if (currentStatus == PlayerStatus.moving && IsMovable()) {
            Moving();

            if (currentDistance > DefineData.MinMapSwapDistance && lapDistance > DefineData.MapLength) {
                // Keeps the overshoot: with MapLength 100, a lap of 103 becomes 3 and one map
                // segment is moved.
                lapDistance = lapDistance % DefineData.MapLength;
                mapManager.MapMove();
            }
            if (isNeedTutorial) {
                if (selectTutorial.Length > currentIndex) {
                    // Each passed threshold pauses the stage and opens one tutorial numbered
                    // selectStage + index + 1, so stage 0 shows tutorials 1, 2 and so on in order.
                    // After the last one, the check is turned off.
                    if (currentDistance > selectTutorial[currentIndex]) {
                        StageStatusManager.GetInstance().AllStop();
                        var g = Instantiate(Resources.Load(DefineData.UIDataPath + "NewTutorial")) as GameObject;
                        g.GetComponent<NewTutorial>().init(selectStage + (currentIndex + 1), false);
                        currentIndex += 1;
                        StageStatusManager.GetInstance().AllStop();
                    }
                }else{
                    isNeedTutorial = false;
                }
            }
            if (!calledGhost && currentDistance > GhostStartDistance) {
                // Latched so the doll is started only once.
                calledGhost = true;
                PlayingDataScript.GetInstance().DollStart();
            }

        }
    }

    void Moving() {
        playerRig.MovePosition(transform.position + transform.forward * speedPow * Time.deltaTime);

        float tmpDistance = currentDistance;
        // Progress is the absolute z. On the first call the previous value is 0, so lapDistance
        // gains the full starting z.
        currentDistance = playerRig.position.z;
        lapDistance += currentDistance - tmpDistance;
    }

    public void LightSwitch(bool _on){
        // Stores the state for isLighthing and raises lightSwitchChange with it.
        isLighting = _on;
        lightSwitchChange(_on);
    }


    //For Enemy Sight
    public bool isLighthing(Vector3 enemy) {

        // True only when the light is on, the enemy is within LightDistance, and the horizontal
        // angle between the carrier's local yaw direction and the vector to the enemy is at most
        // CheckAngle. Vector2.Angle is unsigned, so CheckAngle is the half-width of the cone. With
        // yaw 90 the direction is (1,0), and an enemy straight along +x gives angle 0.
        if (!isLighting) { return false; }
        Debug.Log("In Light Check");
        float _dis = Vector3.Distance(transform.position , enemy);
        if (DefineData.LightDistance < _dis) { return false; }
        Debug.Log("Distance Throw");
        Vector3 _amr = enemy - transform.position;
        Vector2 _a = new Vector2(_amr.x, _amr.z);
        
        float rad = playerCameraObject.transform.localEulerAngles.y * Mathf.Deg2Rad;

        //Get Player's viewing angle with lightThrow Range
        Vector2 _r = new Vector2(Mathf.Sin(rad) , Mathf.Cos(rad));

        //Get Angle
       float _angle =  Vector2.Angle(_r, _a);

       if (DefineData.CheckAngle < _angle) { return false; }
       return true;
        //Return bool is lightThrow Area
    }

    bool IsMovable() {
	    float lookY = playerCameraObject.localEulerAngles.y;
        // Yaw near 0 on either side counts as facing forward: with PermitMoveAngle 30, yaw 20 or
        // 340 allows movement and 90 stops it. The start and stop events fire on every checked
        // frame, not only on changes.
        if ( lookY < DefineData.PermitMoveAngle || lookY > 360f - DefineData.PermitMoveAngle ) {
            if (!isstep) {
                isstep = true;
                StartStep();
            }
            playerMoveStart();
            return true;
        }
        // Clearing isstep makes the footstep coroutine exit at its next check.
        isstep = false;
        playerMoveStop();
        return false;
    }

    public void MoveState() {
        currentStatus = PlayerStatus.moving;
        pController.TouchControll(true);
        StartStep();
    }


	void Rotate(float _x) {
        var _v = Quaternion.Euler(playerCameraObject.localEulerAngles.x, playerCameraObject.localEulerAngles.y + _x, 0);
        var _o = playerCameraObject.eulerAngles.y;
        if (_o < 90) {
            if (_o + _x > DefineData.FrontToBackMin) {
                Debug.Log("FTB");
            }
        } else {
            if (_o + _x < DefineData.FrontToBackMin) {
                Debug.Log("BTF");
            }
        }
        if (_o > 270) {
            if (_o + _x < DefineData.FrontToBackMax) {
                Debug.Log("FTB2");
            }
        } else {
            if (_o + _x > DefineData.FrontToBackMax) {
                Debug.Log("FTB2");
            }
        }

        // The compass gets the world yaw from before this rotation, mapped to 0..1. The
        // front-to-back checks above only log.
        compView.CompasRotate(_o / 360);
        playerCameraObject.localRotation = _v;
	}

	public float GetPlayerAngle(){
		return playerCameraObject.eulerAngles.y;
	}
    void StartStep() {
        isLeftStep = 0;
        isstep = true;
        step_cor = StartCoroutine(Step());
    }

    void StopStep() {
        if (isstep) {
            Debug.Log("Step Off");
            StopCoroutine(step_cor);
        }
    }

    IEnumerator Step() {
        float ft = 0;
        while (true) {
            ft = 0;
            // Accumulates half a second of frame time between steps, and leaves early once walking
            // stops.
            while (ft < 0.5f) {
                if (!isstep) { yield break; }
                ft += Time.deltaTime;
                yield return null;
            }
            audio.PlayOneShot(StepSE[isLeftStep]);
            // Alternates between 0 and 1, so StepSE needs at least two clips.
            isLeftStep = ++isLeftStep % 2;
            yield return null;
        }


    }

    public void Reading() {
        MoveStop();
        pController.TouchControll(false);
        // Reading also pauses the light energy drain until ReadingEnd.
        plManager.Reading(true);
    }
    public void ReadingEnd() {
        MoveState();
        pController.TouchControll(true);
        plManager.Reading(false);
    }

}
