/*
 * Orbits the camera around lookTarget plus offset at a set distance, steered by a yaw and a pitch
 * angle. When InputManager reports movement, the cross-platform Horizontal and Vertical axes
 * change the angles, scaled by the stored speed and reverse settings. Every frame the position is
 * rebuilt from the angles and pulled in to the first ground hit.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    public float horizontalAngle;
    /// <summary>
    /// Angles as set when Start ran, restored by DefaultCameraRotation.
    /// </summary>
    private float horizontalAngleMemory;
    private float verticalAngleMemory;
    private bool resetFlg;
    public Transform lookTarget;
    public float distance = 5;
    public float rotAngle = 180;
    public float verticalAngle = 10;
    public Vector3 offset = Vector3.zero;
    public bool cameraRotationFlg = false;
    public UnityEngine.UI.Text cameraRotationOnText;
    public UnityEngine.UI.Text cameraRotationOffText;

    private InputManager inputManager;
    private float horizontalMovingSpeed;
    private int horizontalRotationRevers;
    private float verticalMovingSpeed;
    private int verticalRotationRevers;
    void Start()
    {

        inputManager = FindObjectOfType<InputManager>();

        horizontalAngleMemory = horizontalAngle;
        verticalAngleMemory = verticalAngle;
        //最初のカメラの位置を調整
        if (lookTarget != null)
        {
            Vector3 lookPoint = lookTarget.position + offset;
            // Worked: verticalAngle 10, horizontalAngle 0 and distance 5 give focalVec ≈ (0, 0.87,
            // -4.92), behind and slightly above the look point.
            Vector3 focalVec = Quaternion.Euler(verticalAngle, horizontalAngle, 0) * new Vector3(0, 0, -distance);
            transform.position = lookPoint + focalVec;
            transform.LookAt(lookPoint);
            RaycastHit rayHit;
            // Checks only the Ground layer, from the look point toward the camera; on a hit the
            // camera moves to the hit point, so ground never lies between camera and target.
            if (Physics.Linecast(lookPoint, transform.position, out rayHit,
                                                1 << LayerMask.NameToLayer("Ground")))
            {
                transform.position = rayHit.point;
            }
        }

        horizontalMovingSpeed = PlayerPrefs.GetFloat("HorizontalMovingSpeed", 1);
        horizontalRotationRevers = PlayerPrefs.GetInt("HorizontalRotationReversFlg", 1);
        verticalMovingSpeed = PlayerPrefs.GetFloat("VerticalMovingSpeed", 1);
        verticalRotationRevers = PlayerPrefs.GetInt("VerticalRotationReversFlg", 1);
    }

    void Update()
    {
        if (inputManager.Moved())
        {
            // Dividing by the speed setting makes larger values turn slower (a setting of 2 halves
            // each step); the reverse flag is ±1. Repeat keeps the yaw within [0, 360).
            horizontalAngle += UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") / horizontalMovingSpeed * horizontalRotationRevers;
            horizontalAngle = Mathf.Repeat(horizontalAngle, 360);

            verticalAngle -= UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") / verticalMovingSpeed * verticalRotationRevers;
            // Pitch is clamped to ±88 so the view never lines up with the up axis that LookAt
            // uses.
            verticalAngle = Mathf.Clamp(verticalAngle, -88, 88);
        }

        // The position is recomputed every frame, so a distance or target change made by another
        // script shows on the next frame.
        if (lookTarget != null)
        {
            Vector3 lookPoint = lookTarget.position + offset;
            Vector3 focalVec = Quaternion.Euler(verticalAngle, horizontalAngle, 0) * new Vector3(0, 0, -distance);
            transform.position = lookPoint + focalVec;
            transform.LookAt(lookPoint);
            RaycastHit rayHit;
            if (Physics.Linecast(lookPoint, transform.position, out rayHit,
                                                1 << LayerMask.NameToLayer("Ground")))
            {
                transform.position = rayHit.point;
            }
        }
    }

    public void DefaultCameraRotation()
    {
        horizontalAngle = horizontalAngleMemory;
        verticalAngle = verticalAngleMemory;
    }

    /// <summary>
    /// Flips cameraRotationFlg, logging the value it had before the flip.
    /// </summary>
    public void CameraRotationFlg()
    {
        Debug.Log(cameraRotationFlg);
        if(cameraRotationFlg)
        {
            cameraRotationFlg = false;
        }
        else
        {
            cameraRotationFlg = true;
        }
    }
}
