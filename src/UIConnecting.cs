using UnityEngine;

public class UIConnecting : UIBase
{
    private static UIConnecting _Instance;

    public static UIConnecting Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIConnectingOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }
}
