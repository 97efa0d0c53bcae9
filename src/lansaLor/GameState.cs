/*
 * Names the four states a game session can be in.
 */
namespace lansaLor
{
public enum GameState
    {
        Gameplay,
        Paused,
        Failed,
        Completed
    }
}
