using UnityEngine;

public class GameEggModel : MonoBehaviour
{

    public void EggBreak()
    {
    }

    public void Hide()
    {
    }

    public void Show()
    {
    }
}
