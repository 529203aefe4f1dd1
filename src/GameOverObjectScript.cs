/*
 * Fires the GameOver animator trigger on start. SoundPlay picks the doll or monkey sound by
 * isDoll, and OnFinish advances the stage status and destroys the parent object two seconds later.
 */
using UnityEngine;
using System.Collections;

public class GameOverObjectScript : MonoBehaviour {

	Animator anim;

	[SerializeField]
	bool isDoll;

	void Start(){
		anim = this.GetComponent<Animator> ();
		anim.SetTrigger ("GameOver");
	}

	void Update(){
		
	}

	public void SoundPlay(){
		if (isDoll) {
			SoundManager.GetInstance ().SeDoll ();
		} else {
			SoundManager.GetInstance ().SeMonkey ();
		}
	}

	public void OnFinish(){
		StageStatusManager.GetInstance ().StatusChange ();
		StartCoroutine (Vanish());
	}

	IEnumerator Vanish(){
		yield return new WaitForSeconds (2f);
		Destroy (this.transform.parent.gameObject);

	}
}
