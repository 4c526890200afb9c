using UnityEngine;

public class GameLevelPortal : MonoBehaviour
{

    public int GetTarget_Index()
    {
        return 0;
    }

    public void Init(Transform characterTransform, Transform child, Material mat)
    {
    }

    public void Reset()
    {
    }

    public void SetPortalData()
    {
    }

    public void TriggerPortal()
    {
    }
}
