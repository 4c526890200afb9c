/*
 * Runs one level on a grid of waypoints stored as a flat array. It tracks the cell the character
 * stands on, answers whether a move straight, left or right lands on a walkable cell, and reports
 * what the current cell offers: pick-up, fly, mechanism, portal, egg or falling-stone door. Reset
 * returns the character, camera and every level part to their start state. On the first Reset
 * after InitData or BindData it also plays a two-second DOTween camera intro chosen by game mode.
 * Behaviour branches on the shared MD state: game mode, difficulty, facing direction and endless
 * level count. For generated endless maps, BindData pulls waypoints, pick-up, camera data and
 * mechanism, fly and portal objects from swapmap_EndLess, calls Reset, then one frame later hands
 * the new fly and portal objects their references and sets the game status to idle.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameLevelController : MonoBehaviour {

    [SerializeField] private GameLevelAudioManager levelAudioManager;

    [SerializeField]
    protected ButterflysController butterflysController;

    [SerializeField]
    protected GameLevelPickUp levelPickUp;

    [SerializeField]
    private GameObject go_WayGrids;
    /// <summary>
    /// Flat grid of cells where one row is int_LevelGirdPlus entries long, so a neighbour is found
    /// by adding ±1 for the next column or ±int_LevelGirdPlus for the next row.
    /// </summary>
    [SerializeField]
    protected GameLevelWayPoint[] wayPoints;
    /// <summary>
    /// Cell index the character stands on after Reset; it comes from the inspector, InitData or the
    /// generated map.
    /// </summary>
    [SerializeField]
    protected int int_StartPosIndex;

    /// <summary>
    /// Row width of the waypoint grid: the index step for moving one row forward or back.
    /// </summary>
    [SerializeField]
    protected int int_LevelGirdPlus = 3;
    /// <summary>
    /// Index step for the next straight move; rewritten from the facing direction before each
    /// CanGoStraight and set back to the row width by Reset.
    /// </summary>
    [SerializeField]
    protected int int_GoStaightPlus = 3;
    /// <summary>
    /// Left and right steps start at their Ahead values for the non-endless layout, but CanGoLeft
    /// and CanGoRight recompute them before each use.
    /// </summary>
    int int_GoLeftPlus = 1;
    int int_GoRightPlus = -1;
    [SerializeField]
    protected Transform tr_Character;
    [SerializeField]
    Transform tr_Child;
    [SerializeField]
    protected Vector3 v3_CharacterStartPos;
    [SerializeField]
    protected Vector3 v3_CharacterStartRotation;
    [SerializeField]
    protected GameLevelJiGuan[] levelJiGuan;

    [SerializeField]
    protected GameLevelFly[] levelFly;
    [SerializeField]
    protected GameLevelPortal[] levelPortal;

    [SerializeField]
    protected int rightWayCount;

    [SerializeField]
    protected Transform CameraTransform;
    [SerializeField]
    protected Camera camera_Main;
    [SerializeField]
    protected Vector3 CameraPos;
    [SerializeField]
    protected Vector3 CameraRot;

    /// <summary>
    /// Camera field of view for the level; it is also passed to each fly object in Init.
    /// </summary>
    [SerializeField]
    protected float ViewSize;

    [SerializeField]
    GameNormalSetRandom gameNormalSetRandom;


    /// <summary>
    /// Index into wayPoints of the character's cell; moves, flies and portals update it, and every
    /// Can* query reads it.
    /// </summary>
    int int_CurrentIndex;
    /// <summary>
    /// Endless level count at which the falling-stone set-up runs next; a new value is drawn at the
    /// start of each LevelRandomCount block.
    /// </summary>
    int randomLevelIndex;

    [SerializeField]
    GameEndlessCell[] gameEndlessCells;


    /// <summary>
    /// When true, the next Reset plays the camera intro; Reset clears it, while InitData and
    /// SetFirstInGameToTrue set it again.
    /// </summary>
    bool bool_IsFirstInGame = true;

    [SerializeField]
    Material mat;


    [SerializeField]
    private Vector3 boxPosition;

    [SerializeField]
    private Vector3 butterflysPosition;

    [SerializeField]
    Transform tr_Butterflys;

    /// <summary>
    /// Stores the character, camera and material and passes them on to every fly and portal object.
    /// ViewSize is read at this moment, so it must already hold its final value.
    /// </summary>
    public void Init(Transform characterTransform, Camera gameCamera, Transform cameraTransform, Transform child,Material mat) {
        tr_Character = characterTransform;
        camera_Main = gameCamera;
        CameraTransform = cameraTransform;
        this.mat = mat;
        if (levelFly != null) {
            for (int i = 0; i < levelFly.Length; i++) {
                levelFly[i].Init(characterTransform,child, gameCamera, ViewSize);
            }
        }
        if (levelPortal != null) {
            for (int i = 0; i < levelPortal.Length; i++) {
                levelPortal[i].Init(characterTransform, child, mat);
            }
        }
    }

    public void ResetAudio() {
        levelAudioManager.Reset();
    }


    /// <summary>
    /// Snaps the camera to its resting pose with no animation. Normal mode and Endless above Easy
    /// use this level's CameraPos, CameraRot and ViewSize, while Endless Easy and Random let
    /// MapGenerator place it from fixed constants. Reset runs this first, so the intro in
    /// CheckGameModelInitCamera starts from this pose.
    /// </summary>
    void CheckGameModelSetCamera() {
        switch (MD.gameModel) {
            case AllEnum.GameModel.Normal:
                CameraTransform.position = CameraPos;
                CameraTransform.rotation = Quaternion.Euler(CameraRot);
                camera_Main.fieldOfView = ViewSize;
                break;
            case AllEnum.GameModel.Endless:
                if (MD.gameLevel == AllEnum.GameLevel.Easy) {
                    MapGenerator.Instance.InitCamera(CameraTransform, ConstLevelCameraPos.v3_EndlessCameraStartPosParams, ConstLevelCameraPos.v3_EndlessCameraStartRotParams);
                } else {
                    CameraTransform.position = CameraPos;
                    CameraTransform.rotation = Quaternion.Euler(CameraRot);
                    camera_Main.fieldOfView = ViewSize;
                }
                break;
            case AllEnum.GameModel.Random:
                MapGenerator.Instance.InitCamera(CameraTransform, ConstLevelCameraPos.v3_RandomCameraStartPosParams, ConstLevelCameraPos.v3_RandomCameraStartRotParams);
                break;
            default:
                break;
        }
    }

    #region 无尽模式关卡随机逻辑

    /// <summary>
    /// Runs on the first Reset in Endless mode. Whenever the endless level count is a multiple of
    /// LevelRandomCount, 0 included, a new target level is drawn; when the count equals the target,
    /// the falling stones are set up. The draw comes first, so a target equal to the current count
    /// fires at once.
    /// </summary>
    void CaculateEndlessModelRandomIndex() {
        if (MD.gameEndlessLevelCount % GlobalVariable.LevelRandomCount == 0) {
            InitEndlessModelRandomData();
        }
        if (MD.gameEndlessLevelCount == randomLevelIndex) {
            CheckFallingStone();
        }

    }

    /// <summary>
    /// Unity's integer Random.Range excludes its upper bound. With count 0 the target is 0 to
    /// LevelEndlessRandomCount - 1; otherwise it is count to count + LevelEndlessRandomCount - 1.
    /// For example, with count 10 and a range of 5 the target is one of 10 to 14.
    /// </summary>
    void InitEndlessModelRandomData() {
        if (MD.gameEndlessLevelCount == 0) {
            randomLevelIndex = UnityEngine.Random.Range(0,GlobalVariable.LevelEndlessRandomCount);
        } else {
            randomLevelIndex = UnityEngine.Random.Range(MD.gameEndlessLevelCount,MD.gameEndlessLevelCount + GlobalVariable.LevelEndlessRandomCount);
        }
    }
    #endregion

    /// <summary>
    /// This and the two falling-stone helpers below do nothing when gameNormalSetRandom is not
    /// assigned.
    /// </summary>
    public void CheckFallingStone() {
        if (gameNormalSetRandom != null) {
            gameNormalSetRandom.SetData();
        }
    }

    public void SetFallingStoneWayPointsData(GameLevelWayPoint levelWayPoint) {
        if (gameNormalSetRandom != null) {
            gameNormalSetRandom.SetLevelWayPointsData(levelWayPoint);
        }
    }
    public void ResetFallingStoneWayPointsData() {
        if (gameNormalSetRandom != null) {
            gameNormalSetRandom.Reset();
        }
    }

    /// <summary>
    /// Restores the level to its start state. The camera is snapped first, then the character's
    /// rotation (also copied into MD.charactorRotation_Y) and position are set, along with the
    /// current cell and the straight step. Grids are shown and the pick-up, butterflies, audio,
    /// mechanisms, flies and portals are reset. The intro camera runs last, and only on the first
    /// Reset, because it starts from the snapped pose.
    /// </summary>
    public void Reset() {
        CheckGameModelSetCamera();
        tr_Character.localRotation = Quaternion.Euler(v3_CharacterStartRotation);
        MD.charactorRotation_Y = v3_CharacterStartRotation.y;
        // Endless maps above Easy place the character at a fixed local position instead of
        // v3_CharacterStartPos.
        if (MD.gameModel == AllEnum.GameModel.Endless && MD.gameLevel != AllEnum.GameLevel.Easy) {
            tr_Character.localPosition = new Vector3(9.6f, 0.05f, 9.6f);
        } else {
            tr_Character.localPosition = v3_CharacterStartPos;
        }
        int_CurrentIndex = int_StartPosIndex;
        // Restore the straight step to one row forward, which is the Ahead value.
        int_GoStaightPlus = int_LevelGirdPlus;


        ShowLevelWayGrids();

        if (levelPickUp != null) {
            levelPickUp.Reset();
        }
        if (butterflysController != null) {
            butterflysController.Reset();
        }
        levelAudioManager.Reset();

        if (levelJiGuan != null) {
            for (int i = 0; i < levelJiGuan.Length; i++) {
                levelJiGuan[i].Reset();
            }
        }
        if (levelFly != null) {
            for (int i = 0; i < levelFly.Length; i++) {
                levelFly[i].Reset();
            }
        }
        if (levelPortal != null) {
            for (int i = 0; i < levelPortal.Length; i++) {
                levelPortal[i].Reset();
            }
        }

        // Clearing the flag before InitCamera limits the intro to one run per InitData or
        // BindData.
        if (bool_IsFirstInGame) {
            bool_IsFirstInGame = false;
            InitCamera();
        }
    }

    void InitCamera() {
        CheckGameModelInitCamera();
    }


    /// <summary>
    /// Plays a two-second OutBack intro by jumping the camera to an offset pose and tweening it
    /// back. Normal mode tweens from a per-level offset to CameraPos and CameraRot, and sets up
    /// falling stones if the level index is in MD.gameNormalModelRandomLevelIndexs. Endless Easy
    /// and Random tween back to the pose CheckGameModelSetCamera just set. Endless above Easy sets
    /// the field of view and tweens to CameraPos and CameraRot. Butterflies are hidden on Endless
    /// Easy and shown above it, and both Endless branches run the falling-stone schedule.
    /// </summary>
    void CheckGameModelInitCamera() {
        switch (MD.gameModel) {
            case AllEnum.GameModel.Normal:
                CameraTransform.position = CameraPos + ConstLevelCameraPos.GetLevelCameraPosParam(MD.currentLevelData.levelIndex);
                CameraTransform.rotation = Quaternion.Euler(CameraRot + ConstLevelCameraPos.v3_LevelCameraRotParams);
                CameraTransform.DOMove(CameraPos,2f).SetEase(Ease.OutBack).Restart();
                CameraTransform.DORotate(CameraRot,2f,RotateMode.Fast).SetEase(Ease.OutBack).Restart();
                if (MD.gameNormalModelRandomLevelIndexs.Contains(MD.gameLevelIndex)) {
                    CheckFallingStone();
                }
                break;
            case AllEnum.GameModel.Endless:
                if (MD.gameLevel == AllEnum.GameLevel.Easy) {
                    tr_Butterflys.gameObject.SetActive(false);
                    // Record the pose snapped by CheckGameModelSetCamera as the tween target
                    // before offsetting it.
                    Vector3 tem_pos = CameraTransform.position;
                    Vector3 tem_rot = CameraTransform.eulerAngles;
                    CameraTransform.position = CameraTransform.position + ConstLevelCameraPos.v3_RandomEndlessCameraAnimPosParams;
                    CameraTransform.rotation = Quaternion.Euler(CameraTransform.eulerAngles + ConstLevelCameraPos.v3_RandomEndlessCameraAnimRotParams);
                    CameraTransform.DOMove(tem_pos,2f).SetEase(Ease.OutBack).Restart();
                    CameraTransform.DORotate(tem_rot, 2f, RotateMode.Fast).SetEase(Ease.OutBack).Restart();
                    CaculateEndlessModelRandomIndex();
                } else {
                    tr_Butterflys.gameObject.SetActive(true);
                    //以下加上相机的动画数据为Restart()数据
                    Vector3 tem_pos = CameraTransform.position;
                    Vector3 tem_rot = CameraTransform.eulerAngles;
                    //设置恰当的镜头参数
                    camera_Main.fieldOfView = ViewSize;
                    CameraTransform.position = CameraTransform.position + ConstLevelCameraPos.v3_RandomEndlessCameraAnimPosParams;
                    CameraTransform.rotation = Quaternion.Euler(CameraTransform.eulerAngles + ConstLevelCameraPos.v3_RandomEndlessCameraAnimRotParams);
                    CameraTransform.DOMove(CameraPos, 2f).SetEase(Ease.OutBack).Restart();
                    CameraTransform.DORotate(CameraRot, 2f, RotateMode.Fast).SetEase(Ease.OutBack).Restart();
                    CaculateEndlessModelRandomIndex();
                }  
                break;
            case AllEnum.GameModel.Random:
                //以下加上相机的动画数据为Restart()数据
                Vector3 tem_pos1 = CameraTransform.position;
                Vector3 tem_rot1 = CameraTransform.eulerAngles;
                CameraTransform.position = CameraTransform.position + ConstLevelCameraPos.v3_RandomEndlessCameraAnimPosParams;
                CameraTransform.rotation = Quaternion.Euler(CameraTransform.eulerAngles + ConstLevelCameraPos.v3_RandomEndlessCameraAnimRotParams);
                CameraTransform.DOMove(tem_pos1, 2f).SetEase(Ease.OutBack).Restart();
                CameraTransform.DORotate(tem_rot1, 2f, RotateMode.Fast).SetEase(Ease.OutBack).Restart();
                break;
            default:
                break;
        }
    }


    public int GetRightWayCount() {
        return rightWayCount;
    }

    /// <summary>
    /// These queries index wayPoints with int_CurrentIndex directly, so it must lie inside the
    /// array when they are called.
    /// </summary>
    public bool CanPickUp() {
        return wayPoints[int_CurrentIndex].CanPickUp();
    }

    public bool CanFly() {
        return wayPoints[int_CurrentIndex].CanFly();
    }

    public bool CanFly2() {
        return wayPoints[int_CurrentIndex].CanFly2();
    }

    public bool CanTriggerJiGuan() {
        return wayPoints[int_CurrentIndex].CanTriggerJiGuan();
    }
    public bool CanTriggerJiGuan2() {
        return wayPoints[int_CurrentIndex].CanTriggerJiGuan2();
    }

    public bool CanTriggerPortal() {
        return wayPoints[int_CurrentIndex].CanTriggerPortal();
    }
    public bool CanTriggerPortal2 () {
        return wayPoints[int_CurrentIndex].CanTriggerPortal2();
    }

    public bool CanGetEgg () {
        return wayPoints[int_CurrentIndex].CanGetEgg();
    }

    public bool CanEnterFallingStoneDoor () {
        return wayPoints[int_CurrentIndex].CanEnterFallingStoneDoor();
    }
    

    /// <summary>
    /// Unity's GetComponent gives null when the current cell has no GameEndlessCell.
    /// </summary>
    public GameEndlessCell GetGameLevelEgg () {
        return wayPoints[int_CurrentIndex].GetComponent<GameEndlessCell>();
    }


    /// <summary>
    /// True when the current cell offers any mechanism, portal, fly or pick-up; egg cells and
    /// falling-stone doors are not counted. The checks stop at the first true result.
    /// </summary>
    public bool CanGoPickUp() {
        if (CanTriggerJiGuan() || CanTriggerJiGuan2() || CanTriggerPortal() || CanTriggerPortal2() || CanFly() || CanFly2() || CanPickUp()) {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Moves int_CurrentIndex by the straight step for the current facing, then reports whether the
    /// new index is inside wayPoints and walkable. The index keeps its new value whatever is
    /// returned. Example: row width 3, index 4, facing Ahead gives 4 + 3 = 7, so the result is
    /// wayPoints[7].CanWalk().
    /// </summary>
    public bool CanGoStraight() {
        CheckGoStraightDirection();
        int_CurrentIndex += int_GoStaightPlus;
        if (int_CurrentIndex >= wayPoints.Length || int_CurrentIndex < 0) {
            return false;
        }
        if (wayPoints[int_CurrentIndex].CanWalk()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Maps MD.characterFaceDirection to an index step. Ahead is +row width and Back is -row width
    /// in both layouts, but the column signs are mirrored: Right and Left are +1 and -1 on Endless
    /// maps above Easy, and -1 and +1 elsewhere. A direction not listed keeps the previous step.
    /// </summary>
    void CheckGoStraightDirection() {
        if (MD.gameModel == AllEnum.GameModel.Endless && MD.gameLevel != AllEnum.GameLevel.Easy) {
            switch (MD.characterFaceDirection) {
                case AllEnum.GameCharacterFaceDirection.Ahead:
                    int_GoStaightPlus = int_LevelGirdPlus;
                    break;
                case AllEnum.GameCharacterFaceDirection.Right:
                    int_GoStaightPlus = 1;
                    break;
                case AllEnum.GameCharacterFaceDirection.Back:
                    int_GoStaightPlus = -int_LevelGirdPlus;
                    break;
                case AllEnum.GameCharacterFaceDirection.Left:
                    int_GoStaightPlus = -1;
                    break;
                default:
                    break;
            }
        } else {
            switch (MD.characterFaceDirection) {
                case AllEnum.GameCharacterFaceDirection.Ahead:
                    int_GoStaightPlus = int_LevelGirdPlus;
                    break;
                case AllEnum.GameCharacterFaceDirection.Right:
                    int_GoStaightPlus = -1;
                    break;
                case AllEnum.GameCharacterFaceDirection.Back:
                    int_GoStaightPlus = -int_LevelGirdPlus;
                    break;
                case AllEnum.GameCharacterFaceDirection.Left:
                    int_GoStaightPlus = 1;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Works like CanGoStraight with the left step, so the index also stays moved when false is
    /// returned. Example in the non-endless layout: index 4, facing Ahead, left step +1 gives 5.
    /// </summary>
    public bool CanGoLeft() {
        CheckGoLeftDirection();
        int_CurrentIndex += int_GoLeftPlus;
        if (int_CurrentIndex >= wayPoints.Length || int_CurrentIndex < 0) {
            return false;
        }
        if (wayPoints[int_CurrentIndex].CanWalk()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A left move steps to the cell the character would reach after a quarter turn left. Ahead
    /// uses the Left column step, Right uses +row width, Back uses the Right column step and Left
    /// uses -row width, with column signs mirrored as in CheckGoStraightDirection.
    /// </summary>
    void CheckGoLeftDirection() {
        if (MD.gameModel == AllEnum.GameModel.Endless && MD.gameLevel != AllEnum.GameLevel.Easy) {
            switch (MD.characterFaceDirection) {
                case AllEnum.GameCharacterFaceDirection.Ahead:
                    int_GoLeftPlus = -1;
                    break;
                case AllEnum.GameCharacterFaceDirection.Right:
                    int_GoLeftPlus = int_LevelGirdPlus;
                    break;
                case AllEnum.GameCharacterFaceDirection.Back:
                    int_GoLeftPlus = 1;
                    break;
                case AllEnum.GameCharacterFaceDirection.Left:
                    int_GoLeftPlus = -int_LevelGirdPlus;
                    break;
                default:
                    break;
            }
        } else {
            switch (MD.characterFaceDirection) {
                case AllEnum.GameCharacterFaceDirection.Ahead:
                    int_GoLeftPlus = 1;
                    break;
                case AllEnum.GameCharacterFaceDirection.Right:
                    int_GoLeftPlus = int_LevelGirdPlus;
                    break;
                case AllEnum.GameCharacterFaceDirection.Back:
                    int_GoLeftPlus = -1;
                    break;
                case AllEnum.GameCharacterFaceDirection.Left:
                    int_GoLeftPlus = -int_LevelGirdPlus;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Works like CanGoStraight with the right step. Example in the Endless-above-Easy layout:
    /// index 4, facing Ahead, right step +1 gives 5.
    /// </summary>
    public bool CanGoRight() {
        CheckGoRightDirection();
        int_CurrentIndex += int_GoRightPlus;
        if (int_CurrentIndex >= wayPoints.Length || int_CurrentIndex < 0) {
            return false;
        }
        if (wayPoints[int_CurrentIndex].CanWalk()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Mirror of CheckGoLeftDirection for a quarter turn right. Ahead takes the Right column step,
    /// Right takes -row width, Back takes the Left column step and Left takes +row width.
    /// </summary>
    void CheckGoRightDirection() {
        if (MD.gameModel == AllEnum.GameModel.Endless && MD.gameLevel != AllEnum.GameLevel.Easy) {
            switch (MD.characterFaceDirection) {
                case AllEnum.GameCharacterFaceDirection.Ahead:
                    int_GoRightPlus = 1;
                    break;
                case AllEnum.GameCharacterFaceDirection.Right:
                    int_GoRightPlus = -int_LevelGirdPlus;
                    break;
                case AllEnum.GameCharacterFaceDirection.Back:
                    int_GoRightPlus = -1;

                    break;
                case AllEnum.GameCharacterFaceDirection.Left:
                    int_GoRightPlus = int_LevelGirdPlus;
                    break;
                default:
                    break;
            }
        } else {
            switch (MD.characterFaceDirection) {
                case AllEnum.GameCharacterFaceDirection.Ahead:
                    int_GoRightPlus = -1;
                    break;
                case AllEnum.GameCharacterFaceDirection.Right:
                    int_GoRightPlus = -int_LevelGirdPlus;
                    break;
                case AllEnum.GameCharacterFaceDirection.Back:
                    int_GoRightPlus =1;
                    
                    break;
                case AllEnum.GameCharacterFaceDirection.Left:
                    int_GoRightPlus = int_LevelGirdPlus;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Normal mode and Endless above Easy toggle the single grid object, while Endless Easy and
    /// Random toggle each generated cell's grid. HideLevelWayGrids follows the same split.
    /// </summary>
    public void ShowLevelWayGrids() {
        switch (MD.gameModel) {
            case AllEnum.GameModel.Normal:
                go_WayGrids.SetActive(true);
                break;
            case AllEnum.GameModel.Endless:
                if (MD.gameLevel == AllEnum.GameLevel.Easy) {
                    ShowWayPointsGrid_Endless();
                } else {
                    go_WayGrids.SetActive(true);
                }
                break;
            case AllEnum.GameModel.Random:
                ShowWayPointsGrid_Endless();
                break;
            default:
                break;
        }
    }

    public void HideLevelWayGrids() {
        switch (MD.gameModel) {
            case AllEnum.GameModel.Normal:
                go_WayGrids.SetActive(false);
                break;
            case AllEnum.GameModel.Endless:
                if (MD.gameLevel == AllEnum.GameLevel.Easy) {
                    HideWayPointsGrid_Endless();
                } else {
                    go_WayGrids.SetActive(false);
                }
                break;
            case AllEnum.GameModel.Random:
                HideWayPointsGrid_Endless();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Random mode has no pick-up to show; ShowBoxLighting and PickUp skip it in the same way.
    /// </summary>
    public void ShowPickUp() {
        switch (MD.gameModel) {
            case AllEnum.GameModel.Normal:
                levelPickUp.ShowPickUp();
                break;
            case AllEnum.GameModel.Endless:
                    levelPickUp.ShowPickUp();
                break;
            case AllEnum.GameModel.Random:
                break;
            default:
                break;
        }
    }

    public void ShowBoxLighting() {
        switch (MD.gameModel) {
            case AllEnum.GameModel.Normal:
                levelPickUp.ShowParticleLighting();
                break;
            case AllEnum.GameModel.Endless:
                levelPickUp.ShowParticleLighting();
                break;
            case AllEnum.GameModel.Random:
                break;
            default:
                break;
        }
    }

    public void PickUp() {
        switch (MD.gameModel) {
            case AllEnum.GameModel.Normal:
                levelPickUp.PickUp();
                break;
            case AllEnum.GameModel.Endless:
                levelPickUp.PickUp();
                break;
            case AllEnum.GameModel.Random:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Element 0 of levelJiGuan serves the plain query and trigger, and element 1 serves the
    /// methods ending in 2; levelFly and levelPortal are paired the same way.
    /// </summary>
    public void TriggerJiGuan() {
        levelJiGuan[0].TriggerJiGuan();
    }
    public void TriggerJiGuan2() {
        levelJiGuan[1].TriggerJiGuan();
    }


    /// <summary>
    /// Sets the current cell to the fly target before the flight starts, and stores the flight's
    /// duration in MD.currentJiGuanFlyWaitTime.
    /// </summary>
    public void TriggerFly() {
        int_CurrentIndex = levelFly[0].GetTargtIndex();
        levelFly[0].TriggerFly();
        MD.currentJiGuanFlyWaitTime = levelFly[0].GetFlyTime();
    }
    public void TriggerFly2() {
        int_CurrentIndex = levelFly[1].GetTargtIndex();
        levelFly[1].TriggerFly();
        MD.currentJiGuanFlyWaitTime = levelFly[1].GetFlyTime();
    }
    /// <summary>
    /// As in TriggerFly, the current cell jumps to the portal's target index before the portal
    /// fires.
    /// </summary>
    public void TriggerPortal() {
        int_CurrentIndex = levelPortal[0].GetTarget_Index();
        levelPortal[0].TriggerPortal();
    }
    public void TriggerPortal2() {
        int_CurrentIndex = levelPortal[1].GetTarget_Index();
        levelPortal[1].TriggerPortal();
    }


    /// <summary>
    /// Swaps in another level's data and sets bool_IsFirstInGame so the next Reset plays the camera
    /// intro; it does not call Reset itself.
    /// </summary>
    public void InitData(GameLevelPickUp gameLevelPickUpData, ButterflysController butterflysControllerData, GameEndlessCell[] gameEndlessDatas, GameLevelWayPoint[] gameLevelWayPointDatas,int startPosIndex,int levelGridPlus) {
        bool_IsFirstInGame = true;
        butterflysController = butterflysControllerData;
        levelPickUp = gameLevelPickUpData;
        gameEndlessCells = gameEndlessDatas;
        wayPoints = gameLevelWayPointDatas;
        int_StartPosIndex = startPosIndex;
        int_LevelGirdPlus = levelGridPlus;
    }

    /// <summary>
    /// Each generated cell shows its own grid, so gameEndlessCells must be set before this runs.
    /// </summary>
    public void ShowWayPointsGrid_Endless() {
        for (int i = 0; i < gameEndlessCells.Length;i++) {
            gameEndlessCells[i].ShowGrid();
        }
    }

    public void HideWayPointsGrid_Endless() {
        for (int i = 0; i < gameEndlessCells.Length; i++) {
            gameEndlessCells[i].HideGrid();
        }
    }



    /// <summary>
    /// Waits one frame, then calls Init with the stored references, so the fly and portal objects
    /// just created by SetJiGuanFlyPortal get the character, camera, material and final ViewSize.
    /// Only then is the game marked idle.
    /// </summary>
    IEnumerator InitGame() {
        yield return null;
        Init(tr_Character,camera_Main,CameraTransform,tr_Child,mat);
        MD.gameStatus = AllEnum.GameStatus.GameIdle;
    }

    #region 生成地图按钮按下后
    /// <summary>
    /// Replaces the mechanism, fly and portal arrays with the generated map's objects, in the map's
    /// order, and has each load its data. After this, indexes 0 and 1 in the Trigger methods refer
    /// to the new objects.
    /// </summary>
    public void SetJiGuanFlyPortal() {
        levelJiGuan = new GameLevelJiGuan[swapmap_EndLess.Instance.GetJiGuan().Length];
        levelFly = new GameLevelFly[swapmap_EndLess.Instance.GetFly().Length];
        levelPortal = new GameLevelPortal[swapmap_EndLess.Instance.GetPortal().Length];
        for (int i = 0; i < swapmap_EndLess.Instance.GetJiGuan().Length; i++) {
            levelJiGuan[i] = swapmap_EndLess.Instance.GetJiGuan()[i];
            levelJiGuan[i].SetJiGuanData();
        }
        for (int i = 0; i < swapmap_EndLess.Instance.GetFly().Length; i++) {
            levelFly[i] = swapmap_EndLess.Instance.GetFly()[i];
            levelFly[i].SetFlyData();
        }
        for (int i = 0; i < swapmap_EndLess.Instance.GetPortal().Length; i++) {
            levelPortal[i] = swapmap_EndLess.Instance.GetPortal()[i];
            levelPortal[i].SetPortalData();
        }
    }

    #endregion

    /// <summary>
    /// Loads a generated endless map into this controller and then calls Reset. The butterflies are
    /// placed at a fixed offset from the box, and the straight step starts at the map's row width.
    /// </summary>
    public void InitEndLessModel() {
        wayPoints = swapmap_EndLess.Instance.GetMapWayPoint();
        int_StartPosIndex = swapmap_EndLess.Instance.GetStartWayPointIndex();
        int_LevelGirdPlus = swapmap_EndLess.Instance.GetGoStraght_GridPlus();
        int_GoStaightPlus = swapmap_EndLess.Instance.GetGoStraght_GridPlus();
        rightWayCount = swapmap_EndLess.Instance.GetRightWayCount();
        boxPosition = swapmap_EndLess.Instance.GetBoxPostion();
        levelPickUp = swapmap_EndLess.Instance.GetPickUp();
        tr_Butterflys.position = boxPosition + new Vector3(0,-0.12f,-0.39f);
        CameraPos = swapmap_EndLess.Instance.GetCameraPostion();
        SetJiGuanFlyPortal();
        if (MD.gameLevel == AllEnum.GameLevel.Medium) {
            ViewSize = 35;
        } else {
            ViewSize = 50;
        }
        CameraPos = swapmap_EndLess.Instance.GetCameraPostion();
        // This overwrites the ViewSize chosen from MD.gameLevel just above, so the map's value is
        // the one Reset and Init use.
        ViewSize = swapmap_EndLess.Instance.GetCameraViewSize();

        Reset();
    }

    public void SetFirstInGameToTrue() {
        bool_IsFirstInGame = true;
    }

    /// <summary>
    /// Entry point after a map is generated, and the order matters. Falling-stone cells are bound
    /// first. The first-in-game flag is set next, so the Reset inside InitEndLessModel plays the
    /// intro. The Init coroutine comes last, so it sees the new fly and portal arrays.
    /// </summary>
    public void BindData() {
        BindRandomFallingStoneData();
        SetFirstInGameToTrue();
        InitEndLessModel();
        StartCoroutine(InitGame());
    }

    /// <summary>
    /// Clears earlier falling-stone cells, then registers the GameLevelWayPoint of each random-in
    /// position from index 1 onward, so element 0 is skipped. This path needs gameNormalSetRandom
    /// to be assigned.
    /// </summary>
    void BindRandomFallingStoneData() {
        gameNormalSetRandom.Reset();
        for (int i = 1; i < swapmap_EndLess.Instance.GetRandomInPosition().Count; i++) {
            gameNormalSetRandom.SetLevelWayPointsData(swapmap_EndLess.Instance.GetRandomInPosition()[i].GetComponent<GameLevelWayPoint>());
        }
    }
}
