/*
 * Lets the player aim a circular area at the mouse and, when the ability fires, damages and knocks
 * back enemies inside it, with both effects weaker toward the edge. HoldAbility lazily creates two
 * indicator objects from one prefab and keeps them at the cursor, scaled to the damage and
 * knockback radii. ReleaseAbility only hides them. ExecuteAbility reads the mouse again and finds
 * enemies in the larger of the two radii. For each enemy it stores the distance in a field that
 * ApplyKnockback reads, so that field must be set before the knockback call. OnEnd destroys both
 * indicators so the next hold creates them again.
 */
using ZenleVia.Utils;
using UnityEngine;

namespace ZenleVia
{
    [CreateAssetMenu(menuName = "Gameplay/Abilities/Area Of Effect", fileName = "new Area Of Effect Ability")]
    public class AreaOfEffectAbilitySO : DamageAbilitySO
    {
        [Header("Ability-specific settings")]
        [SerializeField]
        private float damageRadius = 2.5f, damageFalloff = 1f;
        [SerializeField]
        protected float knockbackRadius = 3.5f, knockbackFalloff = 0.5f;

        [SerializeField]
        private GameObject areaIndicatorPrefab;
        /// <summary>
        /// The indicators are created on first hold and destroyed in OnEnd; after Destroy, Unity's
        /// null check reports them as null, so HoldAbility recreates them.
        /// </summary>
        private GameObject indicatorDamage, indicatorKnockback;

        private Vector2 abilityOrigin = Vector2.zero;
        /// <summary>
        /// Set per enemy in ExecuteAbility and read by ApplyKnockback, which has no distance
        /// parameter of its own.
        /// </summary>
        private float distanceToEnemy;

        public override void HoldAbility(Character character)
        {
            //Spawn AoE if it hasn't been spawned yet
            if (indicatorDamage == null)
            {
                indicatorDamage = Instantiate(areaIndicatorPrefab);
            }
            if (indicatorKnockback == null)
            {
                indicatorKnockback = Instantiate(areaIndicatorPrefab);
            }

            //Enable visuals
            indicatorDamage.SetActive(true);
            indicatorKnockback.SetActive(true);

            //Update position & scale
            abilityOrigin = MouseInputUtility.GetMousePosInWorld();
            indicatorDamage.transform.localScale = new Vector3(damageRadius, damageRadius);
            indicatorKnockback.transform.localScale = new Vector3(knockbackRadius, knockbackRadius);

            indicatorDamage.transform.position = abilityOrigin;
            indicatorKnockback.transform.position = abilityOrigin;
        }

        /// <summary>
        /// Expects HoldAbility to have created both indicators; it only deactivates them so they
        /// can be reused.
        /// </summary>
        public override void ReleaseAbility(Character character)
        {
            //Disable visuals
            indicatorDamage.SetActive(false);
            indicatorKnockback.SetActive(false);
        }

        protected override void ExecuteAbility(Character character)
        {
            abilityOrigin = MouseInputUtility.GetMousePosInWorld();
            PlayParticle(abilityOrigin);

            //Get enemies hit
            float biggestRadius = Mathf.Max(damageRadius, knockbackRadius);
            // One overlap query with the larger radius covers both effects; each effect is then
            // filtered by its own radius below.
            foreach (Collider2D hit in Physics2D.OverlapCircleAll(abilityOrigin, biggestRadius))
            {
                // Check if it's an enemy
                if(hit.TryGetComponent(out EnemyHealth health))
                {
                    //Calculate distance
                    distanceToEnemy = Vector2.Distance(abilityOrigin, hit.transform.position);

                    //Apply knockback
                    if (hit.TryGetComponent(out EnemyMovement movement) && distanceToEnemy <= knockbackRadius)
                    {
                        // Requires EnemyMovement on the same object as the hit collider, and runs
                        // before damage for the same enemy.
                        ApplyKnockback(movement);
                    }

                    //Apply damage
                    if (distanceToEnemy <= damageRadius)
                    {
                        // Apply damage with falloff
                        float dmg = ((1f - (distanceToEnemy / damageRadius * damageFalloff)) * (baseDamage - minDamage)) + minDamage;
                        // With the defaults (radius 2.5, falloff 1, base 20, min 1), an enemy 1.25
                        // away takes (1 - 0.5) * 19 + 1 = 10.5 before the attack multiplier, 20 at
                        // the centre and 1 at the edge.
                        DamageCharacter(health, dmg);

                        //Apply status effects
                        ApplyStatusEffect(health);
                    }
                }
            }

        }

        /// <summary>
        /// The offset divided by distanceToEnemy is a unit vector away from the origin, scaled from
        /// knockbackStrength at the centre toward 1. With the defaults (strength 5, radius 3.5,
        /// falloff 0.5), an enemy at 3.5 gets (1 - 0.5) * 4 + 1 = 3.
        /// </summary>
        protected override void ApplyKnockback(EnemyMovement enemyMovement)
        {
            // Modify direction by falloff
            var direction = ((Vector2)enemyMovement.transform.position - abilityOrigin) / distanceToEnemy * ((1f - (distanceToEnemy / knockbackRadius * knockbackFalloff)) * (knockbackStrength - 1f) + 1f);

            // Finally, send the knockback
            ApplyKnockbackToCharacter(enemyMovement, direction);
        }

        public override void OnEnd()
        {
            base.OnEnd();

            //Hide visuals if they show
            if (indicatorDamage != null)
            {
                Destroy(indicatorDamage);
            }
            if (indicatorKnockback != null)
            {
                Destroy(indicatorKnockback);
            }
        }
    }
}
