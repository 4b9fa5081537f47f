/*
 * On start, spawns flockSize prefab copies at random points within moveRadiusLimit of this object
 * and stores their FlockEnemy components in an array.
 */
using UnityEngine;

namespace ZenleVia
{
    public class FlockingEnemyManager : EnemyMovement
    {
        [SerializeField] private int flockSize = 20;
        [SerializeField] private float moveRadiusLimit = 5f;
        [SerializeField] private GameObject flockPrefab;
        private FlockEnemy[] flock;

        void Start()
        {
            flock = new FlockEnemy[flockSize];
            for (int i = 0; i < flockSize; i++)
            {
                Vector2 moveLocation = (Vector2)transform.position + Random.insideUnitCircle * moveRadiusLimit;
                // Parenting to this transform makes spawned members follow this object;
                // GetComponent gives null if the prefab lacks FlockEnemy.
                flock[i] = Instantiate(flockPrefab, moveLocation, Quaternion.identity, transform).GetComponent<FlockEnemy>();
            }
        }
    }
}
