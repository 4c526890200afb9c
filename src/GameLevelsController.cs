using UnityEngine;

public class GameLevelsController : MonoBehaviour
{

    public GameLevelController GetLevelController(int levelIndex)
    {
        return null;
    }

    public void SetGameLevel(int levelIndex)
    {
    }
}
