/*
 * Exercises the player's abilities in a fresh scene from SceneTest. Each test builds an ability
 * asset and aims it by placing the mouse over a world point. It then holds, releases or uses the
 * ability on the player and checks the shown objects, enemy health and rigidbody velocities.
 * EngineLoop.Run advances frames so burning and dash motion can be checked afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace ZenleVia.Tests
{
    public class AbilityTests : SceneTest
    {
        /// <summary>
        /// Set returns the instance so the field assignments chain; the burn is always attached but
        /// only takes effect when applyStatusEffect is true.
        /// </summary>
        private static AreaOfEffectAbilitySO AreaOfEffect(bool applyStatusEffect) =>
            ScriptableObject.CreateInstance<AreaOfEffectAbilitySO>()
                .Set("areaIndicatorPrefab", Prefab("Indicator")).Set("particlePoolName", "blast")
                .Set("applyStatusEffect", applyStatusEffect).Set("statusEffectSettings", Burning(10f));

        /// <summary>
        /// Abilities aim from the mouse, so the world point is turned into a screen point through
        /// the camera that SceneTest tags as main.
        /// </summary>
        private static void AimAt(Vector2 world) => Input.mousePosition = Camera.main.WorldToScreenPoint(world);

        [Fact]
        public void AreaOfEffectIndicatorsShowAtTheCursorUntilReleasedAndAreMadeAnewAfterTheEnd()
        {
            AreaOfEffectAbilitySO areaOfEffect = AreaOfEffect(false);
            AimAt(new Vector2(4f, 1f));
            areaOfEffect.HoldAbility(player);

            // Holding shows two indicators, scaled 2.5 and 3.5 in that order; only the second is
            // checked to sit on the cursor.
            GameObject[] indicators = Shown("Indicator(Clone)");
            Assert.Equal(new[] { 2.5f, 3.5f }, indicators.Select(indicator => indicator.transform.localScale.x));
            AssertNear(new Vector2(4f, 1f), indicators[1].transform.position);
            areaOfEffect.ReleaseAbility(player);
            Assert.Empty(Shown("Indicator(Clone)"));

            // After OnEnd, a new hold destroys the old indicators, which then compare equal to
            // null, and shows a fresh pair.
            areaOfEffect.OnEnd();
            areaOfEffect.HoldAbility(player);
            Assert.True(indicators[0] == null);
            Assert.Equal(2, Shown("Indicator(Clone)").Length);
        }

        [Theory]
        [InlineData(false, 75.2f)]
        [InlineData(true, 65.2f)]
        public void AreaOfEffectDamagesByFalloffPushesAwayAndPlaysItsParticle(bool applyStatusEffect, float healthAfterBurning)
        {
            GameObject particles = Prefab("Particles");
            particles.AddComponent<ParticlePool>().Set("ParticlePools", new[] { Pool("blast", Prefab("Blast"), 1) });
            particles.SetActive(true);
            // Measured from the cursor at (4, 0), these enemies are 1, 3 and 6 units away, so they
            // fall inside both rings (2.5 and 3.5), inside only the outer one, and outside both.
            GameObject near = Enemy<SlimeEnemyMovement>(new Vector2(5f, 0f));
            GameObject pushed = Enemy<SlimeEnemyMovement>(new Vector2(4f, -3f));
            GameObject far = Enemy<SlimeEnemyMovement>(new Vector2(4f, 6f));
            PlayerStatUpgrades.AttackMultiplier = 2f;

            AimAt(new Vector2(4f, 0f));
            AreaOfEffect(applyStatusEffect).UseAbility(player);

            // One unit from the origin: ((1 - 1 / 2.5) * (20 - 1) + 1) * 2.
            Assert.Equal(75.2f, Health(near), 3);
            Assert.Equal(100f, Health(pushed));
            // pushed lies straight below the centre, so its velocity points down: (1 - 3 / 3.5 *
            // 0.5) * 4 + 1 is about 3.286.
            AssertNear(new Vector2(0f, -(1f - 3f / 3.5f * 0.5f) * 4f - 1f), pushed.GetComponent<Rigidbody2D>().velocity);
            Assert.Equal(100f, Health(far));
            AssertNear(Vector2.zero, far.GetComponent<Rigidbody2D>().velocity);
            AssertNear(new Vector2(4f, 0f), Shown("Blast(Clone)").Single().transform.position);

            // With the burn on, the 60 frames take off a further 10, its 10 per second over 1 s,
            // and the multiplier does not scale it.
            EngineLoop.Run(60);
            Assert.Equal(healthAfterBurning, Health(near), 3);
        }

        [Fact]
        public void DashPointsAtTheCursorDamagesWhatIsOnItsPathAndMovesThePlayer()
        {
            var dash = ScriptableObject.CreateInstance<DashAbilitySO>().Set("directionIndicatorPrefab", Prefab("Arrow"));
            GameObject onPath = Enemy<SlimeEnemyMovement>(new Vector2(0f, 6f));
            GameObject beside = Enemy<SlimeEnemyMovement>(new Vector2(3f, 6f));
            AimAt(new Vector2(0f, 4f));

            dash.HoldAbility(player);
            Transform arrow = Shown("Arrow(Clone)").Single().transform;
            // The arrow sits at (0, 5) although the cursor is at (0, 4), and its 90 degree z
            // rotation points it straight up.
            AssertNear(new Vector2(0f, 5f), arrow.position);
            Assert.Equal(90f, arrow.rotation.eulerAngles.z, 3);

            dash.ReleaseAbility(player);
            dash.UseAbility(player);
            // The multiplier is 1 here, so the dash deals 20 to the enemy on its vertical path and
            // nothing to the one 3 units to the side.
            Assert.Equal(80f, Health(onPath));
            Assert.Equal(100f, Health(beside));
            EngineLoop.Run(13);
            AssertNear(new Vector2(0f, 10f), player.transform.position);
        }

        [Fact]
        public void ProjectileWaveMakesItsSpheresOnTheRingAroundTheCaster()
        {
            player.transform.position = new Vector2(1f, 2f);
            ScriptableObject.CreateInstance<ProjectileWaveAbility>().UseAbility(player);

            // The spheres are checked in creation order: 36 degrees apart starting on the +x axis,
            // at radius 0.5 around the caster.
            GameObject[] spheres = Shown("Sphere");
            Assert.Equal(10, spheres.Length);
            for (int i = 0; i < 10; i++)
            {
                float angle = i * 36f * Mathf.Deg2Rad;
                AssertNear(new Vector2(1f + Mathf.Cos(angle) * 0.5f, 2f + Mathf.Sin(angle) * 0.5f), spheres[i].transform.position);
            }
        }

        /// <summary>
        /// Exposes the base class's protected DamageCharacter and ApplyStatusEffect so the test can
        /// fire the passive directly at any character.
        /// </summary>
        private class Thorns : DamagingPassiveAbilitySO
        {
            public void Hit(Character character)
            {
                DamageCharacter(character, damageAmount);
                ApplyStatusEffect(character);
            }
        }

        [Theory]
        [InlineData(false, 80f, 80f)]
        [InlineData(true, 75f, 70f)]
        public void PassiveAbilityDamagesWithTheMultiplierAndBurnsForTheEffectsDurationOnlyWhenOn(bool applyStatusEffect, float halfway, float after)
        {
            var thorns = ScriptableObject.CreateInstance<Thorns>()
                .Set("damageAmount", 10f).Set("applyStatusEffect", applyStatusEffect).Set("statusEffectSettings", Burning(10f));
            GameObject enemy = Enemy<SlimeEnemyMovement>(new Vector2(5f, 5f));
            PlayerStatUpgrades.AttackMultiplier = 2f;

            // The 10 damage is doubled by the multiplier, taking the enemy to 80; the player is
            // hit too, but only the enemy is asserted.
            thorns.Hit(enemy.GetComponent<Character>());
            thorns.Hit(player);
            Assert.Equal(80f, Health(enemy));

            // With the burn on, 25 frames remove 5 of its 10 and the next 50 finish it; with it
            // off, health stays at 80.
            EngineLoop.Run(25);
            Assert.Equal(halfway, Health(enemy), 3);
            EngineLoop.Run(50);
            Assert.Equal(after, Health(enemy), 3);
        }
    }
}
