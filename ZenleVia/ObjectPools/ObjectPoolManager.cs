using System.Collections.Generic;
using UnityEngine;

namespace ZenleVia.ObjectPools
{
    /// <summary>
    /// Keeps inactive copies of prefabs under a key, and hands them out again instead of instantiating.
    /// </summary>
    public static class ObjectPoolManager
    {
        private class Pool
        {
            public Transform Parent;
            public GameObject Prefab;
            public readonly List<GameObject> Objects = new List<GameObject>();
        }

        private static readonly Dictionary<string, Pool> pools = new Dictionary<string, Pool>();

        public static void AddPool(string key, GameObject prefab, int size)
        {
            var pool = new Pool { Parent = new GameObject(key).transform, Prefab = prefab };
            pools[key] = pool;
            for (int i = 0; i < size; i++)
            {
                AddToPool(pool);
            }
        }

        /// <summary>
        /// Takes an inactive copy from the pool, or a new one when all are out. Returns null for an unknown key.
        /// </summary>
        public static GameObject Spawn(string key, Vector2 position)
        {
            if (!pools.TryGetValue(key, out Pool pool)) return null;

            GameObject spawned = pool.Objects.Find(pooled => !pooled.activeSelf) ?? AddToPool(pool);
            spawned.transform.position = position;
            spawned.SetActive(true);
            spawned.GetComponent<IPoolable>()?.OnSpawn();
            return spawned;
        }

        private static GameObject AddToPool(Pool pool)
        {
            GameObject pooled = Object.Instantiate(pool.Prefab, pool.Parent.position, Quaternion.identity, pool.Parent);
            pooled.SetActive(false);
            pooled.GetComponent<IPoolable>()?.OnAddToPool(pool.Parent);
            pool.Objects.Add(pooled);
            return pooled;
        }
    }
}
