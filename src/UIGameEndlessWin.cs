/*
 * Endless-mode win screen that resets and then refills its operation manager every time it is
 * shown. Instance tracks the copy enabled last.
 */
using System.Collections;
using UnityEngine;

public class UIGameEndlessWin : UIBase
{
    private static UIGameEndlessWin _Instance;

    public static UIGameEndlessWin Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameEndlessWinOperationManager operationManager;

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
