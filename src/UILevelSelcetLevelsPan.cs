/*
 * Fills a grid with one pooled item per configured level, marks each item locked or unlocked,
 * sizes the scroll content to fit, and tweens the content to one of four fixed heights. SetData
 * must run before the scroll methods, since items and content height come from it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DataClass;

public class UILevelSelcetLevelsPan : MonoBehaviour
{
    [SerializeField]
    private NewObjectPooler newObjectPooler;
    [SerializeField]
    private RectTransform content;
    [SerializeField]
    private GridLayoutGroup gridLayoutGroup;

    private int int_UnLockCount = 0;
    private float float_CountParams = 5.5f;

    public void SetData()
    {
        newObjectPooler.Reset();

        int_UnLockCount = 0;
        for (int i = 0; i < MD.levelConfigData.LevelConfig.Count; i++)
        {
            if (MD.levelConfigData.LevelConfig[i].isLock == false)
                int_UnLockCount++;
        }

        for (int i = 0; i < MD.levelConfigData.LevelConfig.Count; i++)
        {
            GameObject itemObj = newObjectPooler.GetPooledGameObject();
            itemObj.SetActive(true);
            UILevelSelectLevelItem item = itemObj.GetComponent<UILevelSelectLevelItem>();

            // The first int_UnLockCount items show as unlocked whatever their own flag says, and
            // only later items use isLock. With 3 unlocked levels out of 10, indices 0 to 2 are
            // forced open.
            if (i <= int_UnLockCount - 1)
                item.SetData(MD.levelConfigData.LevelConfig[i], false);
            else
                item.SetData(MD.levelConfigData.LevelConfig[i], MD.levelConfigData.LevelConfig[i].isLock);
        }

        // Height is (cell height + vertical spacing) times level count divided by 5.5, so cells of
        // 100 with spacing 20 and 60 levels give 120 * 60 / 5.5, about 1309.
        content.sizeDelta = new Vector2(content.sizeDelta.x, (gridLayoutGroup.cellSize.y + gridLayoutGroup.spacing.y) * MD.levelConfigData.LevelConfig.Count / float_CountParams);
    }

    public void ScrollViewOne()
    {
        content.DOLocalMoveY(0, 1);
    }

    public void ScrollViewTwo()
    {
        content.DOLocalMoveY(640, 1);
    }

    public void ScrollViewThree()
    {
        content.DOLocalMoveY(1300, 1);
    }

    public void ScrollViewFour()
    {
        content.DOLocalMoveY(1478, 1);
    }
}
