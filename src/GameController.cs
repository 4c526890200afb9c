using UnityEngine;

public class GameController : MonoBehaviour
{
    private static GameController _Instance;

    public static GameController Instance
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

    public void ContinueCountDown()
    {
    }

    public void CunZhangSpeakingFixVillage()
    {
    }

    public void CunZhangSpeakingTeaching()
    {
    }

    public void GameEndPickUp()
    {
    }

    public void GameLose()
    {
    }

    public void GameLoseUI_To_GameUI()
    {
    }

    public void GameWin()
    {
    }

    public void GameWinFixVillageUI_ToGameUI()
    {
    }

    public void GameWinUI_To_GameUI()
    {
    }

    public void HideSpeakingFixVillage()
    {
    }

    public void HideSpeakingTeaching()
    {
    }

    public void LoadSource()
    {
    }

    public void MessageOperation_Stone_Update_UI()
    {
    }

    public void RecoverCunZhangSpeakingTeaching()
    {
    }

    public void Release()
    {
    }

    public void Reset()
    {
    }

    public void TriggerFly()
    {
    }

    public void TriggerFly2()
    {
    }

    public void TriggerJiGuan()
    {
    }

    public void TriggerJiGuan2()
    {
    }

    public void TriggerPortal()
    {
    }

    public void TriggerPortal2()
    {
    }

    public void ModelMove(int[] operations)
    {
    }
}
