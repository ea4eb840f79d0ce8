namespace NendUnityPlugin.Common
{
    /// <summary>
    /// エラーコードを取得する変数（定数）です。
    /// </summary>
    public enum NendErrorCode
    {
        /// <summary>
        /// 広告サイズがImageの枠を超えている
        /// </summary>
        AD_SIZE_TOO_LARGE,
        /// <summary>
        /// レスポンスのフォーマットが不正
        /// </summary>
        INVALID_RESPONSE_TYPE,
        /// <summary>
        /// 広告リクエスト失敗
        /// </summary>
        FAILED_AD_REQUEST,
        /// <summary>
        /// 画像ダウンロード失敗
        /// </summary>
        FAILED_AD_DOWNLOAD,
        /// <summary>
        /// 指定した広告サイズしか配信していないデバイスにメディアIDで指定していない広告サイズが指定された
        /// </summary>
        AD_SIZE_DIFFERENCES

    }
}
