using UnityEngine;

public class UIGameWin : UIBase
{
    private static UIGameWin _Instance;

    public static UIGameWin Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIGameWinOperationManager operationManager;

    private void OnEnable()
    {
        _Instance = this;
    }

    public void FocusBtn()
    {
    }

    public void Release()
    {
    }
}
