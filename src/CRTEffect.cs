/*
 * Keeps one instance that switches on the CRT component with random horizontal noise for 0.3
 * seconds per CRTAction call, then clears the noise and disables it again.
 */
using UnityEngine;
using System.Collections;

public class CRTEffect : MonoBehaviour {

    [SerializeField]
    private CRT crtM;

    static CRTEffect instance;

    void Awake() {
        if (instance == null) {
            instance = this;
        } else {
            // Only this component is removed from a duplicate, not its GameObject.
            Destroy(this);
        }

        crtM = gameObject.GetComponent<CRT>();

    }

    void Start() {
        crtM.enabled = false;
    }

    public static CRTEffect GetInstance() {
        return instance;
    }

    public void CRTAction() {
        StartCoroutine(StartCRTAction());
    }

    IEnumerator StartCRTAction() {

        crtM.enabled = true;
        crtM.NoiseX =  Random.Range(0.4f , 0.6f );

        yield return new WaitForSeconds(0.3f);
        crtM.NoiseX = 0;
        crtM.enabled = false;

    }
}
