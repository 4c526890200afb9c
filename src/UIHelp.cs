using UnityEngine;

public class UIHelp : UIBase
{
    private static UIHelp _Instance;

    public static UIHelp Instance
    {
        get
        {
            return _Instance;
        }
    }

    [SerializeField]
    private UIHelpOperationManager operationManager;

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
