/*
 * Keeps the most recently generated map as a scene-wide instance. Awake publishes the component
 * through Instance. A generator hands over waypoints, the start index, the row width, the route
 * data, the pickup and the camera framing in one SetMap call. Readers then fetch them back through
 * the getters. The arrays and list passed in are stored by reference, so the caller and every
 * reader share the same objects.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 生成的地图数据：MapGenerator生成后交给这里，GameLevelController从这里读取
/// </summary>
public class swapmap_EndLess : MonoBehaviour
{
    /// <summary>
    /// Null until some instance's Awake runs; if a second component wakes, it replaces the first as
    /// Instance.
    /// </summary>
    private static swapmap_EndLess _Instance;

    public static swapmap_EndLess Instance
    {
        get
        {
            return _Instance;
        }
    }

    /// <summary>
    /// Starts as an empty array, so GetMapWayPoint returns a non-null array even before SetMap is
    /// called.
    /// </summary>
    private GameLevelWayPoint[] wayPoints = new GameLevelWayPoint[0];
    private int int_StartWayPointIndex;
    private int int_GridPlus;
    private int int_RightWayCount;
    /// <summary>
    /// Also starts empty, so GetRandomInPosition gives an empty list, not null, before the first
    /// SetMap.
    /// </summary>
    private List<GameObject> rightWay = new List<GameObject>();
    private GameLevelPickUp levelPickUp;
    private Vector3 v3_CameraPosition;
    private float float_CameraViewSize;

    private void Awake()
    {
        _Instance = this;
    }

    /// <summary>
    /// 保存一张地图：路点按行排列，每行gridPlus个；正确的程序有rightWayCount块，正确路径从起点到终点
    /// </summary>
    public void SetMap(GameLevelWayPoint[] wayPoints, int startIndex, int gridPlus, int rightWayCount, List<GameObject> rightWay, GameLevelPickUp pickUp, Vector3 cameraPosition, float cameraViewSize)
    {
        this.wayPoints = wayPoints;
        int_StartWayPointIndex = startIndex;
        int_GridPlus = gridPlus;
        int_RightWayCount = rightWayCount;
        // The caller's list itself is kept, not a copy, so later changes the caller makes to it
        // also show up through GetRandomInPosition.
        this.rightWay = rightWay;
        levelPickUp = pickUp;
        v3_CameraPosition = cameraPosition;
        float_CameraViewSize = cameraViewSize;
    }

    /// <summary>
    /// Reads the pickup's current transform position on each call; before SetMap, levelPickUp is
    /// null and this call throws.
    /// </summary>
    public Vector3 GetBoxPostion()
    {
        return levelPickUp.transform.position;
    }

    public Vector3 GetCameraPostion()
    {
        return v3_CameraPosition;
    }

    public float GetCameraViewSize()
    {
        return float_CameraViewSize;
    }

    //生成的地图没有机关、飞行和传送门
    public GameLevelFly[] GetFly()
    {
        return new GameLevelFly[0];
    }

    public int GetGoStraght_GridPlus()
    {
        return int_GridPlus;
    }

    public GameLevelJiGuan[] GetJiGuan()
    {
        return new GameLevelJiGuan[0];
    }

    public GameLevelWayPoint[] GetMapWayPoint()
    {
        return wayPoints;
    }

    public GameLevelPickUp GetPickUp()
    {
        return levelPickUp;
    }

    public GameLevelPortal[] GetPortal()
    {
        return new GameLevelPortal[0];
    }

    /// <summary>
    /// 落石门可以落下的位置：正确路径上的格子，从起点到终点
    /// </summary>
    public List<GameObject> GetRandomInPosition()
    {
        return rightWay;
    }

    public int GetRightWayCount()
    {
        return int_RightWayCount;
    }

    public int GetStartWayPointIndex()
    {
        return int_StartWayPointIndex;
    }
}
