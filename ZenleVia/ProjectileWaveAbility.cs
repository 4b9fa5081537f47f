/*
 * Spawns a ring of evenly spaced sphere primitives around the character when the ability executes.
 * It has no aiming step, so hold and release do nothing. The ring's size comes from
 * projectileSpawnDistance and its count from projectileAmount.
 */
using UnityEngine;

namespace ZenleVia
{
    [CreateAssetMenu(menuName = "Gameplay/Abilities/Projectile Wave", fileName = "new Projectile Wave Ability")]
    public class ProjectileWaveAbility : DamageAbilitySO
    {
        [Header("Ability-specific Settings")]
        [SerializeField]
        private int projectileAmount = 10;

        [SerializeField]
        private float projectileSpawnDistance = 0.5f;


        public override void HoldAbility(Character character)
        {
        }

        public override void ReleaseAbility(Character character)
        {

        }

        protected override void ExecuteAbility(Character character)
        {
            // Runs the base execute logic before spawning the ring.
            base.ExecuteAbility(character);

            Vector2 origin = character.transform.position;
            // With the default of 10 projectiles, the spacing is 36 degrees. A projectileAmount of
            // 0 gives float infinity here, but then the loop does not run.
            float distanceBetween = 360f / projectileAmount;

            for(int i = 0; i < projectileAmount; i++)
            {
                float angle = i * distanceBetween;
                angle *= Mathf.Deg2Rad;

                // Places each point on a circle of radius projectileSpawnDistance. For example, i
                // = 1 at 36 degrees with radius 0.5 gives about (0.405, 0.294) from the origin.
                Vector2 spawnPos = origin + new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * projectileSpawnDistance;

                // Each point gets a plain sphere primitive; nothing here adds movement or damage
                // to it.
                GameObject part = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                part.transform.position = spawnPos;
            }
        }


    }
}
