/*
 * Mirrors the hand light state in the scene and the UI: the light component, the button sprite and
 * a power gauge whose width is scaled from its starting width. Start looks up the gauge by name
 * before calling Init, which reads that width, so the lookup must come first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerLightView : MonoBehaviour {

    [SerializeField]
    Sprite OnImage;

    [SerializeField]
    Sprite OffImage;

    [SerializeField]
    Light playerHandLight;

    [SerializeField]
    Button LightButton;

    Image powerGage;
    public float maxGageSize;

    // Use this for initialization
    void Start()
    {

        powerGage = GameObject.Find("LightPower").GetComponent<Image>();
        Init();

    }

    /// <summary>
    /// Empty disables the button; Reward turns it back on.
    /// </summary>
    public void ChangeLightSwitch(bool _switch, bool Empty = false)
    {
        playerHandLight.enabled = _switch;
        LightButton.image.sprite = _switch ? OnImage : OffImage;
        if (Empty)
        {
            LightButton.interactable = false;
        }
    }

    public void Init()
    {
        maxGageSize = powerGage.rectTransform.rect.width;
        UpdatePowerGage(1.0f);
        ChangeLightSwitch(false);
    }


    public void UpdatePowerGage(float _power)
    {
        if (powerGage == null)
        {
             return;
        }
    
        // When the power equals exactly one cell (1 / MemoryMaxCell), the gauge turns red. Only
        // Reward sets it back to white.
        if (Mathf.Approximately(_power, (1.0f / DefineData.MemoryMaxCell)))
        {
            powerGage.color = Color.red;
        }

        Rect r = powerGage.rectTransform.rect;
        powerGage.rectTransform.sizeDelta = new Vector2(_power * maxGageSize, r.height);
    }

    public void Reward()
    {
        powerGage.color = Color.white;
        LightButton.interactable = true;
    }


}
