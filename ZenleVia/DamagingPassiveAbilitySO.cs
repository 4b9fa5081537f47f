/*
 * Base for passive abilities that deal damage. It supplies helpers that find the target's health
 * and status effect components and skip quietly when either is absent. Tick does nothing here, so
 * subclasses add periodic behaviour.
 */
using ZenleVia.Utils;
using UnityEngine;

namespace ZenleVia
{
    public abstract class DamagingPassiveAbilitySO : PassiveAbilitySO
    {
        [Header("Damage Settings")]
        [SerializeField]
        protected float damageAmount = 50f;


        [Header("Status Effect")]
        [SerializeField] protected bool applyStatusEffect = false;
        [SerializeField] protected DamageStatusEffectSettings statusEffectSettings = default;

        /// <summary>
        /// The parameter hides the damageAmount field, so callers choose the amount, usually by
        /// passing that field. Targets without CharacterHealth take no damage, and hits are tagged
        /// as player-passive.
        /// </summary>
        protected virtual void DamageCharacter(Character character, float damageAmount)
        {
            // Damage with base class
            if (character.TryGetComponent<CharacterHealth>(out var healhandler))
            {
                healhandler.Damage(damageAmount * PlayerStatUpgrades.AttackMultiplier, DamageType.PlayerPassive);
            }
        }

        protected virtual void ApplyStatusEffect(Character character)
        {
            // Check for status handler
            if (!character.TryGetComponent(out CharacterStatusEffects charhandler) || !applyStatusEffect)
            {
                return;
            }

            //Apply status effect
            StatusEffect effect = StatusEffect.CreateStatusEffect(statusEffectSettings, charhandler);
            charhandler.AddStatusEffect(effect);
        }


        /// <summary>
        /// An empty override, so subclasses that do not need per-tick work do not have to write
        /// one.
        /// </summary>
        public override void Tick()
        {
            // Do Nothing
        }
    }
}
