/*
 * Adds pool hooks to character health: the pool records its parent once, and each spawn refills
 * health and raises OnSpawned. Dying deactivates the object, puts it back under that parent and
 * raises OnReturnedToPool.
 */
using ZenleVia.ObjectPools;
using UnityEngine;
using UnityEngine.Events;

namespace ZenleVia
{
    /// <summary>
    /// Health of a pooled enemy: it goes back to its pool when it dies.
    /// </summary>
    public class EnemyHealth : CharacterHealth, IPoolable
    {
        public Transform PoolTransform { get; private set; }

        public event UnityAction<IPoolable> OnSpawned;
        public event UnityAction<IPoolable> OnReturnedToPool;

        public void OnAddToPool(Transform poolParent)
        {
            PoolTransform = poolParent;
        }

        public void ReturnToPool()
        {
            gameObject.SetActive(false);
            transform.SetParent(PoolTransform);
            OnReturnedToPool?.Invoke(this);
        }

        public void OnSpawn()
        {
            // The refill is needed here because Awake, which also sets it, runs only once per
            // instance.
            Health = maxHealth;
            OnSpawned?.Invoke(this);
        }

        protected override void Die()
        {
            ReturnToPool();
        }
    }
}
