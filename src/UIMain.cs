using UnityEngine;

public class UIMain : UIBase
{
    private static UIMain _Instance;

    public static UIMain Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIMainOperationManager operationManager;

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
