using UnityEngine;
using lansaLor;

/// <summary>
/// The game's missions with their levels, set in the Inspector.
/// </summary>
public class GameData : MonoBehaviour
{
    public static GameData Instance;

    public Mission[] missions;

    void Awake()
    {
        Instance = this;
    }

    public Level getSelectedLevel(int mission, int level)
    {
        return missions[mission].Levels[level];
    }
}
