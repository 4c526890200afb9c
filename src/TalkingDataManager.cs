using System.Collections.Generic;
using UnityEngine;
using TD;

/// <summary>
/// 玩家数量统计方式: 
/// 1.不传设备ID  2. 通过设备ID添加用户
/// </summary>
public class TalkingDataManager : MonoBehaviour {

    private TDGAAccount account;

	void Start () {
        InitSDK();
        // The SDK must be started before the account is set.
        AddUserAmount();
    }

    /// <summary>
    /// 1.配置APPId和渠道
    /// </summary>
    private void InitSDK()
    {
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "官方渠道");
    }

    /// <summary>
    /// 2.玩家数量统计方式 由于无法获取手机唯一的设备号 所以通过匿名方式传递设备号
    /// </summary>
    private void AddUserAmount()
    {
        account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        account.SetAccountType(AccountType.ANONYMOUS);
    }

    #region 关卡通打点

    /// <summary>
    /// 关卡开始
    /// </summary>
    /// <param name="level">关卡号</param>
    public static void BeginGameLevel(string level)
    {
        TDGAMission.OnBegin("第" + level + "关");
    }

    /// <summary>
    /// 关卡完成
    /// </summary>
    /// <param name="level">关卡号</param>
    /// <param name="starCount">魔力石数量</param>
    /// <param name="useTime">总计使用时间</param>
    public static void CompletedGameLevel(string level, string starCount, string useTime)
    {
        TDGAMission.OnCompleted("第" + level + "关");
    }

    /// <summary>
    /// 关卡失败
    /// </summary>
    /// <param name="level">关卡号</param>
    /// <param name="cause">原因</param>
    public static void FailedGameLevel(string level, string cause)
    {
        TDGAMission.OnFailed("第" + level + "关", cause);
    }

    #endregion

    #region 立即按钮统计

    /// <summary>
    /// 按钮点击统计
    /// </summary>
    /// <param name="actionId">按钮分类</param>
    /// <param name="btnType">按钮类型 启动游戏 NewDay 升级凡学家 LV2...</param>
    public static void ClickBtn(string actionId,string btnType )
    {
        //createtime 后台自带统计时间
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add(actionId, btnType);
        TalkingDataGA.OnEvent("action_id", dic);
    }

    #endregion
}
