using UnityEngine;

public class GameLevelJiGuan : MonoBehaviour
{

    public void Reset()
    {
    }

    public void SetJiGuanData()
    {
    }

    public void TriggerJiGuan()
    {
    }
}
