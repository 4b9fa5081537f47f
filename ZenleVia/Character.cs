using UnityEngine;

namespace ZenleVia
{
    /// <summary>
    /// Marks the player and each enemy; abilities are handed the Character they act for.
    /// </summary>
    public class Character : MonoBehaviour
    {
    }
}
