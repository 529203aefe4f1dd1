/*
 * Runs one stage from opening to result as a chain of coroutines gated by a shared StageState
 * value. GameLoop, started in Start, waits in each phase until another object, such as
 * StageMessageManager or NewTutorial, moves currentState on, usually through StatusChange. AllStop
 * and AllMove pause and resume the ghosts, the timer, touch input and the player together. The
 * config and continue methods reuse parts of that set. GetEnableContinue answers true only once
 * per instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StageStatusManager : MonoBehaviour
{
    [SerializeField]
    private CGoogleAnalytics ga;    //analytics

    [SerializeField]
    StageState currentState;

    static StageStatusManager instance;

    [SerializeField]
    bool isGameOver;

    int stageNo;

    bool isGameOverTutorial;

    [SerializeField]
    bool isContinued;

    StageMessageManager smManager;
    [SerializeField]
    GhostManager[] ghManagers;
    public PlayerManager pManager;
    /////////////////////////
    // Use this for initialization
    /////////////////////////
    void Awake()
    {
        if (instance == null) instance = this;
        else Destroy(this);
        isGameOver = false;

        if (ga == null)
        {
            ga = this.gameObject.GetComponent<CGoogleAnalytics>();
        }
        smManager = GameObject.Find("MessageManager").GetComponent<StageMessageManager>();
        pManager = GameObject.Find("Player").GetComponent<PlayerManager>();
    }
    public static StageStatusManager GetInstance()
    {
        return instance;
    }
    public void StatusChange(int skip = 0)
    {
        Debug.Log("Status Change");
        // Depends on the order of the enum's members. skip 1 jumps two members ahead, so value 1
        // becomes 3.
        currentState = (StageState)((int)currentState + 1 + skip);
    }

    public void Continue()
    {
        isGameOver = false;
        currentState = StageState.Playing;
        pManager.ReStart();
        ReStartGhost();
        PlayTimer.GetInstance().StopNotTimerStop(false);
        AllMove();
    }
    public bool GetEnableContinue()
    {
        // Returns true only on the first call and records it, so making the check uses up the
        // single continue.
        if (isContinued)
        {
            return false;
        }
        else
        {
            isContinued = true;
            return true;
        }
    }

    public void GameOver(bool isDoll)
    {
        isGameOver = true;
        pManager.GameOver(isDoll);
        currentState = StageState.GameOver;
    }

    public void ReadStart()
    {
        AllStop();
    }

    public void ReadEnd()
    {
        AllMove();
    }

    public void ConfigStart()
    {
        pManager.MoveStop();
        PlayTimer.GetInstance().StopNotTimerStop(true);
        StopGhost();
    }
    public void ConfigEnd()
    {
        pManager.MoveState();
        PlayTimer.GetInstance().StopNotTimerStop(false);
        StartGhost();
    }
    void StartGhost()
    {
        for(int i = 0;i<ghManagers.Length;i++)
        {
            if(ghManagers[i] != null)
            {
                ghManagers[i].MoveOnlyStart();
            }
        }
    }
    void ReStartGhost()
    {
        for (int i = 0; i < ghManagers.Length; i++)
        {
            if (ghManagers[i] != null)
            {
                ghManagers[i].Continue();
            }
        }
    }
    void StopGhost()
    {
        for (int i = 0; i < ghManagers.Length; i++)
        {
            if (ghManagers[i] != null)
            {
                ghManagers[i].MoveStop();
            }
        }
    }




    IEnumerator GameLoop()
    {
        stageNo = StageManager.GetInstance().GetSelectedStage();
        // Stages 0 and 3 are logged as an Opening view and the others as a plain stage view. Names
        // count from 1, so stage 0 is logged as Stage1.
        if (stageNo == 0 || stageNo == 3)
        {
            ga.analytics.TrackAppview("Opening:Stage" + (stageNo + 1).ToString());
        }
        else
        {
            ga.analytics.TrackAppview("Stage" + (stageNo + 1).ToString());
            
        }
        // Waits for StageOpening, which ends when the opening messages move the state forward.
        yield return StartCoroutine(StageOpening());
        if (stageNo == 0)
        {
            ga.analytics.TrackAppview("Tutorial:stage1");
            // Tutorial page indexes differ from stage numbers: stage 0 shows page 0, stage 2 shows
            // page 4 and stage 5 shows page 5.
            yield return StartCoroutine(Tutorial(0));

        }
        else if (stageNo == 2)
        {
            ga.analytics.TrackAppview("Tutorial:stage3");
            yield return StartCoroutine(Tutorial(4));
        }
        else if (stageNo == 5)
        {
            yield return StartCoroutine(Tutorial(5));
        }
        // The player starts moving only after the opening and any tutorial have finished.
        pManager.MoveState();
        // Never exits on its own. Each pass plays the stage, stops all action, waits out game over
        // and then the result window.
        while (true)
        {
            yield return StartCoroutine(Stageplaying());
            if (stageNo == 0 || stageNo == 2)
            {
                ga.analytics.TrackAppview("Result:Stage" + (stageNo + 1).ToString());
            }
            Debug.Log("GameOver ");
            AllStop();
            yield return StartCoroutine(GameOver());
            Debug.Log("In Result");
            yield return StartCoroutine(StageResulting());
        }
    }
    IEnumerator Tutorial(int stage)
    {
        //　チュートリアル部分 
        currentState = StageState.Opening;
        // The state is set back to Opening here because StageOpening has already moved it past
        // Opening. NewTutorial.Finish, with the first-run flag, then moves it forward again.
        GameObject ob = Instantiate(Resources.Load(DefineData.UIDataPath + "NewTutorial")) as GameObject;
        ob.GetComponent<NewTutorial>().init(stage, true);
        while (currentState == StageState.Opening)
        {
            yield return null;
        }
    }
    IEnumerator StageOpening()
    {
        // A one-second pause before the opening messages start.
        yield return new WaitForSeconds(1.0f);
        smManager.Opening();
        while (currentState == StageState.Opening)
        {
            yield return null;
        }
    }
    IEnumerator Stageplaying()
    {
        // CountStart does nothing when the timer's time is already negative.
        PlayTimer.GetInstance().CountStart();
        while (currentState == StageState.Playing)
        {
            yield return null;
        }
    }
    IEnumerator GameOver()
    {
        StopGhost();

        // If play ended in any state other than GameOver, this step returns at once and the result
        // phase follows.
        if (currentState != StageState.GameOver)
        {
            yield break;
        }
        while (currentState == StageState.GameOver)
        {
            yield return null;
        }
    }
    IEnumerator StageResulting()
    {
        //結果ページの生成
        if (isGameOver)
        {
            Debug.Log("INGAMEOVER");
            Instantiate(Resources.Load(DefineData.UIDataPath + "GameOverWindow") as GameObject);
        }
        else
        {
            Debug.Log("INRESULT");
            Instantiate(Resources.Load(DefineData.UIDataPath + "ResultWindow") as GameObject);

        }
        while (currentState == StageState.Result)
        {
            yield return null;
        }
    }

    //アクション全体をとめる
    public void AllStop()
    {
        StopGhost();
        PlayTimer.GetInstance().StopNotTimerStop(true);
        ObjectClick.GetInstance().SetTouchable(false); //マウスによる操作を無効にする
        pManager.Reading();
    }

    //アクション全体を再開する
    public void AllMove()
    {
        StartGhost();
        PlayTimer.GetInstance().StopNotTimerStop(false);
        ObjectClick.GetInstance().SetTouchable(true); //マウスによる操作を有効にする
        pManager.ReadingEnd();
    }


    void Start()
    {
        // Started from Start, so every Awake lookup, including smManager and pManager, has already
        // run.
        StartCoroutine(GameLoop());
    }

    // Update is called once per frame
    void Update()
    {
    }
}
