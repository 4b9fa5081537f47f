/*
 * Base asset for passive abilities; each subclass defines what Tick does.
 */
using UnityEngine;

namespace ZenleVia
{
    public abstract class PassiveAbilitySO : ScriptableObject
    {
        public abstract void Tick();
    }
}
