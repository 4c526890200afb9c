/*
 * Endless-mode game screen: each show resets and then refills its operation manager, and
 * ShowTipPan lets other code open the tip panel through Instance.
 */
using System.Collections;
using UnityEngine;

public class UIGameEndless : UIBase
{
    private static UIGameEndless _Instance;

    public static UIGameEndless Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameEndlessOperationManager operationManager;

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

    public void ShowTipPan()
    {
        operationManager.ShowTipPan();
    }
}
