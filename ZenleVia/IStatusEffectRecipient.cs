using UnityEngine;

namespace ZenleVia
{
    /// <summary>
    /// Implementers of this interface can have status effects applied to GameObject.
    /// </summary>
    public interface IStatusEffectRecipient
    {
        /// <summary>
        /// Exposes the underlying object so effect code can reach its components without knowing
        /// the concrete recipient type.
        /// </summary>
        public GameObject GameObject { get; }
        public void ApplyStatusEffectDamage(float damageAmount);
        public void ApplyStatusEffectHeal(float healAmount);
    } 
}
