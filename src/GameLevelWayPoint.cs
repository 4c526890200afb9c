/*
 * Keeps two independent settings per cell. wayPointType decides whether the cell can be walked at
 * all, and canWalkType says what the cell holds, with each Can… check comparing against a single
 * value.
 */
using UnityEngine;

/// <summary>
/// 关卡格子：能否行走，以及格子上的道具（机关、飞行、传送门、彩蛋、宝箱、落石门）
/// </summary>
public class GameLevelWayPoint : MonoBehaviour
{
    /// <summary>
    /// Mechanisms flip this on its own, without touching canWalkType.
    /// </summary>
    [SerializeField]
    private AllEnum.GameWayPointType wayPointType = AllEnum.GameWayPointType.CanWalk;
    /// <summary>
    /// A cell holds one value here, so at most one of the Can… item checks is true at a time, and
    /// Walk makes all of them false.
    /// </summary>
    [SerializeField]
    private AllEnum.GameWayPointCanWalkType canWalkType = AllEnum.GameWayPointCanWalkType.Walk;

    public bool CanWalk()
    {
        return wayPointType == AllEnum.GameWayPointType.CanWalk;
    }

    //宝箱所在的格子需要爬上去
    public bool CanPickUp()
    {
        return canWalkType == AllEnum.GameWayPointCanWalkType.Jump;
    }

    public bool CanTriggerJiGuan()
    {
        return canWalkType == AllEnum.GameWayPointCanWalkType.JiGuan;
    }

    public bool CanTriggerJiGuan2()
    {
        return canWalkType == AllEnum.GameWayPointCanWalkType.JiGuan2;
    }

    public bool CanFly()
    {
        return canWalkType == AllEnum.GameWayPointCanWalkType.Fly;
    }

    public bool CanFly2()
    {
        return canWalkType == AllEnum.GameWayPointCanWalkType.Fly2;
    }

    public bool CanTriggerPortal()
    {
        return canWalkType == AllEnum.GameWayPointCanWalkType.Poratl;
    }

    public bool CanTriggerPortal2()
    {
        return canWalkType == AllEnum.GameWayPointCanWalkType.Portal2;
    }

    public bool CanGetEgg()
    {
        return canWalkType == AllEnum.GameWayPointCanWalkType.Egg;
    }

    public bool CanEnterFallingStoneDoor()
    {
        return canWalkType == AllEnum.GameWayPointCanWalkType.FallingStoneDoor;
    }

    /// <summary>
    /// Overwrites without checks; MapGenerator uses this to mark a plat map's end cell as Jump.
    /// </summary>
    public void SetCanWayPointType(AllEnum.GameWayPointCanWalkType canWalkTypeData)
    {
        canWalkType = canWalkTypeData;
    }

    public void SetWayPointType(AllEnum.GameWayPointType wayPointTypeData)
    {
        wayPointType = wayPointTypeData;
    }
}
