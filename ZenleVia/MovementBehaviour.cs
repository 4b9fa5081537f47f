/*
 * Modes for EnemyMovement; only Continuous makes it move each physics step.
 */
namespace ZenleVia
{
    public enum MovementBehaviour
    {
        Continuous,
    }
}
