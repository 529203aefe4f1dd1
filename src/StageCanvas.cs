/*
 * Runs the stage-select screen. It unlocks the stage buttons from saved clear progress, opens the
 * return-to-title dialog and sends a chosen stage to the stage manager after playing a sound
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageCanvas : StartCanvasBase
{

    [SerializeField]
    Button[] StageButtons;

    public int clearStageNo;



    // Use this for initialization
    void Start()
    {
        clearStageNo = GameData.GetInstance().savedata.ClearStageNo;
        Open();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
    }

    public override void Open()
    {

        for (int i = 0; i < StageButtons.Length; i++)
        {
            // Stages up to one past the last cleared stage are open. For example, ClearStageNo 2
            // enables buttons 0 to 3, and the rest show "--".
            bool StageActive = i <= GameData.GetInstance().savedata.ClearStageNo + 1;
            StageButtons[i].interactable = StageActive;
            if(!StageActive){
                Text buttonText = StageButtons[i].transform.FindChild("ButtonText").GetComponent<Text>();
				buttonText.text = "--";
				buttonText.alignment = TextAnchor.MiddleCenter;
            }
        }
    }

    public void ReturnTitle()
    {
        // Loads the confirmation prefab from resources and places a new instance in the scene.
        Instantiate(Resources.Load(DefineData.UIDataPath + "ReturnCheck") as GameObject);
    }

    public void OnClickStage(int i)
    {
        SoundManager.GetInstance().AcceptSE();
        StageManager.GetInstance().StageSelect(i);
                               
    }
}
