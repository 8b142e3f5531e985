using UnityEngine;

/// <summary>
/// A plane of the jump game: flies along dir at speed while movement is not frozen; after
/// runDistance units it is deactivated and put back in GameJumpManager.freePlanes.
/// </summary>
public class PlaneController : MonoBehaviour
{
    public Vector3 dir;
    public float speed;
    public float runDistance = 50f;
    GameJumpManager gameManager;
    float travelled;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameJumpManager>();
        GetStarted();
    }

    /// <summary>
    /// Starts a new run from where the plane stands.
    /// </summary>
    public void GetStarted()
    {
        travelled = 0f;
    }

    void Update()
    {
        if (gameManager.freezeAllMovement)
        {
            return;
        }
        transform.position += dir * speed * Time.deltaTime;
        travelled += speed * Time.deltaTime;
        if (travelled >= runDistance)
        {
            gameObject.SetActive(false);
            GameJumpManager.freePlanes.Add(gameObject);
        }
    }
}
