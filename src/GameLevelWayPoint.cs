using UnityEngine;

public class GameLevelWayPoint : MonoBehaviour
{

    public bool CanEnterFallingStoneDoor()
    {
        return false;
    }

    public bool CanFly()
    {
        return false;
    }

    public bool CanFly2()
    {
        return false;
    }

    public bool CanGetEgg()
    {
        return false;
    }

    public bool CanPickUp()
    {
        return false;
    }

    public bool CanTriggerJiGuan()
    {
        return false;
    }

    public bool CanTriggerJiGuan2()
    {
        return false;
    }

    public bool CanTriggerPortal()
    {
        return false;
    }

    public bool CanTriggerPortal2()
    {
        return false;
    }

    public bool CanWalk()
    {
        return false;
    }

    public void SetCanWayPointType(AllEnum.GameWayPointCanWalkType canWalkType)
    {
    }

    public void SetWayPointType(AllEnum.GameWayPointType wayPointType)
    {
    }
}
