/*
 * Destroys its own GameObject whenever the private complete method is invoked.
 */
using UnityEngine;

public class Topmodel : MonoBehaviour
{

    void complete()
    {
        Destroy(this.gameObject);
    }
}
