/*
 * Holds three enums: UIType names the UI screens, GameType picks between two games, and
 * NetInfoType tags kinds of network info.
 */
using UnityEngine;

public class ALNOZOMsgEnum {

    /// <summary>
    /// UIBase turns these names into strings with ToString() and uses them as event keys, so
    /// renaming a member changes the key that every sender and listener must match.
    /// </summary>
    public enum UIType
    {
        UILogin,
        UIConnect,
        UIConnecting,
        UIConnectingFail,
        UIConnectingSuccess,
        UIShop,
        UIMain,
        UILevelSelect,
        UIGame,
        UIGamePause,
        UIGameWin,
        UIGameWin_FixVillage,
        UIWIFICheck,
        UIParentsSetting,
        UIExitGame,
        UIHelp,
        UITeaching,
        UIPassGame,
        UIWhatIsMagicStone,
        UIGameWinRandom,
        UIGameEndless,
        UIAchievement,
        UIGameWinEndless,
        UISetAge,
        UIRandomIn,
        UiRandomTeaching
    }

    public enum GameType
    {
        FirstGame,
        SecondGame
    }

    public enum NetInfoType
    {
        Game,
        Connect,
        GameWin,
        StoneNetInfo
    }
}
