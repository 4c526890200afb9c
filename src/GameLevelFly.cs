/*
 * Sends the character from a fly pad to a target. Init stores the character, camera and default
 * view size, TriggerFly tweens the character there over the fly time, and Reset restores the
 * camera's field of view.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 飞行台：把小人送到目标格子
/// </summary>
public class GameLevelFly : MonoBehaviour
{
    //目标格子的索引与位置
    [SerializeField]
    private int int_TargetIndex;
    [SerializeField]
    private Transform tr_Target;
    [SerializeField]
    private float float_FlyTime = 2f;

    private Transform tr_Character;
    private Camera camera_Main;
    private float float_ViewSize;

    public void Init(Transform characterTransform, Transform child, Camera gameCamera, float viewSize)
    {
        tr_Character = characterTransform;
        camera_Main = gameCamera;
        float_ViewSize = viewSize;
    }

    public void Reset()
    {
        // Before Init the camera is null, so Reset does nothing.
        if (camera_Main != null)
        {
            camera_Main.fieldOfView = float_ViewSize;
        }
    }

    /// <summary>
    /// 生成的地图中，飞行台回到初始状态
    /// </summary>
    public void SetFlyData()
    {
        Reset();
    }

    public int GetTargtIndex()
    {
        return int_TargetIndex;
    }

    public float GetFlyTime()
    {
        return float_FlyTime;
    }

    public void TriggerFly()
    {
        // The tween runs in world space toward the target's position as read at trigger time;
        // GetFlyTime returns this same duration.
        tr_Character.DOMove(tr_Target.position, float_FlyTime).SetEase(Ease.InOutQuad);
    }
}
