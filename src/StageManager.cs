/*
 * Remembers the chosen stage across scenes and opens the confirmation window for it. StageSelect
 * accepts a stage number only while no selection is pending, fetches its StageInfo from
 * GameDataManager and spawns StageCheckWindow. Reset clears the pending flag so another stage can
 * be picked, and other scripts read the number through GetSelectedStage.
 */
using UnityEngine;

public class StageManager : MonoBehaviour
{
    static StageManager instance;

    [SerializeField]
    int stageNo;
    [SerializeField]
    StageInfo currentStageInfo;

    [SerializeField]
    bool isSelected;
	// Use this for initialization
	void Awake () {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(transform.parent.gameObject); //このオブジェクトは削除しない
        }
        else
        {
            Destroy(gameObject);
        }
	}
    public static StageManager GetInstance()
    {
        return instance;
    }
    public void StageMove()
    {
        currentStageInfo = GameDataManager.GetInstance().StageSelect(stageNo);
        isSelected = true;
        CheckNextScene(stageNo);
    }
    public void StageSelect(int i)
    {
        // Ignores any further pick until Reset, so a double tap cannot open two confirmation
        // windows.
        if (!isSelected)
        {
            stageNo = i;
            StageMove();
        }
    }
    void CheckNextScene(int stage = 0)
    {
        GameObject page = Instantiate(Resources.Load(DefineData.UIDataPath + "StageCheckWindow")) as GameObject;
        page.GetComponent<StageMission>().init(stage);
    }

    public StageInfo GetStageInfo()
    {
        return currentStageInfo;
    }

    public int GetSelectedStage()
    {
        return stageNo;
    }
    public void Reset()
    {
        isSelected = false;
    }
    void SceneMove()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(string.Empty);
    }

}
