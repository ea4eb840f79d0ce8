/*
 * Gravity values are single bits (1, 2, 4 … 32), so positions can be combined with bitwise OR,
 * such as TOP | CENTER_HORIZONTAL; Orientation is a plain three-way choice.
 */
namespace NendUnityPlugin.Common
{
    /// <summary>
    /// 画面での表示位置を指定する変数（定数）です。
    /// </summary>
    public enum Gravity
    {
        LEFT = 1 << 0,
        TOP = 1 << 1,
        RIGHT = 1 << 2,
        BOTTOM = 1 << 3,
        CENTER_VERTICAL = 1 << 4,
        CENTER_HORIZONTAL = 1 << 5,
    }

    /// <summary>
    /// 画面の表示方向を指定する変数（定数）です。
    /// </summary>
    public enum Orientation
    {
        HORIZONTAL,
        VERTICAL,
        UNSPECIFIED,
    }
}
