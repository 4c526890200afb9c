/*
 * Controls one tile of a generated grid, switching it between hidden, plain, obstacle, edge piece,
 * target and egg, and for most of these states writing a way point type and a can-walk type to its
 * GameLevelWayPoint so the walkable state follows the visuals. Edge tiles need their four CanGo
 * flags set before SetEdge, which shows one of eight one- or two-direction pieces and lets the
 * paired GameEndlessCell_12DirectionProp roll its props; EdgeSetTree reuses that same
 * flag-to-piece mapping. MD.gameModel decides which obstacle indices may be drawn, and GetEgg
 * returns control through a one-second coroutine that can re-enable input.
 */
using UnityEngine;
using System.Collections;

public class GameEndlessCell : MonoBehaviour
{
    /// <summary>
    /// 4方向
    /// </summary>
    [SerializeField]
    private GameObject go_Cell1Back;
    [SerializeField]
    private GameObject go_Cell1Forward;
    [SerializeField]
    private GameObject go_Cell1Left;
    [SerializeField]
    private GameObject go_Cell1Right;
    [SerializeField]
    private GameObject go_Cell2BackLeft;
    [SerializeField]
    private GameObject go_Cell2BackRight;
    [SerializeField]
    private GameObject go_Cell2ForwardLeft;
    [SerializeField]
    private GameObject go_Cell2ForwardRight;
    /// <summary>
    /// SetEdge turns this off whenever it turns on one of the eight one- or two-direction pieces,
    /// so the matching piece replaces it.
    /// </summary>
    [SerializeField]
    private GameObject go_Cell4Directions;


    /// <summary>
    /// Indices 0 to 2 are the ones SetTree draws from; Endless mode draws obstacles from index 3
    /// up, so that mode needs at least four entries, while Random mode draws from the whole array.
    /// </summary>
    [SerializeField]
    private GameObject[] go_Obstacles;

    /// <summary>
    /// Each prop component belongs to the direction piece of the same name; SetEdge and EdgeSetTree
    /// call only the one whose piece matches the CanGo flags.
    /// </summary>
    [SerializeField]
    private GameEndlessCell_12DirectionProp cell_1BackProp;
    [SerializeField]
    private GameEndlessCell_12DirectionProp cell_1ForwardProp;
    [SerializeField]
    private GameEndlessCell_12DirectionProp cell_1LeftProp;
    [SerializeField]
    private GameEndlessCell_12DirectionProp cell_1RightProp;

    [SerializeField]
    private GameEndlessCell_12DirectionProp cell_2BackLeftProp;
    [SerializeField]
    private GameEndlessCell_12DirectionProp cell_2BackRightProp;
    [SerializeField]
    private GameEndlessCell_12DirectionProp cell_2ForwardLeftProp;
    [SerializeField]
    private GameEndlessCell_12DirectionProp cell_2ForwardRightProp;

    [SerializeField]
    private GameObject go_Grid;

    [SerializeField]
    private GameObject go_Target;//指定目标

    /// <summary>
    /// Read by index as Forward 0, Back 1, Left 2, Right 3 in CheckRandomTargetDirection, so at
    /// least four entries are needed.
    /// </summary>
    [SerializeField]
    private GameObject[] go_TargetsRandom;//指定目标

    [SerializeField]
    private GameObject go_Egg;//彩蛋

    /// <summary>
    /// ResetEgg sets this back to local position zero relative to its parent.
    /// </summary>
    [SerializeField]
    private Transform tr_Egg;//彩蛋

    /// <summary>
    /// May be left unassigned: SetTarget checks it and butterflysController for null before calling
    /// Reset, and the getters return them as they are.
    /// </summary>
    [SerializeField]
    private GameLevelPickUp gameLevelPickUp;//释放道具

    [SerializeField]
    private ButterflysController butterflysController;//释放花蝴蝶

