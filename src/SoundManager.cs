/*
 * Plays the game's short sound effects through one AudioSource and owns the global mute flag. The
 * first instance keeps its parent alive across scene loads, and Start loads the saved flag from
 * GameData and applies it. SetMute updates the source, GameData and, when one exists, the tagged
 * SceneSoundManager. shotSE drops every effect while muted.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    static SoundManager instance;
    private AudioSource audioSource;
    [SerializeField]
    private AudioClip StartClip;
    [SerializeField]
    private AudioClip AcceptClip;
    [SerializeField]
    private AudioClip CancelClip;
    [SerializeField]
    private AudioClip NextClip;
    [SerializeField]
    private AudioClip DollClip;
    [SerializeField]
    private AudioClip MonkeyClip;
    [SerializeField]
    private AudioClip LightClip;
    [SerializeField]
    private bool isMute;
    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // Keeps the parent alive, so this component needs a parent object in the hierarchy.
            DontDestroyOnLoad(transform.parent.gameObject); //このオブジェクトは削除しない
        }
        else
        {
            Destroy(gameObject);
        }
        audioSource = GetComponent<AudioSource>();
    }
    public static SoundManager GetInstance()
    {
        return instance;
    }
    public bool GetSoundMuteFlag()
    {
        return isMute;
    }

    public void StartSE()
    {
        shotSE(StartClip);
    }

    public void AcceptSE()
    {
        // The accept sound plays at 0.8 volume; every other effect uses the default of 1.
        shotSE(AcceptClip, 0.8f);
    }

    public void CancelSE()
    {
        shotSE(CancelClip);
    }

    public void NextSE()
    {
        shotSE(NextClip);
    }

    public void LightSE()
    {
        shotSE(LightClip);
    }

    public void SeMute(bool _mute)
    {
        Debug.Log("SeMute");
        SetMute(_mute);
    }
    public void SeMonkey()
    {
        shotSE(MonkeyClip);
    }
    public void SeDoll()
    {
        shotSE(DollClip);
    }

    private void SetMute(bool _mute)
    {
        isMute = _mute;
        audioSource.mute = _mute;
        GameData.GetInstance().SEVolumeChange(_mute);
        // The lookup by tag runs on every call, so a scene without that tag just skips the
        // scene-local sources.
        GameObject ob = GameObject.FindWithTag("SceneSoundManager");
        if (ob)
        {
            ob.GetComponent<SceneSoundManager>().SetSeMute(isMute);
        }
    }
    private void shotSE(AudioClip c , float vol = 1f)
    {
        if (isMute) return;
        audioSource.PlayOneShot(c,vol);
    }

    void Init()
    {

    }
    void Start()
    {
        // The saved SEvolume field is used as the mute flag, where true means muted.
        isMute = GameData.GetInstance().savedata.SEvolume;
        SetMute(isMute);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
