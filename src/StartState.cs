/*
 * Holds the title screen's phase across scene loads through a static instance. The first instance
 * keeps its parent alive, and later copies destroy their own object. Other scripts set the phase
 * before loading the title scene and read it back with GetPhase, which also logs the phase's
 * number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartState : MonoBehaviour {

	static StartState instance = null;

	[SerializeField]
	private StartPhase currentPhase;
	public static StartState GetInstance(){
		return instance;
	}

	// Use this for initialization
	void Awake () {
		if(instance == null){
			instance = this;
			DontDestroyOnLoad( transform.parent.gameObject );
		}
		else{
			Destroy( gameObject );
		}
	}

	public StartPhase  GetPhase(){
		Debug.Log ((int)currentPhase);
		return currentPhase;
	}

	void Start () {

	}

	public void SetStart(){
		currentPhase = StartPhase.Start;
	}
	public void SetSelect(){
		currentPhase = StartPhase.StageSelect;
	}

	public void SetEnding(){
		currentPhase = StartPhase.Ending;
	}
}
