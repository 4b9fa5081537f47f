/*
 * Shared base for active abilities that hurt enemies. It holds the tuning values for damage,
 * knockback and optional status effects, plus helpers that subclasses call from their execute
 * logic. Subclasses can override damage and knockback to add falloff or direction.
 */
using ZenleVia.Utils;
using UnityEngine;

namespace ZenleVia
{
    public abstract class DamageAbilitySO : ActiveAbilitySO
    {
        [Header("Knockback Settings")]
        [SerializeField]
        protected float knockbackStrength = 5f;

        [Header("Damage Settings")]
        [SerializeField]
        protected float baseDamage = 20f, minDamage = 1f;

        [Header("Status Effect")]
        [SerializeField] protected bool applyStatusEffect = false;
        [SerializeField] protected DamageStatusEffectSettings statusEffectSettings = default;

        protected void ApplyStatusEffect(CharacterHealth characterHealth)
        {
            // Check for status handler
            if (!characterHealth.TryGetComponent(out CharacterStatusEffects charhandler) || !applyStatusEffect)
            {
                return;
            }

            //Apply status effect
            StatusEffect effect = StatusEffect.CreateStatusEffect(statusEffectSettings, charhandler);
            charhandler.AddStatusEffect(effect);
        }

        protected virtual void ApplyKnockback(EnemyMovement enemyMovement)
        {
            // The push is a fixed (strength, strength) vector that ignores where the enemy is;
            // subclasses that need a direction override this.
            enemyMovement.AddKnockback(new Vector2(knockbackStrength, knockbackStrength));
        }

        protected virtual void DamageCharacter(CharacterHealth character, float damageAmount)
        {
            // Every active hit is scaled by the global attack multiplier and tagged as
            // player-active damage.
            character.Damage(damageAmount * PlayerStatUpgrades.AttackMultiplier, DamageType.PlayerActive);
        }
    }
}
