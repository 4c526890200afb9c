/*
 * Lets the player pick an age from 4 to 8. SetData enables button input and preselects btn_4. Each
 * age handler logs the chosen value to TalkingDataManager, stores it with
 * SaveLoadFileTool.SaveUserAgeData and then goes to the main screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISetAgeOperationManager : MonoBehaviour
{
    #region 功能按钮变量声明
    [SerializeField]
    private Button btn_4;
    #endregion

    //设置数据
    public void SetData()
    {
        EventSystemController.Instance.ActiviteBtns();
        btn_4.Select();
    }

    #region 功能函数
    //点击年龄按钮
    public void OnBtn4Click()
    {
        // Unlike the handlers on other screens, these age handlers neither turn off button input
        // nor play the click sound before leaving.
        TalkingDataManager.ClickBtn("玩家年龄", "4");

        // The age is saved before GoTo runs, so the main screen is reached only after the value is
        // stored.
        SaveLoadFileTool.SaveUserAgeData(4);
        UISetAge.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    //点击年龄按钮
    public void OnBtn5Click()
    {
        TalkingDataManager.ClickBtn("玩家年龄", "5");

        SaveLoadFileTool.SaveUserAgeData(5);
        UISetAge.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    //点击年龄按钮
    public void OnBtn6Click()
    {
        TalkingDataManager.ClickBtn("玩家年龄", "6");

        SaveLoadFileTool.SaveUserAgeData(6);
        UISetAge.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    //点击年龄按钮
    public void OnBtn7Click()
    {
        TalkingDataManager.ClickBtn("玩家年龄", "7");

        SaveLoadFileTool.SaveUserAgeData(7);
        UISetAge.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }

    //点击年龄按钮
    public void OnBtn8Click()
    {
        TalkingDataManager.ClickBtn("玩家年龄", "8");

        SaveLoadFileTool.SaveUserAgeData(8);
        UISetAge.Instance.GoTo(ALNOZOMsgEnum.UIType.UIMain);
    }
        
    #endregion
}
