/*
 * A ScriptableObject subclass that declares no members of its own.
 */
using UnityEngine;

namespace ZenleVia
{
    public class UpgradeSO : ScriptableObject
    {
    }
}
