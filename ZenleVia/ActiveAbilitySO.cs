/*
 * Base asset for player abilities: subclasses must define holding and releasing, and UseAbility
 * runs ExecuteAbility, which does nothing unless overridden. Protected helpers spawn a pooled
 * particle and push an enemy with an impulse.
 */
using ZenleVia.ObjectPools;
using UnityEngine;

namespace ZenleVia
{
    public abstract class ActiveAbilitySO : ScriptableObject
    {
        [Header("Particle Settings")]
        [SerializeField] private string particlePoolName;

        public abstract void HoldAbility(Character character);

        public abstract void ReleaseAbility(Character character);

        /// <summary>
        /// Casts the ability for the character.
        /// </summary>
        public void UseAbility(Character character)
        {
            ExecuteAbility(character);
        }

        protected virtual void ExecuteAbility(Character character)
        {
        }

        public virtual void OnEnd()
        {
        }

        protected void PlayParticle(Vector2 position)
        {
            // The key is "particle_" plus the serialized name; for a key that no pool has, Spawn
            // returns null and nothing plays.
            ObjectPoolManager.Spawn("particle_" + particlePoolName, position);
        }

        protected void ApplyKnockbackToCharacter(EnemyMovement enemyMovement, Vector2 force)
        {
            enemyMovement.AddKnockback(force);
        }
    }
}
