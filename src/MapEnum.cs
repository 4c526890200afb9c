/// <summary>
/// Cell kinds for map data. The numeric values may be stored, so they should not be renumbered.
/// </summary>
public class MapEnum
{
    /// <summary>
    /// 地图类型
    /// </summary>
    public enum MapType
    {
        Null = 0,//啥也没有
        Plat = 1,//平台
        Obstacles = 2,//障碍物
        Destination = 3,//目的地


        //Trigger和Switch在游戏中实际上是一个结合控制元件
        JiGuan = 4,//机关
        Trigger = 5,//Trigger

        JiGuanAndTrigger = 6,//同时设置了机关和Trigger

        JiGuanAndDestination = 7,//机关相关，如果不按按钮，颜色就是灰色的，虽然在测试模式下可以通
        Balloon = 8,//气球
        BalloonAndJiGuan = 9,//气球相关
        Target = 10,//目标
        TargetAndPlat = 11,//目标位置是垫子
        PortalIn = 12,//传送门
        JiGuanAndPortalIn = 13,//机关类型的传送门
        PortalOut = 14,//传送门出口

        /// <summary>
        /// 冲突
        /// </summary>
        PortalOutAndPlat = 15,//首先设置的是传送门，然后又放了一块垫子上去，会引起冲突
        /// <summary>
        /// Marks a cell whose combination of kinds is not allowed.
        /// </summary>
        Conflict = 100
    }
    /// <summary>
    /// 游戏难度
    /// </summary>
    public enum GameDifficult
    {
        Simple,//简单的
        Medium,//中等的
        Hard,//超难的
    }

    public enum PauseType
    {
        Fanally,//走一步等一步
        Trigger,
        Balloon,
        Portal
    }
}
