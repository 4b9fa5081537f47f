/*
 * Base class for the scene tests. xUnit runs its constructor on a new instance before each test;
 * it clears the scene, resets the shared attack multiplier and adds a main camera and the player.
 * Its static helpers build inactive prefabs, enemies, and pool and burn settings, and read back
 * shown objects and health.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ZenleVia.ObjectPools;

// The engine stand-in holds one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenleVia.Tests
{
    /// <summary>
    /// Each test starts in a new scene with a camera and the player at the origin.
    /// </summary>
    public abstract class SceneTest
    {
        protected readonly Character player;

        protected SceneTest()
        {
            EngineLoop.NewScene();
            // Tests raise this static to 2; resetting it here keeps that value from leaking into
            // the next test.
            PlayerStatUpgrades.AttackMultiplier = 1f;
            // The MainCamera tag lets Camera.main find this camera for cursor conversions.
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            player = new GameObject("Player") { tag = "Player" }.AddComponent<Character>();
        }

        protected static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            prefab.SetActive(false);
            return prefab;
        }

        /// <summary>
        /// An enemy as the prefabs are made: an inactive prefab, or active at the position given.
        /// </summary>
        protected static GameObject Enemy<TMovement>(Vector2? position = null) where TMovement : EnemyMovement, new()
        {
            GameObject enemy = Prefab("Enemy");
            enemy.AddComponent<Character>();
            enemy.AddComponent<EnemyHealth>();
            enemy.AddComponent<CharacterStatusEffects>();
            enemy.AddComponent<Collider2D>();
            enemy.AddComponent<Rigidbody2D>();
            enemy.AddComponent<TMovement>();
            enemy.transform.position = position ?? Vector2.zero;
            // With no position the enemy stays inactive, ready to serve as a pool or spawner
            // prefab.
            enemy.SetActive(position.HasValue);
            return enemy;
        }

        protected static PoolSettings Pool(string name, GameObject prefab, int size) =>
            new PoolSettings().Set("PoolName", name).Set("PoolPrefab", prefab).Set("PoolSize", size);

        protected static DamageStatusEffectSettings Burning(float damagePerSecond) =>
            new DamageStatusEffectSettings().Set("DamagePerSecond", damagePerSecond).Set("Duration", 1f);

        /// <summary>
        /// Only active objects with an exact name match count, so instantiated copies are looked up
        /// by their (Clone) names.
        /// </summary>
        protected static GameObject[] Shown(string name) =>
            EngineLoop.Objects.Where(gameObject => gameObject.name == name && gameObject.activeSelf).ToArray();

        protected static float Health(GameObject character) => character.GetComponent<CharacterHealth>().Health;

        protected static void AssertNear(Vector2 expected, Vector2 actual)
        {
            // Each axis is compared to three decimal places.
            Assert.Equal(expected.x, actual.x, 3);
            Assert.Equal(expected.y, actual.y, 3);
        }
    }
}
