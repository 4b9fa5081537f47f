/*
 * Holds a character's health between 0 and maxHealth: hits and status damage both subtract and
 * clamp at 0, heals clamp at the cap, and reaching 0 calls Die, which deactivates the object
 * unless a subclass overrides it.
 */
using UnityEngine;

namespace ZenleVia
{
    public class CharacterHealth : MonoBehaviour, IStatusEffectRecipient
    {
        [SerializeField] protected float maxHealth = 100f;

        public float Health { get; protected set; }
        public GameObject GameObject => gameObject;

        private void Awake()
        {
            Health = maxHealth;
        }

        public void Damage(float damageAmount, DamageType damageType)
        {
            ApplyStatusEffectDamage(damageAmount);
        }

        public void ApplyStatusEffectDamage(float damageAmount)
        {
            Health = Mathf.Max(Health - damageAmount, 0f);
            // The clamp makes 0 reachable exactly: 10 health taking 25 becomes 0, and the
            // character dies.
            if (Health == 0f)
            {
                Die();
            }
        }

        public void ApplyStatusEffectHeal(float healAmount)
        {
            Health = Mathf.Min(Health + healAmount, maxHealth);
        }

        protected virtual void Die()
        {
            gameObject.SetActive(false);
        }
    }
}
