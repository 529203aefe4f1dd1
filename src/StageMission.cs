/*
 * Fills in the stage title and the mission text for a stage index. The mission string is taken
 * from missions at that same index.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageMission : MonoBehaviour {

    [SerializeField]
    Text stageText;

    [SerializeField]
    Text missionText;

    [SerializeField, TextArea(1, 7)]
    string[] missions;


    public void init(int stage)
    {
        string stageName;

        // Stages 3, 4 and 5 get fixed labels. Other stages show the index plus one as two digits,
        // so 0 shows "01".
        switch (stage)
        {

            case (5):
                stageName = "-01";
                break;

            case (3):
                stageName = "05";
                break;

            case (4):
                stageName = "04";
                break;

            default:
                stageName = (stage + 1).ToString("00");
                break;
        }

        stageText.text = "<color=#ff0000>Case:" + stageName + "</color>";
        missionText.text = missions[stage];
    }

    void Start () {
    }

	// Update is called once per frame
	void Update () {
	
	}
}
