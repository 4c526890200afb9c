using UnityEngine;

public class GameStoneUIController : MonoBehaviour
{
    private static GameStoneUIController _Instance;

    public static GameStoneUIController Instance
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

    public void StoneGameUITapFocus()
    {
    }

    public void StoneMainUITapFocus()
    {
    }
}
