using UnityEngine;

public class UIGameWinEggEnd : MonoBehaviour
{

    public void Hide()
    {
    }

    public void Show(int medalCount)
    {
    }
}
