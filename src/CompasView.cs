/*
 * Scrolls the RawImage texture horizontally by the given offset so the compass strip follows a
 * heading.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompasView : MonoBehaviour {

    RawImage CompasImage;
	
    public void CompasRotate(float _offset) {
        CompasImage.uvRect = new Rect(_offset, 1, 1, .9f);
    }

	void Awake () {
        CompasImage = GetComponent<RawImage>();
	}

	void Update () {
	}
}
