/*
 * Base for start-screen canvases: Open fades the attached AudioSource out. Other handlers open a
 * fixed web page or spawn the purchase window from UI resources.
 */
using UnityEngine;
using System.Collections;

public class StartCanvasBase : MonoBehaviour {

	[SerializeField]
	AudioSource auo;
	// Use this for initialization

	void Awake(){
		// Replaces any AudioSource assigned in the inspector with the one on this object.
		auo = GetComponent<AudioSource> ();
	}

	public virtual void Open() {
		StartCoroutine(SoundMute ());
	}
	public void OpenBRATAVEX(){
		Application.OpenURL ("https://portal.example/portal/public/index/?from=tomobiki");
	}

	public void Ad(){		
		Instantiate(Resources.Load (DefineData.UIDataPath + "PurchaseWindow"));	
	}

	IEnumerator SoundMute () {
		float vol = 1.0f;
		// The step is fixed from the first frame: at 60 fps it is about 0.0185, so the fade takes
		// about 54 frames, near 0.9 seconds.
		float delta = Time.deltaTime / 0.9f;
		while (vol > 0.0f) {
			vol -= delta;
			auo.volume = vol;
			yield return null;
		}
	}
}