    /// <summary>
    /// Required: every SetWayPointType and SetWayPointCanWalkType call goes straight to it, so the
    /// tile's walkability is held there rather than in this component.
    /// </summary>
    [SerializeField]
    private GameLevelWayPoint gameLevelWayPoint;

    [SerializeField]
    private ParticleSystem[] particlesGetEgg;//获得彩蛋粒子

    /// <summary>
    /// Grid coordinates from SetPosition; only int_PosX feeds logic here, through IsShowTree.
    /// </summary>
    int int_PosX;

    int int_PosY;

    /// <summary>
    /// Set only by SetEdge when a piece matched and cleared by ResetEdge; SetTree uses it to choose
    /// between edge props and interior obstacles.
    /// </summary>
    bool bool_IsEdge = false;

    /// <summary>
    /// Written by the SetCanGo setters and read by SetEdge and EdgeSetTree as one four-flag
    /// pattern; ResetEdge clears all four.
    /// </summary>
    bool bool_CanGoLeft = false;
    bool bool_CanGoRight = false;
    bool bool_CanGoForward = false;
    bool bool_CanGoBack = false;


    public int GetPosX()
    {
        return int_PosX;
    }

    public int GetPosY()
    {
        return int_PosY;
    }

    public void SetPosition(int x, int y)
    {
        this.int_PosX = x;

        this.int_PosY = y;
    }

    /// <summary>
    /// activeInHierarchy is false when this object or any parent is inactive, so a hidden tile
    /// reports not active.
    /// </summary>
    public bool IsActive()
    {
        return this.gameObject.activeInHierarchy;
    }

    public void SetObstacles()
    {
        SetAcitveOrUnActive();
    }

    /// <summary>
    /// Forces a visible tile with exactly one obstacle and marks the way point CanNotWalk.
    /// </summary>
    public void SetObstaclesAcitve()
    {
        this.gameObject.SetActive(true);

        // Clearing first keeps a single obstacle visible even when the tile was rolled before.
        ResetObstacles();

        // For a gameModel other than Endless or Random no obstacle is shown, yet the way point is
        // still marked CanNotWalk below.
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Endless:
                go_Obstacles[Random.Range(3, go_Obstacles.Length)].SetActive(true);
                break;
            case AllEnum.GameModel.Random:
                go_Obstacles[Random.Range(0, go_Obstacles.Length)].SetActive(true);
                break;
        }

        SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
        SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);

    }

    /// <summary>
    /// Forces a hidden tile; hidden tiles are marked CanNotWalk, the same as blocked ones.
    /// </summary>
    public void SetObstaclesUnAcitve()
    {
        this.gameObject.SetActive(false);

        SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
        SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
    }

    private void SetAcitveOrUnActive()
    {
        // Random.Range with ints excludes the upper bound, so tileRoll is 0, 1 or 2, and 0 hides
        // the tile about one time in three.
        int tileRoll = Random.Range(0, 3);

        if (tileRoll == 0)
        {
            this.gameObject.SetActive(false);

            SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
            SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
        }
        else if (tileRoll != 0)
        {

            // obstacleRoll is 0 to 3; values 1 to 3 give a plain walkable tile and 0 an obstacle,
            // so overall odds are hidden 1/3, walkable 2/3 times 3/4 = 1/2, obstacle 2/3 times 1/4
            // = 1/6.
            int obstacleRoll = Random.Range(0, 4);
            if (obstacleRoll != 0)
            {
                this.gameObject.SetActive(true);

                SetWayPointType(AllEnum.GameWayPointType.CanWalk);
                SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
            }
            else
            {
                // The tile is shown, as an earlier roll or ResetEdge may have hidden it.
                this.gameObject.SetActive(true);
                ResetObstacles();
                switch (MD.gameModel)
                {
                    case AllEnum.GameModel.Endless:
                        go_Obstacles[Random.Range(3, go_Obstacles.Length)].SetActive(true);
                        break;
                    case AllEnum.GameModel.Random:
                        go_Obstacles[Random.Range(0, go_Obstacles.Length)].SetActive(true);
                        break;
                }

                SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
                SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
            }
        }
    }

    /// <summary>
    /// Turns every obstacle off, either before a new one is chosen or, in SetEgg, so the egg stands
    /// alone.
    /// </summary>
    private void ResetObstacles()
    {
        for (int i = 0; i < go_Obstacles.Length; i++)
        {
            go_Obstacles[i].SetActive(false);
        }
    }

    public bool IsEdge()
    {
        return bool_IsEdge;
    }

    /// <summary>
    /// Puts the tile in a hidden, non-edge state with all CanGo flags cleared, so new flags
    /// followed by SetEdge start from a known state.
    /// </summary>
    public void ResetEdge()
    {
        bool_IsEdge = false;
        bool_CanGoLeft = false;
        bool_CanGoBack = false;
        bool_CanGoRight = false;
        bool_CanGoForward = false;

        this.gameObject.SetActive(false);

        SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
        SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
    }

    /// <summary>
    /// Each branch needs one exact flag pattern, so at most one of the eight matches. Patterns with
    /// no open direction, three or four directions, or only an opposite pair such as Left plus
    /// Right match none; the tile then keeps its current state, which after ResetEdge is hidden and
    /// not an edge. Example: Left and Forward only turn on go_Cell2ForwardLeft and roll
    /// cell_2ForwardLeftProp.
    /// </summary>
    public void SetEdge(int xLeftCount)
    {
        if (bool_CanGoLeft == true
            && bool_CanGoRight == false
            && bool_CanGoForward == false
            && bool_CanGoBack == false)//左
        {
            bool_IsEdge = true;
            this.gameObject.SetActive(true);

            go_Cell4Directions.SetActive(false);
            go_Cell1Left.SetActive(true);

            // IsShowTree decides whether the prop may use the blocking entries that its SetTree
            // also uses; see GameEndlessCell_12DirectionProp.SetProps.
            cell_1LeftProp.SetProps(IsShowTree(xLeftCount));
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == true
            && bool_CanGoForward == false
            && bool_CanGoBack == false)//右
        {
            bool_IsEdge = true;
            this.gameObject.SetActive(true);

            go_Cell4Directions.SetActive(false);
            go_Cell1Right.SetActive(true);

            cell_1RightProp.SetProps(IsShowTree(xLeftCount));
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == false
            && bool_CanGoForward == true
            && bool_CanGoBack == false)//上
        {
            bool_IsEdge = true;
            this.gameObject.SetActive(true);

            go_Cell4Directions.SetActive(false);
            go_Cell1Forward.SetActive(true);

            cell_1ForwardProp.SetProps(IsShowTree(xLeftCount));
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == false
            && bool_CanGoForward == false
            && bool_CanGoBack == true)//下
        {
            bool_IsEdge = true;
            this.gameObject.SetActive(true);

            go_Cell4Directions.SetActive(false);
            go_Cell1Back.SetActive(true);

            cell_1BackProp.SetProps(IsShowTree(xLeftCount));
        }

        if (bool_CanGoLeft == true
            && bool_CanGoRight == false
            && bool_CanGoForward == true
            && bool_CanGoBack == false)//左上
        {
            bool_IsEdge = true;
            this.gameObject.SetActive(true);

            go_Cell4Directions.SetActive(false);
            go_Cell2ForwardLeft.SetActive(true);

            cell_2ForwardLeftProp.SetProps(IsShowTree(xLeftCount));
        }
        if (bool_CanGoLeft == true
            && bool_CanGoRight == false
            && bool_CanGoForward == false
            && bool_CanGoBack == true)//左下
        {
            bool_IsEdge = true;
            this.gameObject.SetActive(true);

            go_Cell4Directions.SetActive(false);
            go_Cell2BackLeft.SetActive(true);

            cell_2BackLeftProp.SetProps(IsShowTree(xLeftCount));
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == true
            && bool_CanGoForward == true
            && bool_CanGoBack == false)//右上
        {
            bool_IsEdge = true;
            this.gameObject.SetActive(true);

            go_Cell4Directions.SetActive(false);
            go_Cell2ForwardRight.SetActive(true);

            cell_2ForwardRightProp.SetProps(IsShowTree(xLeftCount));
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == true
            && bool_CanGoForward == false
            && bool_CanGoBack == true)//右下
        {
            bool_IsEdge = true;
            this.gameObject.SetActive(true);

            go_Cell4Directions.SetActive(false);
            go_Cell2BackRight.SetActive(true);

            cell_2BackRightProp.SetProps(IsShowTree(xLeftCount));
        }
    }

    /// <summary>
    /// Edge tiles delegate to the prop of their matching piece; interior tiles get one of obstacle
    /// entries 0 to 2 and become CanNotWalk.
    /// </summary>
    public void SetTree()
    {
        if (IsEdge())
        {
            EdgeSetTree();
        }
        else
        {
            ResetObstacles();
            go_Obstacles[Random.Range(0, 3)].SetActive(true);

            SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
            SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Walk);
        }
    }

    /// <summary>
    /// Same eight flag patterns as SetEdge; a pattern that matched none there changes nothing here
    /// either.
    /// </summary>
    private void EdgeSetTree()
    {
        if (bool_CanGoLeft == true
            && bool_CanGoRight == false
            && bool_CanGoForward == false
            && bool_CanGoBack == false)//左
        {
            cell_1LeftProp.SetTree();
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == true
            && bool_CanGoForward == false
            && bool_CanGoBack == false)//右
        {
            cell_1RightProp.SetTree();
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == false
            && bool_CanGoForward == true
            && bool_CanGoBack == false)//上
        {
            cell_1ForwardProp.SetTree();
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == false
            && bool_CanGoForward == false
            && bool_CanGoBack == true)//下
        {
            cell_1BackProp.SetTree();
        }

        if (bool_CanGoLeft == true
            && bool_CanGoRight == false
            && bool_CanGoForward == true
            && bool_CanGoBack == false)//左上
        {
            cell_2ForwardLeftProp.SetTree();
        }
        if (bool_CanGoLeft == true
            && bool_CanGoRight == false
            && bool_CanGoForward == false
            && bool_CanGoBack == true)//左下
        {
            cell_2BackLeftProp.SetTree();
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == true
            && bool_CanGoForward == true
            && bool_CanGoBack == false)//右上
        {
            cell_2ForwardRightProp.SetTree();
        }
        if (bool_CanGoLeft == false
            && bool_CanGoRight == true
            && bool_CanGoForward == false
            && bool_CanGoBack == true)//右下
        {
            cell_2BackRightProp.SetTree();
        }
    }

    /// <summary>
    /// True only for tiles in one x column: with xLeftCount 3 that is int_PosX == -2, and with
    /// xLeftCount 0 or negative it is int_PosX == 0.
    /// </summary>
    public bool IsShowTree(int xLeftCount)
    {
        if (xLeftCount > 0)
        {
            return int_PosX == -(xLeftCount - 1);
        }
        else
        {
            return int_PosX == 0;
        }
    }

    public void SetCanGoLeft(bool canGoLeft)
    {
        this.bool_CanGoLeft = canGoLeft;
    }

    public void SetCanGoRight(bool canGoRight)
    {
        this.bool_CanGoRight = canGoRight;
    }

    public void SetCanGoForward(bool canGoForward)
    {
        this.bool_CanGoForward = canGoForward;
    }

    public void SetCanGoBack(bool canGoBack)
    {
        this.bool_CanGoBack = canGoBack;
    }

    public void ShowGrid()
    {
        go_Grid.SetActive(true);
    }

    public void HideGrid()
    {
        go_Grid.SetActive(false);
    }
    /// <summary>
    /// 检查指定目标的方向
    /// </summary>
    private void CheckRandomTargetDirection(Direction endDirection)
    {
        // All markers are hidden first so that only the one for endDirection remains; a direction
        // outside the four cases leaves none shown.
        for (int i = 0; i < go_TargetsRandom.Length; i++)
        {
            go_TargetsRandom[i].SetActive(false);
        }
        switch (endDirection)
        {
            case Direction.Forward:
                go_TargetsRandom[0].SetActive(true);
                break;
            case Direction.Back:
                go_TargetsRandom[1].SetActive(true);
                break;
            case Direction.Left:
                go_TargetsRandom[2].SetActive(true);
                break;
            case Direction.Right:
                go_TargetsRandom[3].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Both modes show go_Target and Random mode also shows the direction marker; the tile becomes
    /// walkable with the Jump can-walk type.
    /// </summary>
    public void SetTarget(Direction endDirection)
    {
        switch (MD.gameModel)
        {
            case AllEnum.GameModel.Endless:
                go_Target.SetActive(true);
                break;
            case AllEnum.GameModel.Random:
                go_Target.SetActive(true);
                CheckRandomTargetDirection(endDirection);
                break;
        }
        // Optional components are reset for the new target tile only when assigned.
        if (gameLevelPickUp != null)
        {
            gameLevelPickUp.Reset();
        }
        if (butterflysController != null)
        {
            butterflysController.Reset();
        }

        SetWayPointType(AllEnum.GameWayPointType.CanWalk);
        SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Jump);
    }


    /// <summary>
    /// Obstacles are cleared so the egg stands alone, and the way point gets the Egg can-walk type.
    /// </summary>
    public void SetEgg()
    {
        ResetObstacles();
        go_Egg.SetActive(true);

        SetWayPointType(AllEnum.GameWayPointType.CanWalk);
        SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType.Egg);
    }

    public void GetEgg()
    {


        // The count rises at once, while UpdateEggCount in IHideEgg runs a second later and only
        // when MD.IsActionCompleted() returns true.
        MD.gameRandomEggCount++;
        StartCoroutine(IHideEgg());
    }
    /// <summary>
    /// 隐身彩蛋
    /// </summary>
    IEnumerator IHideEgg()
    {
        // WaitForSeconds follows scaled time, so the one-second delay stretches or stops with
        // Time.timeScale.
        yield return new WaitForSeconds(1);
        go_Egg.SetActive(false);

        for (int i = 0; i < particlesGetEgg.Length; i++)
        {
            particlesGetEgg[i].Play();
        }
        // Only when MD.IsActionCompleted() holds does this hand input back: EnableStoneInput
        // clears MD.isTaped and sets GameIdle, the countdown resumes and the UI refreshes.
        if (MD.IsActionCompleted())
        {
            StoneNetMessageController.Instance.EnableStoneInput();//开启输入
            GameController.Instance.ContinueCountDown();
            UIGame.Instance.UpdateEggCount(MD.gameRandomEggCount);
            UIGame.Instance.UpdateUI();
        }
    }

    /// <summary>
    /// Puts the egg back at its parent's origin and shows it again after IHideEgg hid it.
    /// </summary>
    public void ResetEgg()
    {
        tr_Egg.localPosition = Vector3.zero;
        go_Egg.SetActive(true);
    }

    public ButterflysController GetButterflysController()
    {
        return butterflysController;
    }

    public GameLevelPickUp GetGameLevelPickUp()
    {
        return gameLevelPickUp;
    }


    /// <summary>
    /// 设置可穿越类型
    /// </summary>
    /// <param name="canWalkTypeData"></param>
	public void SetWayPointCanWalkType(AllEnum.GameWayPointCanWalkType canWalkTypeData)
    {
        // Both way point setters write to the same gameLevelWayPoint, and most state changes in
        // this class call them as a pair.
        gameLevelWayPoint.SetCanWayPointType(canWalkTypeData);
    }

    /// <summary>
    /// 路点的种类
    /// </summary>
    public void SetWayPointType(AllEnum.GameWayPointType wayPointTypeData)
    {
        gameLevelWayPoint.SetWayPointType(wayPointTypeData);
    }
}
