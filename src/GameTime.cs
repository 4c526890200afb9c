/*
 * Singleton that adds real elapsed time each frame while counting. It uses unscaled delta so a
 * time scale of 0 does not pause it, and StartTime zeroes the total and starts counting.
 */
using UnityEngine;

/// <summary>
/// 统计游戏时长
/// </summary>
public class GameTime : MonoBehaviour
{
    private static GameTime _Instance;

    public static GameTime Instance
    {
        get
        {
            return _Instance;
        }
    }

    private bool bool_IsCounting = false;
    private float float_PlayTime = 0;

    private void Awake()
    {
        _Instance = this;
    }

    private void Update()
    {
        if (bool_IsCounting)
        {
            float_PlayTime += Time.unscaledDeltaTime;
        }
    }

    /// <summary>
    /// 开始计时
    /// </summary>
    public void StartTime()
    {
        float_PlayTime = 0;
        bool_IsCounting = true;
    }
}
