/*
 * Each frame, while the info screen accepts input, turns a left swipe from swipeTool into the next
 * page and a right swipe into the previous one.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIWhatIsMagicStoneDragScroll : MonoBehaviour
{
    [SerializeField]
    private SwipeTool swipeTool;
    private void Update()
    {
        if (UIWhatIsMagicStone.Instance.IsEnableInput())
        {
            if (swipeTool.SwipeLeft)
            {
                UIWhatIsMagicStone.Instance.DragNextPage();
            }
            if (swipeTool.SwipeRight)
            {
                UIWhatIsMagicStone.Instance.DragPrePage();
            }
        }
    }
}
