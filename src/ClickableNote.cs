/*
 * A note that, while the player is inside its trigger, opens the stage message for its page and
 * switches the stage into reading; its material swaps on any collider's enter and exit.
 */
using UnityEngine;
using System.Collections;

public class ClickableNote : SelectableObject {

	public int PageNo;
	bool cooling;

	[SerializeField]
	Material swapMat;
	Material defMat;

	void Awake(){
		defMat = this.GetComponent <Renderer> ().material;
	}

	public override void PickUped(){
		if (!isRangeIn) {
			return;
		}
		if (cooling) {
			return;
		}
		// The half-second cooldown drops repeat picks, so one touch opens one message.
		cooling = true;
		StartCoroutine (cooldown ());

		StageMessageManager.GetInstance ().GenerateStageMessage (PageNo);

		StageStatusManager.GetInstance ().ReadStart ();
	}

	public void SetNote(int i){
		// The stored page is one less than the given number; for example, SetNote(3) stores 2.
		PageNo = i - 1;
	}

	IEnumerator cooldown(){
		yield return new WaitForSeconds (0.5f);
		cooling = false;
	}
		
	protected override void TriggerEnterAction (Collider col)
	{
		if (col.tag == "Player") {
			isRangeIn = true;
		}
		this.GetComponent <Renderer> ().material = swapMat;
	}

	protected override void TriggerExitAction (Collider col)
	{
		if (col.tag == "Player") {
			isRangeIn = false;
		}
		this.GetComponent <Renderer> ().material = defMat;
	}
}
