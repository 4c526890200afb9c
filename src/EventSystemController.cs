using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 开关按钮输入（通过EventSystem）
/// </summary>
public class EventSystemController : MonoBehaviour
{
    private static EventSystemController _Instance;

    public static EventSystemController Instance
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

    public void ActiviteBtns()
    {
        EnableEventSystem();
    }

    public void InActiviteBtns()
    {
        DisableEventSystem();
    }

    public void EnableEventSystem()
    {
        EventSystem.current.enabled = true;
    }

    public void DisableEventSystem()
    {
        EventSystem.current.enabled = false;
    }
}
