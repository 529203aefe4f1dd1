/*
 * Button handler that shows a movie ad through the ad binding.
 */
using UnityEngine;

public class GoodAdMovie : MonoBehaviour {
	public GoodAdMovie(){
		
	}
	
	public void ButtonPush()
	{		
		com.revolab.goodad.GoodAdBinding.showMovie();
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
