/*
 * Holds the enums shared across the game for scene, mode, difficulty, play state, waypoint kinds,
 * move commands, and the character's stance and facing.
 */
using UnityEngine;

public class AllEnum {
    //枚举游戏的每个场景（场景设计器中给每个场景设置相应的序号）
    public enum GameScene
    {
        /// <summary>
        /// These member names are the same as the scene name strings GameSceneController uses,
        /// including Loading.
        /// </summary>
        MainUI,
        Loading,
        MainGame,
        MainGame_Endless,
        MainGame_Random
    }

    public enum GameModel
    {
        Normal,
        Endless,
        Random,
        Test
    }

    public enum GameLevel
    {
        Easy,
        Medium,
        Hard
    }

    //游戏进行的状态
    public enum GameStatus
    {
        GameIdle,
        GamePlaying,
        GameEnd,
        GameNull
    }
    public enum GameWayPointType
    {
        CanWalk,
        CanNotWalk
    }

    public enum GameWayPointCanWalkType
    {
        Walk,
        Jump,
        JiGuan,
        JiGuan2,
        Fly,
        Fly2,
        Poratl,
        Portal2,
        Egg,
        FallingStoneDoor
    }

    public enum GameMoveType
    {
        /// <summary>
        /// Numbering starts at 3, so Go_Straight_Color1 is 3, Go_Left 6, Go_Right 7 and Go_PickUp
        /// 8. MD.IsActionCompleted compares raw ints against (int)Go_PickUp, so these values must
        /// stay fixed.
        /// </summary>
        Go_Straight_Color1=3,
        Go_Straight_Color2,
        Go_Straight_Color3,
        Go_Left,
        Go_Right,
        Go_PickUp
    }

    public enum GameCharacterStatus
    {
        Flat,
        Upstaris
    }

    public enum GameCharacterFaceDirection
    {
        Ahead,
        Right,
        Back,
        Left
    }
}
