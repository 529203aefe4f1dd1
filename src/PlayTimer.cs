/*
 * Runs a per-stage countdown, shows it as mm:ss and reports to the map when it runs out. CountSet
 * stores the time and, for any type except 2, shows the icon and marks the stage as timed.
 * CountStart then lets Update subtract frame time, and the pause calls switch the iscounted flag.
 * When time runs out it is set to -1, the label shows an end message, counting stops and the
 * MapManager is told.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayTimer : MonoBehaviour
{
    public event TimeIsUP timeupEvent;
    static PlayTimer instance;
    public float time;
    [SerializeField]
    private Text countDown;
    public MapManager mmanager;

    [SerializeField]
    Image timerTypeSprite;
    [SerializeField]
    Sprite[] timerSprite;
    [SerializeField]
    bool iscounted;
    [SerializeField]
    bool isCounterStage;
    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            timeupEvent += TimeOver;
        }
        else
        {
            Destroy(gameObject);
        }
        countDown.text = string.Empty;
        isCounterStage = false;
        timerTypeSprite.enabled = false;
    }

    public static PlayTimer GetInstance()
    {
        return instance;
    }
    public void CountSet(float _time,int _type)
    {
        //ステージ時間を設定
        time = _time;
        // Type 2 leaves isCounterStage false, so Update never counts down. Any other type is used
        // as an index into timerSprite; type 0, for example, shows timerSprite[0].
        if(_type != 2)
        {
            timerTypeSprite.enabled = true;
            timerTypeSprite.sprite = timerSprite[_type];
            isCounterStage = true;
        }
    }

    void OnDestroy()
    {
        Pause(false);
    }

    /// <summary>
    /// true stops counting and false resumes it. StopNotTimerStop takes the opposite sense, where
    /// true means stop.
    /// </summary>
    public void Pause(bool isPause)
    {
        if (isPause)
        {
            StopNotTimerStop(false);
        }
        else
        {
            StopNotTimerStop(true);
        }
    }

    public void Resume()
    {

    }

    public void CountStart()
    {
        // A negative time, such as the -1 written after the timer runs out, blocks a restart.
        if (time < 0f) return;
        iscounted = true;
        Debug.Log("CountStart");
    }
    
    void CounterUpdate()
    {
        // Rounds up to whole seconds for display. A time of 59.3 gives rt 60, shown as 01:00.
        // After the timer runs out the time is -1, so rt is 0 and the end message replaces the
        // clock.
        int rt = (int)time + 1;
        int minuets = rt / 60;
        int sec = rt % 60;
        if (rt == 0)
        {
            countDown.fontSize = 50;
            int stage = StageManager.GetInstance().GetSelectedStage();
            // Stages 0 and 1 show a different red-tagged message from later stages. The color tags
            // are Unity rich text.
            if (stage == 0 || stage == 1)
            {
                countDown.text = @"<color=#ff0000>出口</color>出現";
            }
            else
            {
                countDown.text = @"<color=#ff0000>時間切れ</color>";
            }
        }
        else
        {
            countDown.text = minuets.ToString("00") + ":" + sec.ToString("00");
        }
    }
    private void TimeOver()
    {
        Debug.Log("Time UP");
        timeupEvent();
    }
    public void StopNotTimerStop(bool isstop)
    {
        iscounted = !isstop;
    }

    // Update is called once per frame
    void Update()
    {

        if (isCounterStage && iscounted)
        {

            // The frame that takes time to zero or below still shows the clock. The branch below
            // runs on the next frame.
            if (time > 0f)
            {
                time -= Time.deltaTime;
                CounterUpdate();
            }
            else
            {
                // Setting -1 makes CounterUpdate show the end message and makes CountStart refuse
                // to restart.
                time = -1f;
                CounterUpdate();
                iscounted = false;
                Debug.Log("Update End");

                //マップ側にイベント送信
                if (mmanager != null)
                {
                    // Update tells only the map here; it does not raise timeupEvent.
                    mmanager.CalleTimeOver();
                }
            }
        }
    }
}
