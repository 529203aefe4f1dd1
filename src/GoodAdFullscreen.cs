/*
 * Button handler that shows a fullscreen ad through the ad binding.
 */
using UnityEngine;

public class GoodAdFullscreen : MonoBehaviour {

	public GoodAdFullscreen(){
		
	}
	
	public void ButtonPush()
	{		
		com.revolab.goodad.GoodAdBinding.showFullscreen();
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
