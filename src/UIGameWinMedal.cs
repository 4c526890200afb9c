using UnityEngine;

public class UIGameWinMedal : MonoBehaviour
{

    public void Hide()
    {
    }

    public void Show(int medalIndex, int medalCount)
    {
    }
}
