/*
 * Button handler that shows a random ad, but only while the saved ad-enabled flag is set.
 */
using UnityEngine;

public class GoodAdRandom : MonoBehaviour {
	
	public GoodAdRandom(){
		
	}
	
	public void ButtonPush()
	{		
		if(GameData.GetInstance().savedata.isAdEnable){
			com.revolab.goodad.GoodAdBinding.showRandom();
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
