/*
 * Low-power notice written as a plain MonoBehaviour. The first instance to wake stays as Instance,
 * and Show only turns the menu on.
 */
using UnityEngine;

/// <summary>
/// 魔法石低电量提示
/// </summary>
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

    [SerializeField]
    private GameObject go_Menu;

    private void Awake()
    {
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    public void Show()
    {
        go_Menu.SetActive(true);
    }
}
