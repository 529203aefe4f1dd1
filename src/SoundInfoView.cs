using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the volume and state of the SoundManager audio source, refreshed every frame.
/// </summary>
public class SoundInfoView : MonoBehaviour {

    AudioSource aud;

    [SerializeField]
    Text Volum;

    [SerializeField]
    Text others;

    [SerializeField]
    Text Message;

    /// <summary>
    /// The source is fetched in Start, after every Awake, so the SoundManager instance is set before
    /// Update uses it.
    /// </summary>
    void Start()
    {
        aud = SoundManager.GetInstance().gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        Volum.text = aud.volume.ToString();
        others.text = "priority:"+aud.mute;
    }

    /// <summary>
    /// Unity passes true when the app goes to the background and false when it returns.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Message.text = "Pause";
            Debug.Log("applicationWillResignActive or onPause");
        }
        else
        {
            Message.text = "Active"+aud.enabled;
            Debug.Log("applicationDidBecomeActive or onResume");
        }
    }
}
