using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using SolraLio;
using UIType = ALNOZOMsgEnum.UIType;

public class UIBase : MonoBehaviour {
    //当前UI界面的类型真
    public UIType uiType = UIType.UILogin;
    //当前展示的UI界面
    public static UIBase curretnUI = null;

    //菜单界面（挂载UI界面内部的组件对象）
    [SerializeField]
    private GameObject go_Menu=null;

    private void Awake()
    {
        // Registered in Awake under the UI type's name, so each screen listens for its own name;
        // uiType must be set in the Inspector before Awake. OnDestroy removes it again.
        MsgSystem.AddEvent(MsgType.UIMessage, uiType.ToString(), GoHandler);
    }

    //界面随场景销毁后不再接收消息
    private void OnDestroy()
    {
        MsgSystem.RemoveEvent(MsgType.UIMessage, uiType.ToString(), GoHandler);
    }

    /// <summary>
    /// 展示界面
    /// </summary>
    public void Show()
    {
        // Marks this screen as current before its show animation runs.
        curretnUI = this;
        go_Menu.SetActive(true);
        StartCoroutine(IShow());
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void Hide()
    {
        StartCoroutine(IHide());
    }

    /// <summary>
    /// 界面的展示动画
    /// </summary>
    /// <returns></returns>
    protected virtual IEnumerator IShow()
    {
        yield break;
    }

    /// <summary>
    /// 界面的隐藏动画
    /// </summary>
    /// <returns></returns>
    protected virtual IEnumerator IHide()
    {
        yield break;
    }

    /// <summary>
    /// 检测下一个展示的UI界面（内部）
    /// </summary>
    /// <param name="eType"></param>
    /// <param name="msg"></param>
    public void GoHandler(string eType, ALNOZOMsg msg)
    {

        // Broadcast already filters by key, but this recheck keeps a handler from showing on a
        // mismatched message.
        if (uiType.ToString() == msg.type)
        {
            Show();
        }
    }

    /// <summary>
    /// 检测下一个展示的UI界面（外部）挂载到Button按钮的Click事件中
    /// </summary>
    /// <param name="_uiType"></param>
    public void GoTo(UIType _uiType)
    {
        StartCoroutine(IGoTo(_uiType));
    }

    /// <summary>
    /// 隐藏当前UI界面，检测指定需要展示的UI界面
    /// </summary>
    /// <param name="_uiType"></param>
    /// <returns></returns>
    IEnumerator IGoTo(UIType _uiType)
    {
        // Clears the selected button so controller or remote focus does not stay on a hidden
        // screen.
        EventSystem.current.SetSelectedGameObject(null);

        // Waits for the hide animation to finish before the next screen is told to show.
        yield return StartCoroutine(IHide());
        MsgSystemHandler.BroadCastUIMsg(new ALNOZOMsg(_uiType.ToString()));
        // The menu is turned off after the broadcast, so the next screen shows while this one is
        // still active for that moment.
        go_Menu.SetActive(false);
    }
}
