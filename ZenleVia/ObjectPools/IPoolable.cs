using UnityEngine;
using UnityEngine.Events;

namespace ZenleVia.ObjectPools
{
    public interface IPoolable
    {
        public GameObject GameObject { get; }
        /// <summary>
        /// Parent transform the object is reattached to when it goes back to the pool.
        /// </summary>
        public Transform PoolTransform { get; }

        /// <summary>
        /// Listeners receive the pooled object itself, so one handler can serve many objects.
        /// </summary>
        public event UnityAction<IPoolable> OnSpawned;
        public event UnityAction<IPoolable> OnReturnedToPool;

        /// <summary>
        /// Called by the pool this IPoolable was added to.
        /// </summary>
        public void OnAddToPool(Transform poolParent);

        /// <summary>
        /// Return to pool for future use.
        /// </summary>
        public void ReturnToPool();

        /// <summary>
        /// Called on spawn after this has been taken from inactive objects.
        /// </summary>
        public void OnSpawn();
    } 
}
