using UnityEngine;
/// <summary>
/// Removes its object DeatroyTime seconds after Start, 2 seconds unless changed in the inspector.
/// </summary>
public class destroyByTime : MonoBehaviour
{
    public float DeatroyTime=2.0f;
    // Use this for initialization
    void Start()
    {
        Destroy(gameObject,DeatroyTime);
    }

}
