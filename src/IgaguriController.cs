using UnityEngine;

public class IgaguriController : MonoBehaviour
{
    public void Shoot(Vector3 dir)
    {
        GetComponent<Rigidbody>().AddForce(dir);
    }

    /// <summary>
    /// Plays the attached particle system on every collision. The object itself stays.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        GetComponent<ParticleSystem>().Play();
    }

    // Start is called before the first frame update
    void Start()
    {
        transform.position = Camera.main.transform.position;
    }
}
