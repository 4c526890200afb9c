/*
 * Each CreateMap builds a fresh map. It sets the grid size and move count from the mode and
 * difficulty, walks a correct path with CreateRightWay, and lays either cells or pooled plats
 * around it. The result then goes to swapmap_EndLess.SetMap. The build leaves its results in
 * shared fields (size, way points, pick-up, map center, egg cells, end direction) that InitCamera
 * and ResetEggs read later, so both act on the most recent map. Objects from the previous map are
 * destroyed or returned to the pool at the start of the next build.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 无尽模式与随机模式的地图生成：先从起点走出一条正确路径，再按难度铺地图，交给swapmap_EndLess。
/// 简单难度与随机模式用GameEndlessCell铺（最外一圈是边缘，障碍、道具、树、彩蛋由格子自己随机），
/// 中等与超难用对象池里的平台和网格。路点按行排列；格子地图的列号向左增加，平台地图的列号向右增加，
/// 与GameLevelController的移动检查一致。
/// </summary>
public class MapGenerator : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the last instance to wake wins.
    /// </summary>
    private static MapGenerator _Instance;

    public static MapGenerator Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private GameLevelController gameLevelController;
    [SerializeField]
    private GameObject go_Cell;//GameEndlessCell预制体
    [SerializeField]
    private Transform tr_Cells;
    [SerializeField]
    private GameObjectPool gameObjectPool;
    [SerializeField]
    private Transform tr_Plats;
    [SerializeField]
    private Transform tr_WayGrids;//关卡的网格（中等、超难）
    [SerializeField]
    private GameLevelPickUp levelPickUp;//中等、超难的宝箱
    [SerializeField]
    private Vector3 v3_StartPos;//简单、随机模式起点格子的位置（小人的起始位置）
    [SerializeField]
    private float float_CellSize = 1f;

    //中等、超难地图小人的起始位置（GameLevelController）
    private Vector3 v3_PlatStartPos = new Vector3(9.6f, 0.05f, 9.6f);

    private int int_Width;
    private int int_Height;
    /// <summary>
    /// Direction of the path's last step, left by CreateRightWay and used to turn the target cell.
    /// </summary>
    private int int_EndDirection;
    /// <summary>
    /// Midpoint of the first and last tiles' world positions, which is the middle of the grid;
    /// InitCamera places the camera from it.
    /// </summary>
    private Vector3 v3_MapCenter;
    private GameLevelWayPoint[] wayPoints;
    private GameLevelPickUp pickUp;
    /// <summary>
    /// Cells holding eggs on the current map; the list is cleared on each build and filled only in
    /// random mode.
    /// </summary>
    private List<GameEndlessCell> eggCells = new List<GameEndlessCell>();
    /// <summary>
    /// Pooled plats and grids handed out by the last plat build, returned to the pool at the start
    /// of the next one.
    /// </summary>
    private List<GameObject> usedPlats = new List<GameObject>();
    private List<GameObject> usedGrids = new List<GameObject>();

    private void Awake()
    {
        _Instance = this;
    }

    /// <summary>
    /// 生成一张新地图（进入场景、无尽模式继续）
    /// </summary>
    public void CreateMap()
    {
        // Random mode always uses the cell map whatever MD.gameLevel is; otherwise only Easy does.
        bool isCellMap = MD.gameModel == AllEnum.GameModel.Random || MD.gameLevel == AllEnum.GameLevel.Easy;
        int moves;
        if (MD.gameModel == AllEnum.GameModel.Random)
        {
            int_Width = int_Height = 7;
            // Integer Random.Range excludes the upper bound, so random mode gets 2–4 moves, Easy
            // 3–4, Medium 4–5 and any other level 6–7.
            moves = Random.Range(2, 5);
        }
        else
        {
            switch (MD.gameLevel)
            {
                case AllEnum.GameLevel.Easy:
                    int_Width = int_Height = 6;
                    moves = Random.Range(3, 5);
                    break;
                case AllEnum.GameLevel.Medium:
                    int_Width = int_Height = 5;
                    moves = Random.Range(4, 6);
                    break;
                default:
                    int_Width = int_Height = 6;
                    moves = Random.Range(6, 8);
                    break;
            }
        }
        // Cleared before the build, so eggCells and the egg count in rightWayCount cover this map
        // only.
        eggCells.Clear();
        // 格子地图最外一圈是边缘，正确路径在里面
        List<int> way = CreateRightWay(moves, isCellMap ? 1 : 0, isCellMap);
        if (isCellMap)
        {
            CreateCellMap(way);
        }
        else
        {
            CreatePlatMap(way);
        }

        List<GameObject> rightWay = new List<GameObject>();
        for (int i = 0; i < way.Count; i++)
        {
            // Holds the path cells' GameObjects in walking order, start first.
            rightWay.Add(wayPoints[way[i]].gameObject);
        }
        // Chosen from MD.gameLevel alone, so random mode also gets 35 when that level is Medium.
        float viewSize = MD.gameLevel == AllEnum.GameLevel.Medium ? 35 : 50;
        //正确的程序：每一步，随机模式捡每个彩蛋，最后拾取
        int rightWayCount = moves + eggCells.Count + 1;
        // For example, Easy with 3 moves and no eggs gives 3 + 0 + 1 = 4 steps, and random with 4
        // moves and 2 eggs gives 7. The camera target is the map center plus the endless start
        // offset.
        swapmap_EndLess.Instance.SetMap(wayPoints, way[0], int_Width, rightWayCount, rightWay, pickUp, v3_MapCenter + ConstLevelCameraPos.v3_EndlessCameraStartPosParams, viewSize);
    }

    /// <summary>
    /// 从起点（最下一行）朝前出发，每一步随机直走、左转或右转，不出边界、不走回头路；走不通就重来。
    /// 返回路径上格子的序号，从起点到终点
    /// </summary>
    private List<int> CreateRightWay(int moves, int border, bool isCellMap)
    {
        List<int> way = new List<int>();
        // A dead end breaks the inner loop with a short path, so the outer loop discards it and
        // starts over until a path reaches moves + 1 cells.
        while (way.Count != moves + 1)
        {
            way.Clear();
            // The start column lies inside the border, upper bound exclusive: width 6 with border
            // 1 gives columns 1–4, on row 1.
            int col = Random.Range(border, int_Width - border);
            int row = border;
            int direction = (int)AllEnum.GameCharacterFaceDirection.Ahead;
            // Cells are numbered row * width + col, so row 1, col 2 on width 6 is cell 8.
            way.Add(row * int_Width + col);
            for (int i = 0; i < moves; i++)
            {
                List<int> directions = new List<int>();
                //左转、直走、右转
                for (int turn = -1; turn <= 1; turn++)
                {
                    // Adding 4 keeps the sum non-negative before % 4, so direction 0 with turn -1
                    // gives 3 rather than -1.
                    int d = (direction + turn + 4) % 4;
                    int c = col + ColumnStep(d, isCellMap);
                    int r = row + RowStep(d);
                    // A step is kept only if it stays inside the border on both axes and lands on
                    // a cell not yet on the path, so the path never revisits a cell.
                    if (c >= border && c < int_Width - border && r >= border && r < int_Height - border && !way.Contains(r * int_Width + c))
                    {
                        directions.Add(d);
                    }
                }
                if (directions.Count == 0)
                {
                    break;
                }
                direction = directions[Random.Range(0, directions.Count)];
                col += ColumnStep(direction, isCellMap);
                row += RowStep(direction);
                way.Add(row * int_Width + col);
            }
            // Overwritten on every attempt; the value that survives belongs to the accepted path.
            int_EndDirection = direction;
        }
        return way;
    }

    //朝右、朝左的一步：格子地图列号向左增加，平台地图列号向右增加
    private int ColumnStep(int direction, bool isCellMap)
    {
        // Only Right and Left change the column; every other value gives 0.
        switch ((AllEnum.GameCharacterFaceDirection)direction)
        {
            case AllEnum.GameCharacterFaceDirection.Right:
                return isCellMap ? -1 : 1;
            case AllEnum.GameCharacterFaceDirection.Left:
                return isCellMap ? 1 : -1;
        }
        return 0;
    }

    private int RowStep(int direction)
    {
        switch ((AllEnum.GameCharacterFaceDirection)direction)
        {
            case AllEnum.GameCharacterFaceDirection.Ahead:
                return 1;
            case AllEnum.GameCharacterFaceDirection.Back:
                return -1;
        }
        return 0;
    }

    private Vector3 GetPosition(int index, int startIndex, Vector3 startPos, int columnSign)
    {
        // Offsets are taken from the start cell, so that cell lands exactly on startPos. On width
        // 6 with start 8 (col 2, row 1), index 15 (col 3, row 2) gives startPos + (columnSign, 0,
        // 1) * cell size.
        int col = index % int_Width - startIndex % int_Width;
        int row = index / int_Width - startIndex / int_Width;
        return startPos + new Vector3(columnSign * col, 0, row) * float_CellSize;
    }

    /// <summary>
    /// 简单难度、随机模式：起点格子在小人的起始位置
    /// </summary>
    private void CreateCellMap(List<int> way)
    {
        //上一张地图的格子（连同落石门）销毁
        for (int i = 0; i < tr_Cells.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed and indexing
            // by i reaches every old child; the old cells remain until then.
            Destroy(tr_Cells.GetChild(i).gameObject);
        }
        GameEndlessCell[] cells = new GameEndlessCell[int_Width * int_Height];
        wayPoints = new GameLevelWayPoint[cells.Length];
        for (int i = 0; i < cells.Length; i++)
        {
            int col = i % int_Width;
            int row = i / int_Width;
            cells[i] = Instantiate(go_Cell, tr_Cells).GetComponent<GameEndlessCell>();
            cells[i].SetPosition(-col, row);
            // A column sign of -1 places higher column numbers further left, matching the cell
            // map's column rule.
            cells[i].transform.localPosition = GetPosition(i, way[0], v3_StartPos, -1);
            wayPoints[i] = cells[i].GetComponent<GameLevelWayPoint>();
            cells[i].ResetEdge();
            // The path uses border 1, so no path cell lies on this ring, and the later branches
            // cover every inner cell.
            if (col == 0 || row == 0 || col == int_Width - 1 || row == int_Height - 1)
            {
                //边缘：朝向地图外的方向
                cells[i].SetCanGoRight(col == 0);
                // Each flag opens the side facing off the map. A corner gets two, so col 0, row 0
                // allows right and back.
                cells[i].SetCanGoLeft(col == int_Width - 1);
                cells[i].SetCanGoBack(row == 0);
                cells[i].SetCanGoForward(row == int_Height - 1);
                cells[i].SetEdge(int_Width);
                //最左一列种树
                if (cells[i].IsShowTree(int_Width))
                {
                    cells[i].SetTree();
                }
            }
            else if (way.Contains(i))
            {
                // Path cells are explicitly made active, walkable and plain Walk before any target
                // or egg is placed on them.
                cells[i].gameObject.SetActive(true);
                cells[i].SetWayPointType(AllEnum.GameWayPointType.CanWalk);
                cells[i].SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
            }
            else
            {
                cells[i].SetObstacles();
            }
        }

        // The target sits on the last path cell, turned by the last step's direction.
        GameEndlessCell target = cells[way[way.Count - 1]];
        target.SetTarget(ToDirection(int_EndDirection));
        pickUp = target.GetGameLevelPickUp();
        // Only random mode places eggs; easy endless maps keep eggCells empty.
        if (MD.gameModel == AllEnum.GameModel.Random)
        {
            SetEggs(cells, way);
        }
        // Cell 0 and the last cell are opposite corners, so their midpoint is the grid's center in
        // world space.
        v3_MapCenter = (cells[0].transform.position + cells[cells.Length - 1].transform.position) / 2;

        // The level controller receives the start cell index and the width along with the cells,
        // so its movement checks can index this grid.
        gameLevelController.InitData(pickUp, target.GetButterflysController(), cells, wayPoints, way[0], int_Width);
    }

    /// <summary>
    /// 彩蛋放在正确路径中间的格子上，1到3个（胜利界面的彩蛋数）
    /// </summary>
    private void SetEggs(GameEndlessCell[] cells, List<int> way)
    {
        // Takes the middle path cells only, excluding start and end; random mode's 2–4 moves give
        // 1–3 of them.
        List<int> middle = way.GetRange(1, way.Count - 2);
        // The egg count runs from 1 to min(3, middle count): 2 moves give exactly 1 egg, and 4
        // moves give 1–3.
        int count = Random.Range(1, Mathf.Min(3, middle.Count) + 1);
        while (eggCells.Count < count)
        {
            int index = middle[Random.Range(0, middle.Count)];
            // Removing the picked cell keeps two eggs off one cell. Because count never exceeds
            // the starting middle count, the loop always ends.
            middle.Remove(index);
            cells[index].SetEgg();
            eggCells.Add(cells[index]);
        }
    }

    private Direction ToDirection(int faceDirection)
    {
        // Ahead and any unmatched value become Direction.Forward.
        switch ((AllEnum.GameCharacterFaceDirection)faceDirection)
        {
            case AllEnum.GameCharacterFaceDirection.Right:
                return Direction.Right;
            case AllEnum.GameCharacterFaceDirection.Back:
                return Direction.Back;
            case AllEnum.GameCharacterFaceDirection.Left:
                return Direction.Left;
        }
        return Direction.Forward;
    }

    /// <summary>
    /// 中等、超难：正确路径以外，中等一半、超难三分之一的格子有平台；有平台的格子显示网格
    /// </summary>
    private void CreatePlatMap(List<int> way)
    {
        //收回上一张地图的平台（连同落在上面的落石门）和网格
        for (int i = 0; i < usedPlats.Count; i++)
        {
            // Doors are searched including inactive children and destroyed before the plat returns
            // to the pool, so a reused plat carries no old door.
            foreach (GameFallingAnim door in usedPlats[i].GetComponentsInChildren<GameFallingAnim>(true))
            {
                Destroy(door.gameObject);
            }
            gameObjectPool.RecoverPlatPool(usedPlats[i]);
        }
        for (int i = 0; i < usedGrids.Count; i++)
        {
            gameObjectPool.RecoverGridPool(usedGrids[i]);
        }
        // The lists are cleared after the returns, so each object goes back to the pool once.
        usedPlats.Clear();
        usedGrids.Clear();

        wayPoints = new GameLevelWayPoint[int_Width * int_Height];
        for (int i = 0; i < wayPoints.Length; i++)
        {
            // Every cell takes a plat, walkable or not; unwalkable ones are only deactivated.
            GameObject plat = gameObjectPool.GetPlat();
            usedPlats.Add(plat);
            plat.transform.SetParent(tr_Plats, false);
            plat.transform.localPosition = GetPosition(i, way[0], v3_PlatStartPos, 1);
            wayPoints[i] = plat.GetComponent<GameLevelWayPoint>();

            // Path cells are always walkable. Other cells are walkable with chance 1/2 on Medium
            // (Range(0, 2) == 0) and 1/3 otherwise.
            bool canWalk = way.Contains(i) || Random.Range(0, MD.gameLevel == AllEnum.GameLevel.Medium ? 2 : 3) == 0;
            plat.SetActive(canWalk);
            wayPoints[i].SetWayPointType(canWalk ? AllEnum.GameWayPointType.CanWalk : AllEnum.GameWayPointType.CanNotWalk);
            // Resetting to Walk clears any type a pooled plat kept from an earlier map, such as
            // the Jump of an old end cell.
            wayPoints[i].SetCanWayPointType(AllEnum.GameWayPointCanWalkType.Walk);
            if (canWalk)
            {
                GameObject grid = gameObjectPool.GetGrid();
                usedGrids.Add(grid);
                grid.transform.SetParent(tr_WayGrids, false);
                // The grid copies the plat's local position, under tr_WayGrids.
                grid.transform.localPosition = plat.transform.localPosition;
            }
        }

        //终点放宝箱，需要爬上去
        wayPoints[way[way.Count - 1]].SetCanWayPointType(AllEnum.GameWayPointCanWalkType.Jump);
        // One serialized pick-up is reused for every plat map and moved onto the end cell.
        pickUp = levelPickUp;
        pickUp.transform.position = wayPoints[way[way.Count - 1]].transform.position;
        // Uses the same corner midpoint as the cell map, read from the plats' world positions
        // after they are placed.
        v3_MapCenter = (wayPoints[0].transform.position + wayPoints[wayPoints.Length - 1].transform.position) / 2;
    }

    public void InitCamera(Transform cameraTransform, Vector3 posParams, Vector3 rotParams)
    {
        // Position is relative to the latest map's center, but rotation is set absolutely from
        // rotParams.
        cameraTransform.position = v3_MapCenter + posParams;
        cameraTransform.rotation = Quaternion.Euler(rotParams);
    }

    /// <summary>
    /// 随机模式重玩：捡过的彩蛋放回去
    /// </summary>
    public void ResetEggs()
    {
        // Acts only on the latest map's eggs and does nothing when that map had none.
        for (int i = 0; i < eggCells.Count; i++)
        {
            eggCells[i].ResetEgg();
        }
    }
}
