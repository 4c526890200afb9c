/*
 * Achievement screen: each show resets and then refills its operation manager. The static Instance
 * points to whichever copy was enabled last and is null before any copy is enabled.
 */
using System.Collections;
using UnityEngine;

public class UIAchievement : UIBase
{
    private static UIAchievement _Instance;

    public static UIAchievement Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIAchievementOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        operationManager.Reset();
        operationManager.SetData();
        yield break;
    }
}
