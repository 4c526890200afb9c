using UnityEngine;

public class GameLevelFly : MonoBehaviour
{

    public float GetFlyTime()
    {
        return 0;
    }

    public int GetTargtIndex()
    {
        return 0;
    }

    public void Init(Transform characterTransform, Transform child, Camera gameCamera, float viewSize)
    {
    }

    public void Reset()
    {
    }

    public void SetFlyData()
    {
    }

    public void TriggerFly()
    {
    }
}
