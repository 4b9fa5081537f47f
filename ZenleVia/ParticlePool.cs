using ZenleVia.ObjectPools;
using UnityEngine;

namespace ZenleVia
{
    /// <summary>
    /// A simple pool system for particles
    /// </summary>
    public class ParticlePool : MonoBehaviour
    {
        [field: SerializeField] public PoolSettings[] ParticlePools { get; private set; }

        private void Awake()
        {
            // Register all pools automatically
            foreach (PoolSettings pool in ParticlePools)
            {
                // Keys are "particle_" plus the pool name. Callers that fetch particles must use
                // this prefix.
                ObjectPoolManager.AddPool("particle_" + pool.PoolName, pool.PoolPrefab, pool.PoolSize);
            }
        }
    }
}
