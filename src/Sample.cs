using UnityEngine;

/// <summary>
/// Sends session start, a screen view, an event and session end in that order once at Start; ga
/// must be assigned.
/// </summary>
public class Sample : MonoBehaviour
{

    /// <summary>
    /// Google Analytics インスタンス (測定プロトコルを推奨)
    /// </summary>
    public CGoogleAnalytics ga;

    /// <summary>
    /// 開始前処理
    /// </summary>
    void Start()
    {
        // セッション開始
        ga.analytics.TrackSession(true);
		
        // アプリケーションビュー
        ga.analytics.TrackAppview("SampleScreen");
		
        // イベント
        ga.analytics.TrackEvent("eventCategory", "eventLabel", "eventAction", 1234);
		
        // セッション終了
        ga.analytics.TrackSession(false);
    }
	
    /// <summary>
    /// 処理更新
    /// </summary>
    void Update()
    {
    }
}
