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

    public void ShowTipPan()
    {
    }
}
