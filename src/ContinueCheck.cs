/*
 * Shows a count, then either calls the result window's ContinueAct or just closes, playing a sound
 * and destroying itself either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueCheck : MonoBehaviour {
    [SerializeField]
    private Text counter;
    private ResultWindowScript window;

    /// <summary>
    /// Must run before Continue, which calls back the window stored here.
    /// </summary>
    public void Init(int count, ResultWindowScript _window) {
        counter.text = "(所持お守り　" + count + "個)";
        window = _window;
    }

    public void Continue() {
        SoundManager.GetInstance().AcceptSE();
        window.ContinueAct();
        Destroy(gameObject);    //ウィンドウ削除
    }

    public void Close() {
        SoundManager.GetInstance().CancelSE();
        Destroy(gameObject);    //ウィンドウ削除
    }
}
