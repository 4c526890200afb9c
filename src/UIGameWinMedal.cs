/*
 * Medal reward panel: Show grants the next missing piece of the matching medal in the saved data
 * and writes it back. It then shows that medal's sprite and the given count.
 */
using DataClass;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 打碎彩蛋得到的奖章碎片：给该奖章下一块没有的碎片并保存，显示奖章和这次得到的个数
/// </summary>
public class UIGameWinMedal : MonoBehaviour
{
    [SerializeField]
    private Image img_Medal;
    [SerializeField]
    private Sprite[] sps_Medals;
    [SerializeField]
    private Text txt_MedalCount;

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show(int medalIndex, int medalCount)
    {
        for (int i = 0; i < MD.userInfoData.medals.Count; i++)
        {
            MedalData medal = MD.userInfoData.medals[i];
            // Every entry with this index is updated and saved. If no entry matches, nothing is
            // saved, yet the sprite still shows.
            if (medal.medalIndex == medalIndex)
            {
                // 三块碎片都有了就不再增加
                if (medal.piece1 == 0)
                {
                    medal.piece1 = 1;
                }
                else if (medal.piece2 == 0)
                {
                    medal.piece2 = 1;
                }
                else if (medal.piece3 == 0)
                {
                    medal.piece3 = 1;
                }
                // The medal is saved even when all three pieces were already set: 1,1,1 stays
                // 1,1,1, while 1,0,0 becomes 1,1,0.
                SaveLoadFileTool.SaveUserMedalData(medal);
            }
        }
        img_Medal.sprite = sps_Medals[medalIndex];
        txt_MedalCount.text = medalCount.ToString();
        gameObject.SetActive(true);
    }
}
