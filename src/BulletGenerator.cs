/*
 * Turns presses into projectiles and tracks which of seven projectile types is selected. Update
 * shows the label for the current bulletType and calls MyCanvas.SetActive for
 * "RemoteGranadeButton" with true only for type 7. On a press, or when a hold interval runs out,
 * it spawns the matching prefab once for each touch not over UI and pushes it along the camera ray
 * through a screen point. OnBulletSwitchButton cycles the type and clears remote grenades, and
 * OnRemoteGranadeExprosionButton raises granadeFlg, which Update lowers again after about 0.1 s.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine.EventSystems;


public class BulletGenerator : MonoBehaviour
{

    /// <summary>
    /// Prefabs for bulletType 1, 2 and 3 in that order; each spawned copy needs an
    /// IgaguriController, whose Shoot receives the force vector.
    /// </summary>
    public GameObject bulletPrefab;

    public GameObject middleBulletPrefab;

    public GameObject bigBulletPrefab;

    /// <summary>
    /// Grenade prefabs for bulletType 4, 5, 6 and 7; the first three need a GranadeController and
    /// the remote one a RemoteGranadeController.
    /// </summary>
    public GameObject lowGranadePrefab;

    public GameObject middleGranadePrefab;

    public GameObject highGranadePrefab;

    public GameObject remoteGranadePrefab;

    /// <summary>
    /// Seconds since the last reset; Update lowers granadeFlg and zeroes this each time it reaches
    /// 0.1 s, and the detonation button zeroes it so the flag lasts a full interval.
    /// </summary>
    private float timeElapsed = 0f;

    /// <summary>
    /// Raised by OnRemoteGranadeExprosionButton and lowered by Update roughly 0.1 s later, so it
    /// acts as a short pulse rather than a latched state.
    /// </summary>
    public bool granadeFlg = false;

    private GameObject[] remoteGranades;

    AudioSource audioSource;

    private bool cameraRotationFlg = false;

    /// <summary>
    /// True from a press until release; while true, longPressTime counts the hold and, once it
    /// passes 0.5 s, shotInterval counts toward the next automatic shot.
    /// </summary>
    private bool rapidFireFlg = false;

    private float longPressTime = 0f;

    private float shotInterval = 0f;

    /// <summary>
    /// Labels indexed by bulletType - 1; the array length also sets how many types the switch
    /// button cycles through, so with seven entries every type 1–7 is reachable.
    /// </summary>
    public UnityEngine.UI.Text[] bulletTypeText;

    private int bulletType = 1;

    /// <summary>
    /// Recomputed for each touch from the EventSystem check; a touch over a UI element spawns
    /// nothing, so tapping a button does not also shoot.
    /// </summary>
    private bool UIFlg;

    private void Start()
    {
        UIFlg = false;
        bulletType = 1;
        if(bulletType == 1)
        {
            for (int i = 0; i < bulletTypeText.Length; i++)
            {
                bulletTypeText[i].enabled = false;
            }
            bulletTypeText[0].enabled = true;
        }
        granadeFlg = false;
        rapidFireFlg = false;
        longPressTime = 0f;
        shotInterval = 0f;
        audioSource = gameObject.GetComponent<AudioSource>();

    }
    private void Update()
    {

        // Hold timing: after 0.5 s held, shotInterval grows, and the firing check below fires and
        // resets it each time it reaches 0.1 s. Worked: a press at 0 s fires once, then shots
        // follow near 0.6 s, 0.7 s and 0.8 s while still held.
        if (rapidFireFlg)
        {
            longPressTime += Time.deltaTime;
            if (longPressTime >= 0.5)
            {
                shotInterval += Time.deltaTime;
            }
        }
        timeElapsed += Time.deltaTime;

        if (timeElapsed >= 0.1f)
        {
            granadeFlg = false;
            timeElapsed = 0f;
        }

        if(bulletType == 7)
        {
            MyCanvas.SetActive("RemoteGranadeButton", true);
        }
        else
        {
            MyCanvas.SetActive("RemoteGranadeButton", false);
        }

        // Each frame every label is hidden and only the one at index bulletType - 1 is shown
        // again; for example type 3 leaves only bulletTypeText[2] enabled.
        if (bulletType == 1)
        {
            for (int i = 0; i < bulletTypeText.Length; i++)
            {
                bulletTypeText[i].enabled = false;
            }
            bulletTypeText[0].enabled = true;
        }

        if (bulletType == 2)
        {
            for (int i = 0; i < bulletTypeText.Length; i++)
            {
                bulletTypeText[i].enabled = false;
            }
            bulletTypeText[1].enabled = true;
        }

        if (bulletType == 3)
        {
            for (int i = 0; i < bulletTypeText.Length; i++)
            {
                bulletTypeText[i].enabled = false;
            }
            bulletTypeText[2].enabled = true;
        }

        if (bulletType == 4)
        {
            for (int i = 0; i < bulletTypeText.Length; i++)
            {
                bulletTypeText[i].enabled = false;
            }
            bulletTypeText[3].enabled = true;
        }

        if (bulletType == 5)
        {
            for (int i = 0; i < bulletTypeText.Length; i++)
            {
                bulletTypeText[i].enabled = false;
            }
            bulletTypeText[4].enabled = true;
        }

        if (bulletType == 6)
        {
            for (int i = 0; i < bulletTypeText.Length; i++)
            {
                bulletTypeText[i].enabled = false;
            }
            bulletTypeText[5].enabled = true;
        }

        if (bulletType == 7)
        {
            for (int i = 0; i < bulletTypeText.Length; i++)
            {
                bulletTypeText[i].enabled = false;
            }
            bulletTypeText[6].enabled = true;
        }




            //弾の連射
            if (Input.GetMouseButtonDown(0) || shotInterval >= 0.1)
                {
                    // Reached on the first frame of a press or when the hold timer fires; one
                    // projectile is spawned per current touch, so with no touches this block
                    // spawns nothing.
                    rapidFireFlg = true;
                    shotInterval = 0f;
            // The UI check below takes each touch's fingerId, since a touch's index shifts when an
            // earlier finger lifts.
            foreach (Touch touch in Input.touches)
            {
                if (EventSystem.current.IsPointerOverGameObject(touch.fingerId))
                {
                    // UIFlg is set afresh for every touch, so each touch is judged only by its own
                    // position.
                    UIFlg = true;
                }
                else
                {
                        UIFlg = false;
                }

               if (bulletType==1 && !UIFlg )
                {
                    // Type 1 aims through this touch's position, the other types through
                    // Input.mousePosition. The direction is normalized, so only the constant sets
                    // the force: 5000 here, 30000 and 40000 for the larger bullets, 3000 for
                    // grenades and 3 for the remote grenade.
                    GameObject igaguri = Instantiate(bulletPrefab);
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    Vector3 v = ray.direction;
                    igaguri.GetComponent<IgaguriController>().Shoot(v.normalized * 5000f);

                    }
                 if (bulletType == 2 && !UIFlg)
                 {
                    GameObject igaguri = Instantiate(middleBulletPrefab);
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    Vector3 v = ray.direction;
                    igaguri.GetComponent<IgaguriController>().Shoot(v.normalized * 30000f);

                }
                 if (bulletType == 3 && !UIFlg)
                 {
                    GameObject igaguri = Instantiate(bigBulletPrefab);
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    Vector3 v = ray.direction;
                    igaguri.GetComponent<IgaguriController>().Shoot(v.normalized * 40000f);

                }
                 if (bulletType == 4 && !UIFlg)
                 {
                    GameObject lowGranade = Instantiate(lowGranadePrefab);
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    Vector3 v = ray.direction;
                    lowGranade.GetComponent<GranadeController>().Shoot(v.normalized * 3000f);

                }
                 if (bulletType == 5 && !UIFlg)
                 {
                    GameObject middleGranade = Instantiate(middleGranadePrefab);
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    Vector3 v = ray.direction;
                    middleGranade.GetComponent<GranadeController>().Shoot(v.normalized * 3000f);
                }
                if (bulletType == 6 && !UIFlg)
                {
                    GameObject highGranade = Instantiate(highGranadePrefab);
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    Vector3 v = ray.direction;
                    highGranade.GetComponent<GranadeController>().Shoot(v.normalized * 3000f);

                }
                if (bulletType == 7 && !UIFlg)
                {
                    GameObject remoteGranade = Instantiate(remoteGranadePrefab);
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    Vector3 v = ray.direction;
                    remoteGranade.GetComponent<RemoteGranadeController>().Shoot(v.normalized * 3f);
                }
            }

        }
        if (Input.GetMouseButtonUp(0))
        {
            // Release clears all hold state, so the next press waits a fresh 0.5 s before
            // automatic fire.
            rapidFireFlg = false;
            UIFlg = false;
            longPressTime = 0f;
            shotInterval = 0f;
        }
    }

    /// <summary>
    /// Advances to the next type and wraps past bulletTypeText.Length back to 1 (with seven labels,
    /// 7 becomes 1). It then destroys every object tagged remoteGranade, so none remain after
    /// switching away from type 7.
    /// </summary>
    public void OnBulletSwitchButton()
    {
        bulletType += 1;
        if(bulletType > bulletTypeText.Length)
        {
            bulletType = 1;
        }

        remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
        for (int i = 0; i < remoteGranades.Length; i++)
        {
            Destroy(remoteGranades[i]);
        }

    }

    /// <summary>
    /// Plays the clip once only when remote grenades exist and the stored SfxVolume is above -75; a
    /// missing key reads as 0 here, so it plays. granadeFlg is raised either way, and timeElapsed
    /// is zeroed so the flag stays up about 0.1 s.
    /// </summary>
    public void OnRemoteGranadeExprosionButton()
    {        
        remoteGranades = GameObject.FindGameObjectsWithTag("remoteGranade");
        if (remoteGranades.Length > 0)
        {
            if (PlayerPrefs.GetFloat("SfxVolume", 0) > -75)
            {
                audioSource.PlayOneShot(audioSource.clip);
            }
        }
        granadeFlg = true;
        timeElapsed = 0f;
    }
}
