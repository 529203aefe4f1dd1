/*
 * Fades a full-screen Image to and from black by stepping its alpha once per frame in coroutines,
 * keeping the image's RGB. Fade-in turns on raycast blocking so input underneath is caught during
 * the fade. Fade-out turns it off again and then destroys the whole object, so an instance fades
 * out at most once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BlackUI : MonoBehaviour {

    [SerializeField]
    Image blackCanvas;

    /// <summary>
    /// Alpha change per frame, recomputed at the start of each fade from that frame's deltaTime.
    /// With fadeTime 2 and deltaTime 0.02 it is 0.01, about 100 frames per fade.
    /// </summary>
    float fadeDelta;

    [SerializeField]
    float fadeTime;

    public void Black_FadeIn(float _ftime) {
        StartCoroutine(cor_FadeIn());
    }

    public void Black_FadeOut(float _ftime) {
        StartCoroutine(cor_FadeOut());
    }

	// Use this for initialization
    void Awake(){
        fadeDelta = Time.deltaTime * (1f / fadeTime);
    }
	void Start () {
	    
	}
    
    IEnumerator cor_FadeIn() {
        fadeDelta = Time.deltaTime * (1f / fadeTime);
        Color _col = blackCanvas.color;
        blackCanvas.raycastTarget = true;
        float _alpha = 0;
        _alpha += fadeDelta;
        while (_alpha < 1) {
            blackCanvas.color = new Color(_col.r, _col.g, _col.b, _alpha);
            _alpha += fadeDelta;
            yield return new WaitForEndOfFrame();
            Debug.Log("Fading");
        }
        blackCanvas.color = new Color(_col.r, _col.g, _col.b, 1);
    }

    IEnumerator cor_FadeOut() {
        fadeDelta = Time.deltaTime * (1f / fadeTime);
        float _alpha = 1;
        _alpha -= fadeDelta;
        Color _col = blackCanvas.color;
        while (_alpha > 0) {
            blackCanvas.color = new Color(_col.r, _col.g, _col.b, _alpha);
            _alpha -= fadeDelta;
            yield return new WaitForEndOfFrame();
        }
        blackCanvas.color = new Color(_col.r,_col.g,_col.b,0);
        blackCanvas.raycastTarget = false;
        Debug.Log("FadeOut");
        Destroy(gameObject);
    }

    IEnumerator FadeInOut() {
        yield return StartCoroutine(cor_FadeIn());
        yield return new WaitForSeconds(0.6f);
        yield return StartCoroutine(cor_FadeOut());
    }

	// Update is called once per frame
	void Update () {
	    
	}
}
