/*
 * Serialized data for one object pool: a name, the prefab to copy and a size.
 */
using System;
using UnityEngine;

namespace ZenleVia.ObjectPools
{
    [Serializable]
    public class PoolSettings
    {
        [field: SerializeField] public string PoolName { get; private set; }
        [field: SerializeField] public GameObject PoolPrefab { get; private set; }
        [field: SerializeField] public int PoolSize { get; private set; }
    }
}
