using UnityEngine;

public class MyCanvas : MonoBehaviour
{
    /// <summary>
    /// Static, so the last Canvas whose Start ran is the one used. Calling SetActive before any
    /// Start leaves this null.
    /// </summary>
    static Canvas _canvas;
    // set this in your GameObject
    // Use this for initialization
    void Start()
    {
        _canvas = GetComponent<Canvas>();
    }

    // static function to change active state of Canvas-child GameObject
    public static void SetActive(string name, bool active)
    {
        // Only direct children are searched, and only the first name match changes.
        foreach (Transform trns in _canvas.transform)
        {
            if (trns.name == name)
            {
                trns.gameObject.SetActive(active);
                return;
            }
        }
        Debug.LogWarning("Not found objname:" + name);
    }
}
