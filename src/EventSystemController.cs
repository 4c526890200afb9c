/*
 * Singleton on the scene's EventSystem object that switches input at two levels: only the input
 * module, or the whole EventSystem component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 开关按钮输入（通过EventSystem的输入模块）和EventSystem本身
/// 挂在场景的EventSystem物体上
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

    //场景的EventSystem：关闭后EventSystem.current为空，所以自己保存
    private EventSystem eventSystem;
    //按钮输入模块：只开关按钮输入，EventSystem.current不为空
    private BaseInputModule inputModule;

    /// <summary>
    /// Both components are fetched from this same GameObject, and the last instance to wake becomes
    /// Instance.
    /// </summary>
    private void Awake()
    {
        _Instance = this;
        eventSystem = GetComponent<EventSystem>();
        inputModule = GetComponent<BaseInputModule>();
    }

    public void ActiviteBtns()
    {
        inputModule.enabled = true;
    }

    /// <summary>
    /// With only the module off, EventSystem.current stays set, so a stone tap in
    /// GameStoneUIController can still press the selected button; disabling the EventSystem stops
    /// that too.
    /// </summary>
    public void InActiviteBtns()
    {
        inputModule.enabled = false;
    }

    public void EnableEventSystem()
    {
        eventSystem.enabled = true;
    }

    public void DisableEventSystem()
    {
        eventSystem.enabled = false;
    }
}
