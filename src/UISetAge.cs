/*
 * Age-setting screen: each show only calls SetData on its operation manager. Instance is set when
 * a copy is enabled.
 */
using System.Collections;
using UnityEngine;

public class UISetAge : UIBase
{
    private static UISetAge _Instance;

    public static UISetAge Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UISetAgeOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    protected override IEnumerator IShow()
    {
        operationManager.SetData();
        yield break;
    }
}
