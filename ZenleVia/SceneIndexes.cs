/*
 * Names two scenes with fixed integer values; casting a member to int yields its number.
 */
namespace ZenleVia
{
    public enum SceneIndexes : int
    {
        MAIN_MENU = 0,
        GAME = 1,
    }
}
