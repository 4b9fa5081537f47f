using System.Collections.ObjectModel;
using UnityEngine;

namespace ZenleVia
{
    /// <summary>
    /// This contains a list of upgrades that should be automatically applied to the player on start.
    /// </summary>
    [CreateAssetMenu(menuName = "Gameplay/Abilities/Player Starting Abilities", fileName = "new Player Starting Abilities")]
    public class PlayerStartingUpgrades : ScriptableObject
    {
        [SerializeField] private UpgradeSO[] upgrades;
        /// <summary>
        /// Builds a new read-only wrapper on each access; it views the array without copying it,
        /// and callers cannot replace entries.
        /// </summary>
        public ReadOnlyCollection<UpgradeSO> Upgrades => new ReadOnlyCollection<UpgradeSO>(upgrades);
    }
}
