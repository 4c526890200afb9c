/*
 * Plays out a player's list of move codes on the current level, step by step over time, and
 * settles win or loss. ModelMove starts IModelMove, which calls LightUpLED for each step.
 * LightUpLED runs CheckOperationType, which performs the move through CharacterGoStraight,
 * CharacterGoLeft, CharacterGoRight or CharacterPickUp. Those ask gameLevelController whether the
 * move is allowed, start an animation on gameCharacterController and set static MD flags;
 * IModelMove reads these to pick its wait and clears them before the next step. The Reset methods
 * choose and reset the level and character controllers before a new run.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core.Easing;

public class GameModelController : MonoBehaviour
{
    /// <summary>
    /// Receives the movement and animation calls; this class only decides which one to play and how
    /// long to wait for it.
    /// </summary>
    [SerializeField]
    private GameCharacterController gameCharacterController;

    /// <summary>
    /// Holds the per-level controllers and is consulted only in Normal mode, to pick
    /// gameLevelController by index.
    /// </summary>
    [SerializeField]
    private GameLevelsController gameLevelsController;
    /// <summary>
    /// The level that all checks and triggers go to. In Normal mode InitGameLevel replaces it with
    /// the controller for MD.gameLevelIndex; in other modes the inspector-assigned value stays in
    /// use.
    /// </summary>
    [SerializeField]
    private GameLevelController gameLevelController;

    /// <summary>
    /// 以开始无尽模式。
    /// </summary>
    public void StartEndlessModelGame()
    {
        // Binds data on whichever level controller is currently assigned; no level is picked by
        // index first.
        gameLevelController.BindData();
    }

    public void RestartPlay()
    {
        // Called first in Reset, Reset_Endless and Reset_Random, but last in GameLoseReset.
        gameCharacterController.RestartPlay();
    }

    /// <summary>
    /// levelIndex is used only in Normal mode; other modes keep the current controller and just
    /// restart play.
    /// </summary>
    private void InitGameLevel(int levelIndex)
    {
        if (MD.gameModel == AllEnum.GameModel.Normal)
        {
            gameLevelController = gameLevelsController.GetLevelController(levelIndex);
        }

        RestartPlay();
    }

    public void Reset()
    {
        // Order matters: SetGameLevel and InitGameLevel must run before the resets below, or Reset
        // would act on the previous level's controller. Example: going from level 2 to level 3 in
        // Normal mode swaps gameLevelController to level 3's before it is reset.
        if (MD.gameModel == AllEnum.GameModel.Normal)
        {
            gameLevelsController.SetGameLevel(MD.gameLevelIndex);
        }

        InitGameLevel(MD.gameLevelIndex);

        gameLevelController.Reset();
        gameCharacterController.Reset();
    }

    public void Reset_Endless()
    {
        // Unlike Reset, no level is reselected, so the current controller is reused as is.
        RestartPlay();

        gameLevelController.Reset();
        gameCharacterController.Reset();
    }

    public void Reset_Random()
    {
        //只要重玩肯定没有等级关卡
        RestartPlay();

        // Clears the random-mode egg counter so a replay starts from zero.
        MD.gameRandomEggCount = 0;

        gameLevelController.Reset();
        gameCharacterController.Reset();
    }

    /// <summary>
    /// 只有游戏暂停后回来才调用。
    /// </summary>
    public void ResetPauseAudio()
    {
        // Only level audio is touched; the character is left unchanged.
        gameLevelController.ResetAudio();
    }

    public void GameLoseReset()
    {
        // Level and character are reset first and RestartPlay comes last, the reverse of the other
        // reset methods.
        gameLevelController.Reset();
        gameCharacterController.Reset();
        RestartPlay();
    }

    public void TriggerJiGuan()
    {
        // The trigger methods here only forward to the current level controller, so they act on
        // whichever controller Reset last chose.
        gameLevelController.TriggerJiGuan();
    }

    public void TriggerJiGuan2()
    {
        gameLevelController.TriggerJiGuan2();
    }

    public void TriggerFly()
    {
        gameLevelController.TriggerFly();
    }

    public void TriggerFly2()
    {
        gameLevelController.TriggerFly2();
    }

    public void TriggerPortal()
    {
        gameLevelController.TriggerPortal();
    }
    public void TriggerPortal2()
    {
        gameLevelController.TriggerPortal2();
    }

    public void GetEgg()
    {
        // Fetches the level's egg object on each call, so it follows level changes.
        gameLevelController.GetGameLevelEgg().GetEgg();
    }

    //随机模式下正确路径触发放消失
    public void EnterFallingStoneDoor()
    {
        // The coroutine is started by its name as a string, so renaming IEnterFallingStoneDoor
        // breaks this call at run time instead of failing to compile.
        StartCoroutine("IEnterFallingStoneDoor");
    }

    private IEnumerator IEnterFallingStoneDoor()
    {
        // Waits for the length of the door animation that CharacterPickUp started, so the walk-in
        // finishes before the scene switches.
        yield return new WaitForSeconds(gameCharacterController.GetAnimTime("GoInDoor"));

        // Volume 0 mutes both ambient sounds before the scene load.
        AudioManager.Instance.PlayWaterSound(0);
        AudioManager.Instance.PlayAnimalSound(0);

        // Set before the load, so MD.gameModel already reads Random when the next scene starts.
        MD.gameModel = AllEnum.GameModel.Random;
        GameSceneController.LoadScene(GameSceneController.SceneType.MainGame_Random);
    }

    public void CharacterReadyGo()
    {
        ReadyGo();
    }

    public float GetAnimTime(string name)
    {
        // Length in seconds of the named character animation; IModelMove uses these lengths as its
        // per-step waits.
        return gameCharacterController.GetAnimTime(name);
    }

    public void GameLose_Character()
    {
        gameCharacterController.GameLose();
    }

    /// <summary>
    /// Number of moves in the level's correct path; ModelMove compares the operation count against
    /// it.
    /// </summary>
    public int GetCurrentLevelRightWayCount()
    {
        return gameLevelController.GetRightWayCount();
    }

    /// <summary>
    /// Returns whether the level allows a forward step. The MD flag set here tells IModelMove which
    /// animation to wait for: isCharacterCanPickUp means the climb to the pick-up,
    /// isCharacterCanGoStraight a plain walk. On failure no animation starts and both flags are
    /// cleared, so the coroutine waits nothing for this step and reports the loss through
    /// MD.gameLose.
    /// </summary>
    public bool CharacterGoStraight()
    {
        if (gameLevelController.CanGoStraight())
        {
            // A pick-up spot ahead takes priority over a plain walk, and the pick-up marker is
            // shown before the climb starts.
            if (gameLevelController.CanPickUp())
            {
                MD.isCharacterCanPickUp = true;
                // isCharacterCanGoStraight stays false, so IModelMove waits for the climb only and
                // not also for a walk.
                MD.isCharacterCanGoStraight = false;
                ShowPickUp();
                GoStraight_Upstaris();
            }
            else
            {
                MD.isCharacterCanGoStraight = true;
                MD.isCharacterCanPickUp = false;
                GoStraight();
            }

            return true;
        }
        else
        {
            MD.isCharacterCanGoStraight = false;
            MD.isCharacterCanPickUp = false;
            MD.gameLose = true;
            return false;
        }
    }

    /// <summary>
    /// Same contract as CharacterGoStraight, with two extra flags: isCharacterCanGoLeftPickUp adds
    /// a JumpLeft wait before the climb, and isCharacterCanGoLeftStraight waits JumpLeft plus Walk.
    /// The facing turns whether or not the move is allowed.
    /// </summary>
    public bool CharacterGoLeft()
    {
        if (gameLevelController.CanGoLeft())
        {
            if (gameLevelController.CanPickUp())
            {
                MD.isCharacterCanGoLeft = false;
                MD.isCharacterCanPickUp = true;

                MD.isCharacterCanGoLeftStraight = false;
                MD.isCharacterCanGoLeftPickUp = true;

                ShowPickUp();
                GoLeft_GoUpstaris();
            }
            else
            {
                MD.isCharacterCanGoLeft = false;
                MD.isCharacterCanPickUp = false;

                MD.isCharacterCanGoLeftPickUp = false;
                MD.isCharacterCanGoLeftStraight = true;

                GoLeft_Straight();
            }
            CharacterGoLeftChangeDirection();
            return true;
        }
        else
        {
            // Unlike the straight move, a refused left still plays GoLeft, and
            // isCharacterCanGoLeft marks that failed jump so IModelMove waits one JumpLeft before
            // reporting the loss.
            GoLeft();
            MD.isCharacterCanGoLeft = true;

            MD.isCharacterCanGoLeftStraight = false;
            MD.isCharacterCanGoLeftPickUp = false;

            MD.isCharacterCanPickUp = false;
            MD.gameLose = true;

            CharacterGoLeftChangeDirection();
            return false;
        }
    }

    //小人其实都没有转弯 .头的方向朝着人的
    private void CharacterGoLeftChangeDirection()
    {
        // Steps the facing one place backwards through the cycle Ahead(0), Right(1), Back(2),
        // Left(3), wrapping below zero. Example: Ahead is 0, minus 1 gives -1, which wraps to 3
        // and sets Left; Back (2) becomes 1, Right. The int cast expects the enum values to match
        // the case numbers in the switch.
        int direction = (int)MD.characterFaceDirection;
        {
            direction = direction - 1;
            if (direction < 0)
            {
                direction = 3;
            }

            switch (direction)
            {
                case 0:
                    MD.characterFaceDirection = AllEnum.GameCharacterFaceDirection.Ahead;
                    break;
                case 1:
                    MD.characterFaceDirection = AllEnum.GameCharacterFaceDirection.Right;
                    break;
                case 2:
                    MD.characterFaceDirection = AllEnum.GameCharacterFaceDirection.Back;

                    break;
                case 3:
                    MD.characterFaceDirection = AllEnum.GameCharacterFaceDirection.Left;
                    break;
            }
        }
    }

    private void ReadyGo()
    {
        gameCharacterController.ReadyGo();
    }

    private void GoStraight()
    {
        gameCharacterController.GoStraight();
    }
    private void GoStraight_Upstaris()
    {
        gameCharacterController.GoStraight_GoUpstaris();
    }

    private void GoLeft()
    {
        gameCharacterController.GoLeft();
    }
    private void GoLeft_Straight()
    {
        gameCharacterController.GoLeft_GoStraight();
    }
    private void GoLeft_GoUpstaris()
    {
        gameCharacterController.GoLeft_GoUpstaris();
    }

    private void GoRight()
    {
        gameCharacterController.GoRight();
    }
    private void GoRight_Straight()
    {
        gameCharacterController.GoRight_GoStraight();
    }

    private void GoRight_GoUpstaris()
    {
        gameCharacterController.GoRight_GoUpstaris();
    }

    /// <summary>
    /// Mirror of CharacterGoLeft with the right-hand flags: a refused right still plays GoRight and
    /// sets isCharacterCanGoRight so IModelMove waits one jump, MD.gameLose is set, and the facing
    /// turns either way.
    /// </summary>
    public bool CharacterGoRight()
    {
        if (gameLevelController.CanGoRight())
        {
            if (gameLevelController.CanPickUp())
            {
                MD.isCharacterCanGoRight = false;
                MD.isCharacterCanPickUp = true;

                MD.isCharacterCanGoRightStraight = false;
                MD.isCharacterCanGoRightPickUp = true;

                ShowPickUp();
                GoRight_GoUpstaris();
            }
            else
            {
                MD.isCharacterCanGoRight = false;
                MD.isCharacterCanPickUp = false;

                MD.isCharacterCanGoRightStraight = true;
                MD.isCharacterCanGoRightPickUp = false;

                GoRight_Straight();
            }
            CharacterGoRighChangeDirection();
            return true;
        }
        else
        {
            GoRight();
            MD.isCharacterCanGoRight = true;

            MD.isCharacterCanGoRightStraight = false;

            MD.isCharacterCanPickUp = false;
            MD.isCharacterCanGoRightPickUp = false;
            MD.gameLose = true;

            CharacterGoRighChangeDirection();
            return false;
        }
    }

    /// <summary>
    /// Steps the facing forward through Ahead(0), Right(1), Back(2), Left(3), wrapping past 3.
    /// Example: Left is 3, plus 1 gives 4, which wraps to 0 and sets Ahead.
    /// </summary>
    private void CharacterGoRighChangeDirection()
    {
        int direction = (int)MD.characterFaceDirection;
        {
            direction = direction + 1;
            if (direction > 3)
            {
                direction = 0;
            }

            switch (direction)
            {
                case 0:
                    MD.characterFaceDirection = AllEnum.GameCharacterFaceDirection.Ahead;
                    break;
                case 1:
                    MD.characterFaceDirection = AllEnum.GameCharacterFaceDirection.Right;
                    break;
                case 2:
                    MD.characterFaceDirection = AllEnum.GameCharacterFaceDirection.Back;
                    break;
                case 3:
                    MD.characterFaceDirection = AllEnum.GameCharacterFaceDirection.Left;
                    break;
            }
        }
    }

    /// <summary>
    /// 小人拾取。
    /// </summary>
    public bool CharacterPickUp()
    {
        // Checks run in a fixed priority and only the first match acts: mechanism, mechanism 2,
        // fly, fly 2, portal, portal 2, egg, falling-stone door, then the final pick-up. The
        // mechanism, fly and portal branches set the MD trigger flag that IModelMove turns into a
        // long wait, and leave the character idle. A tile that passes several checks is handled
        // only as the earliest one. When nothing matches, MD.gameLose is set and false is
        // returned, which LightUpLED shows as red.
        if (gameLevelController.CanTriggerJiGuan())
        {
            MD.isCharacterTriggerJiGuan = true;
            GameController.Instance.TriggerJiGuan();
            gameCharacterController.PlayIdleAnim();
        }
        else if (gameLevelController.CanTriggerJiGuan2())
        {
            MD.isCharacterTriggerJiGuan = true;
            GameController.Instance.TriggerJiGuan2();
            gameCharacterController.PlayIdleAnim();
        }
        else if (gameLevelController.CanFly())
        {
            MD.IsCharacterTriggerFly = true;
            GameController.Instance.TriggerFly();
            gameCharacterController.PlayIdleAnim();
        }
        else if (gameLevelController.CanFly2())
        {
            MD.IsCharacterTriggerFly = true;
            GameController.Instance.TriggerFly2();
            gameCharacterController.PlayIdleAnim();
        }
        else if (gameLevelController.CanTriggerPortal())
        {
            MD.IsCharacterTriggerPortal = true;
            GameController.Instance.TriggerPortal();
            gameCharacterController.PlayIdleAnim();
        }
        else if (gameLevelController.CanTriggerPortal2())
        {
            MD.IsCharacterTriggerPortal = true;
            GameController.Instance.TriggerPortal2();
            gameCharacterController.PlayIdleAnim();
        }
        else if (gameLevelController.CanGetEgg())
        {
            // Collecting an egg sets no MD flag, so IModelMove waits nothing for this step.
            gameCharacterController.PickUp();
            GetEgg();
        }
        else if (gameLevelController.CanEnterFallingStoneDoor())
        {
            // gameWin is set before the door coroutine starts, so the gameWin checks in IModelMove
            // end playback without GameLose while the scene change is pending.
            MD.gameWin = true;
            gameCharacterController.PlayGoInDoorAnim();
            EnterFallingStoneDoor();
        }
        else if (gameLevelController.CanPickUp())
        {
            // The winning move: gameWin is raised first so IModelMove sees the win, then a GameWin
            // message is broadcast and the end-game sequence runs before the pick-up animation.
            MD.gameWin = true;

            MsgSystemHandler.BroadCastNetMsg(new SolraLio.ALNOZOMsg(ALNOZOMsgEnum.NetInfoType.GameWin.ToString()));
            GameController.Instance.GameEndPickUp();
            gameCharacterController.PickUp();
        }
        else
        {
            MD.gameLose = true;

            return false;
        }

        return true;
    }

    public void HideLevelWayGrids()
    {
        gameLevelController.HideLevelWayGrids();
    }

    public void ShowPickUp()
    {
        gameLevelController.ShowPickUp();
    }

    public void ShowBoxLighting()
    {
        gameLevelController.ShowBoxLighting();
    }

    public void PickUp()
    {
        gameLevelController.PickUp();
    }

    public void ModelMove(int[] operations)
    {
        // The correct-path length is read once here and passed in, which fixes the branch
        // IModelMove takes. An empty array counts as shorter than any positive right-way count and
        // loses after no steps.
        MD.currentOperations = operations;
        //正确长度
        StartCoroutine(IModelMove(operations, GetCurrentLevelRightWayCount()));
    }

    /// <summary>
    /// Chooses one of three modes by comparing the length with rightWayCount. A shorter path loses
    /// unless its last played move sets MD.gameWin. An equal path must succeed at every step and
    /// end on Go_PickUp. A longer path plays at most six moves. Each step moves the character
    /// inside LightUpLED, waits for the animation that the MD flags describe, clears those flags
    /// and resets the LED. The flags must be cleared as they are read, or a later step would wait
    /// for an earlier step's animation.
    /// </summary>
    private IEnumerator IModelMove(int[] operations, int rightWayCount)
    {
        //不正确的操作路径
        if (operations.Length < rightWayCount)
        {
            //按这个操作执行顺序结算最后的结果
            for (int i = 0; i < operations.Length; ++i)
            {
                // LightUpLED performs the move itself, so this call sets the MD flags for this
                // step; everything below reads them.
                LightUpLED(i, operations);
                // Each trigger flag on its own gets its own wait: 0.9 s for a mechanism, 3.8 s
                // plus MD.currentJiGuanFlyWaitTime for fly, 6 s for a portal. Example: with only
                // IsCharacterTriggerFly set, just the middle test passes, so a fly wait time of
                // 1.2 gives 5.0 s. If two flags were set at once, none of the three tests would
                // pass and there would be no wait. All three flags are cleared afterwards.
                if (MD.isCharacterTriggerJiGuan || MD.IsCharacterTriggerFly || MD.IsCharacterTriggerPortal)
                {
                    if (!MD.IsCharacterTriggerFly && !MD.IsCharacterTriggerPortal)
                    {
                        yield return new WaitForSeconds(0.9f);
                    }

                    if (!MD.isCharacterTriggerJiGuan && !MD.IsCharacterTriggerPortal)
                    {
                        yield return new WaitForSeconds(3.8f + MD.currentJiGuanFlyWaitTime);
                    }

                    if (!MD.isCharacterTriggerJiGuan && !MD.IsCharacterTriggerFly)
                    {
                        yield return new WaitForSeconds(6f);//前面有多远就多长时间
                    }

                    MD.isCharacterTriggerJiGuan = false;
                    MD.IsCharacterTriggerFly = false;
                    MD.IsCharacterTriggerPortal = false;
                }
                else if (i == operations.Length - 1)
                {
                    // Pick-up waits: a turning pick-up waits JumpLeft and then GoUpstaris, while a
                    // straight pick-up waits only GoUpstaris.
                    if (MD.isCharacterCanPickUp)
                    {
                        MD.isCharacterCanPickUp = false;

                        if (MD.isCharacterCanGoLeftPickUp || MD.isCharacterCanGoRightPickUp)
                        {
                            MD.isCharacterCanGoLeftPickUp = false;
                            MD.isCharacterCanGoRightPickUp = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                        }

                        yield return new WaitForSeconds(GetAnimTime("GoUpstaris"));
                    }
                    else
                    {
                        // Plain moves: Walk for straight, JumpLeft for a left or right jump, and
                        // JumpLeft plus Walk for a turn followed by a step; right-hand moves are
                        // also timed with the JumpLeft length.
                        if (MD.isCharacterCanGoStraight)
                        {
                            MD.isCharacterCanGoStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("Walk"));
                        }

                        if (MD.isCharacterCanGoLeft || MD.isCharacterCanGoRight)
                        {
                            MD.isCharacterCanGoLeft = false;
                            MD.isCharacterCanGoRight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                        }

                        if (MD.isCharacterCanGoLeftStraight || MD.isCharacterCanGoRightStraight)
                        {
                            MD.isCharacterCanGoLeftStraight = false;
                            MD.isCharacterCanGoRightStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft") + GetAnimTime("Walk"));
                        }
                    }

                    if (MD.gameWin)
                    {
                        yield break;
                    }
                    else
                    {
                        // GameLose is called before the one-second pause, and the LED is reset
                        // only after it.
                        GameController.Instance.GameLose();

                        yield return GlobalVariable.WaitForOneSeconds;
                        LEDToNormal(i, operations);

                        yield break;
                    }
                }
                else
                {
                    // Same waits as the last-step case, but here only gameLose stops playback; a
                    // step that neither fails nor wins lets the next move run.
                    if (MD.isCharacterCanPickUp)
                    {
                        MD.isCharacterCanPickUp = false;

                        if (MD.isCharacterCanGoLeftPickUp || MD.isCharacterCanGoRightPickUp)
                        {
                            MD.isCharacterCanGoLeftPickUp = false;
                            MD.isCharacterCanGoRightPickUp = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                        }

                        yield return new WaitForSeconds(GetAnimTime("GoUpstaris"));
                    }
                    else
                    {
                        if (MD.isCharacterCanGoStraight)
                        {
                            MD.isCharacterCanGoStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("Walk"));
                        }

                        if (MD.isCharacterCanGoLeft || MD.isCharacterCanGoRight)
                        {
                            MD.isCharacterCanGoLeft = false;
                            MD.isCharacterCanGoRight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                        }

                        if (MD.isCharacterCanGoLeftStraight || MD.isCharacterCanGoRightStraight)
                        {
                            MD.isCharacterCanGoLeftStraight = false;
                            MD.isCharacterCanGoRightStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft") + GetAnimTime("Walk"));
                        }
                    }

                    if (MD.gameLose)
                    {
                        GameController.Instance.GameLose();

                        yield return GlobalVariable.WaitForOneSeconds;
                        LEDToNormal(i, operations);

                        yield break;
                    }
                }

                // Reached after a trigger step or a successful non-final step; turns this step's
                // LED off before the next one lights.
                LEDToNormal(i, operations);
            }

            // Only a last step that triggered a mechanism, fly or portal gets here, and it has not
            // won either.
            GameController.Instance.GameLose();

            yield return GlobalVariable.WaitForOneSeconds;

            yield break;
        }
        else if (operations.Length == rightWayCount) //正确路径
        {
            // Exact length: every step has to succeed, and the last one has to be the pick-up.
            for (int i = 0; i < rightWayCount; ++i)
            {
                LightUpLED(i, operations);

                //当有机关的时候 判断
                if (MD.isCharacterTriggerJiGuan || MD.IsCharacterTriggerFly || MD.IsCharacterTriggerPortal)
                {
                    // Same trigger waits as in the shorter path. On a trigger step the gameLose
                    // and last-step checks below are skipped, so a trigger on the final move
                    // bypasses the Go_PickUp test and ends at the way-grid display.
                    if (!MD.IsCharacterTriggerFly && !MD.IsCharacterTriggerPortal)
                    {
                        yield return new WaitForSeconds(0.9f);
                    }

                    if (!MD.isCharacterTriggerJiGuan && !MD.IsCharacterTriggerPortal)
                    {
                        yield return new WaitForSeconds(3.8f + MD.currentJiGuanFlyWaitTime);
                    }

                    if (!MD.isCharacterTriggerJiGuan && !MD.IsCharacterTriggerFly)
                    {
                        yield return new WaitForSeconds(6f);//前面有多远就多长时间
                    }

                    MD.isCharacterTriggerJiGuan = false;
                    MD.IsCharacterTriggerFly = false;
                    MD.IsCharacterTriggerPortal = false;
                }
                else
                {
                    // A failed move still waits for whatever animation it started, such as a
                    // refused left or right jump, before GameLose.
                    if (MD.gameLose)
                    {
                        if (MD.isCharacterCanPickUp)
                        {
                            MD.isCharacterCanPickUp = false;

                            if (MD.isCharacterCanGoLeftPickUp || MD.isCharacterCanGoRightPickUp)
                            {
                                MD.isCharacterCanGoLeftPickUp = false;
                                MD.isCharacterCanGoRightPickUp = false;
                                yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                            }

                            yield return new WaitForSeconds(GetAnimTime("GoUpstaris"));
                        }
                        else
                        {
                            if (MD.isCharacterCanGoStraight)
                            {
                                MD.isCharacterCanGoStraight = false;
                                yield return new WaitForSeconds(GetAnimTime("Walk"));
                            }

                            if (MD.isCharacterCanGoLeft || MD.isCharacterCanGoRight)
                            {
                                MD.isCharacterCanGoLeft = false;
                                MD.isCharacterCanGoRight = false;
                                yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                            }

                            if (MD.isCharacterCanGoLeftStraight || MD.isCharacterCanGoRightStraight)
                            {
                                MD.isCharacterCanGoLeftStraight = false;
                                MD.isCharacterCanGoRightStraight = false;
                                yield return new WaitForSeconds(GetAnimTime("JumpLeft") + GetAnimTime("Walk"));
                            }
                        }


                        GameController.Instance.GameLose();

                        yield return GlobalVariable.WaitForOneSeconds;
                        LEDToNormal(i, operations);

                        yield break;
                    }
                    else
                    {
                        // Successful step: move flags are waited on and cleared first, then
                        // pick-up flags. Each move sets flags in only one of these groups, so only
                        // that group's waits apply.
                        if (MD.isCharacterCanGoStraight)
                        {
                            MD.isCharacterCanGoStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("Walk"));
                        }

                        if (MD.isCharacterCanGoLeft || MD.isCharacterCanGoRight)
                        {
                            MD.isCharacterCanGoLeft = false;
                            MD.isCharacterCanGoRight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                        }

                        if (MD.isCharacterCanGoLeftStraight || MD.isCharacterCanGoRightStraight)
                        {
                            MD.isCharacterCanGoLeftStraight = false;
                            MD.isCharacterCanGoRightStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft") + GetAnimTime("Walk"));
                        }

                        if (MD.isCharacterCanPickUp)
                        {
                            MD.isCharacterCanPickUp = false;

                            if (MD.isCharacterCanGoLeftPickUp || MD.isCharacterCanGoRightPickUp)
                            {
                                MD.isCharacterCanGoLeftPickUp = false;
                                MD.isCharacterCanGoRightPickUp = false;
                                yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                            }

                            yield return new WaitForSeconds(GetAnimTime("GoUpstaris"));
                        }
                    }

                    // Example: with rightWayCount 4 this runs at i = 3, and the moves Straight,
                    // Left, Straight, PickUp pass because operations[3] is Go_PickUp.
                    if (i == rightWayCount - 1) //最后一步，执行剪彩.
                    {
                        // A path of the correct length still loses unless its final move is the pick-up.
                        if (operations[i] != (int)AllEnum.GameMoveType.Go_PickUp)
                        {
                            GameController.Instance.GameLose();

                            yield return GlobalVariable.WaitForOneSeconds;
                            LEDToNormal(i, operations);

                            yield break;
                        }
                        else
                        {
                            // After this pause the loop ends and control reaches the final check,
                            // which shows the way grids only if the pick-up did not set gameWin.
                            yield return GlobalVariable.WaitForOneSeconds;
                        }
                    }
                }

                LEDToNormal(i, operations);
            }
        }
        else
        {
            // Only the first min(Length, 6) moves are played. Example: 9 moves with rightWayCount
            // 5 play 6; 4 moves with rightWayCount 3 play all 4.
            int operationLength = 0;

            if (operations.Length >= 6)
            {
                operationLength = 6;
            }
            else
            {
                operationLength = operations.Length;
            }

            for (int i = 0; i < operationLength; ++i)
            {
                // A win from the previous step ends playback at once, without GameLose and without
                // lighting this step.
                if (MD.gameWin)
                {
                    yield break;
                }

                LightUpLED(i, operations);


                // A failed step waits for the animation it started, then loses.
                if (MD.gameLose)
                {
                    if (MD.isCharacterCanPickUp)
                    {
                        MD.isCharacterCanPickUp = false;

                        if (MD.isCharacterCanGoLeftPickUp || MD.isCharacterCanGoRightPickUp)
                        {
                            MD.isCharacterCanGoLeftPickUp = false;
                            MD.isCharacterCanGoRightPickUp = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                        }

                        yield return new WaitForSeconds(GetAnimTime("GoUpstaris"));
                    }
                    else
                    {
                        if (MD.isCharacterCanGoStraight)
                        {
                            MD.isCharacterCanGoStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("Walk"));
                        }

                        if (MD.isCharacterCanGoLeft || MD.isCharacterCanGoRight)
                        {
                            MD.isCharacterCanGoLeft = false;
                            MD.isCharacterCanGoRight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                        }

                        if (MD.isCharacterCanGoLeftStraight || MD.isCharacterCanGoRightStraight)
                        {
                            MD.isCharacterCanGoLeftStraight = false;
                            MD.isCharacterCanGoRightStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft") + GetAnimTime("Walk"));
                        }
                    }

                    GameController.Instance.GameLose();

                    yield return GlobalVariable.WaitForOneSeconds;
                    LEDToNormal(i, operations);

                    yield break;
                }

                //当有机关的时候 判断
                    if (MD.isCharacterTriggerJiGuan || MD.IsCharacterTriggerFly || MD.IsCharacterTriggerPortal)
                    {
                        // Trigger waits as in the other paths, cleared afterwards so the next step
                        // starts without them.
                        if (!MD.IsCharacterTriggerFly && !MD.IsCharacterTriggerPortal)
                        {
                            yield return new WaitForSeconds(0.9f);
                        }

                        if (!MD.isCharacterTriggerJiGuan && !MD.IsCharacterTriggerPortal)
                        {
                            yield return new WaitForSeconds(3.8f + MD.currentJiGuanFlyWaitTime);
                        }

                        if (!MD.isCharacterTriggerJiGuan && !MD.IsCharacterTriggerFly)
                        {
                            yield return new WaitForSeconds(6f);//前面有多远就多长时间
                        }

                        MD.isCharacterTriggerJiGuan = false;
                        MD.IsCharacterTriggerFly = false;
                        MD.IsCharacterTriggerPortal = false;
                    }
                    else if (MD.isCharacterCanPickUp)
                    {
                        MD.isCharacterCanPickUp = false;

                        if (MD.isCharacterCanGoLeftPickUp || MD.isCharacterCanGoRightPickUp)
                        {
                            MD.isCharacterCanGoLeftPickUp = false;
                            MD.isCharacterCanGoRightPickUp = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                        }

                        yield return new WaitForSeconds(GetAnimTime("GoUpstaris"));
                    }
                    else
                    {
                        if (MD.isCharacterCanGoStraight)
                        {
                            MD.isCharacterCanGoStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("Walk"));
                        }

                        if (MD.isCharacterCanGoLeft || MD.isCharacterCanGoRight)
                        {
                            MD.isCharacterCanGoLeft = false;
                            MD.isCharacterCanGoRight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft"));
                        }

                        if (MD.isCharacterCanGoLeftStraight || MD.isCharacterCanGoRightStraight)
                        {
                            MD.isCharacterCanGoLeftStraight = false;
                            MD.isCharacterCanGoRightStraight = false;
                            yield return new WaitForSeconds(GetAnimTime("JumpLeft") + GetAnimTime("Walk"));
                        }
                    }

                // A pick-up at the right-way index ends the run early, without GameLose.
                if (i == rightWayCount - 1 && operations[i] == (int)AllEnum.GameMoveType.Go_PickUp) //最后一步剪彩
                {
                    // yield break leaves the whole coroutine, so neither the after-loop test nor
                    // the way-grid display runs.
                    yield return GlobalVariable.WaitForOneSeconds;
                    LEDToNormal(i, operations);

                    yield break;
                }

                LEDToNormal(i, operations);
            }

            //最后一步不LED照明。
            if (operations[operationLength - 1] != (int)AllEnum.GameMoveType.Go_PickUp)
            {
                // Tests the last played move, not the array's last: with 8 moves this reads
                // operations[5]. A final Go_PickUp that did not win falls through to the way-grid
                // display instead.
                GameController.Instance.GameLose();

                yield return GlobalVariable.WaitForOneSeconds;

                yield break;
            }
        }

        //最后一步如果不是拾取技能则
        if (!MD.gameWin)
        {
            // Reached only from the equal-length path, or from a longer path whose last played
            // move is Go_PickUp; the shorter path always exits before this.
            gameLevelController.ShowLevelWayGrids();
        }
    }

    private void LightUpLED(int i, int[] operations)
    {
        // CheckOperationType actually moves the character, so lighting a step also executes it,
        // and calling this twice runs the move twice. Green means the move was allowed.
        if (CheckOperationType(operations[i]))
        {
            // The LED index is one-based while the on-screen arrow index is zero-based: step 0
            // lights LED 1 and arrow 0.
            StoneNetMessageController.Instance.LightUpGreenLED(i + 1);
            UIGame.Instance.SetArrowToGreen(i);
        }
        else
        {
            StoneNetMessageController.Instance.LightUpRedLED(i + 1);
            UIGame.Instance.SetArrowToRed(i);
        }
    }

    private void LEDToNormal(int i, int[] operations)
    {
        // Restores the arrow to the icon of its move code; LightOffLED is given no step index.
        UIGame.Instance.SetArrowToNormal(i, operations[i]);
        StoneNetMessageController.Instance.LightOffLED();
    }

    private bool CheckOperationType(int operationType)
    {
        // All three straight colour codes perform the same forward move. A code that matches no
        // case returns false without moving or setting any MD flag, so the arrow turns red but
        // MD.gameLose is not raised.
        switch (operationType)
        {
            case (int)AllEnum.GameMoveType.Go_Straight_Color1:
                return CharacterGoStraight();
            case (int)AllEnum.GameMoveType.Go_Straight_Color2:
                return CharacterGoStraight();
            case (int)AllEnum.GameMoveType.Go_Straight_Color3:
                return CharacterGoStraight();
            case (int)AllEnum.GameMoveType.Go_Left:
                return CharacterGoLeft();
            case (int)AllEnum.GameMoveType.Go_Right:
                return CharacterGoRight();
            case (int)AllEnum.GameMoveType.Go_PickUp:
                return CharacterPickUp();
        }

        return false;
    }
}
