namespace NendUnityPlugin.Common
{
    /// <summary>
    /// 動画インタースティシャル広告表示クリック挙動の変数（定数）です。
    /// </summary>
    public enum NendAdInterstitialClickType
    {
        /// <summary>
        /// The order sets the underlying values. Reordering changes which number each member maps
        /// to.
        /// </summary>
        DOWNLOAD, //ダウンロード
        CLOSE,//動画・静止画を閉じる
        INFORMATION,//インフォメーション
    }

    /// <summary>
    /// 動画インタースティシャル広告表示結果を取得する変数（定数）です。
    /// </summary>
    public enum NendAdInterstitialShowResult
    {
        /// <summary>
        /// 成功時。
        /// </summary>
        AD_SHOW_SUCCESS,

        /// <summary>
        /// 広告がLoadされていない場合
        /// </summary>
        AD_LOAD_INCOMPLETE,

        /// <summary>
        /// 広告のリクエストが失敗している場合
        /// </summary>
        AD_REQUEST_INCOMPLETE,

        /// <summary>
        /// 広告画像のダウンロードが失敗している場合
        /// </summary>
        AD_DOWNLOAD_INCOMPLETE,

        /// <summary>
        /// 広告の表示間隔が短い等、表示ができない場合
        /// </summary>
        AD_FREQUENCY_NOT_RECHABLE,

        /// <summary>
        /// 表示開始済みの広告の表示を試みた場合
        /// </summary>
        AD_SHOW_ALREADY,

        /// <summary>
        /// システム例外・予期せぬ例外発生時
        /// </summary>
        AD_CANNOT_DISPLAY
    }

    /// <summary>
    /// 動画インタースティシャル広告表示準備結果を取得する変数（定数）です。
    /// </summary>
    public enum NendAdInterstitialStatusCode
    {        
        /// <summary>
        /// 成功時。
        /// </summary>
        SUCCESS,

        /// <summary>
        /// レスポンスの形式が不適切です。
        /// </summary>
        INVALID_RESPONSE_TYPE,

        /// <summary>
        /// 広告リクエストに失敗しました。
        /// </summary>
        FAILED_AD_REQUEST,

        /// <summary>
        /// 広告表示に必要な画像ダウンロードに失敗しました。
        /// </summary>
        FAILED_AD_DOWNLOAD
    }
}
