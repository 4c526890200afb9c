using System.Collections.Generic;
using UnityEngine;

public class swapmap_EndLess : MonoBehaviour
{
    private static swapmap_EndLess _Instance;

    public static swapmap_EndLess Instance
    {
        get
        {
            return _Instance;
        }
    }

    private void Awake()
    {
        _Instance = this;
    }

    public Vector3 GetBoxPostion()
    {
        return Vector3.zero;
    }

    public Vector3 GetCameraPostion()
    {
        return Vector3.zero;
    }

    public float GetCameraViewSize()
    {
        return 0;
    }

    public GameLevelFly[] GetFly()
    {
        return new GameLevelFly[0];
    }

    public int GetGoStraght_GridPlus()
    {
        return 0;
    }

    public GameLevelJiGuan[] GetJiGuan()
    {
        return new GameLevelJiGuan[0];
    }

    public GameLevelWayPoint[] GetMapWayPoint()
    {
        return new GameLevelWayPoint[0];
    }

    public GameLevelPickUp GetPickUp()
    {
        return null;
    }

    public GameLevelPortal[] GetPortal()
    {
        return new GameLevelPortal[0];
    }

    public List<GameObject> GetRandomInPosition()
    {
        return new List<GameObject>();
    }

    public int GetRightWayCount()
    {
        return 0;
    }

    public int GetStartWayPointIndex()
    {
        return 0;
    }
}
