/*
 * Controls the start scene's pages, analytics page views and ad buttons. Start shows the canvas
 * whose index equals the phase stored in StartState, spawns BlackUI with Black_FadeOut and logs a
 * page view for that phase. OpenStart and OpenStage store the next phase in StartState, then fade
 * through BlackUI and load the title scene. OpenConfig and ResetGame only spawn a window on top of
 * the current page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
 * Start画面		0
 * Config画面	　1
 * ステージ選択	　2
 * エンディング	　3
 */
public class StartScript : MonoBehaviour
{
    // Analytics 
    [SerializeField]
    private CGoogleAnalytics ga;

    static StartScript instance;
    [SerializeField]
    StartPhase currentPhase;
    [SerializeField]
    StartPhase nextPhase;

    [SerializeField]
    GameObject[] Canvasies;


    [SerializeField]
    GameObject RestoreButton;

    [SerializeField]
    GameObject AdDeleteStoreButton;

    public float FadeTime;
    private void Awake()
    {
        if (instance == null) instance = this;
        else Destroy(gameObject);
        if (ga == null)
        {
            ga = this.gameObject.GetComponent<CGoogleAnalytics>();
        }
    }
    public static StartScript GetInstance()
    {
        return instance;
    }
    public void HideAdButton()
    {
        RestoreButton.SetActive(false);
        // The restore button is hidden whenever this runs. The store button is hidden only on the
        // start page, and only when the saved isAdEnable flag is false.
        if(currentPhase == StartPhase.Start && !GameData.GetInstance().savedata.isAdEnable)
        {
            AdDeleteStoreButton.SetActive(false);
        }
    }
    void Start()
    {
        // The first pass uses the serialized phase. The second applies the phase from StartState,
        // and that second pass decides what is finally shown.
        for (int i = 0; i < Canvasies.Length; i++)
        {
            Canvasies[i].SetActive((int)currentPhase == i);
        }
        currentPhase = StartState.GetInstance().GetPhase();
        for (int i = 0; i < Canvasies.Length; i++)
        {
            Canvasies[i].SetActive((int)currentPhase == i);
        }
        GameObject page = Instantiate(Resources.Load(DefineData.UIDataPath + "BlackUI")) as GameObject;
        page.GetComponent<BlackUI>().Black_FadeOut(1f);

        switch (currentPhase)
        {
            case StartPhase.Start:
                ga.analytics.TrackAppview("Start");
                break;
            case StartPhase.StageSelect:
                ga.analytics.TrackAppview("StageSelect");
                break;
            case StartPhase.Ending:
                ga.analytics.TrackAppview("Ending");
                break;
            default:
                break;
        }
        if(currentPhase == StartPhase.StageSelect)
        {
            // Only the stage select page calls showRandom on the ad binding.
            com.revolab.goodad.GoodAdBinding.showRandom();
        }
        else if(currentPhase == StartPhase.Start)
        {
            HideAdButton();
        }
    }

    //スタートポイントクリック時
    public void OpenStart()
    {
        StartState.GetInstance().SetStart();
        // The phase is stored in StartState before the fade, so it is already set when PageFade
        // loads the scene.
        StartCoroutine(PageFade());
    }

    //オプション選択
    public void OpenConfig()
    {
        SoundManager.GetInstance().AcceptSE();
        Instantiate(Resources.Load(DefineData.UIDataPath + "ConfigWindow"));
    }

    //ステージ選択
    public void OpenStage()
    {
        StartState.GetInstance().SetSelect();
        SoundManager.GetInstance().AcceptSE();
        StartCoroutine(PageFade());
    }
    public void ResetGame()
    {
        Instantiate(Resources.Load(DefineData.UIDataPath + "ResetCheck"));
    }
    /// <summary>
    /// Only records the target page; shift does the actual swap.
    /// </summary>
    void PageShift(int CanvasNO)
    {
        nextPhase = (StartPhase)CanvasNO;
    }

    IEnumerator PageFade()
    {
        GameObject page = Instantiate(Resources.Load(DefineData.UIDataPath + "BlackUI")) as GameObject;
        page.GetComponent<BlackUI>().Black_FadeIn(1f);
        // Matches the one-second fade passed to Black_FadeIn, so the scene loads once that fade
        // has had its full time.
        yield return new WaitForSeconds(1.0f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("title");
    }
    void shift()
    {
        Canvasies[(int)currentPhase].SetActive(false);
        Canvasies[(int)nextPhase].SetActive(true);
        // The target canvas must have a StartCanvasBase component, whose Open is called after the
        // page becomes active.
        Canvasies[(int)nextPhase].GetComponent<StartCanvasBase>().Open();
        currentPhase = nextPhase;
    }

}
