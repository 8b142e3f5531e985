// Stand-in for PoolManager (PathologicalGames.PoolManager, SpawnPool).
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>The pools in play, by pool name.</summary>
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();

        static PoolManager() { Host.Resetting += () => Pools.Clear(); }
    }

    /// <summary>
    /// A pool of instances kept under this object: Spawn reuses a despawned instance of the same
    /// prefab or makes a new one; Despawn deactivates an instance and keeps it for reuse.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        readonly Dictionary<Transform, GameObject> prefabs = new Dictionary<Transform, GameObject>();
        readonly List<Transform> despawned = new List<Transform>();

        void Awake() { PoolManager.Pools[poolName] = this; }

        public Transform Spawn(GameObject prefab)
        {
            GameObject made;
            Transform t = despawned.Find(d => d != null && prefabs.TryGetValue(d, out made) && made == prefab);
            if (t != null) despawned.Remove(t);
            else
            {
                t = ((GameObject)Instantiate(prefab)).transform;
                t.SetParent(transform);
                prefabs[t] = prefab;
            }
            t.gameObject.SetActive(true);
            return t;
        }

        public void Despawn(Transform instance) { Despawn(instance, transform); }

        public void Despawn(Transform instance, Transform parent)
        {
            instance.gameObject.SetActive(false);
            instance.SetParent(parent);
            if (!despawned.Contains(instance)) despawned.Add(instance);
        }
    }
}
