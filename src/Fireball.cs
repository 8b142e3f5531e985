/*
 * Explodes on the first trigger contact outside layer 2. It pushes the hit rigidbody and leaves an
 * explosion effect that is removed after two seconds.
 */
using UnityEngine;

public class Fireball : MonoBehaviour
{
    public GameObject explotion;

    public float Force = 10f;
    public float Radius = 10f;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer != 2)
        {
            Rigidbody rigidbody = other.GetComponent<Rigidbody>();
            if (rigidbody)
                rigidbody.AddExplosionForce(100 * Force, transform.position, 100 * Radius);

            // Destroy takes effect at the end of the frame, so the position read below is still
            // valid.
            Destroy(gameObject);
            GameObject explosion = Instantiate(explotion);
            explosion.transform.position = transform.position;
            Destroy(explosion, 2);
        }
    }
}
