namespace NendUnityPlugin.Layout
{
    /// <summary>
    /// 広告サイズに使用する単位を指定する変数です
    /// 指定できる項目 :
    ///           DIP (広告サイズの単位をdipで表示および指定します)
    ///           PX (広告サイズの単位をpxで表示および指定します)
    /// </summary>
    public enum ComplexUnit
    {
        /// DIPで表示
        DIP,
        /// PXで表示
        PX
    }
}
