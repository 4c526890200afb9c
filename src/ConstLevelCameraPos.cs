/*
 * Static camera settings for entering a level. They cover the normal-mode rotation offset, the
 * endless and random start pose relative to the map, the shared entry-animation offset for those
 * two modes, and a per-level position offset.
 */
using UnityEngine;

/// <summary>
/// 关卡相机的入场参数：相机从 目标位置+偏移 动画回到目标位置
/// </summary>
public class ConstLevelCameraPos
{
    //普通关卡入场时的旋转偏移
    public static Vector3 v3_LevelCameraRotParams = new Vector3(-10, 0, 0);

    //无尽模式（简单）相机相对地图的位置与角度
    public static Vector3 v3_EndlessCameraStartPosParams = new Vector3(0, 8, -6);
    public static Vector3 v3_EndlessCameraStartRotParams = new Vector3(50, 0, 0);

    //随机模式相机相对地图的位置与角度
    public static Vector3 v3_RandomCameraStartPosParams = new Vector3(0, 8, -6);
    public static Vector3 v3_RandomCameraStartRotParams = new Vector3(50, 0, 0);

    //无尽、随机模式入场动画的偏移
    public static Vector3 v3_RandomEndlessCameraAnimPosParams = new Vector3(0, 3, -3);
    public static Vector3 v3_RandomEndlessCameraAnimRotParams = new Vector3(-10, 0, 0);

    /// <summary>
    /// 普通关卡入场时的位置偏移：每章（15关）一个
    /// </summary>
    public static Vector3 GetLevelCameraPosParam(int levelIndex)
    {
        // Integer division raises the offset once per 15 levels: indices 0–14 give (0, 2, -2) and
        // 15–29 give (0, 3, -3).
        return new Vector3(0, 2 + levelIndex / 15, -2 - levelIndex / 15);
    }
}
