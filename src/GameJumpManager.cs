using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Manager of the jump game, on the object tagged "GameManager": plane settings for the spawner,
/// the game-over state and the planes free for reuse.
/// </summary>
public class GameJumpManager : MonoBehaviour
{
    public float minSpeedOfPlane = 2f;
    public float maxSpeedOfPlane = 6f;
    public float minPlaneSpawningInterval = 1f;
    public float maxPlaneSpawningInterval = 2f;
    public GameObject[] planes;
    public bool freezeAllMovement;
    public bool gameOver;

    /// <summary>
    /// Planes that finished their run, deactivated, waiting for the spawner. Static, so it is
    /// emptied when a game starts.
    /// </summary>
    public static List<GameObject> freePlanes = new List<GameObject>();

    void Awake()
    {
        freePlanes.Clear();
    }

    public void SetGameOver()
    {
        gameOver = true;
        freezeAllMovement = true;
    }
}
