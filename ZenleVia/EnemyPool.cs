/*
 * Registers object pools for enemies and bosses with ObjectPoolManager when the component wakes.
 * Regular enemies get one pool per configured setting, keyed by pool name. Each boss prefab gets
 * its own pool of size one, keyed by the prefab's name.
 */
using ZenleVia.ObjectPools;
using System.Linq;
using UnityEngine;

namespace ZenleVia
{
    /// <summary>
    /// A simple pool system for enemies
    /// </summary>
    public class EnemyPool : NSMonoBehaviour
    {
        [field: SerializeField] public PoolSettings[] EnemyPools { get; private set; }
        [field: SerializeField] public GameObject[] BossPrefabs { get; private set; }

        /// <summary>
        /// Builds a new array from the pool settings on each access.
        /// </summary>
        public GameObject[] PoolPrefabs => EnemyPools.Select(pool => pool.PoolPrefab).ToArray();

        private void Awake()
        {
            // Register all pools automatically
            foreach (PoolSettings pool in EnemyPools)
            {
                // The "enemy_" prefix keeps these keys apart from the "boss_" keys below and the
                // "particle_" keys in ParticlePool.
                ObjectPoolManager.AddPool("enemy_" + pool.PoolName, pool.PoolPrefab, pool.PoolSize);
            }

            foreach (GameObject boss in BossPrefabs)
            {
                // A single instance per boss, keyed by the prefab's object name.
                ObjectPoolManager.AddPool("boss_" + boss.name, boss, 1);
            }
        }
    }
}
