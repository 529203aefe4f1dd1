/*
 * Keeps this scene's own audio sources in step with the global sound-effect mute. On Start it
 * copies SoundManager's current flag, and SoundManager's SetMute later pushes changes through
 * SetSeMute. Null entries in the list are skipped.
 */
using UnityEngine;
using System.Collections.Generic;
/*****************************
 * 個々のシーン固有のサウンド
 * ***************************/
public class SceneSoundManager : MonoBehaviour
{
    static SceneSoundManager instance;
    [SerializeField]
    private List<AudioSource> audioList;
    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        // SoundManager's instance must already exist when this Start runs.
        bool isMute = SoundManager.GetInstance().GetSoundMuteFlag();
        ActSeMute(isMute);
    }
    public void SetSeMute(bool _isMute)
    {
        Debug.Log("SetSe Mute");
        ActSeMute(_isMute);
    }

    private void ActSeMute(bool _ismute)
    {
        foreach (var sound in audioList)
        {
            if (sound != null)
            {
                sound.mute = _ismute;
            }
        }
    }
}
