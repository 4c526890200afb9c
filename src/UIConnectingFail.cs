using UnityEngine;

public class UIConnectingFail : UIBase
{
    private static UIConnectingFail _Instance;

    public static UIConnectingFail Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIConnectingFailOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public void Release()
    {
    }
}
