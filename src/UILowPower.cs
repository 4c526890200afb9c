using UnityEngine;

public class UILowPower : MonoBehaviour
{
    private static UILowPower _Instance;

    public static UILowPower Instance
    {
        get
        {
            return _Instance;
        }
    }

    private void Awake()
    {
        _Instance = this;
    }

    public void Show()
    {
    }
}
