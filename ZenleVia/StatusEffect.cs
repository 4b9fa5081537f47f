/*
 * Deals damage over time to one recipient, the IStatusEffectRecipient component beside the
 * handler; the handler's object needs one, or Tick fails on null. Each Tick spends time from the
 * duration and deals damage for it, and IsFinished tells the handler to drop the effect.
 */
using UnityEngine;

namespace ZenleVia
{
    public class StatusEffect
    {
        private readonly DamageStatusEffectSettings settings;
        private readonly IStatusEffectRecipient recipient;
        private float remainingTime;

        private StatusEffect(DamageStatusEffectSettings settings, IStatusEffectRecipient recipient)
        {
            this.settings = settings;
            this.recipient = recipient;
            remainingTime = settings.Duration;
        }

        public bool IsFinished => remainingTime <= 0f;

        public static StatusEffect CreateStatusEffect(DamageStatusEffectSettings settings, CharacterStatusEffects handler)
        {
            return new StatusEffect(settings, handler.GetComponent<IStatusEffectRecipient>());
        }

        /// <summary>
        /// Deals the damage of this much time, but no more than the duration has left.
        /// </summary>
        public void Tick(float deltaTime)
        {
            // At 5 per second with 0.01 s left, a 0.02 s tick spends only 0.01 and deals 0.05.
            float time = Mathf.Min(deltaTime, remainingTime);
            remainingTime -= time;
            recipient.ApplyStatusEffectDamage(settings.DamagePerSecond * time);
        }
    }
}
