/*
 * Settings window shared by the title screen and gameplay. On start it mirrors the sound-effect
 * mute flag into two toggles and shows the title panel or the in-play panel, chosen by scene name.
 * Close resumes the stage only after InitFromPlaying has marked the window as opened during play,
 * then removes the window. The other buttons open tutorial or return-check prefabs from the UI
 * resource path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ConfigWindowScript : MonoBehaviour {

    bool isPlaying;

    [SerializeField]
    Toggle SEOnToggle;

    [SerializeField]
    Toggle SEOffToggle;

    [SerializeField]
    GameObject StartConfig;

    [SerializeField]
    GameObject PlayingConfig;

    public void Toggle() {

        // Only the On toggle is read and mute is set to its inverse, so an On state of true
        // unmutes.
        bool _onFlag = SEOnToggle.isOn;
        Debug.Log("Togle " + _onFlag);
        SoundManager.GetInstance().SeMute(!_onFlag);

    }

    public void Close() {
        if (isPlaying) { StageStatusManager.GetInstance().AllMove(); }
        SoundManager.GetInstance().CancelSE();
        Destroy(gameObject);
    }

    public void Tutorial() {
        SoundManager.GetInstance().AcceptSE();
        var g = Instantiate(Resources.Load(DefineData.UIDataPath + "Tutorial")) as GameObject;
        g.GetComponent<Tutorial>().SetInit();
    }

    public void InitFromPlaying() {
        isPlaying = true;
    }

    void Start() {
        bool _flag = SoundManager.GetInstance().GetSoundMuteFlag();
        SEOnToggle.isOn = !_flag;
        SEOffToggle.isOn = _flag;
        bool isTitle = ("title" == SceneManager.GetActiveScene().name);
        StartConfig.SetActive(isTitle);
        PlayingConfig.SetActive(!isTitle);

    }

    public void ToSelect() {
        SoundManager.GetInstance().AcceptSE();
        Instantiate(Resources.Load(DefineData.UIDataPath + "ReturnCheck_stageSelect"));
    }

    IEnumerator select_cor() {
        Instantiate(Resources.Load(DefineData.UIDataPath + "BlackUI"));
        StartState.GetInstance().SetSelect();
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("title");
    }

    // Update is called once per frame
    void Update() {

    }
}
