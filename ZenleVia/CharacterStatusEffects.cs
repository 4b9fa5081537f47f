/*
 * Keeps the status effects on one character; each frame it ticks every one by the frame's time,
 * then drops those that report finished.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZenleVia
{
    public class CharacterStatusEffects : MonoBehaviour
    {
        private readonly List<StatusEffect> statusEffects = new List<StatusEffect>();

        public void AddStatusEffect(StatusEffect effect)
        {
            statusEffects.Add(effect);
        }

        private void Update()
        {
            foreach (StatusEffect effect in statusEffects)
            {
                effect.Tick(Time.deltaTime);
            }
            // Removing after the loop avoids changing the list inside foreach, which would throw.
            statusEffects.RemoveAll(effect => effect.IsFinished);
        }
    }
}
