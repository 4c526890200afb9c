/*
 * Final panel after all eggs are broken: Show activates it, writes the count and selects the
 * return button, while Hide only deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 彩蛋全部打碎后的结束面板：这次得到的奖章碎片数，选中返回按钮
/// </summary>
public class UIGameWinEggEnd : MonoBehaviour
{
    [SerializeField]
    private Text txt_MedalCount;
    [SerializeField]
    private Button btn_Return;

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show(int medalCount)
    {
        gameObject.SetActive(true);
        txt_MedalCount.text = medalCount.ToString();
        btn_Return.Select();
    }
}
