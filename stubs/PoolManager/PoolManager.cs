// Replacement for PathologicalGames' PoolManager: named pools (SpawnPool components in a scene,
// registered under their poolName when they wake) that spawn copies of the prefabs the host gives
// them, numbered by prefab (Girl1, Girl2), and keep despawned instances, inactive, for reuse.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        // The prefabs this pool spawns (inactive templates), as the inspector lists them.
        public List<Transform> prefabs = new List<Transform>();

        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        readonly List<Transform> spawned = new List<Transform>();
        readonly List<Transform> despawned = new List<Transform>();

        void Awake() { PoolManager.Pools[poolName] = this; }

        void OnDestroy()
        {
            SpawnPool registered;
            if (PoolManager.Pools.TryGetValue(poolName, out registered) && registered == this) PoolManager.Pools.Remove(poolName);
        }

        public Transform Spawn(string prefabName) { return Spawn(prefabName, Vector3.zero, Quaternion.identity); }
        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
        {
            var prefab = prefabs.FirstOrDefault(p => p.name == prefabName);
            if (prefab == null) throw new KeyNotFoundException("Pool " + poolName + " has no prefab " + prefabName);
            return Spawn(prefab, pos, rot, null);
        }

        // Takes a despawned instance of the prefab if there is one, else a new copy; places it
        // under the parent (or the pool) and activates it.
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            despawned.RemoveAll(t => t == null);
            var instance = despawned.FirstOrDefault(t => prefabOf[t] == prefab);
            if (instance != null) despawned.Remove(instance);
            else
            {
                instance = Instantiate(prefab, transform);
                instance.name = prefab.name + (prefabOf.Values.Count(p => p == prefab) + 1);
                prefabOf[instance] = prefab;
            }
            instance.SetParent(parent ?? transform, false);
            instance.position = pos;
            instance.rotation = rot;
            spawned.Add(instance);
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            if (!spawned.Remove(instance)) { Debug.LogError(instance.name + " was not spawned by pool " + poolName); return; }
            instance.gameObject.SetActive(false);
            instance.SetParent(transform, false);
            despawned.Add(instance);
        }

        public void DespawnAll()
        {
            foreach (var instance in spawned.ToList()) Despawn(instance);
        }
    }
}
