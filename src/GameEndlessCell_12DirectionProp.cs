/*
 * Rolls the props on one edge direction piece and writes the result to its own GameLevelWayPoint:
 * SetProps gives a random mix of empty, walkable-prop and blocking-prop outcomes, while SetTree
 * always places a blocking prop. Whenever a prop is picked, all props in both arrays are cleared
 * first, so it is the only one selected.
 */
using UnityEngine;

public class GameEndlessCell_12DirectionProp : MonoBehaviour
{
    [SerializeField]
    private GameObject go_Prop;
    [SerializeField]
    private GameObject[] go_PropsCanWalk;
    [SerializeField]
    private GameObject[] go_PropsCanNotWalk;


    [SerializeField]
    private GameLevelWayPoint gameLevelWayPoint;

    public void SetProps(bool isShowTree)
    {
        // number is 0 or 1: 1 hides go_Prop and leaves the piece walkable; 0 shows it and rolls
        // again, giving overall odds of 1/2 empty, 1/4 walkable prop, 1/4 blocking prop.
        int number = Random.Range(0, 2);

        if (number != 0)
        {
            go_Prop.SetActive(false);

            SetWayPointType(AllEnum.GameWayPointType.CanWalk);
            SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
        }
        else if (number == 0)
        {
            go_Prop.SetActive(true);

            ResetProps();
            int number2 = Random.Range(0, 2);
            if (number2 != 0)
            {
                //can walk
                if (go_PropsCanWalk.Length > 0)
                {
                    go_PropsCanWalk[Random.Range(0, go_PropsCanWalk.Length)].SetActive(true);
                }

                SetWayPointType(AllEnum.GameWayPointType.CanWalk);
                SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
            }
            else
            {
                //can not walk

                if (isShowTree)
                {
                    // For the IsShowTree column Endless mode uses blocking entries 0 to 2, the
                    // same ones SetTree uses; other Endless tiles use index 3 up, so that mode
                    // needs at least four entries. Random mode ignores isShowTree.
                    switch (MD.gameModel)
                    {
                        case AllEnum.GameModel.Random:
                            go_PropsCanNotWalk[Random.Range(0, go_PropsCanNotWalk.Length)].SetActive(true);
                            break;
                        case AllEnum.GameModel.Endless:
                            go_PropsCanNotWalk[Random.Range(0, 3)].SetActive(true);
                            break;
                    }
                }
                else
                {
                    switch (MD.gameModel)
                    {
                        case AllEnum.GameModel.Random:
                            go_PropsCanNotWalk[Random.Range(0, go_PropsCanNotWalk.Length)].SetActive(true);
                            break;
                        case AllEnum.GameModel.Endless:
                            go_PropsCanNotWalk[Random.Range(3, go_PropsCanNotWalk.Length)].SetActive(true);
                            break;
                    }

                }

                SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
                SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
            }
        }
    }

    /// <summary>
    /// Unlike SetProps there is no roll: go_Prop is shown and one of blocking entries 0 to 2 is
    /// picked, so the array needs at least three.
    /// </summary>
    public void SetTree()
    {
        go_Prop.SetActive(true);

        ResetProps();

        //can not walk
        go_PropsCanNotWalk[Random.Range(0, 3)].SetActive(true);

        SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
        SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
    }

    private void ResetProps()
    {
        for (int i = 0; i < go_PropsCanWalk.Length; i++)
        {
            go_PropsCanWalk[i].SetActive(false);
        }

        for (int i = 0; i < go_PropsCanNotWalk.Length; i++)
        {
            go_PropsCanNotWalk[i].SetActive(false);
        }
    }
    /// <summary>
    /// 设置可穿越类型
    /// </summary>
    /// <param name="canWalkTypeData"></param>
    private void SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType canWalkTypeData)
    {
        // Private here, so only this component's own rolls change its way point.
        gameLevelWayPoint.SetCanWayPointType(canWalkTypeData);
    }

    /// <summary>
    /// 路点的种类
    /// </summary>
    private void SetWayPointType(AllEnum.GameWayPointType wayPointTypeData)
    {
        gameLevelWayPoint.SetWayPointType(wayPointTypeData);
    }
}
