using UnityEngine;

/// <summary>
/// Destroys anything that collides with this object.
/// </summary>
public class DestroyZone : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        Destroy(other.gameObject);
    }
}
