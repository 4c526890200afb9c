/*
 * Game-complete screen that plays the end story sound and fills its operation manager on show.
 * Select refills it without replaying the sound.
 */
using System.Collections;
using UnityEngine;

public class UIPassGame : UIBase
{
    private static UIPassGame _Instance;

    public static UIPassGame Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIPassGameOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        AudioManager.Instance.PlayEndStorySound();
        operationManager.SetData();
        yield break;
    }

    public void Select()
    {
        operationManager.SetData();
    }

    /// <summary>
    /// 离开场景前停止界面上的协程
    /// </summary>
    public void Release()
    {
        StopAllCoroutines();
        operationManager.StopAllCoroutines();
    }
}
