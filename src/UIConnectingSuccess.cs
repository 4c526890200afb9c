using UnityEngine;

public class UIConnectingSuccess : UIBase
{
    private static UIConnectingSuccess _Instance;

    public static UIConnectingSuccess Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIConnectingSuccessOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public void Release()
    {
    }
}
