using UnityEngine;

public class GameCharacterTip : MonoBehaviour
{

    public void GameLose()
    {
    }

    public void Reset()
    {
    }

    public void ResetVecter3()
    {
    }
}
