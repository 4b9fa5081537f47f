namespace ZenleVia
{
    public static class PlayerStatUpgrades
    {
        /// <summary>
        /// Scales all damage the player deals; 1 until an upgrade raises it.
        /// </summary>
        public static float AttackMultiplier { get; set; } = 1f;
    }
}
