/*
 * Wraps Unity Ads rewarded video. CanPlay checks support and readiness for the rewardedVideo
 * placement, and Play shows it and routes the result to the matching callback, skipping null ones.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MovieAdManager : SingletonMonoBehaviour<MovieAdManager>
{
	[SerializeField]
	private string _unityAdsiosID;
	[SerializeField]
	private string _unityAdsAndroidID;


	void Awake() {
		// Any object that is not Instance destroys itself, leaving one ad manager.
		if (this != Instance) {
			Destroy (this.gameObject);
			return;
		}

	}

	public bool CanPlay()
	{
		return Advertisement.isSupported && Advertisement.IsReady( "rewardedVideo" );
	}

	public void Play( System.Action OnFinished=null, System.Action OnFailed=null, System.Action OnSkipped=null )
	{
		System.Action<ShowResult> resultCallback = (ShowResult result) =>
		{
			if( result == ShowResult.Finished && OnFinished != null )
			{
				OnFinished();
			}
			else if( result == ShowResult.Failed && OnFailed != null )
			{
				OnFailed();
			}
			else if( result == ShowResult.Skipped && OnSkipped != null )
			{
				OnSkipped();
			}
		};
		
		var options = new ShowOptions{ resultCallback = resultCallback };
		
		Advertisement.Show( "rewardedVideo", options );
	}
}
