namespace NendUnityPlugin.AD.Native
{
    /// <summary>
    /// ネイティブ広告の「PR」表記の表示パターンを指定する変数です。
    /// 指定できる項目 :
    ///           PR (表記なし）,
    ///           SPONSORED (「PR」表記),
    ///           AD (「広告」表記),
    ///           PROMOTION (「プロモーション」表記)
    /// </summary>
    public enum AdvertisingExplicitly
    {
        //PRパターン
        PR,
        //Sponsoredパターン
        Sponsored,
        //広告パターン
        AD,
        //プロモーションパターン
        Promotion
    }
}
