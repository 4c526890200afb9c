using UnityEngine;

public class VillageModel : MonoBehaviour
{

    public void Hide()
    {
    }

    public void Reset()
    {
    }

    public void Show()
    {
    }

    public void ShowAnim()
    {
    }
}
