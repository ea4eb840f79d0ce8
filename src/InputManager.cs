using UnityEngine;

/// <summary>
/// Tells FollowCamera whether the primary pointer is being dragged. On a phone the first finger
/// drives mouse button 0, so this serves both touch and mouse.
/// </summary>
public class InputManager : MonoBehaviour
{
    //判定したフレーム
    private int checkedFrame = -1;
    private Vector3 lastPosition;
    private bool moved;

    // Update is called once per frame
    void Update()
    {
        Check();
    }

    /// <summary>
    /// True on a frame where the pointer is held and has moved since the previous frame. The
    /// answer is worked out once a frame, so it is the same whether FollowCamera or this updates
    /// first.
    /// </summary>
    public bool Moved()
    {
        Check();
        return moved;
    }

    private void Check()
    {
        if (checkedFrame == Time.frameCount)
        {
            return;
        }
        checkedFrame = Time.frameCount;
        Vector3 position = Input.mousePosition;
        //押した瞬間はドラッグではない
        moved = Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && position != lastPosition;
        lastPosition = position;
    }
}
