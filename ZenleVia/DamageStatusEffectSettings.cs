using System;
using UnityEngine;

namespace ZenleVia
{
    /// <summary>
    /// A damage-over-time effect: how much damage each second, for how many seconds.
    /// </summary>
    [Serializable]
    public struct DamageStatusEffectSettings
    {
        [field: SerializeField] public float DamagePerSecond { get; private set; }
        [field: SerializeField] public float Duration { get; private set; }
    }
}
