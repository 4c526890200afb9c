/*
 * Displays a level number as two digit images, with sprites taken from sp_LevelCounts by digit
 * value, so that array needs an entry for each digit 0 to 9. Reset hides both images until SetData
 * shows them again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCountPan : MonoBehaviour
{
    [SerializeField]
    private Image img_LevelCountGeWei;
    [SerializeField]
    private Image img_LevelCountShiWei;

    [SerializeField]
    private Sprite[] sp_LevelCounts;

    public void Reset()
    {
        ShowOrHide(false);
    }

    private void ShowOrHide(bool isShow)
    {
        img_LevelCountGeWei.gameObject.SetActive(isShow);
        img_LevelCountShiWei.gameObject.SetActive(isShow);
    }

    public void SetData(int level)
    {
        ShowOrHide(true);
        SetLevelCount(level.ToString());
    }

    private void SetLevelCount(string level)
    {   
        char[] levels = level.ToCharArray();

        // Level 12 gives img_LevelCountShiWei sprite 1 and img_LevelCountGeWei sprite 2; level 7
        // takes the else branch and gives sprites 0 and 7.
        if (levels.Length > 1)
        {
            img_LevelCountShiWei.sprite = GetLevelCountSprite(int.Parse(levels[0].ToString()));
            img_LevelCountGeWei.sprite = GetLevelCountSprite(int.Parse(levels[1].ToString()));
        }
        else
        {
            img_LevelCountShiWei.sprite = GetLevelCountSprite(0);
            img_LevelCountGeWei.sprite = GetLevelCountSprite(int.Parse(levels[0].ToString()));
        }
    }

    private Sprite GetLevelCountSprite(int index)
    {
        return sp_LevelCounts[index];
    }
}
