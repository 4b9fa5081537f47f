/*
 * Checks enemy behaviour in a fresh scene: pooled spawning and return on death, bird and slime
 * movement, a flock spawner's members, and event channels passing values to listeners. Each test
 * builds its enemies with SceneTest helpers and advances frames with EngineLoop.Run, sometimes
 * with an explicit frame length. It then reads velocities, positions or health.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ZenleVia.EventChannels;
using ZenleVia.ObjectPools;

namespace ZenleVia.Tests
{
    public class EnemyTests : SceneTest
    {
        [Fact]
        public void PoolsServeActiveCopiesAndTakeBackEnemiesThatDie()
        {
            GameObject pools = Prefab("Pools");
            pools.AddComponent<EnemyPool>()
                .Set("EnemyPools", new[] { Pool("slime", Enemy<SlimeEnemyMovement>(), 1) })
                .Set("BossPrefabs", new[] { Enemy<SlimeEnemyMovement>() });
            pools.AddComponent<ParticlePool>().Set("ParticlePools", new[] { Pool("blast", Prefab("Blast"), 1) });
            pools.SetActive(true);

            // Each pool kind has its own key prefix: enemy_ plus the pool name, boss_ plus the
            // boss prefab's name, and particle_ plus the pool name. A bare pool name finds nothing
            // and yields null.
            GameObject slime = ObjectPoolManager.Spawn("enemy_slime", new Vector2(3f, 4f));
            foreach (GameObject spawned in new[] { slime, ObjectPoolManager.Spawn("boss_Enemy", new Vector2(3f, 4f)), ObjectPoolManager.Spawn("particle_blast", new Vector2(3f, 4f)) })
            {
                Assert.True(spawned.activeSelf);
                AssertNear(new Vector2(3f, 4f), spawned.transform.position);
            }
            Assert.Null(ObjectPoolManager.Spawn("slime", Vector2.zero));

            var health = slime.GetComponent<EnemyHealth>();
            IPoolable returned = null;
            health.OnReturnedToPool += pooled => returned = pooled;
            // Two hits of 60 exceed the 100 health, so the slime dies, is deactivated and raises
            // OnReturnedToPool with its health component.
            health.Damage(60f, DamageType.PlayerActive);
            health.Damage(60f, DamageType.PlayerActive);
            Assert.False(slime.activeSelf);
            Assert.Same(health, returned);

            // The single pooled slime comes back with full health; asking again while it is out
            // does not return that same object.
            Assert.Same(slime, ObjectPoolManager.Spawn("enemy_slime", Vector2.zero));
            Assert.Equal(100f, health.Health);
            Assert.NotSame(slime, ObjectPoolManager.Spawn("enemy_slime", Vector2.zero));
        }

        [Fact]
        public void BirdFliesTowardsThePlayerOnAWaveAndKeepsItsVelocityOutOfRange()
        {
            player.transform.position = new Vector2(5f, 0f);
            Rigidbody2D bird = Enemy<BirdEnemyMovement>(Vector2.zero).GetComponent<Rigidbody2D>();

            // One 0.1 s frame toward a player 5 units along x gives 3 on x, plus a wave term
            // cos(0.5) * 0.7 of about 0.614 on both axes.
            EngineLoop.Run(1, 0.1f);
            float wave = Mathf.Cos(0.1f * 5f) * 1.4f / 2f;
            AssertNear(new Vector2(3f + wave, wave), bird.velocity);

            // Fifty units away the bird leaves its velocity as it was.
            player.transform.position = new Vector2(50f, 0f);
            bird.velocity = new Vector2(1f, 1f);
            EngineLoop.Run(1);
            AssertNear(new Vector2(1f, 1f), bird.velocity);
        }

        [Fact]
        public void SlimeHopsTowardsThePlayerAfterItsFullWaitEachTime()
        {
            player.transform.position = new Vector2(-5f, 0f);
            GameObject slime = Enemy<SlimeEnemyMovement>();
            // The settings are applied while the slime is still inactive, and then it is switched
            // on; an angle of 0 sends the hop straight at the player.
            slime.GetComponent<SlimeEnemyMovement>().Set("moveTimerOffset", new Vector2(0.5f, 0.5f)).Set("randomMoveAngle", 0f).Set("moveSpeed", 1f);
            slime.SetActive(true);
            Rigidbody2D body = slime.GetComponent<Rigidbody2D>();

            for (int hop = 0; hop < 2; hop++)
            {
                // Each wait is moveTimer plus moveOffset, 1.5 s: six frames of 0.25 s, then the hop.
                EngineLoop.Run(6, 0.25f);
                AssertNear(Vector2.zero, body.velocity);
                EngineLoop.Run(1, 0.25f);
                AssertNear(new Vector2(-3f, 0f), body.velocity);
                // Velocity is cleared so the second pass shows the full wait restarting rather
                // than a leftover hop.
                body.velocity = Vector2.zero;
            }
        }

        [Fact]
        public void FlockSpawnsItsMembersAroundItAndTheyMoveWithIt()
        {
            GameObject bat = Prefab("Bat");
            bat.AddComponent<FlockEnemy>();
            GameObject spawner = Prefab("Flock");
            spawner.AddComponent<Rigidbody2D>();
            spawner.AddComponent<FlockingEnemyManager>().Set("flockPrefab", bat);
            spawner.transform.position = new Vector2(20f, 20f);
            spawner.SetActive(true);

            EngineLoop.Run(1);
            Transform[] members = EngineLoop.Objects.Select(member => member.transform).Where(member => member.parent == spawner.transform).ToArray();
            Assert.Equal(20, members.Length);
            Assert.All(members, member => Assert.True(Vector2.Distance(member.position, spawner.transform.position) <= 5f));

            // Because members are parented to the spawner, moving it one unit along x carries each
            // member the same distance.
            Vector2 before = members[0].position;
            spawner.transform.position = new Vector2(21f, 20f);
            AssertNear(before + new Vector2(1f, 0f), members[0].position);
        }

        [Fact]
        public void EventChannelsHandTheirValuesToListeners()
        {
            var voidChannel = ScriptableObject.CreateInstance<VoidEventChannelSO>();
            var intChannel = ScriptableObject.CreateInstance<IntEventChannelSO>();
            var pairChannel = ScriptableObject.CreateInstance<DoubleFloatEventChannelSO>();
            // Raising with no listeners must complete without throwing.
            voidChannel.RaiseEvent();
            intChannel.RaiseEvent(1);
            pairChannel.RaiseEvent(1f, 2f);

            string heard = "";
            voidChannel.OnEventRaised += () => heard += "void ";
            intChannel.OnEventRaised += value => heard += value + " ";
            pairChannel.OnEventRaised += (first, second) => heard += first + "," + second;
            voidChannel.RaiseEvent();
            intChannel.RaiseEvent(3);
            pairChannel.RaiseEvent(1.5f, 2.5f);
            // Each handler appends in the order its channel was raised, which yields this exact
            // string.
            Assert.Equal("void 3 1.5,2.5", heard);
        }
    }
}
