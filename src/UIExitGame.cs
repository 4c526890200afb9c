/*
 * Exit-game screen whose show step only calls the operation manager's SetDate. Instance is
 * reassigned each time a copy is enabled.
 */
using System.Collections;
using UnityEngine;

public class UIExitGame : UIBase
{
    private static UIExitGame _Instance;

    public static UIExitGame Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIExitGameOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        operationManager.SetDate();
        yield break;
    }
}
