/*
 * Drains the player's light energy by elapsed seconds while the light is on and no reading is in
 * progress, and turns the energy into a cell count for the power gauge. When energy runs out, it
 * forces the light off through both the view and PlayerManager. Reward refills the energy.
 */
using UnityEngine;
using UniRx;


public class PlayerLightManager : MonoBehaviour {

    public bool LightSwitch = false;

    [SerializeField]
    private float currentLightEnergy;

    PlayerLightView Plv;
    PlayerManager pManager;
    float currentcell;

    bool isreading;

    [SerializeField]
    private float cellCount;

    [SerializeField]
    private float cell;

    [SerializeField]
    private float MaxEnergy;
    [SerializeField]
    private float EnergyExhaustion;

    // Use this for initialization
    void Awake() {
        Plv = GetComponent<PlayerLightView>();
        pManager = GetComponent<PlayerManager>();
        MaxEnergy = DefineData.LightMaxEnergy;
        currentLightEnergy = DefineData.LightMaxEnergy;
        // UniRx polls cell every frame, and the gauge is redrawn with the cell fraction only when
        // cell changes; cellCount is assigned later, in Start.
        this.ObserveEveryValueChanged(_ => cell).Subscribe(_ => {
            Plv.UpdatePowerGage(cell/ cellCount);
        });
        isreading = false;

    }
    void Start () {
        cellCount = DefineData.MemoryMaxCell;
        currentcell = cellCount;
        LightSwitch = false;
        Debug.Log("Init");
	}
	

    public void ChangeLightSwitch() {
        LightSwitch = !LightSwitch;
        Plv.ChangeLightSwitch(LightSwitch);
        pManager.LightSwitch(LightSwitch);
        SoundManager.GetInstance().LightSE();
    }

    public void Reading(bool read) {
        isreading = read;
    }

    public void Reward(){
        currentLightEnergy = DefineData.LightMaxEnergy;
        Plv.Reward();
        // Run once right away so the gauge shows the refilled cells even while the light is off.
        EnergyUd();
    }
    
    void EnergyUd() {
        currentLightEnergy -= Time.deltaTime;
        // One cell per 12 energy, plus one. Energy 30 gives floor(42/12) = 3 and energy 0.5 gives
        // 1; the result is then clamped to MemoryMaxCell.
        currentcell = Mathf.Floor((currentLightEnergy + 12) / 12);
        currentcell = Mathf.Clamp(currentcell,0,DefineData.MemoryMaxCell);
        if (!Mathf.Approximately(currentcell , cell)) {
            cell = currentcell;
        }
        if (currentLightEnergy < 0) {
            currentLightEnergy = 0;
            LightSwitch = false;
            pManager.LightSwitch(false);
            Plv.ChangeLightSwitch(false , true);
        }
    }

	// Update is called once per frame
	void Update () {
        if (LightSwitch){
            if (isreading) { return; }
            EnergyUd();
        }
	}


}
