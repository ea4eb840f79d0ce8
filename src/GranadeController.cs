/*
 * A grenade that starts at the main camera, is launched by Shoot's force, and on first contact
 * spawns the explosion prefab where it is and removes itself.
 */
using UnityEngine;

public class GranadeController : MonoBehaviour
{
    public GameObject explosionPrefab;

    public void Shoot(Vector3 dir)
    {
        GetComponent<Rigidbody>().AddForce(dir);
    }

    private void OnCollisionEnter(Collision other)
    {
        Instantiate(explosionPrefab, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.position = Camera.main.transform.position;
    }
}
