/*
 * Result window for both stage clear and game over, chosen by the serialized isGameOver flag. On
 * game over it fills the dead-end texts and sets up the continue button. That button can spend a
 * talisman through a confirm window or, when none are left, sometimes offer a movie ad instead.
 * Leaving spawns the black overlay, marks the ending or stage select as the next start state, and
 * loads the title scene one second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResultWindowScript : MonoBehaviour {

    [SerializeField]
    private Text charactorNameText;
    [SerializeField]
    private Text stageNoText;

    [SerializeField]
    private Text GameOverText;
    [SerializeField]
    private bool isGameOver;

    [SerializeField]
    private Text ContinueText;

    [SerializeField]
    private Image ContinueSprite;
    [SerializeField]
    private Sprite SwapSprite;

    [SerializeField]
    private bool isMovie;


    [SerializeField]
    private Button LineButton;
    [SerializeField]
    private Button TwitterButton;

    int tcount;


    // Use this for initialization
    void Start() {
        if (isGameOver) {
            charactorNameText.text = StageMessageManager.GetInstance().GetDeadEndName();
            GameOverText.text = StageMessageManager.GetInstance().GetDeadEndMessage();
            SwapContinueButtonInfo();
        } else {
            charactorNameText.text = StageMessageManager.GetInstance().GetCharactorName();
            stageNoText.text = StageMessageManager.GetInstance().GetStageCaseNo();
        }
    }

    /// <summary>
    /// セーブデータより、残りのお守りの数をチェック
    /// １以上あるなら残り個数を表示
    /// </summary>
    void SwapContinueButtonInfo() {
        tcount = GameData.GetInstance().savedata.TalismanCount;
        if (tcount > 0) {
            ContinueText.text = "お守りに祈って再開(残り" + tcount + "個)";
        } else {
            //お守り無い
            //動画表示チェック
            if(StageStatusManager.GetInstance().GetEnableContinue() && SingletonMonoBehaviour<MovieAdManager>.Instance.CanPlay())
            {
                // Random.Range with ints excludes the upper bound, so this is 0 or 1: an even
                // chance of offering the ad continue when it is available.
                int _i = Random.Range(0, 2);
                if(_i == 0)
                {
                    isMovie = true;
                    ContinueText.text = "その場から再開する";
                    ContinueSprite.sprite = SwapSprite;
                    return;

                }
                
            }

            Debug.Log("Not Tarisman");
            
            // Greyed out because no continue is offered; InitButton then leaves it
            // non-interactive.
            ContinueSprite.color = new Color(0.4f,0.4f,0.4f,1);
        }
    }

    // Update is called once per frame
    void Update() {

    }
    

    public void InitButton() {
        // The continue button becomes clickable only when an ad continue was chosen or a talisman
        // remains. The share buttons are always enabled here.
        if (isMovie || tcount > 0) {
            ContinueSprite.GetComponent<Button>().interactable = true;
        }
        LineButton.interactable = true;
        TwitterButton.interactable = true;
    }


    public void ToSelect(bool isClear) {
        // Disabled first so further presses cannot start a second scene change.
        GetComponent<CanvasGroup>().interactable = false;
        // Clearing stage 5 leads to the ending; any other result returns to stage select.
        if (StageManager.GetInstance().GetSelectedStage() == 5 && isClear) {
            StartState.GetInstance().SetEnding();
        } else {
            StartState.GetInstance().SetSelect();
        }
        SoundManager.GetInstance().AcceptSE();
        StartCoroutine(select_cor());
    }

    IEnumerator select_cor() {
        Instantiate(Resources.Load(DefineData.UIDataPath + "BlackUI"));
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("title");
    }

    public void ContinueTalisman() {
        if (isMovie) {
            //広告表示
            AdManager.GetInstance().ContinueMovie();
            Destroy(gameObject);
        } else {

            SoundManager.GetInstance().AcceptSE();
            var gameobj = Instantiate(Resources.Load(DefineData.UIDataPath + "ContinueCheckWindow")) as GameObject;

            // The confirm window is given the talisman count and this window.
            gameobj.GetComponent<ContinueCheck>().Init(tcount, this);
        }
    }

    public void ContinueAct(){
        GetComponent<CanvasGroup>().interactable = false;
        // Spends the continue in the saved game data, then plays the Close animation. Continue is
        // a separate step that resumes the stage and destroys the window.
        GameData.GetInstance().Continue();

        GetComponent<Animator>().SetTrigger("Close");
    }

    public void Continue() {
        //もろもろの再生関連の起動...
        StageStatusManager.GetInstance().Continue();
        Destroy(gameObject);
    }

    IEnumerator Continue_cor() {
        CanvasGroup sg = GetComponent<CanvasGroup>();
        sg.interactable = false;
        float alpha = 1;
        float delta = Time.deltaTime/2f;
        while (alpha > 0) {
			sg.alpha = alpha;
			alpha -= delta;
            yield return null;
        }
        sg.alpha = 0;
    }

}
