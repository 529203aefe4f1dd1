using UnityEngine;

/// <summary>
/// Google Analytics インスタンス (測定プロトコルを推奨)
/// </summary>
public class CGoogleAnalytics : MonoBehaviour
{

    /// <summary>
    /// Google Analytics クラス インスタンス
    /// </summary>
    private GoogleAnalyticsForApps m_ga;

    /// <summary>
    /// アプリケーション名
    /// </summary>
    public string appname;

    /// <summary>
    /// アプリケーションのバージョンやビルド
    /// </summary>
    public string appversion = "0.0.1";

    /// <summary>
    /// Google Analytics取得のプロファイル ID
    /// </summary>
    public string profileId;

    /// <summary>
    /// 自動接続
    /// </summary>
    public bool autoConnect = true;

    /// <summary>
    /// Google Analyticsクラス取得
    /// </summary>
    public GoogleAnalyticsForApps analytics
    {
        // With autoConnect set, the first read creates the instance; otherwise this stays null
        // until Connect is called.
        get
        {
            if (m_ga == null && autoConnect)
            {
                this.Connect();
            }
            return m_ga;
		
        }
    }

    /// <summary>
    /// 開始前処理
    /// </summary>
    void Start()
    {
    }
	
    /// <summary>
    /// 処理更新
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// 接続
    /// </summary>
    public void Connect()
    {
        // Only the first call creates the instance, so later changes to profileId, appname or
        // appversion have no effect.
        if (m_ga == null)
        {
            m_ga = new GoogleAnalyticsForApps(profileId, appname, appversion, this);
        }
    }

}
