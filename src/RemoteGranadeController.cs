/*
 * A grenade that starts at the main camera and is launched by Shoot. It freezes as kinematic on
 * any trigger or collision contact, and it explodes on the first frame the Generator object's
 * BulletGenerator has granadeFlg set.
 */
using UnityEngine;

public class RemoteGranadeController : MonoBehaviour
{
    public GameObject explosionPrefab;
    GameObject generator;

    public void Shoot(Vector3 dir)
    {
        GetComponent<Rigidbody>().AddForce(dir);
    }

    private void OnTriggerEnter(Collider other)
    {
        GetComponent<Rigidbody>().isKinematic = true;
    }

    private void OnCollisionEnter(Collision other)
    {
        GetComponent<Rigidbody>().isKinematic = true;
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.position = Camera.main.transform.position;
        generator = GameObject.Find("Generator");
    }

    // Update is called once per frame
    void Update()
    {
        //起爆
        if (generator.GetComponent<BulletGenerator>().granadeFlg == true)
        {
            // Every remote grenade polls the same flag, so all of them in the scene detonate on
            // the same frame.
            Instantiate(explosionPrefab, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
    }
}
