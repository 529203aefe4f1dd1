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
    /// The source is fetched in Awake so Update can use it from the first frame.
    /// </summary>
    void Awake()
    {
        aud = SoundManager.GetInstance().gameObject.GetComponent<AudioSource>();
    }

    // Use this for initialization
    void Start()
    {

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
