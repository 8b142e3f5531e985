/*
 * Spawns moving planes from this object's position at a speed and interval chosen each time
 * GetStarted runs. Start finds the GameJumpManager by its tag and calls GetStarted, which picks a
 * random speed, turns it into a spawn interval and starts the SpawnPlanes coroutine. That
 * coroutine first lays out a row of planes ahead of the spawner, then keeps spawning at the
 * spawner itself until stopRandom becomes true. Planes come from the shared free list when it has
 * any, otherwise from a random prefab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerController : MonoBehaviour {

    [HideInInspector]
    public Vector3 planeMoveDirection;
    [HideInInspector]
    public float planeSpeed;
    [HideInInspector]
    public bool stopRandom = true;

    GameObject gameManagerObj;
    GameJumpManager gameManager;
    float waitTime;

    public int initialPlanes = 7;


    private void Start() {
        gameManagerObj = GameObject.FindGameObjectWithTag("GameManager");
        gameManager = gameManagerObj.GetComponent<GameJumpManager>();

        GetStarted();
    }

    public void GetStarted() {
        stopRandom = false;
        planeSpeed = Random.Range(gameManager.minSpeedOfPlane, gameManager.maxSpeedOfPlane);

        // Maps the speed onto 0..1, e.g. min 2, max 6, speed 5 gives 0.75; it is 0 when max is not
        // above min, which avoids dividing by zero.
        float speedFactor = (gameManager.maxSpeedOfPlane > gameManager.minSpeedOfPlane) ?
            (planeSpeed- gameManager.minSpeedOfPlane) / (gameManager.maxSpeedOfPlane - gameManager.minSpeedOfPlane) : 0f;

        // Faster planes spawn more often: with intervals 4 (max) and 2 (min) and factor 0.75, the
        // wait is 4 + (2 - 4) * 0.75 = 2.5.
        waitTime = Mathf.Lerp(gameManager.maxPlaneSpawningInterval, gameManager.minPlaneSpawningInterval, speedFactor);

        StartCoroutine(SpawnPlanes(initialPlanes));
    }

    IEnumerator SpawnPlanes(int initialPlanes) {

        if (initialPlanes > 0) {
            // The distance a plane covers in one interval, so the pre-placed row matches the
            // spacing of later spawns; the first plane sits one step ahead, not on the spawner.
            float planeDistance = planeSpeed * waitTime;
            Vector3 planePosition = transform.position + planeMoveDirection * planeDistance;

            for (int i = 0; i < initialPlanes; i++) {
                SpawnNewPlane(planePosition);
                planePosition += planeMoveDirection * planeDistance;
            }
        }

        while (!stopRandom) {
            
            // While frozen, a frame passes without spawning.
            if (gameManager.freezeAllMovement) {
                yield return null;
                continue;
            }

            SpawnNewPlane(transform.position);

            float newWaitTime = 0f;
            // Counts time by hand rather than waiting a fixed span, so frozen frames do not
            // advance the timer.
            while (newWaitTime < waitTime) {
                yield return null;
                if (!gameManager.freezeAllMovement) {
                    newWaitTime += Time.deltaTime;
                }
            }
        }
    }

    void SpawnNewPlane(Vector3 planePosition) {

        List<GameObject> freeList = GameJumpManager.freePlanes;
        GameObject newPlane;
        bool spawnedFreePlane = false;

        // A pooled plane is taken out of the free list, so it cannot be handed out twice.
        if (freeList.Count > 0) {
            int index = Random.Range(0, freeList.Count);
            newPlane = freeList[index];
            freeList.RemoveAt(index);
            spawnedFreePlane = true;

        } else {
            int index = Random.Range(0, gameManager.planes.Length);
            newPlane = Instantiate(gameManager.planes[index], Vector3.zero, Quaternion.identity);
        }

        newPlane.transform.position = planePosition;
        newPlane.transform.SetParent(transform);

        var pc = newPlane.GetComponent<PlaneController>();
        pc.dir = planeMoveDirection;
        pc.speed = planeSpeed;

        // Only reused planes are reactivated and restarted here, after their direction and speed
        // are set.
        if (spawnedFreePlane) {
            newPlane.SetActive(true);
            pc.GetStarted();
        }
    }
}
