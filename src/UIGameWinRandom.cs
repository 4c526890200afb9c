/*
 * Random-mode win screen that resets and then refills its operation manager on every show.
 * Instance is the copy enabled most recently.
 */
using System.Collections;
using UnityEngine;

public class UIGameWinRandom : UIBase
{
    private static UIGameWinRandom _Instance;

    public static UIGameWinRandom Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameWinRandomOperationManager operationManager;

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
