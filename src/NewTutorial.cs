/*
 * Shows one tutorial page and hands control back to the stage flow when it is dismissed. Call init
 * first: it turns on the page whose index is the stage number and stores the first-run flag that
 * Finish reads later.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewTutorial : MonoBehaviour
{
    [SerializeField]
    private GameObject[] TutorialList;
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private CGoogleAnalytics ga;
    int stage;
    bool isFirst;
    // Use this for initialization
    void Start()
    {
        ga = GameObject.Find("Manager").GetComponent<CGoogleAnalytics>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void init(int _stage,bool isFirstTutorial = false)
    {
        stage = _stage;
        TutorialList[stage].SetActive(true);
        isFirst = isFirstTutorial;
    }

    public void Close()
    {
        SoundManager.GetInstance().CancelSE();
        anim.SetTrigger("close");
        // Reads the selected stage from StageManager, not the index passed to init. View names
        // count from 1, so stage 0 is logged as stage 1.
        int stage = StageManager.GetInstance().GetSelectedStage();
        Debug.Log("Close Tutorial " + stage);
        if(stage == 0 || stage == 2)
        {
            ga.analytics.TrackAppview("Playing:Stage:" + (stage + 1).ToString());
        }
    }

    public void Finish()
    {
        // A first-run tutorial moves the stage state forward, which ends StageStatusManager's wait
        // loop that runs while the state is Opening. Otherwise the paused action simply resumes.
        if (isFirst)
        {
            StageStatusManager.GetInstance().StatusChange();
        }
        else
        {
            StageStatusManager.GetInstance().AllMove();
        }

        Destroy(this.gameObject);
    }
}
