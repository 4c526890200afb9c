/*
 * Switches a mechanism and the way points it controls between two states: Reset plays Idle and
 * blocks them, and TriggerJiGuan plays Trigger and opens them.
 */
using UnityEngine;

/// <summary>
/// 机关：触发后打开通路（所控制的格子变为可行走）
/// </summary>
public class GameLevelJiGuan : MonoBehaviour
{
    [SerializeField]
    private Animation anim_JiGuan;
    //机关打开的格子
    [SerializeField]
    private GameLevelWayPoint[] wayPoints_Open;

    public void Reset()
    {
        anim_JiGuan.Play("Idle");
        // Only wayPointType changes; each cell's canWalkType is left as it was.
        for (int i = 0; i < wayPoints_Open.Length; i++)
        {
            wayPoints_Open[i].SetWayPointType(AllEnum.GameWayPointType.CanNotWalk);
        }
    }

    /// <summary>
    /// 生成的地图中，机关的状态回到初始
    /// </summary>
    public void SetJiGuanData()
    {
        Reset();
    }

    public void TriggerJiGuan()
    {
        anim_JiGuan.Play("Trigger");
        for (int i = 0; i < wayPoints_Open.Length; i++)
        {
            wayPoints_Open[i].SetWayPointType(AllEnum.GameWayPointType.CanWalk);
        }
    }
}
