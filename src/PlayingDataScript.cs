/*
 * Holds one per-scene store of collection progress and the two enemy carriers. Items register
 * their numbers with SetItemFlag as uncollected. SetGetItemFlag marks one as collected and adds it
 * to the pickup view; once every registered flag is true, it sets the map's clearFlag. The bloody
 * head is handled apart and starts the monkey, as TimerUp does, while DollStart starts the doll.
 * Either enemy is skipped if its carrier was never set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PlayingDataScript : MonoBehaviour {

    public EnemyCarrier dollCarrier; 

    public EnemyCarrier monkeyCarrier; 

    public Dictionary<int, bool> collectionGetFlag = new Dictionary<int, bool>();

    static PlayingDataScript instance;

    TimeUpTarget timeTarget;

    PickUpedView puView;

    [SerializeField]
    int itemCount;
    enum TimeUpTarget {
        none,
        clearFlag,
        ghost

    }
    void Awake() {
        if (instance == null) {
            instance = this;

        } else {
            Destroy(gameObject);
        }
        puView = GameObject.Find("PickUpItem").GetComponent<PickUpedView>();
        collectionGetFlag = new Dictionary<int, bool>();
        itemCount = 0;
    }

    public static PlayingDataScript GetInstance() {
        return instance;
    }

    /// <summary>
    /// The bloody head is not a collection item; it only starts the monkey chase.
    /// </summary>
    public void SetGetItemFlag(int no) {
        Debug.Log("Clear Flag " + no);
        if (no == (int)Investigationtarget.HeadWithBlood) { 
            if(monkeyCarrier != null){
                monkeyCarrier.MoveStart(false);
            }
            return; 
        }
        // Numbers never registered through SetItemFlag are ignored, so they neither add a view
        // entry nor complete the set.
        if (!collectionGetFlag.ContainsKey(no)) { Debug.Log("Not include " + no); return; }
        collectionGetFlag[no] = true;
        puView.CreateNewSetItem(no);

        // Key 0 is included when registered, so that flag must also be collected before the goal
        // appears.
        bool everyGet = collectionGetFlag.All(x => x.Value);
        if (everyGet) {
            Debug.Log("All Get Create Goal");
            GameObject.Find("MapManager").GetComponent<MapManager>().clearFlag = true;
        }


    }

    public void SetItemFlag(int i, bool isItem = false) {

        // Counted on every call with isItem, even for a number already registered.
        if (isItem) { itemCount++; }

        Debug.Log("Set Item Flag " + i + "  " + isItem);
        // A repeat registration leaves the existing flag alone, so an item already collected stays
        // collected.
        if (!collectionGetFlag.ContainsKey(i)) {

            collectionGetFlag.Add(i, false);
            Debug.Log("Set Flag " + i);
            if (i == 0) {
                timeTarget = TimeUpTarget.clearFlag;
            }

        }

        Debug.Log("All Flag count " + collectionGetFlag.Count);
        foreach (KeyValuePair<int, bool> item in collectionGetFlag) {
            Debug.Log(item.Key + "  " + item.Value);
        }
    }

    public void PickItemUIInit() {
        // Key 0 is left out of the shown total: keys 0, 3 and 5 give a counter of 2.
        var pickCount = collectionGetFlag.Where(x => x.Key != 0).Count();
        Debug.Log("pick " + pickCount);
        GameObject.Find("PickUpItem").GetComponent<PickUpedView>().ItemCounterInit(pickCount); 
    }



    public void SetGhost(bool isDoll, EnemyCarrier _gm) {
        Debug.Log("Set Ghost");
        if(isDoll){
            dollCarrier = _gm;
        }else{
            monkeyCarrier = _gm;
        }
    }

    public void DollStart() {
        if (dollCarrier != null) {
            dollCarrier.MoveStart(true);
        }
    }

    public void TimerUp() {
        if (monkeyCarrier != null) {
            monkeyCarrier.MoveStart(false);
        }

    }

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {

    }
}
