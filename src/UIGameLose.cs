/*
 * Lose screen: showing it only fills the operation manager, with no reset first. Instance is set
 * whenever a copy is enabled.
 */
using System.Collections;
using UnityEngine;

public class UIGameLose : UIBase
{
    private static UIGameLose _Instance;

    public static UIGameLose Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameLoseOperationManager operationManager;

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
