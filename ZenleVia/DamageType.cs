/*
 * Tags a hit as coming from a player's active or passive ability.
 */
namespace ZenleVia
{
    public enum DamageType
    {
        PlayerActive,
        PlayerPassive,
    }
}
