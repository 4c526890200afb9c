using UnityEngine;

public class GameLevelPickUp : MonoBehaviour
{

    public void PickUp()
    {
    }

    public void Reset()
    {
    }

    public void ShowParticleLighting()
    {
    }

    public void ShowPickUp()
    {
    }
}
