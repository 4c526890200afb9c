/*
 * Turns a stone tap into a click on the currently selected UI button, through either of two entry
 * points that share PressSelectedButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 敲击魔法石：按下当前选中的按钮（菜单界面与游戏结束界面）
/// </summary>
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
        // Only the first instance registers; later ones leave Instance unchanged.
        if (_Instance == null)
        {
            _Instance = this;
        }
    }

    public void StoneMainUITapFocus()
    {
        PressSelectedButton();
    }

    public void StoneGameUITapFocus()
    {
        PressSelectedButton();
    }

    private void PressSelectedButton()
    {
        //断线检测时EventSystem关闭（EventSystem.current为空），敲击不按按钮
        if (EventSystem.current == null)
        {
            return;
        }
        if (EventSystem.current.currentSelectedGameObject != null)
        {
            // A selected object without a Button ignores the tap.
            if (EventSystem.current.currentSelectedGameObject.GetComponent<Button>() != null)
            {
                // Invoking onClick runs the listeners directly, with no pointer event or press
                // transition.
                EventSystem.current.currentSelectedGameObject.GetComponent<Button>().onClick.Invoke();
            }
        }
    }
}
